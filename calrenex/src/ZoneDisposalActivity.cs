/*
 * Lets a zone officer enter a docket number and, from three buttons, look up that complaint on the
 * server and move to a disposal, status or add-status screen. Each button builds a ZoneOfficer
 * request with the global flag and the URL-encoded login key, aimed at the ZoneOfficer.ashx
 * endpoint. It fills a list of string dictionaries through GetComplaintDetailByDocketNo and
 * branches on the keys or values it finds. The send button runs its lookup on a background thread
 * behind a spinner, while the status and disposal buttons run theirs on the UI thread. With no
 * login key, the screen clears the session fields and returns to login.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Threading;
using RenleDor;
using System.Collections.Generic;
using System.Web;


namespace calrenex
{
    [Activity(Label = "Zone Disposal", Theme = "@style/Theme.Mytheme")]
    public class ZoneDisposalActivity : Activity
    {
        /// <summary>
        /// Spinner for the send button, kept in a field so the worker thread's UI callbacks can
        /// reach it. Each tap on send replaces it with a new dialog.
        /// </summary>
        ProgressDialog pd;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // A null or empty key means there is no session; the else branch resets the shared
            // session fields instead of building this screen.
            if (GlobalField.LoginApiKeyId != null && GlobalField.LoginApiKeyId != "")
            {
                SetContentView(Resource.Layout.aadhaardisposal);

                ImageView imgLogo = FindViewById<ImageView>(Resource.Id.imgLogo);
                imgLogo.SetImageResource(Resource.Drawable.logoupdate);

                TextView txtTitle = FindViewById<TextView>(Resource.Id.txtTitle);
                txtTitle.SetText(GlobalField.NagarNigamName, TextView.BufferType.Normal);

                TextView txtCopyRight = FindViewById<TextView>(Resource.Id.txtCopyright);
                txtCopyRight.SetText(GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);

                ImageView imgHome = FindViewById<ImageView>(Resource.Id.imgback);
                imgHome.SetImageResource(Resource.Drawable.arrowback);

                Button btn_disposal = FindViewById<Button>(Resource.Id.btn_disposal);
                Button btn_status = FindViewById<Button>(Resource.Id.btn_status);

                TableLayout tblerrorLayout = FindViewById<TableLayout>(Resource.Id.tblErroMsgLayout);

                EditText txtdocketno = FindViewById<EditText>(Resource.Id.txtdocketno);
                Button btnsend = FindViewById<Button>(Resource.Id.btnsend);

                TextView txtname = FindViewById<TextView>(Resource.Id.txtname);
                TextView txtdate = FindViewById<TextView>(Resource.Id.txtdate);

                txtname.SetText("Welcome " + GlobalField.Designation, TextView.BufferType.Normal);
                // Shows today with a two-digit day and month and a four-digit year, separated by
                // slashes.
                txtdate.SetText(DateTime.Now.Date.ToString("dd/MM/yyyy"), TextView.BufferType.Normal);

                btnsend.Clickable = true;
                
                TextView txterrormsg = FindViewById<TextView>(Resource.Id.txterrormessage);

                // The header arrow and the hardware back button both go through
                // CallpriviousActivity.
                imgHome.Click += (sender, e) => CallpriviousActivity();

                btnsend.Click += delegate
                    {
                        // The flag is set back to true in both branches before any worker starts.
                        // During the lookup it is the non-cancelable spinner, not this flag, that
                        // keeps the user from tapping again.
                        btnsend.Clickable = false;
                        // Only an empty box is caught here; other non-numeric text reaches the
                        // worker, where the conversion throws and the catch shows the error row.
                        if (txtdocketno.Text == "")
                        {
                            tblerrorLayout.Visibility = ViewStates.Visible;
                            txterrormsg.Text = "*Enter Docket Number";
                            btnsend.Clickable = true;
                        }
                        else
                        {
                            btnsend.Clickable = true;

                            pd = new ProgressDialog(this);
                            pd.Indeterminate = true;
                            pd.SetProgressStyle(ProgressDialogStyle.Spinner);
                            pd.SetMessage("Please wait...");
                            pd.SetCancelable(false);
                            pd.SetProgressStyle(ProgressDialogStyle.Spinner);
                            pd.Show();

                            // The network call runs off the UI thread, so every view change inside
                            // it goes through RunOnUiThread.
                            new Thread(new ThreadStart(delegate
                            {
                                try
                                {
                                    // These return the same views as tblerrorLayout and
                                    // txterrormsg, and they are only touched inside RunOnUiThread
                                    // callbacks.
                                    TableLayout tblLayouteError = FindViewById<TableLayout>(Resource.Id.tblErroMsgLayout);
                                    TextView txErrorMessage = FindViewById<TextView>(Resource.Id.txterrormessage);

                                    ZoneOfficer objofficer = new ZoneOfficer();
                                    config objconfig = new config();
                                    // SiteUrl is joined directly to the path, so it must end with
                                    // a slash for the endpoint address to form.
                                    objconfig.Url = GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";

                                    List<Dictionary<string, string>> comList = new List<Dictionary<string, string>>();

                                    objofficer.Flag = GlobalField.Flag;
                                    // The key is escaped here, so the ZoneOfficer request already
                                    // holds the encoded form.
                                    objofficer.LoginApiKeyId = System.Web.HttpUtility.UrlEncode(GlobalField.LoginApiKeyId);

                                    // Convert.ToInt32 throws on non-numeric or overflowing input,
                                    // such as "12a" or "99999999999". On this path the catch
                                    // dismisses the dialog and shows the error row.
                                    objofficer.Id = Convert.ToInt32(txtdocketno.Text);
                                    // The method fills the list passed by ref. An empty list skips
                                    // both loops, so only the final dismiss below runs and the
                                    // screen stays as it was.
                                    objofficer.GetComplaintDetailByDocketNo(objconfig, ref comList);

                                    // A key of "-1" marks an invalid docket. The "Id" entry of a
                                    // record opens the disposal screen, once per record.
                                    foreach (Dictionary<string, string> i in comList)
                                    {
                                        foreach (KeyValuePair<string, string> kv in i)
                                        {
                                            if (kv.Key == "-1")
                                            {
                                                RunOnUiThread(() =>
                                                {
                                                    pd.Dismiss();
                                                    tblLayouteError.Visibility = ViewStates.Visible;
                                                    txErrorMessage.Text = "*Invalid Docket";
                                                });
                                            }
                                            else if (kv.Key == "Id")
                                                RunOnUiThread(() =>
                                                {
                                                    tblLayouteError.Visibility = ViewStates.Gone;
                                                    // The extra keys are matched by string, spelled
                                                    // exactly as written here.
                                                    var intent = new Intent(this, typeof(DisposalLayoutActivity));
                                                    // Reads the box when the callback runs on the UI
                                                    // thread, not the Id that was parsed earlier.
                                                    intent.PutExtra("DockectNo", txtdocketno.Text);
                                                    intent.PutExtra("Flag", "Disposal");
                                                    StartActivity(intent);
                                                });
                                        }
                                    }
                                    // The spinner also goes when the detail opens or no entry came back.
                                    RunOnUiThread(() => { pd.Dismiss(); });
                                }
                                catch (Exception ex) { RunOnUiThread(() => { pd.Dismiss(); btnsend.Clickable = true; tblerrorLayout.Visibility = ViewStates.Visible; txterrormsg.Text = ex is System.Net.WebException ? "*Network error please try again" : "*Invalid Docket"; }); }

                            })).Start();
                        }
                    };

                // For an empty box only the error row's visibility changes, so its text stays
                // whatever message it last held.
                btn_status.Click += delegate
                {
                    if (txtdocketno.Text == "")
                    {
                        tblerrorLayout.Visibility = ViewStates.Visible;
                        return;
                    }
                    else
                    {
                        // Unlike the send button, this lookup runs on the UI thread, so the screen
                        // blocks until the server replies. A docket that is not a whole number
                        // gets the error row; a network exception here is not caught.
                        ZoneOfficer objofficer = new ZoneOfficer();
                        config objconfig = new config();
                        objconfig.Url = GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";
                        List<Dictionary<string, string>> comList = new List<Dictionary<string, string>>();
                        objofficer.Flag = GlobalField.Flag;
                        objofficer.LoginApiKeyId = System.Web.HttpUtility.UrlEncode(GlobalField.LoginApiKeyId);

                        int DocketNo;
                        // TryParse returns false for non-numeric text and for numbers outside the
                        // int range, so neither reaches the server.
                        if (!int.TryParse(txtdocketno.Text, out DocketNo))
                        {
                            tblerrorLayout.Visibility = ViewStates.Visible;
                            txterrormsg.Text = "*Invalid Docket";
                            return;
                        }
                        objofficer.Id = DocketNo;
                        // Runs on the UI thread and fills comList before the loops read it.
                        objofficer.GetComplaintDetailByDocketNo(objconfig, ref comList);

                        foreach (Dictionary<string, string> i in comList)
                        {
                            foreach (KeyValuePair<string, string> kv in i)
                            {
                                // A "-1" key shows the error, even if other entries in the list
                                // match below.
                                if (kv.Key == "-1")
                                {
                                    tblerrorLayout.Visibility = ViewStates.Visible;
                                    txterrormsg.Text = "*Invalid Docket";
                                }
                                else if (kv.Value == "Incomplete" || kv.Value == "Complete")
                                {
                                    if (kv.Value == "Incomplete")
                                    {
                                        tblerrorLayout.Visibility = ViewStates.Gone;
                                        var intent = new Intent(this, typeof(TransferStatusLayoutActivity));
                                        intent.PutExtra("DockectNo", txtdocketno.Text);
                                        intent.PutExtra("Flag", "Disposal");
                                        StartActivity(intent);
                                    }
                                    else
                                    {
                                        tblerrorLayout.Visibility = ViewStates.Visible;
                                        txterrormsg.Text = "*This complaint has been resolved";
                                    }
                                }
                            }
                        }

                    }

                };

                // Follows the same steps as the status button, but a complaint whose value is
                // "Incomplete" opens zoneAddStatusActivity and closes this screen.
                btn_disposal.Click += delegate
                {
                    if (txtdocketno.Text == "")
                    {
                        tblerrorLayout.Visibility = ViewStates.Visible;
                        return;
                    }
                    else
                    {
                        ZoneOfficer objofficer = new ZoneOfficer();
                        config objconfig = new config();
                        objconfig.Url = GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";
                        List<Dictionary<string, string>> comList = new List<Dictionary<string, string>>();
                        objofficer.Flag = GlobalField.Flag;
                        objofficer.LoginApiKeyId = System.Web.HttpUtility.UrlEncode(GlobalField.LoginApiKeyId);

                        int DocketNo;
                        if (!int.TryParse(txtdocketno.Text, out DocketNo))
                        {
                            tblerrorLayout.Visibility = ViewStates.Visible;
                            // Uses the message "Invalid Docket No." where the status button uses
                            // "Invalid Docket".
                            txterrormsg.Text = "*Invalid Docket No.";
                            return;
                        }
                        objofficer.Id = DocketNo;
                        objofficer.GetComplaintDetailByDocketNo(objconfig, ref comList);

                        foreach (Dictionary<string, string> i in comList)
                        {
                            foreach (KeyValuePair<string, string> kv in i)
                            {
                                if (kv.Key == "-1")
                                {
                                    tblerrorLayout.Visibility = ViewStates.Visible;
                                    txterrormsg.Text = "*Invalid Docket No.";
                                }
                                else if (kv.Value == "Incomplete" || kv.Value == "Complete")
                                {
                                    if (kv.Value == "Incomplete")
                                    {
                                        tblerrorLayout.Visibility = ViewStates.Gone;
                                        var intent = new Intent(this, typeof(zoneAddStatusActivity));
                                        intent.PutExtra("DockectNo", txtdocketno.Text);
                                        intent.PutExtra("Flag", "Disposal");
                                        StartActivity(intent);
                                        // Closes this screen so that back from the add-status
                                        // screen does not return here. The loops still finish the
                                        // remaining entries afterward.
                                        this.Finish();
                                    }
                                    else
                                    {
                                        tblerrorLayout.Visibility = ViewStates.Visible;
                                        txterrormsg.Text = "*This complaint has been resolved";
                                    }
                                }
                            }
                        }

                    }

                };

            }
            else
            {
                // Clears every session field this activity relies on, so later screens also see no
                // login.
                GlobalField.LoginApiKeyId = null;
                GlobalField.Flag = 0;
                GlobalField.Designation = null;
                GlobalField.Username = null;
                GlobalField.stdate = null;
                GlobalField.endate = null;

                var intent = new Intent(this, typeof(LoginActivity));
                StartActivity(intent);
                // Finish removes this screen, so back from login does not reopen it.
                Finish();
            }
        }


        /// <summary>
        /// Overrides the default back so that it always goes to ZoneOfficerMainLayout instead of
        /// the previous screen in the stack.
        /// </summary>
        public override void OnBackPressed()
        {
            CallpriviousActivity();
        }

        
        /// <summary>
        /// Starts ZoneOfficerMainLayout and closes this activity from a pool thread, with a plain
        /// spinner shown while that happens.
        /// </summary>
        public void CallpriviousActivity()
        {
            // The dialog is dismissed on the UI thread once the activity finishes.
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
