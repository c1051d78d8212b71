#pragma warning disable 1591

namespace calrenex
{
	/// <summary>
	///  AUTO-GENERATED Class, DO NOT EDIT!
	/// </summary>
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues()
		{
		}
		
		public partial class Attribute
		{
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public partial class Drawable
		{
			
			public const int ArrowLeft = 2130837504;
			
			public const int Blankgreensplash = 2130837505;
			
			public const int button_pressed = 2130837506;
			
			public const int cal2 = 2130837507;
			
			public const int Cancel_Button_pressed = 2130837508;
			
			public const int cimage = 2130837509;
			
			public const int icio = 2130837510;
			
			public const int icon = 2130837511;
			
			public const int logo = 2130837512;
			
			public const int pending_Button_pressed = 2130837513;
			
			public const int photoIcon = 2130837514;
			
			public const int rundll32 = 2130837515;
			
			public const int splash = 2130837516;
			
			public const int textcolor_state = 2130837517;
			
			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable()
			{
			}
		}
		
		public partial class Id
		{
			
			public const int Address = 2131099710;
			
			public const int Area = 2131099712;
			
			public const int AreaVal = 2131099713;
			
			public const int BtnNewsearch = 2131099689;
			
			public const int CNname = 2131099773;
			
			public const int CnTxt = 2131099774;
			
			public const int Complaint = 2131099759;
			
			public const int ComplaintText = 2131099776;
			
			public const int Complaintname = 2131099775;
			
			public const int Contactus = 2131099762;
			
			public const int CstatusTxt = 2131099684;
			
			public const int DialogText = 2131099770;
			
			public const int DialogTitle = 2131099769;
			
			public const int Enddate = 2131099805;
			
			public const int Feedback = 2131099761;
			
			public const int Mobileval = 2131099715;
			
			public const int MyButton = 2131099750;
			
			public const int Name = 2131099708;
			
			public const int NewImgView = 2131099792;
			
			public const int Status = 2131099760;
			
			public const int TVdatewelcomemsg = 2131099657;
			
			public const int TVwelcomemsg = 2131099656;
			
			public const int TvDocket = 2131099679;
			
			public const int TvNagarNigamName = 2131099652;
			
			public const int TxtHouseNo = 2131099780;
			
			public const int Txtaddress = 2131099765;
			
			public const int Txtemail = 2131099767;
			
			public const int actionTxt = 2131099687;
			
			public const int addressval = 2131099711;
			
			public const int backimageView = 2131099653;
			
			public const int backrightView = 2131099694;
			
			public const int bln3 = 2131099756;
			
			public const int blnk1 = 2131099658;
			
			public const int blnk2 = 2131099695;
			
			public const int blnke1 = 2131099771;
			
			public const int blnklastrow = 2131099738;
			
			public const int blnknew1 = 2131099753;
			
			public const int btnLogin = 2131099758;
			
			public const int btnSave = 2131099702;
			
			public const int btncancel = 2131099693;
			
			public const int btnchangepassword = 2131099812;
			
			public const int btncomplete = 2131099736;
			
			public const int btnfeedback = 2131099692;
			
			public const int btngallery = 2131099794;
			
			public const int btnlogin = 2131099757;
			
			public const int btnlogout = 2131099813;
			
			public const int btnsave = 2131099671;
			
			public const int btnsearch = 2131099808;
			
			public const int btnsend = 2131099799;
			
			public const int btntransfer = 2131099735;
			
			public const int camaraimage = 2131099793;
			
			public const int changepasswd = 2131099752;
			
			public const int contypedesc1 = 2131099786;
			
			public const int contypedesc2 = 2131099788;
			
			public const int contypedesc3 = 2131099790;
			
			public const int cstatus = 2131099683;
			
			public const int disposal = 2131099811;
			
			public const int docketno = 2131099706;
			
			public const int docketnoVal = 2131099707;
			
			public const int docketnoval = 2131099772;
			
			public const int errortvmob = 2131099700;
			
			public const int firstblnk = 2131099763;
			
			public const int footerblnk = 2131099796;
			
			public const int imageView1 = 2131099651;
			
			public const int lblfeedback = 2131099800;
			
			public const int linearLayout1 = 2131099739;
			
			public const int linearLayoutContainer = 2131099654;
			
			public const int linearLayoutFooter = 2131099672;
			
			public const int linearLayoutHeader = 2131099648;
			
			public const int mobile = 2131099714;
			
			public const int nameval = 2131099709;
			
			public const int pendingcomplaint = 2131099810;
			
			public const int pickenddateDate = 2131099806;
			
			public const int pickstartDate = 2131099803;
			
			public const int radioButton1 = 2131099742;
			
			public const int radioButton2 = 2131099743;
			
			public const int radioGroup1 = 2131099741;
			
			public const int radiocontacttypeGroup = 2131099784;
			
			public const int radiocontype1 = 2131099785;
			
			public const int radiocontype2 = 2131099787;
			
			public const int radiocontype3 = 2131099789;
			
			public const int rbcontacttypelayout = 2131099783;
			
			public const int scrollView1 = 2131099655;
			
			public const int spinner1 = 2131099779;
			
			public const int startdate = 2131099802;
			
			public const int tabNewsearchLayout = 2131099688;
			
			public const int tableLayout1 = 2131099649;
			
			public const int tableLayout2 = 2131099659;
			
			public const int tableLayout3 = 2131099746;
			
			public const int tableLayoutFooter = 2131099673;
			
			public const int tableLayoutbutton = 2131099749;
			
			public const int tableLayoutdesc = 2131099791;
			
			public const int tableLayoutmobileerror = 2131099698;
			
