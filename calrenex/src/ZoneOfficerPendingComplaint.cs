/*
 * Shows the logged-in zone officer's pending complaint dockets as a grid of buttons. OnCreate
 * fetches the list from the server synchronously, then lays out each key and value pair as a
 * button followed by a blank text cell. Each row holds four such cells, and a thin spacer row is
 * added after every full row. Tapping a docket opens DisposalLayoutActivity for it with the flag
 * "Pending", while home and back return to ZoneOfficerMainLayout. Without a session key, the
 * shared login fields are cleared and LoginActivity opens.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using System.Threading;
using Android.Graphics;
using Android.Provider;

namespace calrenex
{
    [Activity(Label = "Pending Complaint", Theme = "@style/Theme.Mytheme")]
    public class ZoneOfficerPendingComplaint : Activity
    {
        RenleDor.ZoneOfficer officer;
        RenleDor.config objconfig;
        /// <summary>
        /// Each dictionary maps a docket number to its status text; a key of "-1" means there are
        /// no pending complaints.
        /// </summary>
        List<Dictionary<string, string>> listitems;
        protected override void OnCreate(Bundle bundle)
        {

            base.OnCreate(bundle);
            if (GlobalField.LoginApiKeyId != null && GlobalField.LoginApiKeyId != "")
            {
                SetContentView(Resource.Layout.ZoneOfficerPendingComplaintLayout);
                var imgLogo = FindViewById<ImageView>(Resource.Id.img_nnlogo);
                imgLogo.SetImageResource(Resource.Drawable.nagarnigamlogo);
                var tvheading = FindViewById<TextView>(Resource.Id.hometitle);
                tvheading.SetText(GlobalField.NagarNigamName, TextView.BufferType.Normal);

                var tvcopyrighttext = FindViewById<TextView>(Resource.Id.tv_copyrighttext);
                tvcopyrighttext.SetText(GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);
                var imgbtnhome = FindViewById<ImageView>(Resource.Id.imgbtn_home);
                imgbtnhome.SetImageResource(Resource.Drawable.btn_home);
                var tvwelcomename = FindViewById<TextView>(Resource.Id.tv_welcomeadmimname);
                var tvdate = FindViewById<TextView>(Resource.Id.tv_date);
                tvwelcomename.SetText("Welcome " + GlobalField.Designation, TextView.BufferType.Normal);


                tvdate.SetText(System.DateTime.Now.Date.ToString("dd/MM/yyyy"), TextView.BufferType.Normal);

                imgbtnhome.Click += delegate
                {
                    CallpriviousActivity();
                };

                officer = new RenleDor.ZoneOfficer();
                objconfig = new RenleDor.config();
                objconfig.Url = GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";

                listitems = new List<Dictionary<string, string>>();

                officer.Flag = GlobalField.Flag;
                officer.LoginApiKeyId = System.Web.HttpUtility.UrlEncode(GlobalField.LoginApiKeyId);

                // The request runs on the UI thread inside OnCreate and fills listitems through
                // the ref argument.
                officer.PendingComplaint(objconfig, ref listitems);
                // Count_Id counts every docket cell placed so far and feeds the view ids below.
                int Count_Id = 0;

                // This row exists before the loop so the padding step has a row even if no cell
                // was placed; real rows are started whenever rowData is 0.
                TableRow row = new TableRow(this);
                TableLayout tbllayout = (TableLayout)FindViewById(Resource.Id.tableLayout_id_pendingcomp);

                // rowData is the number of dockets in the current row, from 0 to 3.
                int rowData = 0;

                foreach (Dictionary<string, string> item in listitems)
                {
                    foreach (var pair in item)
                    {
                        // The "-1" marker produces a toast and no cell, and it does not advance
                        // either counter.
                        if (pair.Key == "-1")
                        {
                            Toast.MakeText(this, "Congrats! You have resolved all complaints.", ToastLength.Long).Show();
                            continue;
                        }
                        if (rowData == 0)
                        {
                            row = new TableRow(this); //Create a new row
                        }
                        // The row id is overwritten for each cell, so it ends up as the index of
                        // the row's last docket.
                        row.Id = Count_Id;
                        row.SetGravity(GravityFlags.Center);
                        row.SetBackgroundColor(Android.Graphics.Color.Transparent);
                        Button btndocketview = new Button(this);
                        // The id is the docket text with the counter appended, not a sum: docket
                        // "123" at Count_Id 4 gives 1234. The key must parse as a whole number; a
                        // result past Int32 range wraps instead of throwing.
                        btndocketview.Id = (int)System.Convert.ToInt64(pair.Key + Count_Id);
                        btndocketview.SetText(pair.Key, TextView.BufferType.Normal);

                        btndocketview.SetPadding(5, 5, 5, 5);
                        btndocketview.TextSize = 15;
                        btndocketview.Gravity = GravityFlags.Center;


                        // "Time Over" dockets get the header background with white text; any other
                        // status gets the plain background with black text.
                        if (pair.Value == "Time Over")
                        {
                            btndocketview.SetBackgroundResource(Resource.Drawable.btnheaderbg);
                            btndocketview.SetTextColor(Android.Graphics.Color.White);
                        }
                        else
                        {
                            btndocketview.SetBackgroundResource(Resource.Drawable.wellbg);
                            btndocketview.SetTextColor(Android.Graphics.Color.Black);
                        }
                        // The key is parsed again on each click and must fit Int32 for the
                        // disposal screen to open.
                        btndocketview.Click += (sender, e) => { operationbuttonclick(Convert.ToInt32(pair.Key)); };
                        row.AddView(btndocketview);


                        TextView tvtview = new TextView(this);
                        // The spacer id appends Count_Id + 2 as text: docket "123" at Count_Id 4
                        // gives "1236", which is 1236.
                        tvtview.Id = (int)System.Convert.ToInt64(pair.Key + (Count_Id + 2));
                        tvtview.SetText(" ", TextView.BufferType.Normal);
                        tvtview.SetPadding(5, 5, 5, 5);
                        tvtview.TextSize = 15;
                        tvtview.SetTextColor(Android.Graphics.Color.White);
                        tvtview.Gravity = GravityFlags.Center;
                        tvtview.SetBackgroundColor(Android.Graphics.Color.Transparent);
                        row.AddView(tvtview);
                        Count_Id++;
                        rowData++;
                        // After the fourth docket, the row is added and followed by a one-cell
                        // spacer row 5 pixels high.
                        if (rowData == 4)
                        {
                            rowData = 0;
                            tbllayout.AddView(row, new TableLayout.LayoutParams(
                                                         ViewGroup.LayoutParams.MatchParent,
            ViewGroup.LayoutParams.FillParent));
                            TableRow row_ = new TableRow(this); //Create a new row
                            // rowData was just reset, so the spacer row's id is always 1000 and
                            // its cell's id is always 2000.
                            row_.Id = rowData + 1000;

                            TextView tvtview_ = new TextView(this);
                            tvtview_.Id = rowData + 2000;
                            tvtview_.SetPadding(5, 5, 5, 5);
                            tvtview_.SetHeight(5);
                            row_.AddView(tvtview_);
                            tbllayout.AddView(row_, new TableLayout.LayoutParams(
                                                         ViewGroup.LayoutParams.MatchParent,
            ViewGroup.LayoutParams.FillParent));

                        }
                    }
                }
                // A partial row is padded with blank cell pairs up to four slots. For example, six
                // dockets leave two in the second row, so two pairs are added; a full last row or
                // an empty list adds nothing.
                if (rowData != 0)
                {
                    for (; rowData < 4; rowData++)
                    {
                        TextView tvtview_ = new TextView(this);
                        tvtview_.Id = rowData;
                        tvtview_.SetPadding(5, 5, 5, 5);
                        tvtview_.TextSize = 15;
                        tvtview_.SetText("  ", TextView.BufferType.Normal);
                        tvtview_.SetTextColor(Android.Graphics.Color.Black);
                        tvtview_.Gravity = GravityFlags.Center;
                        tvtview_.SetBackgroundColor(Android.Graphics.Color.Transparent);
                        row.AddView(tvtview_);


                        TextView tvtview = new TextView(this);
                        // With Count_Id 6 and rowData 2 this gives 13, while the first pad cell
                        // takes id 2.
                        tvtview.Id = rowData + (Count_Id + 5);
                        tvtview.SetText(" ", TextView.BufferType.Normal);
                        tvtview.SetPadding(5, 5, 5, 5);
                        tvtview.TextSize = 15;
                        tvtview.SetTextColor(Android.Graphics.Color.White);
                        tvtview.Gravity = GravityFlags.Center;
                        tvtview.SetBackgroundColor(Android.Graphics.Color.Transparent);
                        row.AddView(tvtview);

                    }

                    tbllayout.AddView(row, new TableLayout.LayoutParams(
                                                         ViewGroup.LayoutParams.MatchParent,
            ViewGroup.LayoutParams.FillParent));


                }
            }
            else
            {
                // Clears the shared session fields before the login screen opens.
                GlobalField.LoginApiKeyId = null;
                GlobalField.Flag = 0;
                GlobalField.Designation = null;
                GlobalField.Username = null;
                GlobalField.stdate = null;
                GlobalField.endate = null;
            
                Intent i = new Intent(this, typeof(LoginActivity));
                StartActivity(i);
                Finish();
            }
        }
        /// <summary>
        /// Opens the disposal screen with the tapped docket as text and the flag "Pending". The
        /// spinner is dismissed on the UI thread after the pool thread has started the intent and
        /// called Finish.
        /// </summary>
        void operationbuttonclick(int id)
        {
            // The dialog is dismissed on the UI thread once Finish has run.
            ProgressDialog dialog = ProgressDialog.Show(this, "", "Please wait......");

            ThreadPool.QueueUserWorkItem(d =>
            {
                Intent intent = new Intent(this, typeof(DisposalLayoutActivity));
                intent.PutExtra("DockectNo", id.ToString());
                intent.PutExtra("Flag", "Pending");
                StartActivity(intent);
                this.Finish();
                RunOnUiThread(() =>
                {
                    dialog.Dismiss();
                });
            });
        }
        public override void OnBackPressed()
        {
            CallpriviousActivity();
        }


        /// <summary>
        /// Returns to ZoneOfficerMainLayout in the same way, using a spinner and a pool thread.
        /// </summary>
        public void CallpriviousActivity()
        {
            ProgressDialog dialog = ProgressDialog.Show(this, "", "Please wait......");

            ThreadPool.QueueUserWorkItem(d =>
            {
                Intent intent = new Intent(this, typeof(ZoneOfficerMainLayout));
                StartActivity(intent);
                this.Finish();
                RunOnUiThread(() =>
                {
                    dialog.Dismiss();
                });
            });
        }
    }
}
