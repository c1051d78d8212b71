/*
 * Lets a logged-in officer add feedback to the complaint whose docket number arrives in the
 * intent. OnCreate fills the header from GlobalField session values. The submit handler checks the
 * text, shows a blocking spinner and sends the request from a new thread. A non-empty reply opens
 * ZoneOfficerSuccessActivity. The back key and the back image both go through
 * CallpriviousActivity, which reopens DisposalLayoutActivity for the same docket and flag.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using RenleDor;

namespace calrenex
{
	[Activity (Label = "Add Feedback",Theme="@style/Theme.Mytheme")]			
	public class ZoneAddFeedbackStatusActivity: Activity
	{
		/// <summary>
		/// Shared by the submit path and the back path; each assigns a new dialog here, and later
		/// Dismiss calls act on whichever was assigned last.
		/// </summary>
		private ProgressDialog pd;
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			// Same login check as the transfer screen: without a key the session is cleared and
			// the login screen opens.
			if(GlobalField.LoginApiKeyId!=null && GlobalField.LoginApiKeyId!="")
			{
				SetContentView (Resource.Layout.Add_Feedback);
				var imgvw=FindViewById<ImageView>(Resource.Id.img_LNNlogo);
				imgvw.SetImageResource (Resource.Drawable.nnlogo);
				var txt_Nagarnigam_Name=FindViewById<TextView>(Resource.Id.txt_NagarNigamName);
				txt_Nagarnigam_Name.SetText(GlobalField.NagarNigamName, TextView.BufferType.Normal);
				var txt_copyright_Name=FindViewById<TextView>(Resource.Id.txt_NagarNigamCopyRight);
				txt_copyright_Name.SetText(GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);
				String docketNo=Intent.GetStringExtra("DockectNo");
				var btnsave = FindViewById<Button>(Resource.Id.btn_submit);
				var txtdesc=FindViewById<EditText>(Resource.Id.txt_description);
				var txt_docId=FindViewById<TextView>(Resource.Id.txt_DocketNo);
				var backImageView = FindViewById<ImageView>(Resource.Id.imgView_Logout);
				backImageView.SetImageResource(Resource.Drawable.lnnback);
				var tblErrorLayout=FindViewById<TableLayout>(Resource.Id.tbl_error_layout_AddDes);
				 
				var txt_welComeMsg=FindViewById<TextView>(Resource.Id.txt_welcome_zo);
				var txt_ApplicationDate=FindViewById<TextView>(Resource.Id.txt_date);
				txt_welComeMsg.SetText("Welcome "+GlobalField.Designation, TextView.BufferType.Normal);
				txt_ApplicationDate.SetText(DateTime.Now.Date.ToString("dd/MM/yyyy"), TextView.BufferType.Normal);
				btnsave.Clickable=true;
				// A missing "DockectNo" extra throws here.
				txt_docId.Text=docketNo.ToString();
				backImageView.Click+=delegate {
					CallpriviousActivity();
				};
				btnsave.Click+= delegate {
					// Cleared before the check; both branches below set it back to true.
					btnsave.Clickable=false;
				
					// Only an exactly empty string is rejected; text of spaces alone passes and is
					// sent.
					if(txtdesc.Text!="")
					{
						tblErrorLayout.Visibility=ViewStates.Gone;
						// Re-enabled because the non-cancelable progress dialog blocks taps while
						// the request runs.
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
						RenleDor.config objconfig=new RenleDor.config();
							objconfig.Url= GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";
					
						// The flag and MAC id go as stored, while the key, user name and
						// designation are URL-encoded as request values.
						objofficer.Flag=GlobalField.Flag;
						objofficer.LoginApiKeyId=System.Web.HttpUtility.UrlEncode(GlobalField.LoginApiKeyId);
						// A docket such as "1042" becomes 1042; a non-numeric one throws and is
						// handled by the catch below.
						objofficer.Id=Convert.ToInt32(docketNo.ToString());
						objofficer.Username=System.Web.HttpUtility.UrlEncode(GlobalField.Username);
						objofficer.Designation=System.Web.HttpUtility.UrlEncode(GlobalField.Designation);
						objofficer.ChangeStatus=1;
						objofficer.IP=GlobalField.MacId;
				// Unlike the transfer screen, the feedback text is passed unencoded as an
				// argument.
				String result=objofficer.InsertFeedBack(objconfig,txtdesc.Text);
									// An empty reply means failure; anything else opens the
									// confirmation screen with status "FeedBack".
									if(result!="")
									{
										RunOnUiThread(() => {
											Intent intent = new Intent (this, typeof(ZoneOfficerSuccessActivity));
											intent.PutExtra ("status", "FeedBack");
											StartActivity (intent);
											// The spinner is closed on the UI thread before this
											// activity finishes.
											pd.Dismiss();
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
							// Any failure while building or sending the request ends here with the
							// same toast as an empty reply; the button is already clickable, so
							// the user can retry.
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
						// Shows the error row with whatever message the layout already holds; no
						// text is set here.
						tblErrorLayout.Visibility=ViewStates.Visible;
					}
				};

			}
			else
			{
				// Clears the session fields so that later screens also find no login.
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
		public override void OnBackPressed ()
		{
			CallpriviousActivity ();
		}
		/// <summary>
		/// Shows the wait dialog on the UI thread, then hands the navigation to a thread-pool
		/// thread.
		/// </summary>
		public void CallpriviousActivity()
		{
			pd = ProgressDialog.Show (this, "",
				"Please wait......");
			System.Threading.ThreadPool.QueueUserWorkItem (o => GotoPrevious ());
		}
		private void GotoPrevious ()
		{
			// StartActivity and Finish are called from the pool thread; only the dismissal is
			// posted to the UI thread.
			Intent intent = new Intent (this, typeof(DisposalLayoutActivity));
			// Both extras are passed back so the previous screen reopens the same complaint; a
			// missing one throws on the worker thread.
			intent.PutExtra("DockectNo", Intent.GetStringExtra("DockectNo").ToString());
			intent.PutExtra("Flag",Intent.GetStringExtra("Flag").ToString());
			StartActivity (intent);
			Finish ();
			RunOnUiThread(()=>{
				pd.Dismiss();
			});

		}
	}
}
