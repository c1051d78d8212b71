/*
 * Lets a logged-in officer record how a complaint docket was resolved: pick one of three contact
 * types, fill in its detail and a description, and optionally attach a photo from the camera or
 * the gallery. OnCreate checks the session, builds the screen and wires the handlers; with no
 * session it clears the session fields and opens the login screen. Photo picks come back through
 * OnActivityResult, which sets filename and filepath; the save handler reads them later. On save,
 * validation runs on the UI thread. A worker thread then uploads a 300 by 300 resized photo if
 * there is one, links the returned server path to the docket, and posts the status, with every
 * view change marshalled back through RunOnUiThread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Web;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Widget;
using Android.Database;
using Android.Provider;

using File = Java.IO.File;
using Uri = Android.Net.Uri;

namespace calrenex
{
    /// <summary>
    /// The label is the title shown for this screen; the theme comes from the app's style
    /// resources.
    /// </summary>
    [Activity(Label = "Resolve Complaint", Theme = "@style/Theme.Mytheme")]
    public class zoneAddStatusActivity : Activity
    {
        /// <summary>
        /// The photo file in use: the camera's target file for a capture, or the file behind a
        /// gallery pick.
        /// </summary>
        private File _file;
        /// <summary>
        /// Folder under the public Pictures directory named by GlobalField.ImageFolderName; it is
        /// set only when a camera app exists, and TakeAPicture creates its files inside it.
        /// </summary>
        private File _dir;
        private ImageView _imgView;
        /// <summary>
        /// Stays empty until a photo is taken or picked; the save thread attaches a photo only when
        /// both this and filepath are non-empty.
        /// </summary>
        private string filename = "";
        /// <summary>
        /// Absolute path that GetResizedFileByteArray decodes when the photo is uploaded.
        /// </summary>
        private string filepath = "";
        /// <summary>
        /// Docket number from the "DockectNo" intent extra; it must hold integer text, because it
        /// is passed through Convert.ToInt32 when the request is built.
        /// </summary>
        private string docketNo;
        /// <summary>
        /// Written by the worker thread and read inside the RunOnUiThread callback that follows; an
        /// empty string means the server did not accept the status.
        /// </summary>
        private string succss_flg = "";
        /// <summary>
        /// Shared by the save flow and the back navigation; whichever ran last owns the dialog that
        /// gets dismissed.
        /// </summary>
        private ProgressDialog pd;
        /// <summary>
        /// Everything after the session check, including every handler, is wired only when an API
        /// key is present; the picture folder setup at the end runs in both cases.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            
            base.OnCreate(bundle);
            // A non-null, non-empty key counts as an active session.
            if (GlobalField.LoginApiKeyId != null && GlobalField.LoginApiKeyId != "")
            {
            //******already logged in to server*******
            SetContentView(Resource.Layout.adddisposalstatus);
            ImageView imgLogo = FindViewById<ImageView>(Resource.Id.ivlogo);
            imgLogo.SetImageResource(Resource.Drawable.logo);
            TextView tvcompanyname = FindViewById<TextView>(Resource.Id.tvcompany);
            tvcompanyname.SetText(GlobalField.NagarNigamName, TextView.BufferType.Normal);
            TextView tvcopyrightname = FindViewById<TextView>(Resource.Id.tvcopyright);
            tvcopyrightname.SetText(GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);
            ImageView ivBack = FindViewById<ImageView>(Resource.Id.ivback);
            ivBack.SetImageResource(Resource.Drawable.back_btn_circle);
            ImageView ivimgupload = FindViewById<ImageView>(Resource.Id.ivDimgupload);
            ivimgupload.SetImageResource(Resource.Drawable.upload);
            _imgView = FindViewById<ImageView>(Resource.Id.ivDpicture);
            // The preview stays hidden until OnActivityResult loads a photo into it.
            _imgView.Visibility = Android.Views.ViewStates.Gone;
            ImageView ivimagefromgallery = FindViewById<ImageView>(Resource.Id.ivDimgFromGal);
            ivimagefromgallery.SetImageResource(Resource.Drawable.gallery);
            // Gallery pick uses request code 1 and camera capture uses code 0; OnActivityResult
            // tells them apart by these codes.
            ivimagefromgallery.Click += TakeAPictureFromGallery;
            ivimgupload.Click += TakeAPicture;

            //**********get all the details of mnewcomplaint
            docketNo = Intent.GetStringExtra("DockectNo");
            TableLayout tblErrorLayout = FindViewById<TableLayout>(Resource.Id.tblError);
            TextView tvErrorview = FindViewById<TextView>(Resource.Id.tvError);
            Button btnsave = FindViewById<Button>(Resource.Id.btnAdd);
            EditText txtdesc = FindViewById<EditText>(Resource.Id.txtdesc);

            TextView tvdocketnverview = FindViewById<TextView>(Resource.Id.tvdocketnoview);
            // Echoes the docket number so the officer can see which complaint is being resolved.
            tvdocketnverview.Text = docketNo.ToString();
            TextView tvwel = FindViewById<TextView>(Resource.Id.tvwelcome);
            TextView tvdatef = FindViewById<TextView>(Resource.Id.tvDate);
            tvwel.SetText("Welcome " + GlobalField.Designation, TextView.BufferType.Normal);
            // Shows today's date as day/month/year with slashes.
            tvdatef.SetText(DateTime.Now.Date.ToString("dd/MM/yyyy"), TextView.BufferType.Normal);

            // Clickable serves as the guard against double submits: it is cleared on tap and set
            // back to true on every failure path.
            btnsave.Clickable = true;
            RadioButton radioContactDescone = FindViewById<RadioButton>(Resource.Id.rbMobileCon);
            RadioButton radioContactDesctwo = FindViewById<RadioButton>(Resource.Id.rbPers);
            RadioButton radioContactDescthree = FindViewById<RadioButton>(Resource.Id.rbCOD);
            // All three start unchecked, so the officer must make an explicit choice before
            // saving.
            radioContactDescone.Checked = false;
            radioContactDesctwo.Checked = false;
            radioContactDescthree.Checked = false;

            EditText ContypeDescone = FindViewById<EditText>(Resource.Id.tvMobCon);
            EditText ContypeDesctwo = FindViewById<EditText>(Resource.Id.tvPer);
            EditText ContypeDescthree = FindViewById<EditText>(Resource.Id.tvCOD);

            // One shared handler serves all three buttons; it tells them apart by the button's
            // label text.
            radioContactDescone.Click += RadioButtonContacttypeClick;
            radioContactDesctwo.Click += RadioButtonContacttypeClick;
            radioContactDescthree.Click += RadioButtonContacttypeClick;

            // Each detail box stays hidden until its contact type is chosen.
            ContypeDescone.Visibility = Android.Views.ViewStates.Gone;
            ContypeDesctwo.Visibility = Android.Views.ViewStates.Gone;
            ContypeDescthree.Visibility = Android.Views.ViewStates.Gone;

            ivBack.Click += delegate
            {
                CallpriviousActivity();
            };


            btnsave.Click += delegate
            {
                // Disabled at once so a second tap cannot start a second send while this one is
                // checked or running.
                btnsave.Clickable = false;
                // The branches are tried in the order mobile, personal, letter; only the first
                // checked option is validated and sent.
                if (radioContactDescone.Checked == true || radioContactDesctwo.Checked == true || radioContactDescthree.Checked == true)
                {
                    // errorFlag set to 1 marks a validation failure in the branch for the chosen
                    // contact type, and it stops the send below.
                    int conTypeId = 0;
                    string conTypeDesc = "";
                    int errorFlag = 0;
                    if (radioContactDescone.Checked == true)
                    {
                        // Only an exactly empty string fails here; text made of spaces passes.
                        if (ContypeDescone.Text == "")
                        {
                            btnsave.Clickable = true;
                            tvErrorview.SetText("*Please enter mobile No.", TextView.BufferType.Normal);
                            tblErrorLayout.Visibility = Android.Views.ViewStates.Visible;
                            errorFlag = 1;
                        }

                        else
                        {
                            // Counts characters: a 10-character entry passes, 9 or 11 fail; this
                            // check does not look at whether they are digits.
                            if (ContypeDescone.Length() == 10)
                            {
                                conTypeId = 1;
                                conTypeDesc = ContypeDescone.Text;
                                tblErrorLayout.Visibility = Android.Views.ViewStates.Gone;

                            }
                            else
                            {
                                btnsave.Clickable = true;
                                tvErrorview.SetText("*Please enter valid Mobile No.", TextView.BufferType.Normal);
                                tblErrorLayout.Visibility = Android.Views.ViewStates.Visible;
                                errorFlag = 1;
                            }

                        }

                    }
                    else if (radioContactDesctwo.Checked == true)
                    {
                        if (ContypeDesctwo.Text == "")
                        {
                            btnsave.Clickable = true;
                            tvErrorview.SetText("*Please enter when you meet.", TextView.BufferType.Normal);
                            tblErrorLayout.Visibility = Android.Views.ViewStates.Visible;
                            errorFlag = 1;
                        }

                        else
                        {
                            // The free-text answer to when the complainant was met is sent as the
                            // contact description.
                            conTypeId = 2;
                            conTypeDesc = ContypeDesctwo.Text;
                            tblErrorLayout.Visibility = Android.Views.ViewStates.Gone;


                        }

                    }
                    else if (radioContactDescthree.Checked == true)
                    {
                        if (ContypeDescthree.Text == "")
                        {
                            btnsave.Clickable = true;
                            tvErrorview.SetText("*Please enter lettor no.", TextView.BufferType.Normal);
                            tblErrorLayout.Visibility = Android.Views.ViewStates.Visible;
                            errorFlag = 1;
                        }

                        else
                        {
                            // Contact type ids sent to the server: mobile gives 1, in person gives
                            // 2, letter gives 3.
                            conTypeId = 3;
                            conTypeDesc = ContypeDescthree.Text;
                            tblErrorLayout.Visibility = Android.Views.ViewStates.Gone;

                        }

                    }
                    // A zero flag means the chosen contact detail passed its check.
                    if (errorFlag == 0)
                    {
                        // A description is required even after the contact detail is valid;
                        // without it nothing is sent.
                        if (txtdesc.Text != "")
                        {

                            //***********here request on url call the constructor of  RenleDor***********
                            //***********fetch Data from the server Request  
                            RenleDor.config objconfig = new RenleDor.config();
                            RenleDor.UploadImage objupload = new RenleDor.UploadImage();
                            RenleDor.ZoneOfficer objofficer = new RenleDor.ZoneOfficer();
                            // The endpoint set here is replaced inside the worker thread before
                            // each call, because one config object serves both the upload and the
                            // status endpoints.
                            objconfig.Url = GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";
                            objofficer.Flag = GlobalField.Flag;
                            // The text fields are URL-encoded before they go out, while the
                            // numeric ids and the MacId value are assigned as they are.
                            objofficer.LoginApiKeyId = HttpUtility.UrlEncode(GlobalField.LoginApiKeyId);
                            // Runs before the try block below, so a docket number that is not
                            // integer text throws here on the UI thread.
                            objofficer.Id = Convert.ToInt32(docketNo.ToString());
                            objofficer.contacttypeId = conTypeId;
                            objofficer.contacttypedesc = HttpUtility.UrlEncode(conTypeDesc);
                            objofficer.statusescription = HttpUtility.UrlEncode(txtdesc.Text);

                            objofficer.Username = HttpUtility.UrlEncode(GlobalField.Username);
                            objofficer.Designation = HttpUtility.UrlEncode(GlobalField.Designation);
                            objofficer.IP = GlobalField.MacId;

                            // The dialog cannot be cancelled, so it stays up until one of the
                            // result callbacks dismisses it.
                            pd = new ProgressDialog(this);
                            pd.Indeterminate = true;
                            pd.SetProgressStyle(ProgressDialogStyle.Spinner);
                            pd.SetMessage("Please wait...");
                            pd.SetCancelable(false);
                            pd.Show();


                            // Network calls run on this new thread; every view change inside it is
                            // posted back with RunOnUiThread.
                            new Thread(new ThreadStart(delegate
                            {
                                try
                                {

                                    // The same views are looked up again so the result callbacks
                                    // can use them.
                                    TableLayout tblErrorLayout1 = FindViewById<TableLayout>(Resource.Id.tblError);
                                    TextView tvErrorview1 = FindViewById<TextView>(Resource.Id.tvError);
                                    Button btnsave1 = FindViewById<Button>(Resource.Id.btnAdd);
                                    // A photo is attached only when both fields were set by
                                    // OnActivityResult; otherwise control goes straight to the
                                    // status-only branch.
                                    if (filepath != "" && filename != "")
                                    {
                                        // convert the image to a byte array
                                        byte[] bitmapData = GetResizedFileByteArray(300, 300);
                                        // The upload endpoint must be set before
                                        // UploadAndroidImage, and the officer endpoint again
                                        // before the next call.
                                        objconfig.Url = GlobalField.SiteUrl + "Android/UploadImageHandler.ashx";
                                        // submit the image to the web service
                                        string sfilepath = objupload.UploadAndroidImage(objconfig, bitmapData);
                                        // A "-1" or empty reply means the server did not store the
                                        // image; any other value is used as the stored file's
                                        // path.
                                        if (sfilepath != "-1" && sfilepath != "")
                                        {
                                            objconfig.Url = GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";
                                            // Sets the same docket id again before the link call.
                                            objofficer.Id = Convert.ToInt32(docketNo.ToString());
                                            // A result of zero or less means the link failed; the
                                            // status is then not sent at all.
                                            int rst = objofficer.UpdateAndroidFileName(objconfig, sfilepath);

                                            if (rst <= 0)
                                            {

                                                RunOnUiThread(() =>
                                                {
                                                    pd.Dismiss();
                                                    btnsave1.Clickable = true;
                                                    tblErrorLayout1.Visibility = Android.Views.ViewStates.Visible;
                                                    tvErrorview1.Text = "*Network error please try again";
                                                });
                                            }
                                            else
                                            {
                                                // Points the shared config back at the officer
                                                // endpoint for the status call.
                                                objconfig.Url = GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";


                                                // The status is sent only after the photo has been
                                                // linked to the docket, on this thread. An empty
                                                // result from the server means failure.
                                                succss_flg = funaddstatus(objconfig, objofficer);
                                                RunOnUiThread(() =>
                                                {
                                                    // Any non-empty reply counts as success.
                                                    if (succss_flg != "")
                                                    {
                                                        // On success the success screen gets status
                                                        // "Complete", and this screen finishes so Back does
                                                        // not return to a submitted form.
                                                        Intent nextScreen = new Intent(this, typeof(ZoneOfficerSuccessActivity));
                                                        nextScreen.PutExtra("status", "Complete");
                                                        this.StartActivity(nextScreen);
                                                        pd.Dismiss();
                                                        Finish();
                                                    }
                                                    else
                                                    {
                                                        pd.Dismiss();
                                                        btnsave1.Clickable = true;
                                                        Toast.MakeText(this, "*Network error please try again", ToastLength.Short).Show();

                                                    }

                                                });
                                            }

                                        }
                                        else
                                        {

                                            // Upload failure: the button comes back and the error
                                            // row explains the file could not be sent.
                                            RunOnUiThread(() =>
                                            {
                                                pd.Dismiss();
                                                btnsave1.Clickable = true;
                                                tblErrorLayout1.Visibility = Android.Views.ViewStates.Visible;
                                                tvErrorview1.Text = "*Error in file upload please try again";
                                            });
                                        }


                                    }
                                    else
                                    {
                                        // No photo was chosen, so only the status call is made.
                                        objconfig.Url = GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";
                                        succss_flg = funaddstatus(objconfig, objofficer);
                                        RunOnUiThread(() =>
                                        {
                                            if (succss_flg != "")
                                            {
                                                Intent nextScreen = new Intent(this, typeof(ZoneOfficerSuccessActivity));
                                                nextScreen.PutExtra("status", "Complete");
                                                this.StartActivity(nextScreen);
                                                pd.Dismiss();
                                                Finish();
                                            }
                                            else
                                            {
                                                pd.Dismiss();
                                                btnsave1.Clickable = true;
                                                Toast.MakeText(this, "*Network error please try again", ToastLength.Short).Show();

                                            }

                                        });

                                    }

                                }
                                catch (Exception)
                                {
                                    // Any exception from the steps above, such as a network or
                                    // decode failure, ends here; the dialog is dismissed and the
                                    // button re-enabled through the captured outer views.
                                    RunOnUiThread(() =>
                                    {
                                        pd.Dismiss();
                                        btnsave.Clickable = true;
                                        tblErrorLayout.Visibility = Android.Views.ViewStates.Visible;
                                        tvErrorview.Text = "*Network error please try again";
                                    });


                                }

                            })).Start();
                        }
                        else
                        {
                            // Reached when the contact detail is valid but the description is
                            // empty.
                            btnsave.Clickable = true;
                            tvErrorview.SetText("*Please enter description.", TextView.BufferType.Normal);
                            tblErrorLayout.Visibility = Android.Views.ViewStates.Visible;

                        }
                    }
                }
                else
                {
                    // No contact type is selected; nothing else is validated.
                    btnsave.Clickable = true;
                    tvErrorview.SetText("*Please select atleast one option.", TextView.BufferType.Normal);
                    tblErrorLayout.Visibility = Android.Views.ViewStates.Visible;

                }
            };
            }
            else
            {
                //***********Session has been expired*********

                GlobalField.LoginApiKeyId = null;
                // Clears the session fields so other screens also see the user as logged out
                // before the login screen opens.
                GlobalField.Flag = 0;
                GlobalField.Designation = null;
                GlobalField.Username = null;
                GlobalField.stdate = null;
                GlobalField.endate = null;

                // Login screen replaces this one; Finish removes it from the back stack.
                Intent nextScreen = new Intent(this, typeof(LoginActivity));
                this.StartActivity(nextScreen);
                Finish();
            }
            
            // The picture folder is prepared only when some app can handle an image-capture
            // intent, so _dir stays null otherwise.
            if (IsThereAnAppToTakePictures())
            {
                CreateDirectoryForPictures();
            }
            
        }

        /// <summary>
        /// Sends the completed status and hands back the server's reply string unchanged; callers
        /// treat an empty reply as failure. It is called from the worker thread.
        /// </summary>
        public string funaddstatus(RenleDor.config objconfig, RenleDor.ZoneOfficer objofficer)
        {
            return objofficer.AddComplaintStatusForComplete(objconfig);
        }

        /// <summary>
        /// Opens a chooser for any image type; the result arrives in OnActivityResult with request
        /// code 1.
        /// </summary>
        private void TakeAPictureFromGallery(object sender, EventArgs eventArgs)
        {
            Intent intent = new Intent();
            intent.SetType("image/*");
            intent.SetAction(Intent.ActionGetContent);
            StartActivityForResult(
                        Intent.CreateChooser(intent, "Select photo"), 1);
        }

        /// <summary>
        /// Shows the detail box that belongs to the tapped option and hides and clears the other
        /// two, so only the chosen type's text is present when saving.
        /// </summary>
        private void RadioButtonContacttypeClick(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;

            // The boxes are looked up by id on each click, not held in fields.
            EditText ic1 = FindViewById<EditText>(Resource.Id.tvMobCon);
            EditText ic2 = FindViewById<EditText>(Resource.Id.tvPer);
            EditText ic3 = FindViewById<EditText>(Resource.Id.tvCOD);

            // Matching is by the button's exact label text, so a label changed in the layout must
            // be changed here too, or no box will appear.
            if (rb.Text == "talked to complainant by mobile")
            {
                ic1.Visibility = Android.Views.ViewStates.Visible;
                ic1.RequestFocus();
                // Clearing the hidden boxes means switching options discards text typed for the
                // previous choice.
                ic2.Text = "";
                ic3.Text = "";
                ic2.Visibility = Android.Views.ViewStates.Gone;
                ic3.Visibility = Android.Views.ViewStates.Gone;

            }
            else if (rb.Text == "Met complainant personaly")
            {
                ic2.Visibility = Android.Views.ViewStates.Visible;
                ic2.RequestFocus();
                ic1.Text = "";
                ic3.Text = "";
                ic1.Visibility = Android.Views.ViewStates.Gone;
                ic3.Visibility = Android.Views.ViewStates.Gone;
            }
            else if (rb.Text == "Intimated by letter number")
            {
                ic3.Visibility = Android.Views.ViewStates.Visible;
                ic3.RequestFocus();
                ic2.Text = "";
                ic1.Text = "";
                ic1.Visibility = Android.Views.ViewStates.Gone;
                ic2.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        /// <summary>
        /// Performs the upload and link steps of the save flow on the calling thread and only
        /// reports failures; it does not post the status. Its view updates are made directly,
        /// without RunOnUiThread.
        /// </summary>
        public void uploadFileToServer()
        {
            TableLayout tblErrorLayout = FindViewById<TableLayout>(Resource.Id.tblError);
            TextView tvErrorview = FindViewById<TextView>(Resource.Id.tvError);
            // convert the image to a byte array
            byte[] bitmapData = GetResizedFileByteArray(300, 300);
            RenleDor.config objconfig = new RenleDor.config();
            RenleDor.UploadImage objupload = new RenleDor.UploadImage();
            RenleDor.ZoneOfficer objofficer = new RenleDor.ZoneOfficer();
            objconfig.Url = GlobalField.SiteUrl + "Android/UploadImageHandler.ashx";
            // submit the image to the web service
            string sfilepath = objupload.UploadAndroidImage(objconfig, bitmapData);
            Button btnsave = FindViewById<Button>(Resource.Id.btnAdd);
            // The same rule as the save thread applies: "-1" or empty means the upload failed.
            if (sfilepath != "-1" && sfilepath != "")
            {

                objconfig.Url = GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";
                objofficer.Id = Convert.ToInt32(docketNo.ToString());
                int rst = objofficer.UpdateAndroidFileName(objconfig, sfilepath);

                // A result of zero or less from the link call is shown as a network error.
                if (rst <= 0)
                {
                    btnsave.Clickable = true;
                    tblErrorLayout.Visibility = Android.Views.ViewStates.Visible;
                    tvErrorview.Text = "*Network error please try again";

                }
            }
            else
            {
                btnsave.Clickable = true;
                tblErrorLayout.Visibility = Android.Views.ViewStates.Visible;
                tvErrorview.Text = "*Error in file upload please try again";

            }
        }

        /// <summary>
        /// True when at least one installed activity resolves the image-capture intent with the
        /// default-only match.
        /// </summary>
        private bool IsThereAnAppToTakePictures()
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);
            IList<Android.Content.PM.ResolveInfo> availableActivities =
                PackageManager.QueryIntentActivities(intent, Android.Content.PM.PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }

        /// <summary>
        /// Builds the folder path under the public Pictures directory and creates any missing
        /// parent folders.
        /// </summary>
        private void CreateDirectoryForPictures()
        {

            _dir = new File(
                Android.OS.Environment.GetExternalStoragePublicDirectory(
                    Android.OS.Environment.DirectoryPictures), GlobalField.ImageFolderName);

            if (!_dir.Exists())
            {
                _dir.Mkdirs();
            }
        }

        /// <summary>
        /// Starts the camera with request code 0; the camera writes the photo to the file passed as
        /// the output target.
        /// </summary>
        private void TakeAPicture(object sender, EventArgs eventArgs)
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);

            // A new GUID name is used for each capture, so earlier shots are never overwritten.
            // filename and filepath are set only when the camera answers Ok, so a cancelled
            // capture keeps the photo chosen before it, if any.
            _file = new File(_dir, String.Format("{0}.jpg", Guid.NewGuid()));
            // Because of this output target, the photo is read from _file afterwards and the
            // returned intent's data is not used for captures.
            intent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(_file));
            StartActivityForResult(intent, 0);
        }
        /// <summary>
        /// Handles both photo sources; on success it records filename and filepath for the save
        /// flow and shows a small preview.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
           
            // A cancelled camera or gallery leaves any earlier photo selection in place.
            if (resultCode == Result.Canceled)
                return;


            //********To generate the thumbnail 
            Intent mediaScanIntent = new Intent(Intent.ActionMediaScannerScanFile);
            // Preview bound: for a 3264 by 2448 photo the wider side wins, so the sample size is
            // 2448 / 100 = 24, giving about 136 by 102.
            int height = 100;
            int width = 100;
            if (resultCode == Result.Ok)
            {
                // Get the path to the image that's stored; the file should exist already

                switch (requestCode)
                {
                    // Camera result: the image was written to _file, so no data intent is read.
                    case 0:

                        // Guards against a missing capture target before reading its name and
                        // path.
                        if (_file != null)
                        {
                            filename = _file.Name;
                            filepath = _file.AbsolutePath;
                            // The broadcast asks the media scanner to index the new file so it
                            // shows up in the gallery.
                            Uri contentUri = Android.Net.Uri.FromFile(_file);
                            mediaScanIntent.SetData(contentUri);
                            SendBroadcast(mediaScanIntent);

                            // Load the bitmap into the image view

                            var bitmap = _file.Path.LoadAndResizeBitmap(width, height);
                            using (bitmap)
                            {
                                _imgView.SetImageBitmap(bitmap);
                            }
                            // The preview is made visible only after a bitmap is loaded into it.
                            _imgView.Visibility = Android.Views.ViewStates.Visible;

                        }
                        break;
                    // Gallery result: the picked content URI is turned into a file path through
                    // the media store.
                    case 1:
                        //********To generate the thumbnail
                        Uri uri = data.Data;
                        // Resolves the URI to a file path, which is null when the media store has
                        // no row for it.
                        string sfilepath = GetPathToImage(uri);
                        // A pick that the media store holds no file path for is ignored.
                        if (sfilepath == null)
                            break;
                        // The picked file takes the place of any camera file, so the later upload
                        // reads this path.
                        _file = new File(sfilepath);
                        filename = _file.Name;
                        filepath = _file.AbsolutePath;
                        var abitmap = _file.Path.LoadAndResizeBitmap(width, height);
                        using (abitmap)
                        {
                            _imgView.SetImageBitmap(abitmap);
                        }
                        _imgView.Visibility = Android.Views.ViewStates.Visible;
                        break;
                    default:
                        break;
                }


            }
        }

        /// <summary>
        /// This returns null when the query returns no cursor or no row. Only the first row is read.
        /// </summary>
        private string GetPathToImage(Android.Net.Uri uri)
        {
            string doc_path = null;
            string[] projection = { MediaStore.Images.Media.InterfaceConsts.Data };
            // Queries only the media store's data column, which holds the file path on disk.
            using (ICursor cursor = ManagedQuery(uri, projection, null, null, null))
            {
                if (cursor != null && cursor.MoveToFirst())
                {
                    // Throws if the column is absent from the cursor, instead of returning -1.
                    int columnIndex = cursor.GetColumnIndexOrThrow(MediaStore.Images.Media.InterfaceConsts.Data);
                    doc_path = cursor.GetString(columnIndex);
                }
            }

            return doc_path;
        }

        /// <summary>
        /// The image is read from filepath, so a photo must have been taken or picked first. The JPEG
        /// is encoded at quality 100, so the size reduction comes only from down-sampling.
        /// </summary>
        public byte[] GetResizedFileByteArray(int width, int height)
        {
            //If our bitmap is too big, it will not be able to be shared as an extra on an intent so resize it
            byte[] resizedByte;
            // Worked example: for a 4000 by 3000 photo and a 300 by 300 bound, the wider side wins
            // and the sample size asked for is 3000 / 300 = 10, giving about 400 by 300.
            using (Bitmap resizedFileBMP = BitmapHelpers.LoadAndResizeBitmap(filepath, width, height))
            {

                var stream = new MemoryStream();
                // Quality 100 keeps JPEG loss at its lowest; the bytes are copied out of the
                // stream with ToArray.
                resizedFileBMP.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
                resizedByte = stream.ToArray();
            }

            return resizedByte;
        }

        /// <summary>
        /// Reads the file into a buffer sized to its length; a file longer than int.MaxValue bytes
        /// makes Convert.ToInt32 throw OverflowException.
        /// </summary>
        public byte[] GetFileByteArray(string filename)
        {
            FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            byte[] buffer = new byte[fs.Length];
            fs.Read(buffer, 0, Convert.ToInt32(fs.Length));
            fs.Close();
            return buffer;
        }

        /// <summary>
        /// Back takes the same path as the on-screen back icon, so the docket and flag are carried
        /// back to the previous screen.
        /// </summary>
        public override void OnBackPressed()
        {
            CallpriviousActivity();

        }

        /// <summary>
        /// Shows a wait dialog, then runs the navigation on a thread-pool thread.
        /// </summary>
        public void CallpriviousActivity()
        {
            pd = ProgressDialog.Show(this, "", "Please wait......");
            
            ThreadPool.QueueUserWorkItem(o => GotoPrevious());
        }
        void GotoPrevious()
        {
            // The previous screen gets the same "DockectNo" and "Flag" extras that opened this
            // one, read back from this activity's intent.
            Intent nextScreen = new Intent(this, typeof(DisposalLayoutActivity));
            nextScreen.PutExtra("DockectNo", Intent.GetStringExtra("DockectNo").ToString());
            nextScreen.PutExtra("Flag", Intent.GetStringExtra("Flag").ToString());
            this.StartActivity(nextScreen);
            Finish();
            // The dialog can only be dismissed on the UI thread, so this is posted after
            // StartActivity and Finish.
            RunOnUiThread(() =>
            {
                pd.Dismiss();
            });
        }
    }

}
