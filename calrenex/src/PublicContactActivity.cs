/*
 * Saves a public contact's details. The save button checks that name and email are filled, then
 * calls InsertPublicContact directly in the click handler with the stored mobile number and the
 * URL-encoded email and description. A positive return shows a toast and opens the zone officer
 * screen if GlobalField.LoginApiKeyId is set, or the main screen if not; any other return shows a
 * network error toast. The save button's Clickable flag is cleared on each press and set again on
 * every outcome. Home and back go to the main screen through CallpriviousActivity and
 * GotoPrevious.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using System.Threading;
using System.Web;
using RenleDor;

namespace calrenex
{
    [Activity(Label = "Contact", Theme = "@style/Theme.Mytheme")]
    public class PublicContactActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.PublicContactform);
            ImageView imgHome = FindViewById<ImageView>(Resource.Id.imgHome);
            imgHome.SetImageResource(Resource.Drawable.HomeNew);

            ImageView imgLogo = FindViewById<ImageView>(Resource.Id.imgLogo);
            imgLogo.SetImageResource(Resource.Drawable.LogoNew);
            TextView txtheader = FindViewById<TextView>(Resource.Id.hidheader);
            txtheader.SetText(GlobalField.NagarNigamName,TextView.BufferType.Normal);
            // Objuser and objconfig are created once and shared by every save press; each press
            // rewrites the URL, name and address on them.
            RenleDor.User Objuser = new RenleDor.User();
            RenleDor.config objconfig = new RenleDor.config();

            EditText txtname = FindViewById<EditText>(Resource.Id.txtname);
            EditText Txtaddress = FindViewById<EditText>(Resource.Id.txtaddress);
            EditText Txtemail = FindViewById<EditText>(Resource.Id.txtemail);
            EditText txtdesc = FindViewById<EditText>(Resource.Id.txtdesc);
            TableLayout tblerrorLayout = FindViewById<TableLayout>(Resource.Id.NotinsideLayout);
            TextView txterrormsg = FindViewById<TextView>(Resource.Id.error_message);
            Button btnsave = FindViewById<Button>(Resource.Id.btnsave);

            TextView txtFooter = FindViewById<TextView>(Resource.Id.txtFooter);
            txtFooter.SetText(GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);

            btnsave.Clickable = true;

            imgHome.Click += (sender, e) =>
            {
                CallpriviousActivity();
            };

            //---Save information---
            btnsave.Click += (sender, e) =>
            {
                // Save is marked not clickable at once; every branch below marks it clickable
                // again.
                btnsave.Clickable = false;
                objconfig.Url = GlobalField.SiteUrl + "Android/user.ashx";
                Objuser.Name = HttpUtility.UrlEncode(txtname.Text);
                Objuser.Address = HttpUtility.UrlEncode(Txtaddress.Text);
                string description = HttpUtility.UrlEncode(txtdesc.Text);
                string email = HttpUtility.UrlEncode(Txtemail.Text);
                // email is tested after URL encoding, and an empty field encodes to an empty
                // string, so the test matches the raw text. Address and description may be left
                // empty.
                if (txtname.Text != "" && email != "")
                {
                    tblerrorLayout.Visibility = ViewStates.Gone;
                    int retResponse = Objuser.InsertPublicContact(objconfig, GlobalField.Mobileno, email, description);
                    // Only a count above zero means success; e.g. 1 opens the next screen, while 0
                    // or a negative value shows the error toast and keeps the entered text.
                    if (retResponse > 0)
                    {
                        Toast.MakeText(this, "*Your information have been added successfully.", ToastLength.Short).Show();
                        btnsave.Clickable = true;
                        // A non-empty LoginApiKeyId, set by LoginActivity at sign-in, marks an
                        // officer session and opens the officer main screen; otherwise the public
                        // main screen opens. This activity is not finished here.
                        if (GlobalField.LoginApiKeyId != null && GlobalField.LoginApiKeyId != "")
                        {
                            Intent intent = new Intent(this, typeof(ZoneOfficerMainLayout));
                            StartActivity(intent);
                        }
                        else
                        {
                            Intent intent = new Intent(this, typeof(MainActivity));
                            StartActivity(intent);
                        }
                        
                    }
                    else
                    {
                        Toast.MakeText(this, "*Network Error Please Try Again", ToastLength.Short).Show();
                        btnsave.Clickable = true;

                    }
                }
                else
                {
                    tblerrorLayout.Visibility = ViewStates.Visible;
                    // Name is checked first, so when both fields are empty only the name message
                    // shows.
                    if (txtname.Text == "")
                    {
                        btnsave.Clickable = true;
                        txterrormsg.SetText("*Please Enter name", TextView.BufferType.Normal);
                    }
                    else
                    {
                        if(email=="")
                        {
                            btnsave.Clickable = true;
                            txterrormsg.SetText("*Please Enter Email", TextView.BufferType.Normal);
                        }
                    }
                }
            };

        }
        //---override back key---
        public override void OnBackPressed()
        {
            CallpriviousActivity();
        }
        //---user defined method for exiting activity otion---
        public void CallpriviousActivity()
        {
            // The spinner is handed to GotoPrevious as the work item's state so it can be
            // dismissed once the main screen has been started.
            ProgressDialog dialog = ProgressDialog.Show(this, "", "Please wait......");
            ThreadPool.QueueUserWorkItem(o => GotoPrevious(o), dialog);
        }
        /// <summary>
        /// Runs on a pool thread: starts the main screen, finishes this one, and dismisses the
        /// spinner passed as state on the UI thread.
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
