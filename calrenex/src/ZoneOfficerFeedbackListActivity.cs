/*
 * Lists the complaints available for feedback within the date range held in GlobalField.stdate and
 * GlobalField.endate, as a grid of buttons, four per row, for a logged-in zone officer. OnCreate
 * checks the login key, fills the header, sends the URL-encoded key and dates through
 * RenleDor.ZoneOfficer.GetComplaintDetailForFeedBack, and turns each returned key/value pair into
 * a button. A tap opens DisposalLayoutActivity with Flag "Feedback", and the back arrow and back
 * key return to ZoneOfficerFeedbackActivity. Navigation runs on a thread-pool thread behind a
 * progress dialog that is dismissed on the UI thread.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Threading;
using RenleDor;
using System.Web;
namespace calrenex
{
    [Activity(Label = "Feedback List", Theme = "@style/Theme.Mytheme")]
    public class ZoneOfficerFeedbackListActivity : Activity
    {
        /// <summary>
        /// The whole grid is built once, here; the list is not fetched again while this activity
        /// lives.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // A missing or empty login key sends the user to LoginActivity after the session
            // fields are cleared.
            if ((GlobalField.LoginApiKeyId != null) && (GlobalField.LoginApiKeyId != ""))
            {
                SetContentView(Resource.Layout.ListingPageFeedback);
                ImageView headerimg = FindViewById<ImageView>(Resource.Id.headerimg);
                headerimg.SetImageResource(Resource.Drawable.nicmonu);


                TextView headermessage = FindViewById<TextView>(Resource.Id.headermessage);
                headermessage.SetText(GlobalField.NagarNigamName, TextView.BufferType.Normal);


                ImageView backimg = FindViewById<ImageView>(Resource.Id.backimg);
                backimg.SetImageResource(Resource.Drawable.backarrow);


                TextView HeaderTextName = FindViewById<TextView>(Resource.Id.HeaderTextName);
                TextView headingDate = FindViewById<TextView>(Resource.Id.headingDate);

                // A null designation concatenates to just "Welcome ", so this line does not throw
                // for it.
                HeaderTextName.SetText("Welcome " + GlobalField.Designation, TextView.BufferType.Normal);
                // Shows the device's current date as day/month/four-digit year.
                headingDate.SetText(System.DateTime.Now.Date.ToString("dd/MM/yyyy"), TextView.BufferType.Normal);


                TextView txtcopyright = FindViewById<TextView>(Resource.Id.copyright1);

                txtcopyright.SetText(GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);

                // Both dates come from the session and must be non-null here, since the request
                // below calls ToString on them and a null would throw a NullReferenceException.
                string stdate = GlobalField.stdate;
                string endate = GlobalField.endate;

                backimg.Click += (sender, e) =>
                    {
                        callpriviousActivity();
                    };


                RenleDor.ZoneOfficer ZoneOfficerobj = new RenleDor.ZoneOfficer();
                RenleDor.config ServiceConfigurationAppListing = new RenleDor.config();
                // SiteUrl must end with a slash, as the handler path is appended to it without
                // one.
                ServiceConfigurationAppListing.Url = GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";
                List<Dictionary<string, string>> AppList = new List<Dictionary<string, string>>();
                ZoneOfficerobj.Flag = GlobalField.Flag;
                ZoneOfficerobj.LoginApiKeyId = HttpUtility.UrlEncode(GlobalField.LoginApiKeyId);
                // The key and both dates are URL-encoded, so a date separator such as / is sent as
                // %2f; the results come back through AppList by reference.
                ZoneOfficerobj.GetComplaintDetailForFeedBack(ServiceConfigurationAppListing, HttpUtility.UrlEncode(stdate.ToString()), HttpUtility.UrlEncode(endate.ToString()), ref AppList);

                // buttonpostion is the running count of buttons over the whole grid, maincontrolid
                // the slot (0 to 3) within the current row.
                int buttonpostion = 0;
                int maincontrolid = 0;
                TableLayout ZoneTable = (TableLayout)FindViewById(Resource.Id.TableComplaints);
                // Replaced at the first slot of every row; if no button is ever placed it is never
                // attached to the table.
                TableRow RowToCreate = new TableRow(this);
                foreach (Dictionary<string, string> pair in AppList)
                {
                    
                    foreach (KeyValuePair<string, string> p in pair)
                    {
                        // The server's "-1" key means nothing is available; such an entry adds no
                        // button and shows one toast per occurrence.
                        if (p.Key ==  "-1")
                        {
                            Toast.MakeText(this, "No any docket available for feedbak",ToastLength.Short).Show();
                        }
                        else
                        {
                            if (maincontrolid == 0)
                            {
                                RowToCreate = new TableRow(this);
                            }
                            // Overwritten per button, so each row ends with the position of its
                            // last button as its id.
                            RowToCreate.Id = buttonpostion;
                            RowToCreate.SetGravity(GravityFlags.Center);
                            RowToCreate.SetBackgroundColor(Android.Graphics.Color.Transparent);
                            Button ButtonToCreate = new Button(this);
                            // The key and position are joined as text, not added: key "40" at
                            // position 7 gives "407", then 407. Non-numeric keys, or joined values
                            // too large for int, throw in Convert.ToInt32.
                            ButtonToCreate.Id = Convert.ToInt32(p.Key + buttonpostion);
                            ButtonToCreate.SetText(p.Value, TextView.BufferType.Normal);
                            ButtonToCreate.SetPadding(5, 5, 5, 5);
                            ButtonToCreate.TextSize = 15;
                            ButtonToCreate.SetTextColor(Android.Graphics.Color.Black);
                            ButtonToCreate.Gravity = GravityFlags.Center;
                            ButtonToCreate.SetBackgroundResource(Resource.Drawable.buttonbg);
                            // The button's value is parsed only on tap, so it must be an integer
                            // string or the tap throws; each iteration captures its own p, so
                            // every button opens its own docket.
                            ButtonToCreate.Click += delegate
                             {
                                 operationbuttonclick(Convert.ToInt32(p.Value));

                             };
                            RowToCreate.AddView(ButtonToCreate);
                            // Blank spacer cell after each button; its id joins the key with
                            // buttonpostion + 2, so key "40" at position 7 gives 409.
                            TextView tablespace = new TextView(this);
                            tablespace.Id = Convert.ToInt32(p.Key + (buttonpostion + 2));
                            tablespace.SetText(" ", TextView.BufferType.Normal);
                            tablespace.SetPadding(5, 5, 5, 5);
                            tablespace.TextSize = 15;
                            tablespace.SetTextColor(Android.Graphics.Color.White);
                            tablespace.Gravity = GravityFlags.Center;
                            tablespace.SetBackgroundColor(Android.Graphics.Color.Transparent);
                            RowToCreate.AddView(tablespace);
                            buttonpostion++;
                            maincontrolid++;
                            // The row closes after its fourth button and is attached, followed by
                            // a spacer row 5 pixels high between rows.
                            if (maincontrolid == 4)
                            {
                                maincontrolid = 0;
                                ZoneTable.AddView(RowToCreate, new TableLayout.LayoutParams(TableRow.LayoutParams.FillParent, TableRow.LayoutParams.FillParent));

                                TableRow RowHeight = new TableRow(this);
                                // The slot counter was just reset, so each spacer row gets id 1000
                                // and its view 2000.
                                RowHeight.Id = maincontrolid + 1000;
                                TextView HeightTextView = new TextView(this);
                                HeightTextView.Id = maincontrolid + 2000;
                                HeightTextView.SetPadding(5, 5, 5, 5);
                                HeightTextView.SetHeight(5);
                                RowHeight.AddView(HeightTextView);
                                ZoneTable.AddView(RowHeight, new TableLayout.LayoutParams(TableRow.LayoutParams.FillParent, TableRow.LayoutParams.FillParent));
                            }
                        }

                    }
                }
                // A last row with fewer than four buttons is padded with two blank cells per
                // missing slot and only then attached. Five entries leave one button in the last
                // row, so three pairs are added.
                if (maincontrolid != 0)
                {
                    while (maincontrolid < 4)
                    {
                        TextView tablespace = new TextView(this);
                        tablespace.Id = maincontrolid;
                        tablespace.SetPadding(5, 5, 5, 5);
                        tablespace.TextSize = 15;
                        tablespace.SetText("  ", TextView.BufferType.Normal);
                        tablespace.SetTextColor(Android.Graphics.Color.Black);
                        tablespace.Gravity = GravityFlags.Center;
                        tablespace.SetBackgroundColor(Android.Graphics.Color.Transparent);
                        RowToCreate.AddView(tablespace);

                        TextView tablespace1 = new TextView(this);
                        tablespace1.Id = maincontrolid + (buttonpostion + 5);
                        tablespace1.SetText(" ", TextView.BufferType.Normal);
                        tablespace1.SetPadding(5, 5, 5, 5);
                        tablespace1.TextSize = 15;
                        tablespace1.SetTextColor(Android.Graphics.Color.White);
                        tablespace1.Gravity = GravityFlags.Center;
                        tablespace1.SetBackgroundColor(Android.Graphics.Color.Transparent);
                        RowToCreate.AddView(tablespace1);
                        maincontrolid++;

                    }
                    // Attaching after the padding gives the last row as many cells as a full row.
                    ZoneTable.AddView(RowToCreate, new TableLayout.LayoutParams(TableRow.LayoutParams.FillParent, TableRow.LayoutParams.FillParent));
                }
            }
            else
            {
                // Clears the login key, flag, designation, user name and both dates before opening
                // the login screen.
                GlobalField.LoginApiKeyId = null;
                GlobalField.Flag = 0;
                GlobalField.Designation = null;
                GlobalField.Username = null;
                GlobalField.stdate = null;
                GlobalField.endate = null;
                Intent intent = new Intent(this, typeof(LoginActivity));
                StartActivity(intent);
                // Ends this screen so it is not left beneath the login screen.
                Finish();

            }
        }
       

        /// <summary>
        /// Opens the disposal screen in feedback mode; the dialog shown here is dismissed once this
        /// screen finishes.
        /// </summary>
        private void operationbuttonclick(int id)
        {

            ProgressDialog dialog = ProgressDialog.Show(this, "", "Please wait......");
            ThreadPool.QueueUserWorkItem(d =>
                {
                    Intent intent = new Intent(this, typeof(DisposalLayoutActivity));
                    intent.PutExtra("DockectNo", id.ToString());
                    // Flag "Feedback" marks the feedback entry point; the complaint list sends
                    // "New" under the same key with the docket number under "DockectNo".
                    intent.PutExtra("Flag", "Feedback");
                    StartActivity(intent);
                    // Finishing right after starting the disposal screen keeps this list off the
                    // back stack.
                    Finish();
                    RunOnUiThread(() =>
                    {
                        dialog.Dismiss();
                    });
                });
        }

        /// <summary>
        /// The back key is routed to the same method as the header's back arrow, not to the default
        /// back behavior.
        /// </summary>
        public override void OnBackPressed()
        {
            callpriviousActivity();
        }

        /// <summary>
        /// Starts ZoneOfficerFeedbackActivity from a worker thread and finishes this screen; the UI
        /// callback dismisses the dialog.
        /// </summary>
        public void callpriviousActivity()
        {
            // The dialog belongs to this screen, so it is dismissed on the UI thread after Finish
            // is called from the pool thread.
            ProgressDialog dialog = ProgressDialog.Show(this, "", "Please wait......");
            ThreadPool.QueueUserWorkItem(d =>
            {
                Intent intent = new Intent(this, typeof(ZoneOfficerFeedbackActivity));
                StartActivity(intent);
                Finish();
                RunOnUiThread(() =>
                {
                    dialog.Dismiss();
                });
            });
        }
    }


}
