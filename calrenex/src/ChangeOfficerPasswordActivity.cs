/*
 * Lets a signed-in officer set a new password. OnCreate fills the header from GlobalField and
 * wires the save button, whose handler checks both fields. When they match, it shows a spinner and
 * sends the update on a new thread. Results return through RunOnUiThread: a positive status opens
 * ZoneOfficerSuccessActivity and finishes this screen, and any other status or an exception
 * re-enables the button and shows a toast. The centre logo and Back both leave through
 * CallpriviousActivity.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using RenleDor;
using System.Web;
using System.Threading;

namespace calrenex
{
	[Activity (Label = "Change Password",Theme = "@style/Theme.Mytheme")]			
	public class ChangeOfficerPasswordActivity : Activity
	{
		/// <summary>
		/// Spinner for the running update, kept in a field so the worker's UI callbacks can dismiss
		/// it; each valid save creates a new one.
		/// </summary>
		ProgressDialog pd;
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.ZoneOfficerPasswordLayout);
			ImageView ivLnnLogo = FindViewById<ImageView> (Resource.Id.ivLnnLogo);
			ivLnnLogo.SetImageResource (Resource.Drawable.logo);	
			ImageView ivCenterLogo = FindViewById<ImageView> (Resource.Id.ivCenterLogo);
			ivCenterLogo.SetImageResource (Resource.Drawable.logolnn);	
			TextView txtnagarnigamname = FindViewById<TextView> (Resource.Id.tvCenterLogoText);
			txtnagarnigamname.SetText (GlobalField.NagarNigamName, TextView.BufferType.Normal);
			TextView txtcopyright = FindViewById<TextView> (Resource.Id.tvCopyRight);
			txtcopyright.SetText (GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);
			TableLayout tblerrorLayout = FindViewById<TableLayout> (Resource.Id.tblerrorLayout);		
			tblerrorLayout.Visibility = ViewStates.Gone;
			Button btnsave = FindViewById<Button> (Resource.Id.btnsave);	
			btnsave.Clickable = true;	
			EditText txtConfirmpassword = FindViewById<EditText> (Resource.Id.txtconfirmpassword);
			EditText txtpassword = FindViewById<EditText> (Resource.Id.txtpassword);
			TextView txterrormsg = FindViewById<TextView> (Resource.Id.txterrormsg);
			Button btnuserwelcome=FindViewById<Button> (Resource.Id.btnuserwelcome);
			Button btndate=FindViewById<Button> (Resource.Id.btndate);
			btnuserwelcome.SetText("Welcome "+GlobalField.Designation, TextView.BufferType.Normal);
			btndate.SetText (System.DateTime.Now.Date.ToString("dd/MM/yyyy"), TextView.BufferType.Normal);	
			ivCenterLogo.Click+= delegate {
				CallpriviousActivity();
			};
			btnsave.Click+= delegate {
				// The button stops responding as soon as a tap starts, and every outcome below,
				// including success, makes it clickable again.
				btnsave.Clickable=false;
				// Emptiness is judged after Trim, so whitespace-only input counts as blank. The
				// equality check and the value sent use the untrimmed text, so " abc" and "abc" do
				// not match.
				if(txtConfirmpassword.Text.Trim()!=""&&txtpassword.Text.Trim()!="")
					{	
					if (txtpassword.Text==txtConfirmpassword.Text)
						{
						pd = new ProgressDialog(this);
						pd.Indeterminate = true;
						pd.SetProgressStyle(ProgressDialogStyle.Spinner);
						pd.SetMessage("Please wait...");
						pd.SetCancelable(false);
						pd.Show();
						// Runs off the UI thread, so every view change inside goes through
						// RunOnUiThread.
						ThreadStart workthreadstar = delegate { 
							try
							{
								TableLayout tablelErrorLayout=FindViewById<TableLayout>(Resource.Id.tblerrorLayout);
								ZoneOfficer objofficer=new ZoneOfficer();
								config confi = new config();
								confi.Url = GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";
								// The password is URL-encoded before the call; for example "a b&c"
								// becomes "a+b%26c".
								string Password = HttpUtility.UrlEncode(txtpassword.Text);
								int status = objofficer.UpdateOfficerPassword(confi, GlobalField.LoginApiKeyId, Password, GlobalField.Flag);
								
								
								// Only a positive status counts as success; zero or a negative
								// value gets the same toast as an exception.
								if (status > 0) {
									
									RunOnUiThread (()=>{
										btnsave.Clickable=true;
										tablelErrorLayout.Visibility = ViewStates.Gone;
										// The success screen receives the "status" extra "Change
										// password".
										Intent refresh = new Intent(this,typeof(ZoneOfficerSuccessActivity));					
										refresh.PutExtra ("status","Change password");
										StartActivity(refresh);
										Finish();
									});
								} else {
									
									RunOnUiThread (()=>{
										pd.Dismiss();
										btnsave.Clickable=true;				
										Toast.MakeText(this, "*Network error please try again.", ToastLength.Short).Show();
									});
									
								}
							}
							catch(Exception ex)
							{
								// Any exception from the request ends the same way as a
								// non-positive status.
								this.RunOnUiThread (()=>{
									pd.Dismiss();
									btnsave.Clickable=true;													
									Toast.MakeText(this, "*Network error please try again.", ToastLength.Short).Show();
								});
							}
						};
						var thread = new Thread (workthreadstar);
						thread.Start ();
						} 
					else 
						{
						btnsave.Clickable=true;
						tblerrorLayout.Visibility=ViewStates.Visible;
						txterrormsg.SetText("*Both password must be same.", TextView.BufferType.Normal);
						}
					
					}
				else if(txtpassword.Text.Trim()=="")
					{
					btnsave.Clickable=true;
					tblerrorLayout.Visibility=ViewStates.Visible;
					txterrormsg.SetText("*Please enter password.", TextView.BufferType.Normal);
					}
				else if(txtConfirmpassword.Text.Trim()=="")
					{
					btnsave.Clickable=true;
					tblerrorLayout.Visibility=ViewStates.Visible;
					txterrormsg.SetText("*Please enter confirm password.", TextView.BufferType.Normal);
					}
				
			};
		}
		public override void OnBackPressed ()
		{
			CallpriviousActivity();
		}
		/// <summary>
		/// Shows a spinner, then starts ZoneOfficerMainLayout and finishes this activity from a
		/// pool thread; the trailing UI-thread callback does nothing.
		/// </summary>
		public void CallpriviousActivity()
		{
			ProgressDialog.Show(this, "", "Please wait......");
			ThreadPool.QueueUserWorkItem(o => {
				Intent refresh = new Intent(this,typeof(ZoneOfficerMainLayout));
				StartActivity(refresh);
				Finish();
				RunOnUiThread(() => {
					
				});
			});
		}
	}
}
