/*
 * Signs in a zone officer. After checking that both fields are filled, a background thread sends
 * the URL-encoded username and password to the zone officer handler and reads back a list of
 * key/value dictionaries. Recognised keys fill shared GlobalField values, and a non-empty user id
 * opens the zone officer main screen and finishes this one. The login button's Clickable flag is
 * cleared on each press and set again on every outcome; the reset button also restores it. Home,
 * back and exit all lead to the main screen via SendOnNewActivity.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Threading;
using Java.Util;
using System.Collections.Generic;
using RenleDor;
using System.Web;

namespace calrenex
{
    /// <summary>
    /// NoHistory keeps the login screen off the back stack once the user moves on from it.
    /// </summary>
    [Activity(Label = "Login", Theme = "@style/Theme.Mytheme",NoHistory=true)]
    public class LoginActivity : Activity
    {
        /// <summary>
        /// Spinner of the current login attempt, shared with ValidateLogin so its UI-thread
        /// callbacks can dismiss it.
        /// </summary>
        ProgressDialog pd;
        protected override void OnCreate(Bundle bundle)
        {
            
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.LoginPage);
            ImageView imgLogo = FindViewById<ImageView>(Resource.Id.imgLogo);
            imgLogo.SetImageResource(Resource.Drawable.LogoNew);


            ImageView cmdHome = FindViewById<ImageView>(Resource.Id.imgHome);
            cmdHome.SetImageResource(Resource.Drawable.HomeNew);

            TextView txtheader = FindViewById<TextView>(Resource.Id.hidheader);
            txtheader.SetText(GlobalField.NagarNigamName,TextView.BufferType.Normal);

            Button cmdlogin = FindViewById<Button>(Resource.Id.btnEnter);
           
            Button cmdReset = FindViewById<Button>(Resource.Id.btncmplntsts);

           
            

            TableLayout tblerrorLayout = FindViewById<TableLayout>(Resource.Id.NotinsideLayout);
            TextView txterrormsg = FindViewById<TextView>(Resource.Id.error_message);

            EditText txtusername = FindViewById<EditText>(Resource.Id.txtusrname);
            EditText txtpassword = FindViewById<EditText>(Resource.Id.txtpassword);

            TextView txtFooter = FindViewById<TextView>(Resource.Id.txtFooter);
            txtFooter.SetText(GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);

            cmdlogin.Clickable = true;


            //---code for exit---
            cmdHome.Click += ExitPage;

            // Reset empties both fields, hides the error row and makes login clickable again,
            // returning the form to its starting state.
            cmdReset.Click += (sender, e) =>
            {
                txtusername.SetText("", TextView.BufferType.Normal);
                txtpassword.SetText("", TextView.BufferType.Normal);
                tblerrorLayout.Visibility = ViewStates.Gone;
                cmdlogin.Clickable = true;

            };

            cmdlogin.Click += (sender, e) =>
            {
                // Login is marked not clickable as soon as it is pressed; each outcome below or in
                // ValidateLogin marks it clickable again.
                cmdlogin.Clickable = false;
                // Only an emptiness check happens here; a blank username or password shows the
                // message below without any network call.
                if (txtusername.Text != "" && txtpassword.Text != "")
                {
                    pd = new ProgressDialog(this);
                    pd.Indeterminate = true;
                    pd.SetProgressStyle(ProgressDialogStyle.Spinner);
                    pd.SetMessage("Please wait...");
                    pd.SetCancelable(false);
                    pd.SetProgressStyle(ProgressDialogStyle.Spinner);
                    pd.Show();
                    // ValidateLogin captures the views from OnCreate, so it must stay a local
                    // function declared inside it.
                    new Thread(new ThreadStart(ValidateLogin)).Start();
                    
                }
                else if (txtusername.Text == "" || txtpassword.Text == "")
                {
                    cmdlogin.Clickable = true;
                    txterrormsg.SetText("*Please Enter UserName/Password", TextView.BufferType.Normal);
                    tblerrorLayout.Visibility = ViewStates.Visible;
                }
                else
                {
                    cmdlogin.Clickable = true;
                    txterrormsg.SetText("*Invalid UserName/Password", TextView.BufferType.Normal);
                    tblerrorLayout.Visibility = ViewStates.Visible;
                }
            };
            // Runs on the worker thread started above: calls the login service, copies the reply
            // into GlobalField and posts the resulting UI change.
            void ValidateLogin()
            {
                try
                {
                    TextView txterrormessage = FindViewById<TextView>(Resource.Id.error_message);
                    RenleDor.ZoneOfficer objzone = new RenleDor.ZoneOfficer();
                    RenleDor.config objconfig = new RenleDor.config();
                    // Credentials go to the ZoneOfficer.ashx handler under the configured site
                    // address.
                    objconfig.Url = GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";
                    List<Dictionary<string, string>> lstdata = new List<Dictionary<string, string>>();
                    // The username and password are URL-encoded before being set on the request
                    // object, so characters such as & or = are escaped, e.g. a&b becomes a%26b.
                    objzone.Username = HttpUtility.UrlEncode(txtusername.Text);
                    objzone.Password = HttpUtility.UrlEncode(txtpassword.Text);
                    // A key left from an earlier login in this process must not let this one pass.
                    GlobalField.LoginApiKeyId = null;

                    // ValidateZoneLogin fills lstdata through the ref argument; an empty list
                    // leaves LoginApiKeyId null, which leads to the refusal branch below.
                    objzone.ValidateZoneLogin(objconfig, ref lstdata);
                    foreach (Dictionary<string, string> dic in lstdata)
                    {
                        foreach (var item in dic)
                        {
                            // A key of -1 posts the invalid-login message, but the loop keeps
                            // going and the user-id check after it still runs.
                            if (item.Key == "-1")
                            {
                                this.RunOnUiThread(() =>
                                {
                                    pd.Dismiss();
                                    txterrormessage.SetText("*Please Enter Valid UserName/Password", TextView.BufferType.Normal);
                                    tblerrorLayout.Visibility = ViewStates.Visible;
                                    cmdlogin.Clickable = true;
                                });
                            }
                            else if (item.Key == "UserId")
                            {
                                // The user id also serves as the login key; PublicContactActivity
                                // tests this value to decide whether to open the officer screen.
                                GlobalField.LoginApiKeyId = item.Value;
                            }
                            else if (item.Key == "Username")
                            {
                                GlobalField.Username = item.Value;
                            }
                            else if (item.Key == "Flag")
                            {
                                // Flag and AdvanceOption must parse as integers; otherwise the
                                // catch below re-enables the button and shows a message.
                                GlobalField.Flag = Convert.ToInt32(item.Value);
                            }
                            else if (item.Key == "Designation")
                            {
                                GlobalField.Designation = item.Value;
                            }
                            else if (item.Key == "AdvanceOption")
                            {
                                // Same integer rule as Flag: a value such as "2" stores 2, and a
                                // non-numeric value throws into the catch.
                                GlobalField.AdvanceStatusOption = Convert.ToInt32(item.Value);
                            }
                        }

                    }
                    // Success is decided only by a non-empty LoginApiKeyId that this reply set, not
                    // by the rejection key above.
                    if (GlobalField.LoginApiKeyId != null && GlobalField.LoginApiKeyId != "")
                    {
                        // On success the error row is hidden and login re-enabled before the
                        // officer screen opens; Finish, together with NoHistory, keeps the back
                        // key from returning to the form.
                        this.RunOnUiThread(() =>
                        {
                            pd.Dismiss();
                            tblerrorLayout.Visibility = ViewStates.Gone;
                            cmdlogin.Clickable = true;
                            Intent intent = new Intent(this, typeof(ZoneOfficerMainLayout));
                            StartActivity(intent);
                            this.Finish();
                        });
                       
                    }
                    else
                    {
                        // A reply without a user id (an empty one too) refuses the login.
                        this.RunOnUiThread(() =>
                        {
                            pd.Dismiss();
                            txterrormessage.SetText("*Please Enter Valid UserName/Password", TextView.BufferType.Normal);
                            tblerrorLayout.Visibility = ViewStates.Visible;
                            cmdlogin.Clickable = true;
                        });
                    }


                }
                catch (System.Exception ex)
                {
                    // On any exception the spinner is hidden, login re-enabled and a message shown.
                    this.RunOnUiThread(() =>
                    {
                        pd.Dismiss();
                        cmdlogin.Clickable = true;
                        Toast.MakeText(this, "Network Error Please try again", ToastLength.Short).Show();
                    });
                }
            }
            
        }
        //---code for next activity...-----
        public void SendOnNewActivity(Intent NewActivity)
        {
            // Shows a spinner, then on a thread-pool thread starts a copy of the given intent and
            // finishes this activity; the spinner is dismissed afterwards on the UI thread.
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
        /// Home, the back key and ExitPage all end here, opening the main screen through
        /// SendOnNewActivity.
        /// </summary>
        public void CallpriviousActivity()
        {

            Intent NewActivity = new Intent(this, typeof(MainActivity));
            SendOnNewActivity(NewActivity);
        }
        public override void OnBackPressed()
        {
            CallpriviousActivity();
        }
        //---user defined method for exiting activity otion---
        private void ExitPage(object sender, EventArgs e)
        {
            CallpriviousActivity();
        }
    }
}
