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
			
			public const int arrowback = 2130837518;
			
			public const int ArrowLeft = 2130837504;
			
			public const int backarrow = 2130837519;
			
			public const int backicon = 2130837520;
			
			public const int back_btn_circle = 2130837521;
			
			public const int Blankgreensplash = 2130837505;
			
			public const int btnheaderbg = 2130837522;
			
			public const int btn_home = 2130837523;
			
			public const int buttonbg = 2130837524;
			
			public const int buttonrowgraph = 2130837525;
			
			public const int button_pressed = 2130837506;
			
			public const int cal2 = 2130837507;
			
			public const int calenderlogo = 2130837526;
			
			public const int camera = 2130837527;
			
			public const int Cancel_Button_pressed = 2130837508;
			
			public const int cimage = 2130837509;
			
			public const int gallery = 2130837528;
			
			public const int HomeNew = 2130837529;
			
			public const int icio = 2130837510;
			
			public const int icon = 2130837511;
			
			public const int lnnback = 2130837530;
			
			public const int logo = 2130837512;
			
			public const int logolnn = 2130837531;
			
			public const int LogoNew = 2130837532;
			
			public const int logoupdate = 2130837533;
			
			public const int nagarimage = 2130837534;
			
			public const int nagarnigamlogo = 2130837535;
			
			public const int nicmonu = 2130837536;
			
			public const int nnlogo = 2130837537;
			
			public const int pending_Button_pressed = 2130837513;
			
			public const int photoIcon = 2130837514;
			
			public const int rundll32 = 2130837515;
			
			public const int splash = 2130837516;
			
			public const int textcolor_state = 2130837517;
			
			public const int upload = 2130837538;
			
			public const int wellbg = 2130837539;
			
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
			
			public const int ActionId = 2131099814;
			
			public const int Addbtn = 2131099816;
			
			public const int Address = 2131099710;
			
			public const int Area = 2131099712;
			
			public const int AreaVal = 2131099713;
			
			public const int BtnNewsearch = 2131099689;
			
			public const int CNname = 2131099773;
			
			public const int CnTxt = 2131099774;
			
			public const int Complaint = 2131099759;
			
			public const int ComplaintDesc = 2131099839;
			
			public const int ComplaintText = 2131099776;
			
			public const int Complaintname = 2131099775;
			
			public const int Contactus = 2131099762;
			
			public const int CstatusTxt = 2131099684;
			
			public const int DialogText = 2131099770;
			
			public const int DialogTitle = 2131099769;
			
			public const int DistrictZone = 2131099844;
			
			public const int DptName = 2131099847;
			
			public const int Editbtn = 2131099848;
			
			public const int Enddate = 2131099805;
			
			public const int Feedback = 2131099761;
			
			public const int HeaderTextName = 2131099860;
			
			public const int Mobileval = 2131099715;
			
			public const int MyButton = 2131099750;
			
			public const int NagarNigamName = 2131099889;
			
			public const int Name = 2131099708;
			
			public const int NewImgView = 2131099792;
			
			public const int NotinsideLayout = 2131099892;
			
			public const int Status = 2131099760;
			
			public const int StatusManualLayout = 2131099902;
			
			public const int Statusback = 2131099900;
			
			public const int TVdatewelcomemsg = 2131099657;
			
			public const int TVwelcomemsg = 2131099656;
			
			public const int TableComplaints = 2131099907;
			
			public const int Title = 2131099916;
			
			public const int TvDocket = 2131099679;
			
			public const int TvNagarNigamName = 2131099652;
			
			public const int TxtHouseNo = 2131099780;
			
			public const int Txtaddress = 2131099765;
			
			public const int Txtemail = 2131099767;
			
			public const int Welcometxtid = 2131099958;
			
			public const int actionLayout = 2131099815;
			
			public const int actionTxt = 2131099687;
			
			public const int address = 2131099817;
			
			public const int addressval = 2131099711;
			
			public const int backimageView = 2131099653;
			
			public const int backimg = 2131099818;
			
			public const int backrightView = 2131099694;
			
			public const int basicInfoId = 2131099819;
			
			public const int basicInfolayout = 2131099820;
			
			public const int bln3 = 2131099756;
			
			public const int blnk1 = 2131099658;
			
			public const int blnk2 = 2131099695;
			
			public const int blnke1 = 2131099771;
			
			public const int blnklastrow = 2131099738;
			
			public const int blnknew1 = 2131099753;
			
			public const int btnAdd = 2131099821;
			
			public const int btnEnter = 2131099825;
			
			public const int btnLogin = 2131099758;
			
			public const int btnRemarks = 2131099827;
			
			public const int btnSave = 2131099702;
			
			public const int btn_disposal = 2131099829;
			
			public const int btn_no = 2131099830;
			
			public const int btn_save = 2131099831;
			
			public const int btn_status = 2131099832;
			
			public const int btn_submit = 2131099833;
			
			public const int btn_update = 2131099834;
			
			public const int btncancel = 2131099693;
			
			public const int btnchangepassword = 2131099812;
			
			public const int btncmplntsts = 2131099822;
			
			public const int btncomplete = 2131099736;
			
			public const int btndate = 2131099823;
			
			public const int btndone = 2131099824;
			
			public const int btnfeedback = 2131099692;
			
			public const int btngallery = 2131099794;
			
			public const int btnlogin = 2131099757;
			
			public const int btnlogout = 2131099813;
			
			public const int btnok_update = 2131099826;
			
			public const int btnsave = 2131099671;
			
			public const int btnsearch = 2131099808;
			
			public const int btnsend = 2131099799;
			
			public const int btntransfer = 2131099735;
			
			public const int btnuserwelcome = 2131099828;
			
			public const int camaraimage = 2131099793;
			
			public const int cancelLayout = 2131099835;
			
			public const int changepasswd = 2131099752;
			
			public const int cmdfeedback = 2131099836;
			
			public const int cmpName1 = 2131099837;
			
			public const int complaintTypeVal = 2131099840;
			
			public const int complaintdateVal = 2131099838;
			
			public const int contypedesc1 = 2131099786;
			
			public const int contypedesc2 = 2131099788;
			
			public const int contypedesc3 = 2131099790;
			
			public const int copyright1 = 2131099841;
			
			public const int copyrighttext2 = 2131099842;
			
			public const int cstatus = 2131099683;
			
			public const int datetxtid = 2131099843;
			
			public const int disposal = 2131099811;
			
			public const int dockect_No = 2131099845;
			
			public const int docketVal = 2131099846;
			
			public const int docketno = 2131099706;
			
			public const int docketnoVal = 2131099707;
			
			public const int docketnoval = 2131099772;
			
			public const int edittxt_HouseNo = 2131099850;
			
			public const int edittxt_Name = 2131099852;
			
			public const int edittxt_area = 2131099849;
			
			public const int edittxt_mobile = 2131099851;
			
			public const int errorLayout = 2131099853;
			
			public const int error_message = 2131099855;
			
			public const int errortv = 2131099854;
			
			public const int errortvmob = 2131099700;
			
			public const int firstblnk = 2131099763;
			
			public const int footerblnk = 2131099796;
			
			public const int goback = 2131099856;
			
			public const int grpsatisfy = 2131099857;
			
			public const int headerimg = 2131099858;
			
			public const int headermessage = 2131099859;
			
			public const int headingDate = 2131099861;
			
			public const int hidheader = 2131099862;
			
			public const int hometitle = 2131099863;
			
			public const int image = 2131099864;
			
			public const int imageView = 2131099865;
			
			public const int imageView1 = 2131099651;
			
			public const int imageView2 = 2131099866;
			
			public const int imgGallrey = 2131099871;
			
			public const int imgHome = 2131099872;
			
			public const int imgLogo = 2131099873;
			
			public const int imgView_Logout = 2131099875;
			
			public const int img_LNNlogo = 2131099876;
			
			public const int img_nnlogo = 2131099877;
			
			public const int imgback = 2131099867;
			
			public const int imgbtn_home = 2131099869;
			
			public const int imgbtnclick = 2131099868;
			
			public const int imgenddate = 2131099870;
			
			public const int imgstartdate = 2131099874;
			
			public const int ivCenterLogo = 2131099879;
			
			public const int ivDimgFromGal = 2131099880;
			
			public const int ivDimgupload = 2131099881;
			
			public const int ivDpicture = 2131099882;
			
			public const int ivLnnLogo = 2131099883;
			
			public const int ivback = 2131099878;
			
			public const int ivlogo = 2131099884;
			
			public const int lbl_feedbackdateVal = 2131099885;
			
			public const int lbl_suggestion = 2131099886;
			
			public const int lblfeedback = 2131099800;
			
			public const int linearLayout1 = 2131099739;
			
			public const int linearLayoutContainer = 2131099654;
			
			public const int linearLayoutFooter = 2131099672;
			
			public const int linearLayoutHeader = 2131099648;
			
			public const int mobile = 2131099714;
			
			public const int mobileNoVal = 2131099888;
			
			public const int mobileerrorId = 2131099887;
			
			public const int name = 2131099890;
			
			public const int nameval = 2131099709;
			
			public const int newsearch = 2131099891;
			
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
			
			public const int rbCOD = 2131099893;
			
			public const int rbMobileCon = 2131099894;
			
			public const int rbPers = 2131099895;
			
			public const int rbcontacttypelayout = 2131099783;
			
			public const int save = 2131099896;
			
			public const int scrollView1 = 2131099655;
			
			public const int searsearch = 2131099897;
			
			public const int spinner1 = 2131099779;
			
			public const int spinner_title = 2131099898;
			
			public const int startdate = 2131099802;
			
			public const int status = 2131099899;
			
			public const int statusLayout = 2131099901;
			
			public const int statusVal = 2131099903;
			
			public const int suggestion = 2131099904;
			
			public const int suggestionVal = 2131099905;
			
			public const int t1 = 2131099906;
			
			public const int tabNewsearchLayout = 2131099688;
			
			public const int tableLayout1 = 2131099649;
			
			public const int tableLayout2 = 2131099659;
			
			public const int tableLayout3 = 2131099746;
			
			public const int tableLayoutFooter = 2131099673;
			
			public const int tableLayout_Error = 2131099908;
			
			public const int tableLayout_id_pendingcomp = 2131099909;
			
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
			
			public const int tb1 = 2131099910;
			
			public const int tblErroMsgLayout = 2131099911;
			
			public const int tblError = 2131099912;
			
			public const int tblErrorLayout = 2131099704;
			
			public const int tblFeddbacklayout = 2131099737;
			
			public const int tbl_error_layout = 2131099914;
			
			public const int tbl_error_layout_AddDes = 2131099915;
			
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
			
			public const int tblui = 2131099913;
			
			public const int tbprefix = 2131099778;
			
			public const int textView1 = 2131099703;
			
			public const int textView2 = 2131099748;
			
			public const int textemailView = 2131099766;
			
			public const int todayscomplaint = 2131099809;
			
			public const int tvCOD = 2131099918;
			
			public const int tvCenterLogoText = 2131099917;
			
			public const int tvCopyRight = 2131099921;
			
			public const int tvDate = 2131099923;
			
			public const int tvError = 2131099925;
			
			public const int tvErrorview = 2131099705;
			
			public const int tvMobCon = 2131099926;
			
			public const int tvPer = 2131099927;
			
			public const int tv_copyrighttext = 2131099929;
			
			public const int tv_date = 2131099930;
			
			public const int tv_errorMessage = 2131099931;
			
			public const int tv_message = 2131099932;
			
			public const int tv_welcomeadmimname = 2131099933;
			
			public const int tvcategory = 2131099720;
			
			public const int tvcategoryval = 2131099721;
			
			public const int tvcompany = 2131099919;
			
			public const int tvcomplaint = 2131099722;
			
			public const int tvcomplaintdate = 2131099717;
			
			public const int tvcomplaintdateval = 2131099718;
			
			public const int tvcomplaintnature = 2131099676;
			
			public const int tvcomplaintval = 2131099723;
			
			public const int tvcomptitle = 2131099920;
			
			public const int tvcopyright = 2131099922;
			
			public const int tvcpassword = 2131099665;
			
			public const int tvcurrentstatus = 2131099726;
			
			public const int tvcurrentstatusval = 2131099727;
			
			public const int tvdesc = 2131099724;
			
			public const int tvdescval = 2131099725;
			
			public const int tvdocketnoview = 2131099924;
			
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
			
			public const int tvwelcome = 2131099928;
			
			public const int txtConfirmpassword = 2131099666;
			
			public const int txtCopyright = 2131099936;
			
			public const int txtDockateNo = 2131099938;
			
			public const int txtDocket = 2131099797;
			
			public const int txtFooter = 2131099943;
			
			public const int txtMobile = 2131099944;
			
			public const int txtTitle = 2131099946;
			
			public const int txt_DocketNo = 2131099951;
			
			public const int txt_NagarNigamCopyRight = 2131099955;
			
			public const int txt_NagarNigamName = 2131099956;
			
			public const int txt_cmpname = 2131099948;
			
			public const int txt_date = 2131099949;
			
			public const int txt_description = 2131099950;
			
			public const int txt_error_msg = 2131099952;
			
			public const int txt_error_msg_AddDes = 2131099953;
			
			public const int txt_msg = 2131099954;
			
			public const int txt_welcome_zo = 2131099957;
			
			public const int txtaddress = 2131099934;
			
			public const int txtarea = 2131099781;
			
			public const int txtconfirmpassword = 2131099935;
			
			public const int txtdate = 2131099937;
			
			public const int txtdesc = 2131099768;
			
			public const int txtdocket = 2131099939;
			
			public const int txtdocketno = 2131099680;
			
			public const int txtemail = 2131099940;
			
			public const int txterrormessage = 2131099941;
			
			public const int txterrormsg = 2131099669;
			
			public const int txtfeedback = 2131099745;
			
			public const int txtfeedbck = 2131099942;
			
			public const int txtmobile = 2131099697;
			
			public const int txtname = 2131099764;
			
			public const int txtpassword = 2131099663;
			
			public const int txtstatus = 2131099945;
			
			public const int txtusername = 2131099755;
			
			public const int txtusrname = 2131099947;
			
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
			
			public const int aadhaardisposal = 2130903065;
			
			public const int AddDescription = 2130903066;
			
			public const int adddisposalstatus = 2130903067;
			
			public const int Add_Feedback = 2130903068;
			
			public const int ChangeOfficerPassword = 2130903040;
			
			public const int Complaint = 2130903041;
			
			public const int ComplaintLayout = 2130903069;
			
			public const int ComplaintNature = 2130903070;
			
			public const int Complaintnature = 2130903042;
			
			public const int ComplaintStatus = 2130903043;
			
			public const int DefaultMac = 2130903044;
			
			public const int DialogBoxLayout = 2130903071;
			
			public const int DisposalLayout = 2130903045;
			
			public const int Feedback = 2130903046;
			
			public const int FeedBackform = 2130903072;
			
			public const int FeedbackSuccess = 2130903047;
			
			public const int ListingPageA3 = 2130903073;
			
			public const int ListingPageFeedback = 2130903074;
			
			public const int Login = 2130903048;
			
			public const int LoginPage = 2130903075;
			
			public const int Main = 2130903049;
			
			public const int PublicContactform = 2130903076;
			
			public const int PublicContactLayout = 2130903050;
			
			public const int Success = 2130903051;
			
			public const int TitlebarLayout = 2130903052;
			
			public const int TransferStatusLayout = 2130903053;
			
			public const int UserManualComplainForm = 2130903077;
			
			public const int UserManualEntry = 2130903054;
			
			public const int ZoneAddFeedbackStatusLayout = 2130903055;
			
			public const int ZoneAddStatus = 2130903056;
			
			public const int ZoneAddStatusLessOption = 2130903057;
			
			public const int ZoneAddStatusLessOptionLayout = 2130903078;
			
			public const int ZoneComplaintTodayList = 2130903058;
			
			public const int ZoneDisposalLayout = 2130903059;
			
			public const int zoneofficerfeedback = 2130903079;
			
			public const int ZoneOfficerFeedbackLayout = 2130903060;
			
			public const int ZoneOfficerFeedbackListLayout = 2130903061;
			
			public const int ZoneOfficerMainLayout = 2130903062;
			
			public const int ZoneOfficerPasswordLayout = 2130903080;
			
			public const int ZoneOfficerPendingComplaint = 2130903063;
			
			public const int ZoneOfficerPendingComplaintLayout = 2130903081;
			
			public const int ZoneOfficerSuccessLayout = 2130903064;
			
			public const int ZoneOfficerSuccssLayout = 2130903082;
			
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
