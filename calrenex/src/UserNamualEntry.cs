/*
 * Shows a form for logging a citizen complaint for the complaint id and complaint-nature id passed
 * in the intent. On start it fetches the complaint and nature names from the server, shows them,
 * and pre-fills the description with the complaint name. Save checks the name, house number, area
 * and a 10-character mobile number. If the entered number differs from the stored one, it asks
 * whether to register it for this device; declining stops with a message. The complaint is then
 * sent on a worker thread, and a positive returned id opens the success screen with that id as the
 * docket. The user, complaint and config objects are fields, shared by every handler.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Android.OS;
using RenleDor;
using System;
using System.Collections.Generic;
using Android.Views;

namespace calrenex
{
	[Activity (Label = "Complaint Log",Theme="@style/Theme.Mytheme")]			
	public class UserNamualEntry: Activity	
	{
		/// <summary>
		/// Carries the form values, URL-encoded, and after submission holds the id returned by the
		/// server.
		/// </summary>
		private User Objuser = new User ();
		private RenleDor.Complaint objcomplaint = new RenleDor.Complaint ();
		/// <summary>
		/// Holds the endpoint URL plus the IP and mobile number, which are filled in on save and
		/// reused for both the registration and the complaint calls.
		/// </summary>
		private config objconfig = new config ();
		private Button savebutton;
		private TableLayout tblerrorLayout;
		private TextView txterrormsg;
		private ProgressDialog pd;
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.UserManualComplainForm);

			var logoImageView = FindViewById<ImageView>(Resource.Id.img_LNNlogo);
			logoImageView.SetImageResource(Resource.Drawable.nnlogo);
			var backImageView = FindViewById<ImageView>(Resource.Id.imgView_Logout);
			backImageView.SetImageResource(Resource.Drawable.lnnback);
			var txt_nagarnigam_name = FindViewById<TextView>(Resource.Id.txt_NagarNigamName);
			txt_nagarnigam_name.SetText(GlobalField.NagarNigamName, TextView.BufferType.Normal);
			var txt_nagarnigam_copyright = FindViewById<TextView>(Resource.Id.txt_NagarNigamCopyRight);
			txt_nagarnigam_copyright.SetText(GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);
			var mobileNumber = FindViewById<EditText> (Resource.Id.edittxt_mobile);
			// Replaces the instance from the field initializer before the ids are set on it.
			objcomplaint = new RenleDor.Complaint();
			objconfig.Url = GlobalField.SiteUrl + "Android/user.ashx";
			// The chosen title is joined to the typed name with one space, so "Mrs" plus a typed
			// name gives "Mrs" followed by that name.
			String[] items ={ "Mr", "Smt","Miss","Mrs" };
			Spinner spinner = FindViewById<Spinner> (Resource.Id.spinner_title);
			ArrayAdapter<String> adapter = new ArrayAdapter<String> (this, Android.Resource.Layout.SimpleSpinnerItem, items);
			adapter.SetDropDownViewResource (Android.Resource.Layout.SimpleSpinnerDropDownItem);
			spinner.Adapter = adapter;
			// Extra keys are case-sensitive: this screen reads "Cn_ID", while going back sends
			// "CN_ID" to ComplaintActivity.
			string CNID= Intent.GetStringExtra("Cn_ID");
			String cmptId=Intent.GetStringExtra("Complaint_ID");



			mobileNumber.Text=GlobalField.Mobileno;
			String userMobileNo=GlobalField.Mobileno;
			var complainerdesc = FindViewById<EditText> (Resource.Id.txt_description);
			// Convert.ToInt32 turns a missing (null) extra into 0 and throws on text that is not a
			// number.
			objcomplaint.ComplaintId=Convert.ToInt32(cmptId);
			objcomplaint.ComplaintNatureId=Convert.ToInt32(CNID);
		    savebutton=FindViewById<Button>(Resource.Id.btn_submit);

			savebutton.Clickable = true;
			backImageView.Click+= delegate {
				sendpriviouspage(objcomplaint.ComplaintNatureId,userMobileNo);
			};
			// This lookup runs on the UI thread inside OnCreate, so the screen appears only after
			// it returns.
			List<Dictionary<string,string>> arrList=Objuser.GetComplaintAndComplaintNatureName(objconfig,objcomplaint);
			var txtcmpName=FindViewById<TextView>(Resource.Id.cmpName1);
			var txtcmptname = FindViewById<TextView> (Resource.Id.txt_cmpname);
			// Each pair overwrites the previous one, so the last pair of the last dictionary wins.
			// Its key goes to txt_cmpname and the description box, and its value goes to cmpName1.
			foreach(Dictionary<string,string> element  in arrList)
			{

				foreach (KeyValuePair<string, string> element1 in element)
				{
				 
					txtcmptname.SetText(element1.Key, TextView.BufferType.Normal);
					txtcmpName.SetText(element1.Value, TextView.BufferType.Normal);
					complainerdesc.Text = element1.Key;
				}
			}



			savebutton.Click += (sender,e) => {
				savebutton.Clickable=false;
				var complainername = FindViewById<EditText> (Resource.Id.edittxt_Name);
				var complainerHouseNo=FindViewById<EditText>(Resource.Id.edittxt_HouseNo);
				var complainerAddress = FindViewById<EditText> (Resource.Id.edittxt_area);
				tblerrorLayout = FindViewById<TableLayout> (Resource.Id.tbl_error_layout);
				 txterrormsg = FindViewById<TextView> (Resource.Id.txt_error_msg);
				String Name = spinner.SelectedItem.ToString();

				objconfig.IP = GlobalField.MacId;
				objconfig.MobileNo= mobileNumber.Text;
				Objuser.Name = System.Web.HttpUtility.UrlEncode(Name+" "+complainername.Text);
				
				Objuser.HouseNo =System.Web.HttpUtility.UrlEncode( complainerHouseNo.Text);
				Objuser.Address =System.Web.HttpUtility.UrlEncode( complainerAddress.Text);
				Objuser.Description = System.Web.HttpUtility.UrlEncode(complainerdesc.Text);

				// House number and area are checked after encoding, which still works because an
				// empty string encodes to an empty string. The name is checked on the raw text
				// because the encoded value always starts with the title. The mobile number must
				// be exactly 10 characters, so "98765" fails. Digits are not checked.
				if (complainername.Text != "" && Objuser.HouseNo != "" && Objuser.Address != "" && objconfig.MobileNo != "" && objconfig.MobileNo.Length == 10 ) {
					tblerrorLayout.Visibility = ViewStates.Gone;

					// Compares the entered number with the number stored in GlobalField to decide
					// whether to offer registration.
					funvalidatemobileNoForMacId (objconfig.MobileNo,GlobalField.Mobileno);


				} else {
					tblerrorLayout.Visibility = ViewStates.Visible;
					savebutton.Clickable=true;

					// The checks repeat the order of the condition above, so only the first
					// failing field is reported.
					if (complainername.Text == "") {
						txterrormsg.SetText ("*Please Enter name", TextView.BufferType.Normal);
					} else if (Objuser.HouseNo == "") {
						txterrormsg.SetText ("*Please Enter House No", TextView.BufferType.Normal);
					} else if (Objuser.Address == "") {
						txterrormsg.SetText ("*Please Enter Area", TextView.BufferType.Normal);
					} else if (objconfig.MobileNo == "" || objconfig.MobileNo.Length != 10) {
						if (objconfig.MobileNo == "") {
							txterrormsg.SetText ("*Please Enter Mobile No", TextView.BufferType.Normal);
						} else {
							txterrormsg.SetText ("*Mobile no. must be 10 digit.", TextView.BufferType.Normal);
						}
					}

				}
			};
		}
		/// <summary>
		/// Shows a wait dialog and, on a thread-pool thread, starts ComplaintActivity with the
		/// nature id and finishes. The dismiss is then posted to the UI thread.
		/// </summary>
		private void sendpriviouspage(int CNId,string userMobileNo){
			ProgressDialog dialog = ProgressDialog.Show (this, "",
				"Please wait......");
			System.Threading.ThreadPool.QueueUserWorkItem (delegate {
				Intent intent = new Intent (this, typeof(ComplaintActivity));
				intent.PutExtra ("CN_ID", CNId.ToString());
				StartActivity (intent);
				Finish ();
				RunOnUiThread(()=>{
					dialog.Dismiss ();
				});
			});
		}
		public override void OnBackPressed ()
		{
			// Parses the intent extra again rather than reading objcomplaint, so a missing extra
			// sends 0.
			sendpriviouspage(Convert.ToInt32(Intent.GetStringExtra("Cn_ID")),GlobalField.Mobileno);
		}
		public void funvalidatemobileNoForMacId(String usermobileno,String mobile)
		{
			// A plain string comparison, so a null stored number with an entered number also opens
			// the registration dialog.
			if(usermobileno!=mobile)
			{
				Dialog mDialog = new Dialog (this);
				                mDialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
				                mDialog.SetContentView (Resource.Layout.DialogBoxLayout);

               var txtMsg = (TextView)mDialog.FindViewById (Resource.Id.txt_msg);
               var SaveMobile = (Button)mDialog.FindViewById (Resource.Id.btn_save);
               var cancel = (Button)mDialog.FindViewById (Resource.Id.btn_no);
               
               var txtTitle = (TextView)mDialog.FindViewById(Resource.Id.Title);

				
				txtMsg.SetText ("Want to registered this mobile no. for this App?", TextView.BufferType.Normal);
				txtTitle.SetText ("Mobile Registration", TextView.BufferType.Normal);
				cancel.Click += delegate {
					// Choosing no calls the log routine with 0, which only shows the "can not
					// register" message and logs nothing.
					FunInsetComplaintLog (0);
					
					mDialog.Dismiss ();
					
				};
				SaveMobile.Click+= delegate{
					// Sets the URL, device id and number on the shared config before the
					// registration call; the complaint call then reuses the same config.
					objconfig.Url = GlobalField.SiteUrl+"Android/user.ashx";
					objconfig.MacId= GlobalField.MacId;
					objconfig.MobileNo= usermobileno;
					// Choosing save stores the device id with the entered number, then
					// logs the complaint.
					Objuser.InsertMacIdAndMobile(objconfig);
					FunInsetComplaintLog (1);
					mDialog.Dismiss ();
				};
				RunOnUiThread(() =>
					{
						mDialog.Show();
					});
			}
			else{
				FunInsetComplaintLog(1);
			}


		}
		public void FunInsetComplaintLog(int flag)
		{
			if(flag==1)
			{
				// The button is made clickable again before the call starts, so a failed attempt
				// leaves it usable.
				savebutton.Clickable=true;
				pd=new ProgressDialog(this);
				pd.Indeterminate = true;
				pd.SetProgressStyle (ProgressDialogStyle.Spinner);
				pd.SetMessage ("Please wait...");
				pd.SetCancelable (false);
				pd.Show ();
				(new System.Threading.Thread(delegate()
					{
						try
						{
							// The server's answer is read from Objuser.Id: a positive value means
							// the complaint was logged and becomes the docket number.
							Objuser.InsertComplainForUser (objconfig,objcomplaint );

							if (Objuser.Id > 0) {

								// Starts the next activity from the worker thread and closes the
								// spinner as this activity finishes.
								Intent intent = new Intent (this, typeof(SuccessActivity));

								intent.PutExtra ("Docket", Objuser.Id.ToString ());
								
								StartActivity (intent);
								Finish ();
								RunOnUiThread(() => pd.Dismiss());

							} else {
								// A zero or negative id shows the same network toast as an
								// exception.
								RunOnUiThread(() =>
									{
										pd.Dismiss();
										Toast.MakeText(this,"Network Error Please try again",ToastLength.Short).Show();
									});
							}
						}
						catch(Exception)
						{
							RunOnUiThread(() =>
								{
									pd.Dismiss();
									savebutton.Clickable=true;
									Toast.MakeText(this,"Network Error Please try again",ToastLength.Short).Show();
								});
						}
					})).Start ();	
			}
			else{
				// Any flag other than 1 ends here, showing the error row with the refusal message
				// and leaving the form as it is.
				tblerrorLayout.Visibility = ViewStates.Visible; 
				savebutton.Clickable=true;
				txterrormsg.SetText ("*Your complaint log can not register with this mobile no.", TextView.BufferType.Normal);
			}
		}

	}
}