			public const int tableRow1 = 2131099650;
			
			public const int tableRow10 = 2131099719;
			
			public const int tableRow100 = 2131099699;
			
			public const int tableRow2 = 2131099678;
			
			public const int tableRow23 = 2131099670;
			
			public const int tableRow3 = 2131099661;
			
			public const int tableRow4 = 2131099686;
			
			public const int tableRow5 = 2131099681;
			
			public const int tableRow6 = 2131099716;
			
			public const int tableRow9 = 2131099691;
			
			public const int tableRowFooter = 2131099674;
			
			public const int tableRowcancel = 2131099747;
			
			public const int tableRowedit = 2131099744;
			
			public const int tableRowemail = 2131099664;
			
			public const int tableRowerror2 = 2131099668;
			
			public const int tableRowmob = 2131099782;
			
			public const int tablebtnlayout = 2131099701;
			
			public const int tableerrow = 2131099798;
			
			public const int tableprfixRow = 2131099777;
			
			public const int tblErrorLayout = 2131099704;
			
			public const int tblFeddbacklayout = 2131099737;
			
			public const int tblactionLayout = 2131099685;
			
			public const int tblcancelLayout = 2131099690;
			
			public const int tblerrorLayout = 2131099667;
			
			public const int tbllist = 2131099677;
			
			public const int tblnewlist = 2131099807;
			
			public const int tblrowfeedbackdate = 2131099731;
			
			public const int tblrowfeedbackstatus = 2131099728;
			
			public const int tblrowradio = 2131099740;
			
			public const int tblsavelayout = 2131099734;
			
			public const int tblsearch = 2131099751;
			
			public const int tblstatusLayout = 2131099682;
			
			public const int tbprefix = 2131099778;
			
			public const int textView1 = 2131099703;
			
			public const int textView2 = 2131099748;
			
			public const int textemailView = 2131099766;
			
			public const int todayscomplaint = 2131099809;
			
			public const int tvErrorview = 2131099705;
			
			public const int tvcategory = 2131099720;
			
			public const int tvcategoryval = 2131099721;
			
			public const int tvcomplaint = 2131099722;
			
			public const int tvcomplaintdate = 2131099717;
			
			public const int tvcomplaintdateval = 2131099718;
			
			public const int tvcomplaintnature = 2131099676;
			
			public const int tvcomplaintval = 2131099723;
			
			public const int tvcpassword = 2131099665;
			
			public const int tvcurrentstatus = 2131099726;
			
			public const int tvcurrentstatusval = 2131099727;
			
			public const int tvdesc = 2131099724;
			
			public const int tvdescval = 2131099725;
			
			public const int tvendate = 2131099804;
			
			public const int tvfeedbackdate = 2131099732;
			
			public const int tvfeedbackdateval = 2131099733;
			
			public const int tvfeedbackstatus = 2131099729;
			
			public const int tvfeedbackstatusval = 2131099730;
			
			public const int tvfootermessage = 2131099675;

			public const int tvlblselcomplaint = 2131099660;
			
			public const int tvmobileno = 2131099696;
			
			public const int tvpassword = 2131099662;
			
			public const int tvstartdate = 2131099801;
			
			public const int tvusername = 2131099754;
			
			public const int txtConfirmpassword = 2131099666;
			
			public const int txtDocket = 2131099797;
			
			public const int txtarea = 2131099781;
			
			public const int txtdesc = 2131099768;
			
			public const int txtdocketno = 2131099680;
			
			public const int txterrormsg = 2131099669;
			
			public const int txtfeedback = 2131099745;
			
			public const int txtmobile = 2131099697;
			
			public const int txtname = 2131099764;
			
			public const int txtpassword = 2131099663;
			
			public const int txtusername = 2131099755;
			
			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id()
			{
			}
		}
		
		public partial class Layout
		{
			
			public const int ChangeOfficerPassword = 2130903040;
			
			public const int Complaint = 2130903041;
			
			public const int Complaintnature = 2130903042;
			
			public const int ComplaintStatus = 2130903043;
			
			public const int DefaultMac = 2130903044;
			
			public const int DisposalLayout = 2130903045;
			
			public const int Feedback = 2130903046;
			
			public const int FeedbackSuccess = 2130903047;
			
			public const int Login = 2130903048;
			
			public const int Main = 2130903049;
			
			public const int PublicContactLayout = 2130903050;
			
			public const int Success = 2130903051;
			
			public const int TitlebarLayout = 2130903052;
			
			public const int TransferStatusLayout = 2130903053;
			
			public const int UserManualEntry = 2130903054;
			
			public const int ZoneAddFeedbackStatusLayout = 2130903055;
			
			public const int ZoneAddStatus = 2130903056;
			
			public const int ZoneAddStatusLessOption = 2130903057;
			
			public const int ZoneComplaintTodayList = 2130903058;
			
			public const int ZoneDisposalLayout = 2130903059;
			
			public const int ZoneOfficerFeedbackLayout = 2130903060;
			
			public const int ZoneOfficerFeedbackListLayout = 2130903061;
			
			public const int ZoneOfficerMainLayout = 2130903062;
			
			public const int ZoneOfficerPendingComplaint = 2130903063;
			
			public const int ZoneOfficerSuccessLayout = 2130903064;
			
			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout()
			{
			}
		}
		
		public partial class String
		{
			
			public const int ApplicationName = 2131034112;
			
			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String()
			{
			}
		}
		
		public partial class Style
		{
			
			public const int Theme_Mytheme = 2130968576;
			
			public const int Theme_Splash = 2130968577;
			
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style()
			{
			}
		}
	}
}
#pragma warning restore 1591
