/*
 * Shows the complaints registered for today as a grid of buttons, four to a row, for a logged-in
 * zone officer, or sends the user back to login when no API key is held. OnCreate fills the header
 * from GlobalField, asks RenleDor.ZoneOfficer.NewComplaint for a list of key/value pairs, and
 * turns each pair into a button. Tapping a button passes its number to operationbuttonclick, which
 * opens DisposalLayoutActivity. The back arrow and the back key both go through
 * CallpriviousActivity to ZoneOfficerMainLayout. Both navigation methods show a progress dialog,
 * start the next screen on a thread-pool thread, finish this one and dismiss the dialog on the UI
 * thread.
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
    [Activity(Label = "New Complaint", Theme = "@style/Theme.Mytheme")]
    public class ZoneComplaintTodayListActivity:Activity 
    {
        /// <summary>
        /// The list is fetched and laid out only here, so it reflects the server's answer at the
        /// time the activity was created.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // A null or empty key counts as logged out and takes the else branch, which clears the
            // session fields and opens LoginActivity.
            if ((GlobalField.LoginApiKeyId != null) && (GlobalField.LoginApiKeyId != ""))
            {
                SetContentView(Resource.Layout.ListingPageA3);
                ImageView headerimg = FindViewById<ImageView>(Resource.Id.headerimg);
                headerimg.SetImageResource(Resource.Drawable.nicmonu);
                ImageView backimg = FindViewById<ImageView>(Resource.Id.backimg);
                backimg.SetImageResource(Resource.Drawable.backarrow);

                TextView headermessage = FindViewById<TextView>(Resource.Id.headermessage);
                headermessage.SetText(GlobalField.NagarNigamName, TextView.BufferType.Normal);


                TextView txtcopyright = FindViewById<TextView>(Resource.Id.copyright1);
                txtcopyright.SetText(GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);
                

                TextView HeaderTextName = FindViewById<TextView>(Resource.Id.HeaderTextName);
                TextView headingDate = FindViewById<TextView>(Resource.Id.headingDate);
                // Concatenating a null designation yields just "Welcome ", so a missing
                // designation does not throw here.
                HeaderTextName.SetText("Welcome " + GlobalField.Designation, TextView.BufferType.Normal);
                // Today's device date as day/month/four-digit year, with the time part dropped.
                headingDate.SetText(System.DateTime.Now.Date.ToString("dd/MM/yyyy"), TextView.BufferType.Normal);

                // The header's back arrow takes the same route as the hardware back key.
                backimg.Click += (sender,e)=>
                    {
                        CallpriviousActivity();
                    };


                RenleDor.ZoneOfficer ZoneOfficerobj = new RenleDor.ZoneOfficer();
                RenleDor.config ServiceConfigurationAppListing = new RenleDor.config();
                // The handler path is appended directly to GlobalField.SiteUrl, so SiteUrl must
                // already end with a slash for the URL to be well formed.
                ServiceConfigurationAppListing.Url = GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";
                List<Dictionary<string, string>> AppList = new List<Dictionary<string, string>>();
                ZoneOfficerobj.Flag = GlobalField.Flag;
                // The key is URL-encoded before it is handed over, so characters such as + or /
                // survive as a query or form value.
                ZoneOfficerobj.LoginApiKeyId = HttpUtility.UrlEncode(GlobalField.LoginApiKeyId);
                ZoneOfficerobj.Zone_Id = -1;
                ZoneOfficerobj.Ward_Id = -1;
                ZoneOfficerobj.Department_Id = -1;
                ZoneOfficerobj.complaintid = -1;
                ZoneOfficerobj.Area_Id = -1;

                // NewComplaint fills AppList by reference; each dictionary's entries are read
                // below, with the value serving both as the button's text and as the number passed
                // on click.
                ZoneOfficerobj.NewComplaint(ServiceConfigurationAppListing, ref AppList);
                // buttonpostion counts buttons placed so far across all rows; maincontrolid counts
                // buttons in the current row and runs from 0 to 3.
                int buttonpostion = 0;
                int maincontrolid = 0;
                TableLayout ZoneTable = (TableLayout)FindViewById(Resource.Id.TableComplaints);
                // Placeholder row; it is replaced when the first button of each row is placed, and
                // stays empty and unattached if AppList yields nothing.
                TableRow RowToCreate = new TableRow(this);
                foreach (Dictionary<string, string> pair in AppList)
                {
                   
                    foreach (KeyValuePair<string, string> p in pair)
                    {
                        // A key of "-1" marks the no-data answer; it only shows a toast, and one
                        // toast appears for each such entry.
                        if (p.Key ==  "-1")
                        {
                            Toast.MakeText(this, "No any docket registered for today",ToastLength.Short).Show();
                        }
                        else
                        {
                            // A new row is started only at the first slot, so up to four buttons
                            // share a row.
                            if (maincontrolid == 0)
                            {
                                RowToCreate = new TableRow(this);
                            }
                            // Reassigned for every button, so a finished row keeps the position of
                            // its last button as its id.
                            RowToCreate.Id = buttonpostion;
                            RowToCreate.SetGravity(GravityFlags.Center);
                            RowToCreate.SetBackgroundColor(Android.Graphics.Color.Transparent);
                            Button ButtonToCreate = new Button(this);
                            // p.Key + buttonpostion is string concatenation, not addition: key
                            // "12" at position 3 gives "123", so the id is 123. A key that is not
                            // all digits, or a result beyond int range, makes Convert.ToInt32
                            // throw.
                            ButtonToCreate.Id = Convert.ToInt32(p.Key + buttonpostion);
                            ButtonToCreate.SetText(p.Value, TextView.BufferType.Normal);
                            ButtonToCreate.SetPadding(5, 5, 5, 5);
                            ButtonToCreate.TextSize = 15;
                            ButtonToCreate.SetTextColor(Android.Graphics.Color.Black);
                            ButtonToCreate.Gravity = GravityFlags.Center;
                            ButtonToCreate.SetBackgroundResource(Resource.Drawable.buttonbg);
                            // The handler parses the button's own value, so a value that is not an
                            // integer string throws only when the button is tapped. Each loop
                            // iteration has its own p, so every button keeps its own entry.
                            ButtonToCreate.Click += delegate
                            {
                                operationbuttonclick(Convert.ToInt32(p.Value));

                            };
                            RowToCreate.AddView(ButtonToCreate);
                            // A blank cell after each button spaces the buttons apart; its id
                            // appends buttonpostion + 2, so key "12" at position 3 gives 125.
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
                            // The fourth button completes the row: the row is attached to the
                            // table, followed by a spacer row whose single view is 5 pixels high.
                            if (maincontrolid == 4)
                            {
                                maincontrolid = 0;
                                ZoneTable.AddView(RowToCreate, new TableLayout.LayoutParams(TableRow.LayoutParams.FillParent, TableRow.LayoutParams.FillParent));

                                TableRow RowHeight = new TableRow(this);
                                // maincontrolid has just been reset to 0, so each spacer row gets
                                // id 1000 and its view 2000.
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
                // A partly filled last row has not been attached yet; it is padded with pairs of
                // blank cells up to four slots. With six entries, two remain in the last row, so
                // two pairs are added and that row then holds eight cells like the full rows.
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
                        maincontrolid=maincontrolid+1;
                        
                    }
                    // Attached only after padding, so the last row has the same cell count as the
                    // full rows above it.
                    ZoneTable.AddView(RowToCreate, new TableLayout.LayoutParams(TableRow.LayoutParams.FillParent, TableRow.LayoutParams.FillParent));
                }
            }
            else
            {
                // Resets the login key, flag, designation, user name and date range before the
                // login screen is opened.
                GlobalField.LoginApiKeyId = null;
                GlobalField.Flag = 0;
                GlobalField.Designation = null;
                GlobalField.Username = null;
                GlobalField.stdate = null;
                GlobalField.endate = null;
                Intent intent = new Intent(this, typeof(LoginActivity));
                StartActivity(intent);
                // Finishing removes this screen, so going back from the login screen does not
                // return to it.
                Finish();

            }
        }
     

        /// <summary>
        /// The activity is finished in the worker, and the progress dialog dismissed on the UI
        /// thread after it.
        /// </summary>
        private void operationbuttonclick(int id)
        {
            ProgressDialog dialog = ProgressDialog.Show(this, "", "Please wait......");
            // The next screen is started from a thread-pool thread; the RunOnUiThread callback
            // dismisses the dialog.
            ThreadPool.QueueUserWorkItem(d =>
                {
                    Intent intent = new Intent(this, typeof(DisposalLayoutActivity));
                    // The docket number travels as a string under the key "DockectNo"; Flag "New"
                    // separates this entry point from the feedback list, which sends "Feedback"
                    // under the same key.
                    intent.PutExtra("DockectNo",id.ToString());
                    intent.PutExtra("Flag", "New");
                    StartActivity(intent);
                    // Finish follows StartActivity directly, so this list is not kept on the back
                    // stack.
                    Finish();
                    RunOnUiThread(() =>
                    {
                        dialog.Dismiss();
                    });
                });
        }

        /// <summary>
        /// Replaces the default back behavior with the same path as the header's back arrow.
        /// </summary>
        public override void OnBackPressed()
        {
            CallpriviousActivity();
        }

        /// <summary>
        /// Returns to ZoneOfficerMainLayout by starting it and finishing this screen; the dialog is
        /// dismissed through RunOnUiThread because the work runs on a pool thread.
        /// </summary>
        public void CallpriviousActivity()
        {
            ProgressDialog dialog = ProgressDialog.Show(this, "", "Please wait......");
            ThreadPool.QueueUserWorkItem(d =>
            {
                Intent ZoneofficerMainMenu = new Intent(this, typeof(ZoneOfficerMainLayout));
                StartActivity(ZoneofficerMainMenu);
                Finish();
                RunOnUiThread(() =>
                {
                    dialog.Dismiss();
                });
            });
        }
    }


}
