/*
 * Lets a logged-in zone officer add a completion status to one complaint docket and optionally
 * attach a photo from the camera or the gallery. OnActivityResult records the chosen picture in
 * the filename and filepath fields and shows a thumbnail. The save handler reads those fields. If
 * both are set, it resizes and uploads the image, links the returned path to the docket and then
 * posts the status; otherwise it posts the status alone. The server calls run on a new thread, and
 * every outcome is passed back through RunOnUiThread. A missing session key clears the shared
 * login fields and sends the user to LoginActivity instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Provider;
using System.Threading;
using Android.Content.PM;
using Android.Graphics;
using System.IO;

namespace calrenex
{
    [Activity(Label = "Resolve Complaint",Theme = "@style/Theme.Mytheme")]
    public class ZoneAddStatusLessOptionActivity : Activity
    {
        /// <summary>
        /// The file the latest camera shot is written to, or the file picked from the gallery;
        /// replaced on every camera tap.
        /// </summary>
        Java.IO.File _file;
        Java.IO.File _dir;
        ImageView _imgView;
        string docketNo;
        /// <summary>
        /// filename and filepath stay empty until a picture result is accepted, and the save
        /// handler uses that emptiness to decide whether to upload an image.
        /// </summary>
        string filename = "";
        string filepath = "";
        /// <summary>
        /// The spinner shown during saving; every result action on the worker path dismisses it.
        /// </summary>
        ProgressDialog pd;
        /// <summary>
        /// The reply from the status call; the save handler treats any non-empty text as success.
        /// </summary>
        string succss_flg = "";
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // A null or empty session key takes the else branch, which logs out instead of
            // building the screen.
            if (GlobalField.LoginApiKeyId != null && GlobalField.LoginApiKeyId != "")
            {
                SetContentView(Resource.Layout.ZoneAddStatusLessOptionLayout);

                var imgLogo = FindViewById<ImageView>(Resource.Id.img_nnlogo);
                imgLogo.SetImageResource(Resource.Drawable.nagarnigamlogo);

                var tvheading = FindViewById<TextView>(Resource.Id.hometitle);
                tvheading.SetText(GlobalField.NagarNigamName, TextView.BufferType.Normal);

                var tvcopyrighttext = FindViewById<TextView>(Resource.Id.tv_copyrighttext);
                tvcopyrighttext.SetText(GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);
                var imgbtnhome = FindViewById<ImageView>(Resource.Id.imgbtn_home);
                imgbtnhome.SetImageResource(Resource.Drawable.btn_home);


                var imgbtnclick = FindViewById<ImageView>(Resource.Id.imgbtnclick);
                imgbtnclick.SetImageResource(Resource.Drawable.camera);
                _imgView = FindViewById<ImageView>(Resource.Id.image);
                // The preview stays hidden until OnActivityResult has accepted a picture.
                _imgView.Visibility = ViewStates.Gone;

                var imgbtngallery = FindViewById<ImageView>(Resource.Id.imgGallrey);
                imgbtngallery.SetImageResource(Resource.Drawable.gallery);
                imgbtngallery.Click += TakeAPictureFromGallery;
                imgbtnclick.Click += TakeAPicture;

                // The extra key is read with this exact spelling, and CallpriviousActivity passes
                // the same key on.
                docketNo = Intent.GetStringExtra("DockectNo");

                TableLayout tblErrorLayout = FindViewById<TableLayout>(Resource.Id.tableLayout_Error);
                TextView tvErrorview = FindViewById<TextView>(Resource.Id.tv_errorMessage);

                Button btnsave = FindViewById<Button>(Resource.Id.btn_update);
                EditText txtdesc = FindViewById<EditText>(Resource.Id.txtstatus);
                TextView txtdocketnumber = FindViewById<TextView>(Resource.Id.txtDockateNo);

                // Appending an empty string shows a null docket as blank text.
                txtdocketnumber.Text = docketNo + "";


                var tvwelcomename = FindViewById<TextView>(Resource.Id.tv_welcomeadmimname);
                var tvdate = FindViewById<TextView>(Resource.Id.tv_date);
                tvwelcomename.SetText("Welcome " + GlobalField.Designation, TextView.BufferType.Normal);
                tvdate.SetText(System.DateTime.Now.Date.ToString("dd/MM/yyyy"), TextView.BufferType.Normal);

                btnsave.Clickable = true;
                imgbtnhome.Click += delegate
                {
                    CallpriviousActivity();
                };
                btnsave.Click += delegate
                {
                    // Each tap disables the button first; every failure path turns it back on, and
                    // success finishes the activity.
                    btnsave.Clickable = false;
                    // An empty description shows the error row and makes no server call.
                    if (txtdesc.Text != "")
                    {
                        RenleDor.config objconfig = new RenleDor.config();
                        RenleDor.UploadImage objupload = new RenleDor.UploadImage();
                        RenleDor.ZoneOfficer objofficer = new RenleDor.ZoneOfficer();
                        // objconfig is shared by every call in the worker, so its Url is set again
                        // before each handler it targets.
                        objconfig.Url = GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";
                        objofficer.Flag = GlobalField.Flag;
                        // These text values are URL-encoded before they are set on the request
                        // object; IP is passed as stored.
                        objofficer.LoginApiKeyId = System.Web.HttpUtility.UrlEncode(GlobalField.LoginApiKeyId);
                        // The docket extra must be a whole number. A null becomes an empty string,
                        // and that or any non-numeric text makes Convert.ToInt32 throw here,
                        // before the spinner appears.
                        objofficer.Id = Convert.ToInt32(docketNo ?? "");
                        objofficer.statusescription = System.Web.HttpUtility.UrlEncode(txtdesc.Text);
                        objofficer.Username = System.Web.HttpUtility.UrlEncode(GlobalField.Username);
                        objofficer.Designation = System.Web.HttpUtility.UrlEncode(GlobalField.Designation);
                        objofficer.IP = GlobalField.MacId;



                        // The spinner cannot be cancelled, so the screen stays blocked until a
                        // result or error action dismisses it.
                        pd = new ProgressDialog(this);
                        pd.Indeterminate = true;
                        pd.SetProgressStyle(ProgressDialogStyle.Spinner);
                        pd.SetMessage("Please wait...");
                        pd.SetCancelable(false);
                        pd.Show();
                        new Thread(() =>
                        {
                            try
                            {
                                Action ShowErrorBoard = null;
                                Action ShowResult = null;

                                // The closures below use these lookups, while the catch block uses
                                // the ones captured outside the thread.
                                TableLayout tblErrorLayout1 = FindViewById<TableLayout>(Resource.Id.tableLayout_Error);
                                TextView tvErrorview1 = FindViewById<TextView>(Resource.Id.tv_errorMessage);
                                Button btnsave_op = FindViewById<Button>(Resource.Id.btn_update);

                                // Both fields are set only by OnActivityResult, so this branch
                                // runs only after a picture was accepted.
                                if (filepath != "" && filename != "")
                                {
                                    // Reads the file at filepath scaled to fit 300 by 300 and
                                    // JPEG-encoded.
                                    byte[] bitmapData = GetResizedFileByteArray(300, 300);
                                    objconfig.Url = GlobalField.SiteUrl + "Android/UploadImageHandler.ashx";
                                    string img_path = objupload.UploadAndroidImage(objconfig, bitmapData);
                                    // "-1" or an empty reply counts as a failed upload and goes to
                                    // the file-upload error below.
                                    if (img_path != "-1" && img_path != "")
                                    {
                                        objconfig.Url = GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";
                                        objofficer.Id = Convert.ToInt32(docketNo ?? "");
                                        // Links the uploaded path to the docket; a result of zero
                                        // or less stops here and the status is not posted.
                                        int flgupdate = objofficer.UpdateAndroidFileName(objconfig, img_path);
                                        if (flgupdate <= 0)
                                        {
                                            ShowResult = (() => { pd.Dismiss(); btnsave_op.Clickable = true; tblErrorLayout1.Visibility = Android.Views.ViewStates.Visible; tvErrorview1.Text = "*Network error please try again"; });
                                            this.RunOnUiThread(ShowResult);
                                        }
                                        else
                                        {
                                            // The status call runs on this worker thread; only its
                                            // result is shown on the UI thread.
                                            objconfig.Url = GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";
                                            succss_flg = funaddstatus(objconfig, objofficer);
                                            ShowResult = (() =>
                                            {
                                                // On success the success screen opens with status
                                                // "Complete" and this activity finishes; on failure
                                                // a toast is shown and the form stays editable.
                                                if (succss_flg != "")
                                                {
                                                    Intent intent = new Intent(this, typeof(ZoneOfficerSuccessActivity));
                                                    intent.PutExtra("status", "Complete");
                                                    this.StartActivity(intent);
                                                    pd.Dismiss();
                                                    this.Finish();
                                                }
                                                else
                                                {
                                                    pd.Dismiss();
                                                    btnsave_op.Clickable = true;
                                                    Toast.MakeText(this, "*Network error please try again", ToastLength.Short).Show();
                                                }
                                            });
                                            this.RunOnUiThread(ShowResult);
                                        }
                                    }
                                    else
                                    {
                                        ShowErrorBoard = (() => { pd.Dismiss(); btnsave_op.Clickable = true; tblErrorLayout1.Visibility = Android.Views.ViewStates.Visible; tvErrorview1.Text = "*Error in file upload please try again"; });
                                        this.RunOnUiThread(ShowErrorBoard);
                                    }
                                }
                                else
                                {
                                    // No picture was chosen, so only the status is posted.
                                    objconfig.Url = GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";
                                    succss_flg = funaddstatus(objconfig, objofficer);
                                    ShowResult = (() =>
                                    {
                                        if (succss_flg != "")
                                        {
                                            Intent intent = new Intent(this, typeof(ZoneOfficerSuccessActivity));
                                            intent.PutExtra("status", "Complete");
                                            this.StartActivity(intent);
                                            pd.Dismiss();
                                            this.Finish();
                                        }
                                        else
                                        {
                                            pd.Dismiss();
                                            btnsave_op.Clickable = true;
                                            Toast.MakeText(this, "*Network error please try again", ToastLength.Short).Show();
                                        }
                                    });
                                    this.RunOnUiThread(ShowResult);
                                }
                            }
                            catch (System.Exception)
                            {
                                // Any exception closes the spinner, turns the button back on and
                                // shows the error row.
                                Action ShowErrorBoard = (() => { pd.Dismiss(); btnsave.Clickable = true; tblErrorLayout.Visibility = Android.Views.ViewStates.Visible; tvErrorview.Text = "*Network error please try again"; });
                                RunOnUiThread(ShowErrorBoard);
                            }
                        }).Start();
                    }
                    else
                    {
                        // Turns the button back on so the user can retry after typing a
                        // description.
                        btnsave.Clickable = true;
                        tvErrorview.SetText("*Please enter description.", TextView.BufferType.Normal);
                        tblErrorLayout.Visibility = Android.Views.ViewStates.Visible;
                    }
                };

            }
            else
            {
                // Clears the shared session fields so that the login screen starts from an empty
                // state.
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

            // Runs after either branch; the pictures folder is created only when some app can
            // handle the capture intent.
            if (IsThereAnAppToTakePictures())
            {
                CreateDirectoryForPictures();
            }
        }
        /// <summary>
        /// Posts the status and returns the server's reply. It is called only from the save worker,
        /// so it blocks that thread and not the UI.
        /// </summary>
        public string funaddstatus(RenleDor.config objconfig, RenleDor.ZoneOfficer objofficer)
        {
            return objofficer.AddComplaintStatusForCompleteLessOption(objconfig);
        }

        /// <summary>
        /// Request code 1 sends the gallery result to case 1 in OnActivityResult.
        /// </summary>
        private void TakeAPictureFromGallery(object sender, EventArgs eventArgs)
        {
            Intent intent = new Intent();
            intent.SetType("image/*");
            intent.SetAction(Intent.ActionGetContent);
            StartActivityForResult(
                Intent.CreateChooser(intent, "Select photo"),
                  1);
        }

        /// <summary>
        /// True when at least one activity resolves the image-capture intent under
        /// MatchDefaultOnly.
        /// </summary>
        bool IsThereAnAppToTakePictures()
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);
            IList<ResolveInfo> availableActivities =
                this.PackageManager.QueryIntentActivities(intent,
           PackageInfoFlags.MatchDefaultOnly);
            return availableActivities != null && availableActivities.Count > 0;
        }

        /// <summary>
        /// The folder, named by GlobalField.ImageFolderName, sits under the public Pictures
        /// directory; Mkdirs also creates any missing parents.
        /// </summary>
        void CreateDirectoryForPictures()
        {
            _dir = new Java.IO.File(
            Android.OS.Environment.GetExternalStoragePublicDirectory(
                Android.OS.Environment.DirectoryPictures), GlobalField.ImageFolderName);
            if (!_dir.Exists())
            {
                _dir.Mkdirs();
            }
        }

        /// <summary>
        /// Request code 0 sends the camera result to case 0 in OnActivityResult.
        /// </summary>
        void TakeAPicture(object sender, EventArgs eventArgs)
        {
            Intent intent = new Intent(MediaStore.ActionImageCapture);

            // A GUID file name avoids overwriting earlier photos in the shared folder. The path is
            // recorded only once the camera answers Ok, so a cancelled capture keeps the photo
            // chosen before it, if any.
            _file = new Java.IO.File(_dir, String.Format("{0}.jpg", System.Guid.NewGuid()));
            // ExtraOutput makes the camera write the full image to _file, so case 0 reads the file
            // rather than the returned data.
            intent.PutExtra(MediaStore.ExtraOutput, Android.Net.Uri.FromFile(_file));
            StartActivityForResult(intent, 0);
        }

        /// <summary>
        /// Dispatches results by request code. A cancel returns before filename and filepath
        /// change, even though _file was already replaced by TakeAPicture.
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (resultCode == Result.Canceled)
            {
                return;
            }
            Intent mediaScanIntent = new Intent(Intent.ActionMediaScannerScanFile);
            // The thumbnail bounds. Case 0 passes them as height then width, the opposite order to
            // GetResizedFileByteArray, but both are 100 here, so the order changes nothing.
            int width = 100;
            int height = 100;
            if (resultCode == Result.Ok)
            {
                switch (requestCode)
                {
                    case 0:
                        if (_file != null)
                        {
                            // Recording name and path here is what makes the next save upload this
                            // photo.
                            filename = _file.Name;
                            filepath = _file.AbsolutePath;
                            Android.Net.Uri contentUri = Android.Net.Uri.FromFile(_file);
                            // The scan broadcast makes the new file visible to other apps' media
                            // listings.
                            mediaScanIntent.SetData(contentUri);
                            // Make it available in the gallery
                            this.SendBroadcast(mediaScanIntent);

                            var bitmap = BitmapHelpers.LoadAndResizeBitmap(_file.Path, height, width);
                            try
                            {
                                _imgView.SetImageBitmap(bitmap);
                            }
                            finally
                            {
                                // The thumbnail bitmap wrapper is disposed once the view has been
                                // given it, even if setting it throws.
                                if (bitmap != null)
                                {
                                    bitmap.Dispose();
                                }
                            }

                            _imgView.Visibility = ViewStates.Visible;
                        }
                        break;
                    case 1:
                        // data.Data is the URI of the content chosen in the picker; it is resolved
                        // to a file path next.
                        Android.Net.Uri uri = data.Data;
                        string selectedImagePath = GetPathToImage(uri);
                        // A pick that the media store holds no file path for is ignored.
                        if (selectedImagePath == null)
                            break;
                        // The picked file replaces _file, so a later save uploads this image
                        // instead of an earlier camera shot.
                        _file = new Java.IO.File(selectedImagePath);
                        filename = _file.Name;
                        filepath = _file.AbsolutePath;
                        var bitmap1 = BitmapHelpers.LoadAndResizeBitmap(_file.Path, height, width);
                        try
                        {
                            _imgView.SetImageBitmap(bitmap1);
                        }
                        finally
                        {
                            if (bitmap1 != null)
                            {
                                bitmap1.Dispose();
                            }
                        }

                        _imgView.Visibility = ViewStates.Visible;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns null when the query gives no cursor or a cursor with no rows.
        /// </summary>
        string GetPathToImage(Android.Net.Uri uri)
        {
            // Only the first row's Data column is read; doc_path stays null when there is no row.
            string doc_path = null;
            string[] projection = { MediaStore.Images.Media.InterfaceConsts.Data };
            using (var cursor = ManagedQuery(uri, projection, null, null, null))
            {
                if (cursor != null && cursor.MoveToFirst())
                {
                    int columnIndex = cursor.GetColumnIndexOrThrow(MediaStore.Images.Media.InterfaceConsts.Data);
                    doc_path = cursor.GetString(columnIndex);
                }
            }
            return doc_path;
        }

        /// <summary>
        /// Uses the filepath field rather than a parameter, so it needs a picture to have been
        /// accepted first. The image is scaled to fit the given bounds, then compressed to JPEG at
        /// quality 100 into memory.
        /// </summary>
        public byte[] GetResizedFileByteArray(int width, int height)
        {
            byte[] item;
            using (var bitmap = BitmapHelpers.LoadAndResizeBitmap(filepath, width, height))
            {
                MemoryStream stream = new MemoryStream();
                bitmap.Compress(Bitmap.CompressFormat.Jpeg, 100, stream);
                item = stream.ToArray();
            }
            return item;
        }

        /// <summary>
        /// Sizes the buffer from the stream length and fills it with one Read call.
        /// </summary>
        public byte[] GetFileByteArray(string filename)
        {

            FileStream reader = new FileStream(filename, FileMode.Open, FileAccess.Read);
            byte[] b = new byte[reader.Length];
            reader.Read(b, 0, Convert.ToInt32(reader.Length));
            reader.Close();
            return b;

        }
        /// <summary>
        /// Back does the same as the home button.
        /// </summary>
        public override void OnBackPressed()
        {
            CallpriviousActivity();
        }
        /// <summary>
        /// Shows a spinner, then on a pool thread starts DisposalLayoutActivity with the docket and
        /// flag extras copied from this activity's intent, with null turned into empty text. It
        /// finishes this activity and dismisses the spinner on the UI thread.
        /// </summary>
        public void CallpriviousActivity()
        {
            ProgressDialog dialog = ProgressDialog.Show(this, "", "Please wait......");

            ThreadPool.QueueUserWorkItem(d =>
            {
                Intent intent = new Intent(this, typeof(DisposalLayoutActivity));
                intent.PutExtra("DockectNo", Intent.GetStringExtra("DockectNo") ?? "");
                intent.PutExtra("Flag", Intent.GetStringExtra("Flag") ?? "");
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
