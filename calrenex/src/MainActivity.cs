/*
 * Runs the launcher splash screen. It shows branding stored in GlobalField and reads the phone's
 * device id and line number. It then passes the id to User.CheckMacId inside a config that also
 * holds a URL built from the site address. The config's MacId carries the answer back: "0" hands
 * off to DefaultActivity, and any other value is kept as the mobile number and the menu buttons
 * are wired. Buttons navigate through SendOnNewActivity, which closes this screen, and any
 * exception during startup shows a toast and restarts the activity once.
 */
using System;
using System.Web;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using System.Threading;
using RenleDor;
using Android.Net;
using Android.Telephony;
using Android.Graphics;
using Android.Provider;
using System.Net.NetworkInformation;

namespace calrenex
{
    [Activity(Label = "Northbridge City Council", MainLauncher = true, Icon = "@drawable/icon", NoHistory=true, Theme = "@style/Theme.Splash")]
	public class MainActivity : Activity
	{
        protected override void OnCreate(Bundle bundle)
        {
           
            base.OnCreate(bundle);

            // Blocks the UI thread for one second before the layout is set, which holds the splash
            // theme on screen.
            Thread.Sleep(1000);
            // Create your application here
            SetContentView(Resource.Layout.Main);

            ImageView ImgLogo = FindViewById<ImageView>(Resource.Id.imageView1);
            ImgLogo.SetImageResource(Resource.Drawable.logo);
            // These values must be set before the labels and the request below read them, since
            // GlobalField starts with them null.
            GlobalField.SiteUrl = "https://portal.example/";
            GlobalField.ContactusUrl = "http://contact.example";
            GlobalField.ImageFolderName = "CalreNex";
            GlobalField.NagarNigamName = "Northbridge City Council";
            GlobalField.NagarNigamCopyRightText = "©2015 All Rights Reserved";
            TextView TvNagarNigamName = FindViewById<TextView>(Resource.Id.TvNagarNigamName);
            TvNagarNigamName.SetText(GlobalField.NagarNigamName, TextView.BufferType.Normal);
            // Both stay empty when telephony is unavailable or returns null or empty, so
            // CheckMacId can receive an empty id.
            String _MacId = String.Empty;
            String _Tnumber1 = String.Empty;
            TextView tvfootermessage = FindViewById<TextView>(Resource.Id.tvfootermessage);
            tvfootermessage.SetText(GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);
            try
            {
                TelephonyManager _telephony = (TelephonyManager)GetSystemService(Android.Content.Context.TelephonyService);
                if (_telephony != null)
                {
                    if (!String.IsNullOrEmpty(_telephony.DeviceId))
                    {
                        _MacId = _telephony.DeviceId;
                    }
                    if (!string.IsNullOrEmpty(_telephony.Line1Number))
                    {
                        _Tnumber1 = _telephony.Line1Number;
                    }
                }
                User _user = new User();
                RenleDor.config _config = new RenleDor.config();
                // The handler path is appended with no separator, so SiteUrl must end in a slash.
                _config.Url = GlobalField.SiteUrl + "Android/user.ashx";
                _config.MacId = _MacId;

                // The same config instance is read back after the call, so its MacId is the device
                // id going in and the answer coming out.
                _user.CheckMacId(_config);
                // The answer "0" opens DefaultActivity with the raw device id and line number, and
                // the menu buttons below are never wired.
                if (_config.MacId == "0")
                {
                    Intent ToDefaultActivity1 = new Intent(this, typeof(DefaultActivity));
                    ToDefaultActivity1.PutExtra("MacId",_MacId);
                    ToDefaultActivity1.PutExtra("tnumber1",_Tnumber1);
                    StartActivity(ToDefaultActivity1);
                }
                else
                {
                    Button BtntoComplaint = FindViewById<Button>(Resource.Id.Complaint);
                    // From here on the returned value serves as the user's mobile number, and each
                    // screen opened from this menu receives it as the UserMobileNo extra.
                    GlobalField.Mobileno=_config.MacId;
                    GlobalField.MacId=_MacId;
                    
                    BtntoComplaint.Click += delegate
                    {
                        Intent ToComplaint = new Intent(this, typeof(ComplaintNature));
                        ToComplaint.PutExtra("UserMobileNo", GlobalField.Mobileno);
                        SendOnNewActivity(ToComplaint);
                    };
                    Button BtnStatus = FindViewById<Button>(Resource.Id.Status);
                    BtnStatus.Click += delegate
                    {
                        Intent ToStatus = new Intent(this, typeof(ComplaintStatusActivity));
                        ToStatus.PutExtra("UserMobileNo", GlobalField.Mobileno);
                        SendOnNewActivity(ToStatus);
                    };

                    Button Btnfeedback = FindViewById<Button>(Resource.Id.Feedback);
                    Btnfeedback.Click += delegate
                    {
                        Intent ToFeedback = new Intent(this, typeof(ComplaintStatusActivity));
                        ToFeedback.PutExtra("UserMobileNo", GlobalField.Mobileno);
                        SendOnNewActivity(ToFeedback);
                    };

                    Button BtnLogin = FindViewById<Button>(Resource.Id.btnLogin);
                    BtnLogin.Click += delegate
                    {
                        Intent ToLogin = new Intent(this, typeof(LoginActivity));
                        SendOnNewActivity(ToLogin);
                    };

                    Button Contactus = FindViewById<Button>(Resource.Id.Contactus);
                    Contactus.Click += delegate
                    {
                        // The contact page opens in whichever app handles ActionView for the URL,
                        // and the dialog is dismissed on the UI thread once StartActivity returns.
                        ProgressDialog pDialog1 = ProgressDialog.Show(this, "", "Please wait......");
                        ThreadPool.QueueUserWorkItem(o =>
                        {
                            Android.Net.Uri _uri = Android.Net.Uri.Parse(GlobalField.ContactusUrl);
                            Intent intent1 = new Intent(Intent.ActionView, _uri);
                            StartActivity(intent1);
                            RunOnUiThread(() =>
                            {
                                pDialog1.Dismiss();
                            });
                        });
                    };
                    tvfootermessage.Click += delegate
                    {
                        Intent ToPublicContact = new Intent(this, typeof(PublicContactActivity));
                        SendOnNewActivity(ToPublicContact);
                    };

                }
          }           
            catch
            {
                // Any exception from the block above lands here, including a failed CheckMacId
                // call or a missing view.
                Toast.MakeText(this, "Error in network connection", ToastLength.Short).Show();
               
                // One more try; if that fails too, the splash stays until the user leaves.
                if (Intent.GetStringExtra("Retry") == null)
                {
                    // A null Retry extra marks the first attempt. The new instance carries
                    // Retry=1, so a second failure shows only the toast.
                    Intent intenterror = new Intent(this, typeof(MainActivity));
                    intenterror.PutExtra("Retry", "1");
                    StartActivity(intenterror);
                }
            }
        }

       /// <summary>
       /// Shows a progress dialog, then on a pool thread copies the intent, sets UserMobileNo from
       /// GlobalField, starts it and finishes this activity. The dialog is dismissed back on the UI
       /// thread. Any UserMobileNo a caller already added is overwritten with the same global
       /// value.
       /// </summary>
       public void SendOnNewActivity(Intent NewActivity)
        {
            ProgressDialog pDialog1 = ProgressDialog.Show(this, "", "Please wait......");
            ThreadPool.QueueUserWorkItem(o =>
            {

                Intent intent = new Intent(NewActivity);
                intent.PutExtra("UserMobileNo", GlobalField.Mobileno);
                StartActivity(intent);
                this.Finish();
               
                RunOnUiThread(() =>
                {
                    pDialog1.Dismiss();
                });
            });
        }

        /// <summary>
        /// Back asks for confirmation rather than closing. The dialog reuses TitlebarLayout, where
        /// btncancel closes it and btnlogin acts as exit.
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
                // Exit finishes the activity, kills the process and ends the runtime, which also
                // wipes every GlobalField value.
                this.Finish();
                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
                System.Environment.Exit(0);

            };
            RunOnUiThread(() => { dialog1.Show(); });
        }
	}
}
