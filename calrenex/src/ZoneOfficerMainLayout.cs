/*
 * Shows the zone officer's home menu. Branding and the welcome line come from GlobalField, and
 * each button, or the today's-complaints text, opens its screen through SendOnNewActivity, which
 * finishes this page. Logout clears the login values in GlobalField before going back to
 * LoginActivity. Back opens an exit confirmation that ends the whole process.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using System.Threading;
using RenleDor;
using Android.Telephony;

namespace calrenex
{
     /// <summary>
     /// NoHistory drops this page from the back stack once another screen opens.
     /// </summary>
     [Activity(Label = "Home Page",NoHistory=true,Theme="@style/Theme.Mytheme")]
    public class ZoneOfficerMainLayout : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ZoneOfficerMainLayout);


            ImageView ImgLogo = FindViewById<ImageView>(Resource.Id.imageView1);
            ImgLogo.SetImageResource(Resource.Drawable.logo);

            TextView TvNagarNigamName = FindViewById<TextView>(Resource.Id.TvNagarNigamName);
            TvNagarNigamName.SetText(GlobalField.NagarNigamName, TextView.BufferType.Normal);
            TextView tvfootermessage = FindViewById<TextView>(Resource.Id.tvfootermessage);
            tvfootermessage.SetText(GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);


            TextView _Todayscomplaint = FindViewById<TextView>(Resource.Id.todayscomplaint);
            Button _Pendingcomplaint = FindViewById<Button>(Resource.Id.pendingcomplaint);
            Button _Disposal = FindViewById<Button>(Resource.Id.disposal);
            Button _logout = FindViewById<Button>(Resource.Id.btnlogout);
            Button _Feedback = FindViewById<Button>(Resource.Id.btnfeedback);
            TextView _welcometxt = FindViewById<TextView>(Resource.Id.TVwelcomemsg);
            TextView _datetxt = FindViewById<TextView>(Resource.Id.TVdatewelcomemsg);
            Button _change_password = FindViewById<Button>(Resource.Id.btnchangepassword);
            // String concatenation turns a null Designation into an empty string, so the text then
            // reads just "Welcome ".
            _welcometxt.SetText("Welcome " + GlobalField.Designation, TextView.BufferType.Normal);
            // Today's date is shown as two-digit day, two-digit month and four-digit year; for
            // example day 5 of month 3 begins 05/03/. The "/" in a custom format is replaced by
            // the current culture's date separator.
            _datetxt.SetText(DateTime.Now.Date.ToString("dd/MM/yyyy"), TextView.BufferType.Normal);

            // This is a TextView rather than a button, and a click on it opens the list of today's
            // complaints.
            _Todayscomplaint.Click += delegate
            {
                Intent ToTodaysComplaint = new Intent(this, typeof(ZoneComplaintTodayListActivity));
                SendOnNewActivity(ToTodaysComplaint);
            };
            _Pendingcomplaint.Click += delegate
            {
                Intent ToPendingComplaint = new Intent(this, typeof(ZoneOfficerPendingComplaint));
                SendOnNewActivity(ToPendingComplaint);
            };
            _Disposal.Click += delegate
            {
                Intent ToDisposal = new Intent(this, typeof(ZoneDisposalActivity));
                SendOnNewActivity(ToDisposal);
            };

            _Feedback.Click += delegate
            {
                Intent ToFeedback = new Intent(this, typeof(ZoneOfficerFeedbackActivity));
                SendOnNewActivity(ToFeedback);
            };

            _change_password.Click += delegate
            {
                Intent _ChangePwd = new Intent(this, typeof(ChangeOfficerPasswordActivity));
                SendOnNewActivity(_ChangePwd);
            };
            _logout.Click += delegate
            {
                // Only the login values are cleared here. Site, branding, MacId and Mobileno stay
                // set, and Flag goes back to 0.
                GlobalField.LoginApiKeyId = null;
                GlobalField.Flag = 0;
                GlobalField.Designation = null;
                GlobalField.Username = null;
                GlobalField.stdate = null;
                GlobalField.endate = null;
            
                Intent ToLogin = new Intent(this, typeof(LoginActivity));
                SendOnNewActivity(ToLogin);
              
            }; 
        }

        /// <summary>
        /// Uses the same pattern as the splash screen's helper but adds no UserMobileNo extra. The
        /// intent is copied and started on a pool thread, this page finishes, and the dialog is
        /// dismissed on the UI thread.
        /// </summary>
        public void SendOnNewActivity(Intent NewActivity)
        {
            ProgressDialog pDialog1 = ProgressDialog.Show(this, "", "Please wait......");
            ThreadPool.QueueUserWorkItem(o =>
            {
                Intent intent = new Intent(NewActivity);
                StartActivity(intent);
                this.Finish();
                RunOnUiThread(() =>
                {
                    pDialog1.Dismiss();

                });
            });
        }

       /// <summary>
       /// Back never returns to an earlier screen. It shows the TitlebarLayout dialog, where
       /// btncancel just closes the dialog and btnlogin exits.
       /// </summary>
       public override void OnBackPressed()
       {
           Dialog dialog1 = new Dialog(this);
           dialog1.RequestWindowFeature((int)WindowFeatures.NoTitle);
           dialog1.SetContentView(Resource.Layout.TitlebarLayout);
           Button btncancel = (Button)dialog1.FindViewById(Resource.Id.btncancel);
           Button btnexit = (Button)dialog1.FindViewById(Resource.Id.btnlogin);
           btncancel.Click += (s, e) =>
           {
               dialog1.Dismiss();
           };
           btnexit.Click += (s, e) =>
           {
               // Exit kills the process after finishing, so all GlobalField state is lost,
               // including the login values.
               this.Finish();
               Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
               System.Environment.Exit(0);

           };
           RunOnUiThread(() => { dialog1.Show(); });
       }
    }
}
