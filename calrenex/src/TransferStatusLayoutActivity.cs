/*
 * Lets a logged-in user type a description for a docket and submit it to the server as a complaint
 * transfer. If there is no session key, the screen clears the session fields and opens the login
 * screen instead. On submit, the network call runs on a new thread, and every UI change it makes
 * goes back through RunOnUiThread. A non-empty reply opens the success screen; an empty reply or
 * an exception shows a toast. The back image and the hardware back key both return to the disposal
 * screen, carrying this activity's docket and flag extras.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using RenleDor;
using System.Collections.Generic;

namespace calrenex
{
	[Activity (Label = " Complaint Transfer",Theme="@style/Theme.Mytheme")]			
	public class TransferStatusLayoutActivity: Activity
	{
		/// <summary>
		/// Shared by the submit handler and the back path; each assigns a new dialog here, so a
		/// dismiss closes whichever dialog was assigned last.
		/// </summary>
		private ProgressDialog pd;
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			// A null or empty key means there is no session, and the else branch sends the user
			// back to the login screen.
			if(GlobalField.LoginApiKeyId!=null && GlobalField.LoginApiKeyId!="")
			{
				SetContentView (Resource.Layout.AddDescription);
				var imgvw=FindViewById<ImageView>(Resource.Id.img_LNNlogo);
				imgvw.SetImageResource (Resource.Drawable.nnlogo);
				var Txt_Nagarnigam_Name=FindViewById<TextView>(Resource.Id.txt_NagarNigamName);
				Txt_Nagarnigam_Name.SetText(GlobalField.NagarNigamName, TextView.BufferType.Normal);
				var txt_copyright_Name=FindViewById<TextView>(Resource.Id.txt_NagarNigamCopyRight);
				txt_copyright_Name.SetText(GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);
				// The "DockectNo" extra is both shown on screen and parsed as the integer id on
				// submit, so this screen relies on it being present.
				String docketNo=Intent.GetStringExtra("DockectNo");
				var btnsave = FindViewById<Button>(Resource.Id.btn_submit);
				var txtdesc=FindViewById<EditText>(Resource.Id.txt_description);
				var txt_docId=FindViewById<TextView>(Resource.Id.txt_DocketNo);
				var backImageView = FindViewById<ImageView>(Resource.Id.imgView_Logout);
				backImageView.SetImageResource(Resource.Drawable.lnnback);
				var tblErrorLayout=FindViewById<TableLayout>(Resource.Id.tbl_error_layout_AddDes);
				var tvErrorview=FindViewById<TextView>(Resource.Id.txt_error_msg_AddDes);
				 
				var txt_welComeMsg=FindViewById<TextView>(Resource.Id.txt_welcome_zo);
				var txt_ApplicationDate=FindViewById<TextView>(Resource.Id.txt_date);
				txt_welComeMsg.SetText("Welcome "+GlobalField.Designation, TextView.BufferType.Normal);
				// Today's date as a two-digit day, two-digit month and four-digit year, separated
				// by slashes.
				txt_ApplicationDate.SetText(DateTime.Now.Date.ToString("dd/MM/yyyy"), TextView.BufferType.Normal);
				txt_docId.Text=docketNo.ToString();

				btnsave.Clickable=true;
				backImageView.Click+=delegate {
					CallpriviousActivity();
				};
				btnsave.Click+= delegate {
					// Blocks repeat taps while the input is checked; both branches below make the
					// button clickable again.
					btnsave.Clickable=false;
				
					// Only a fully empty description is rejected; text made only of spaces passes.
					if(txtdesc.Text!="")
					{
						tblErrorLayout.Visibility=ViewStates.Gone;
						btnsave.Clickable=true;
						pd=new ProgressDialog(this);
						pd.Indeterminate = true;
						pd.SetProgressStyle (ProgressDialogStyle.Spinner);
						pd.SetMessage ("Please wait...");
						pd.SetCancelable (false);
						pd.Show ();
						(new System.Threading.Thread(delegate(){
						try{
						ZoneOfficer objofficer=new ZoneOfficer();
						config objconfig=new config();
							objconfig.Url= GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";
					
						objofficer.Flag=GlobalField.Flag;
						// Free-text fields are URL-encoded before they are sent, while Flag, Id,
						// ChangeStatus and IP are set as they are.
						objofficer.LoginApiKeyId=System.Web.HttpUtility.UrlEncode(GlobalField.LoginApiKeyId);
						// Throws if the docket is not a whole number, which lands in the catch
						// below: it dismisses the dialog and shows a message.
						objofficer.Id=Convert.ToInt32(docketNo.ToString());
						objofficer.statusescription=System.Web.HttpUtility.UrlEncode(txtdesc.Text);
						objofficer.Username=System.Web.HttpUtility.UrlEncode(GlobalField.Username);
						objofficer.Designation=System.Web.HttpUtility.UrlEncode(GlobalField.Designation);
						objofficer.ChangeStatus=1;
						objofficer.IP=GlobalField.MacId;
				
						String result=objofficer.AddComplaintStatusForTransfer(objconfig);
									// Any non-empty reply counts as success, and its content is
									// not examined; on that path the dialog is left open as the
									// activity finishes.
									if(result!="")
									{
										RunOnUiThread(() => {
											Intent intent = new Intent (this, typeof(ZoneOfficerSuccessActivity));
											intent.PutExtra ("status", "Transfer");
											StartActivity (intent);
											Finish ();
								
										});
									}
									else{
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
								Toast.MakeText(this,"Network Error Please try again",ToastLength.Short).Show();
							});
						}

						})).Start();	
					}
					else
					{
						btnsave.Clickable=true;
						tvErrorview.SetText("*Please enter description.", TextView.BufferType.Normal);
						tblErrorLayout.Visibility=ViewStates.Visible;
					}
				};

			}
			else
			{
				// Clears every session field set at login, so the next login starts from a blank
				// state.
				GlobalField.LoginApiKeyId=null;
				GlobalField.Flag=0;
				GlobalField.Designation=null;
				GlobalField.Username=null;
				GlobalField.stdate=null;
				GlobalField.endate=null;
				var intent = new Intent (this, typeof(LoginActivity));
				StartActivity (intent);
				Finish ();
			}
		}
		/// <summary>
		/// Sends the hardware back key through the same navigation as the back image, instead of
		/// simply closing the activity.
		/// </summary>
		public override void OnBackPressed ()
		{
			CallpriviousActivity ();
		}
		/// <summary>
		/// Shows a wait dialog and navigates from a worker thread, which dismisses the dialog as
		/// the activity finishes.
		/// </summary>
		public void CallpriviousActivity()
		{
			pd = ProgressDialog.Show (this, "",
				"Please wait......");
			System.Threading.ThreadPool.QueueUserWorkItem (o => GotoPrevious ());
		}
		private void GotoPrevious ()
		{
			Intent intent = new Intent (this, typeof(DisposalLayoutActivity));
			// Forwards the docket and flag extras this activity was started with, so the disposal
			// screen reopens on the same docket.
			intent.PutExtra("DockectNo", Intent.GetStringExtra("DockectNo").ToString());
			intent.PutExtra("Flag",Intent.GetStringExtra("Flag").ToString());
			StartActivity (intent);
			Finish ();
			// The dismiss is posted to the UI thread because this method runs on a thread-pool
			// thread.
			RunOnUiThread(()=>{
				pd.Dismiss();
			});

		}
	}
}
