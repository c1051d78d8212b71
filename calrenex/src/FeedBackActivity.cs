/*
 * Collects a satisfied/not-satisfied choice and free-text feedback for the docket number passed in
 * the intent, and posts them to the server on a background thread while a spinner that cannot be
 * cancelled covers the screen. The spinner is kept in the pd field so the worker's UI-thread
 * callbacks can dismiss it. A non-empty server reply opens the feedback success screen and
 * finishes this one. An empty reply or any exception dismisses the spinner and shows a toast. Home
 * and the back key return to the main screen through CallpriviousActivity and GotoPrevious, and
 * the status button leaves through SendOnNewActivity.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Provider;
using Android.Graphics;
using Android.Hardware;
using Android.Graphics.Drawables;
using RenleDor;
using Java.Lang;
using Java.IO;
using System.Net.NetworkInformation;
using Android.Locations;
using Android.Telephony;
using Android.Content.PM;
using Android.Net;
using Java.Net;
using Android.Util;

using System.Threading;
using System.Web;


namespace calrenex
{
    [Activity(Label = "Feedback", Theme = "@style/Theme.Mytheme")]
    public class FeedBackActivity : Activity
    {
        /// <summary>
        /// Spinner of the latest submission; each press of the feedback button replaces it, and the
        /// worker's callbacks dismiss whichever one it holds at that moment.
        /// </summary>
        ProgressDialog pd;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.FeedBackform);
            ImageView imgLogo = FindViewById<ImageView>(Resource.Id.imgLogo);
            imgLogo.SetImageResource(Resource.Drawable.LogoNew);
            TextView txtheader = FindViewById<TextView>(Resource.Id.hidheader);
            txtheader.SetText(GlobalField.NagarNigamName,TextView.BufferType.Normal);

            Button cmdfeedback = FindViewById<Button>(Resource.Id.cmdfeedback);
            ImageView imgHome = FindViewById<ImageView>(Resource.Id.imgHome);
            imgHome.SetImageResource(Resource.Drawable.HomeNew);

            Button cmdComplaintStatus = FindViewById<Button>(Resource.Id.btncmplntsts);

            //getting passed info
            string docketNo = Intent.GetStringExtra("docket");

            TextView txtFooter = FindViewById<TextView>(Resource.Id.txtFooter);
            txtFooter.SetText(GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);

            imgHome.Click += (sender, e) => { CallpriviousActivity(); };
            // Each press blocks the screen with a spinner that cannot be cancelled, so the user
            // cannot leave or press again until the worker posts its result back.
            cmdfeedback.Click += (sender, e) =>
            {
                pd = new ProgressDialog(this);
                pd.Indeterminate = true;
                pd.SetProgressStyle(ProgressDialogStyle.Spinner);
                pd.SetMessage("Please wait...");
                pd.SetCancelable(false);
                pd.SetProgressStyle(ProgressDialogStyle.Spinner);
                pd.Show();

                // The server call runs on a new thread so the UI thread does not wait on the
                // network; every view change after the call goes through RunOnUiThread.
                new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    try
                    {
                        RenleDor.User objuser = new RenleDor.User();
                        RenleDor.config objconfig = new RenleDor.config();
                        // Feedback goes to the user.ashx handler under the configured site
                        // address, with the stored device id passed as IP.
                        objconfig.Url = GlobalField.SiteUrl + "Android/user.ashx";
                        objconfig.IP = GlobalField.MacId;
                        EditText txtfeedback = FindViewById<EditText>(Resource.Id.txtfeedbck);
                        RadioGroup groupSatsfied = FindViewById<RadioGroup>(Resource.Id.grpsatisfy);
                        // The checked button's position in the group decides the flag: the first
                        // child (index 0) sends 1, any other position sends 0. With nothing
                        // checked, the id is -1, no button is found, IndexOfChild gives -1, and 0
                        // is sent.
                        RadioButton selectedSatisfied = FindViewById<RadioButton>(groupSatsfied.CheckedRadioButtonId);
                        int index = groupSatsfied.IndexOfChild(selectedSatisfied);
                        string Satisfied = "";
                        if (index == 0)
                        {
                            Satisfied = "1";
                        }
                        else
                        {
                            Satisfied = "0";
                        }
                        string feedText = txtfeedback.Text;
                        string smsText = "A Feedback has been registered for Docket No :" + docketNo;
                        // docketNo is converted with Convert.ToInt32, so a missing extra becomes 0
                        // and a non-numeric one throws into the catch below. Both texts are
                        // URL-encoded before InsertFeedback receives them, e.g. a space becomes +.
                        string response = objuser.InsertFeedback(objconfig, Convert.ToInt32(docketNo), HttpUtility.UrlEncode(feedText), HttpUtility.UrlEncode(smsText), Convert.ToInt32(Satisfied));
                        // Any non-empty reply counts as success; its content is not examined.
                        if (response != "")
                        {
                            RunOnUiThread(() =>
                            {
                                // The success screen is started before Finish, so the feedback
                                // form is taken off the back stack behind it.
                                Intent intent = new Intent(this, typeof(FeedBacksuccessActivity));
                                StartActivity(intent);
                                pd.Dismiss();
                                Finish();
                            });
                        }
                        else
                        {
                            RunOnUiThread(() =>
                            {
                                pd.Dismiss();
                                 Toast.MakeText(this, "Network Error Please try again", ToastLength.Short).Show();
                                
                            });

                        }
                    }
                    catch (System.Exception ex)
                    {
                        // A failure hides the spinner and shows a message, and the button can be
                        // pressed again.
                        RunOnUiThread(() =>
                               {
                                   pd.Dismiss();
                                   Toast.MakeText(this, "Network Error Please try again", ToastLength.Short).Show();
                               });
                    }
                })).Start();
            };

            // The status button opens the complaint status screen through SendOnNewActivity, which
            // also finishes this activity.
            cmdComplaintStatus.Click += (sender, e) =>
            {
                Intent NewActivity = new Intent(this, typeof(ComplaintStatusActivity));
                SendOnNewActivity(NewActivity);
            };
        }
        /// <summary>
        /// Shows a spinner, then on a thread-pool thread starts a copy of the given intent and
        /// finishes this activity; the spinner is dismissed on the UI thread because dialogs belong
        /// to that thread.
        /// </summary>
        public void SendOnNewActivity(Intent NewActivity)
        {
            ProgressDialog dialog = ProgressDialog.Show(this, "", "Please wait......");
            ThreadPool.QueueUserWorkItem(o =>
            {
                Intent intent = new Intent(NewActivity);
                StartActivity(intent);
                Finish();
                RunOnUiThread(() =>
                {
                    dialog.Dismiss();
                });
            });
        }
        /// <summary>
        /// The spinner is passed as the work item's state, and GotoPrevious casts it back to
        /// dismiss it.
        /// </summary>
        public void CallpriviousActivity()
        {
            ProgressDialog dialog = ProgressDialog.Show(this, "", "Please wait......");
            ThreadPool.QueueUserWorkItem(o => GotoPrevious(o), dialog);
        }
        public override void OnBackPressed()
        {
            CallpriviousActivity();
        }
        /// <summary>
        /// Runs on a pool thread: opens the main screen, finishes this activity, then posts the
        /// spinner's dismissal to the UI thread.
        /// </summary>
        void GotoPrevious(object o)
        {
            Intent intent = new Intent(this, typeof(MainActivity));
            StartActivity(intent);
            Finish();
            RunOnUiThread(() =>
            {
                ((ProgressDialog)o).Dismiss();
            });
        }
    }
}
