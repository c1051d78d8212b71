/*
 * Lets a zone officer pick a start and end date from two date pickers and checks the range. If the
 * range is valid, it stores both dates as text in GlobalField and opens
 * ZoneOfficerFeedbackListActivity. Both boxes start at today, and the two pickers share one date
 * field. Back and the header arrow return to the main zone officer screen. With no login key, the
 * session fields are cleared and login opens instead.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Threading;

namespace calrenex
{
    [Activity(Label = " Officer Feedback", Theme = "@style/Theme.Mytheme")]
    public class ZoneOfficerFeedbackActivity : Activity
    {
        /// <summary>
        /// Ids passed to ShowDialog and matched in OnCreateDialog's switch, one for each picker.
        /// </summary>
        const int stDATE_DIALOG_ID = 0;
        const int enDATE_DIALOG_ID = 1;
        public EditText startdate;
        public EditText Enddate;
        /// <summary>
        /// Shared by both pickers: it holds the last date picked from either one and sets the
        /// starting date of a picker when it is created.
        /// </summary>
        public DateTime date;
        /// <summary>
        /// Spinner shown while FunSendOnnextActivity moves to the list screen.
        /// </summary>
        ProgressDialog pd;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (GlobalField.LoginApiKeyId != null && GlobalField.LoginApiKeyId != "")
            {
                SetContentView(Resource.Layout.zoneofficerfeedback);

                ImageView imgLogo = FindViewById<ImageView>(Resource.Id.imgLogo);
                ImageView imgback = FindViewById<ImageView>(Resource.Id.imgback);
                imgback.SetImageResource(Resource.Drawable.arrowback);
                imgLogo.SetImageResource(Resource.Drawable.logoupdate);

                TextView txtTitle = FindViewById<TextView>(Resource.Id.txtTitle);
                txtTitle.SetText(GlobalField.NagarNigamName, TextView.BufferType.Normal);

                TextView txtCopyRight = FindViewById<TextView>(Resource.Id.txtCopyright);
                txtCopyRight.SetText(GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);

                ImageView imgstartdate = FindViewById<ImageView>(Resource.Id.imgstartdate);
                ImageView imgenddate = FindViewById<ImageView>(Resource.Id.imgenddate);
                imgstartdate.SetImageResource(Resource.Drawable.calenderlogo);
                imgenddate.SetImageResource(Resource.Drawable.calenderlogo);
                startdate = FindViewById<EditText>(Resource.Id.startdate);
                Enddate = FindViewById<EditText>(Resource.Id.Enddate);
                TableLayout tblErrorLayout = FindViewById<TableLayout>(Resource.Id.tblui);
                TextView tvErrorview = FindViewById<TextView>(Resource.Id.txterrormsg);
                Button btnSubmit = FindViewById<Button>(Resource.Id.btnRemarks);

                TextView txtname = FindViewById<TextView>(Resource.Id.txtname);
                TextView txtdate = FindViewById<TextView>(Resource.Id.txtdate);

                txtname.SetText("Welcome " + GlobalField.Designation, TextView.BufferType.Normal);
                txtdate.SetText(DateTime.Now.Date.ToString("dd/MM/yyyy"), TextView.BufferType.Normal);

                // The first ShowDialog for an id calls OnCreateDialog. Android's managed dialogs
                // then reuse that dialog, so each picker keeps the date it was created with.
                imgstartdate.Click += (sender, e) => ShowDialog(stDATE_DIALOG_ID);
                imgenddate.Click += (sender, e) => ShowDialog(enDATE_DIALOG_ID);
                // Must be set before the two display updates below, because both of them format
                // this field.
                date = DateTime.Today;

                tblErrorLayout.Visibility = ViewStates.Gone;
                UpdatestartdateDisplay();
                UpdateenddateDisplay();

                imgback.Click += (sender, e) => callpriviousActivity();

                btnSubmit.Click += delegate
                    {
                        DateTime stDate, enDate;
                        // Both boxes are prefilled, so they are empty only if the user clears them
                        // by hand.
                        if (startdate.Text == "" || Enddate.Text == "")
                        {
                            tblErrorLayout.Visibility = ViewStates.Visible;
                            tvErrorview.SetText("*Please Select Date", TextView.BufferType.Normal);
                            return;
                        }
                        else if (!DateTime.TryParse(startdate.Text, out stDate) || !DateTime.TryParse(Enddate.Text, out enDate))
                        {
                            // A date typed into the box that does not read as a date.
                            tblErrorLayout.Visibility = ViewStates.Visible;
                            tvErrorview.SetText("*Please Select Date", TextView.BufferType.Normal);
                            return;
                        }
                        else if (enDate < stDate)
                        {
                            tblErrorLayout.Visibility = ViewStates.Visible;
                            tvErrorview.SetText("*Enddate Must be Greater StartDate", TextView.BufferType.Normal);
                            return;
                        }
                        else
                        {
                            tblErrorLayout.Visibility = ViewStates.Gone;
                            // The text is stored as shown in the boxes, in the display format or
                            // as typed, not as parsed DateTime values.
                            GlobalField.stdate = startdate.Text;
                            GlobalField.endate = Enddate.Text;
                            // Runs only after every check has passed, so GlobalField is set before
                            // the next screen opens.
                            FunSendOnnextActivity();
                        }

                    };
            }
            else
            {
                // Same reset as the other screens' logout path: the session fields are cleared
                // before login opens.
                GlobalField.LoginApiKeyId = null;
                GlobalField.Flag = 0;
                GlobalField.Designation = null;
                GlobalField.Username = null;
                GlobalField.stdate = null;
                GlobalField.endate = null;

                var intent = new Intent(this, typeof(LoginActivity));
                StartActivity(intent);
                Finish();
            }


        }

        private void UpdatestartdateDisplay()
        {
            // Two-digit day, abbreviated month name in the current culture, then four-digit year.
            this.startdate.Text = date.ToString("dd/MMM/yyyy");
        }

        private void UpdateenddateDisplay()
        {
            this.Enddate.Text = date.ToString("dd/MMM/yyyy");
        }

        private void OnstDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            // Overwrites the shared date, so the end picker, if it is created after this, opens on
            // the picked start date.
            date = e.Date;
            UpdatestartdateDisplay();
        }

        private void OnenDateSet(object sender, DatePickerDialog.DateSetEventArgs e)
        {
            date = e.Date;
            UpdateenddateDisplay();
        }

        protected override Dialog OnCreateDialog(int id)
        {
            switch (id)
            {
                case stDATE_DIALOG_ID:
                    // DatePickerDialog counts months from zero, so a DateTime month of 3 is passed
                    // as 2.
                    return new DatePickerDialog(this, OnstDateSet, date.Year, date.Month - 1, date.Day);
                case enDATE_DIALOG_ID:
                    return new DatePickerDialog(this, OnenDateSet, date.Year, date.Month - 1, date.Day);
            }
            // Any other id gets no dialog.
            return null;
        }



        /// <summary>
        /// Back goes to the main zone officer screen instead of the previous screen in the stack.
        /// </summary>
        public override void OnBackPressed()
        {
            callpriviousActivity();
        }


        // function to send on again activity 
        public void FunSendOnnextActivity()
        {
            pd = new ProgressDialog(this);
            pd.Indeterminate = true;
            pd.SetProgressStyle(ProgressDialogStyle.Spinner);
            pd.SetMessage("Please wait...");
            // The spinner can't be cancelled, so it blocks input until the background thread
            // dismisses it.
            pd.SetCancelable(false);
            pd.Show();

            // The next screen is started from a background thread, and the spinner dismissed on
            // the UI thread once this activity finishes.
            new Thread(new ThreadStart(delegate
            {
                try
                {
                    var intent = new Intent(this, typeof(ZoneOfficerFeedbackListActivity));
                    StartActivity(intent);
                    Finish();
                    RunOnUiThread(() => { pd.Dismiss(); });

                }
                catch (Exception) { RunOnUiThread(() => { pd.Dismiss(); }); }

            })).Start();

        }

        public void callpriviousActivity()
        {
            // The header arrow and back both arrive here: the main screen starts, this one closes,
            // and the spinner is dismissed on the UI thread.
            ProgressDialog dialog = ProgressDialog.Show(this, "", "Please wait......");
            ThreadPool.QueueUserWorkItem(o =>
            {
                var intent = new Intent(this, typeof(ZoneOfficerMainLayout));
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
