/*
 * Shows a confirmation message chosen by the "status" extra, and returns to ZoneOfficerMainLayout
 * when OK or Back is pressed.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using System.Threading;


namespace calrenex
{
    [Activity(Label = "Success Activity", Theme = "@style/Theme.Mytheme")]
    public class ZoneOfficerSuccessActivity : Activity
    {
        string status = "";
        protected override void OnCreate(Bundle bundle)
        {

            base.OnCreate(bundle);

            SetContentView(Resource.Layout.ZoneOfficerSuccssLayout);

            var imgLogo = FindViewById<ImageView>(Resource.Id.img_nnlogo);
            imgLogo.SetImageResource(Resource.Drawable.nagarnigamlogo);

            var tvheading = FindViewById<TextView>(Resource.Id.hometitle);
            tvheading.SetText(GlobalField.NagarNigamName, TextView.BufferType.Normal);

            var tvcopyrighttext = FindViewById<TextView>(Resource.Id.tv_copyrighttext);
            tvcopyrighttext.SetText(GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);

            var btnok = FindViewById<Button>(Resource.Id.btnok_update);

            var tvmessage = FindViewById<TextView>(Resource.Id.tv_message);
            // A missing extra becomes empty text. Any status that matches none of the four
            // branches leaves the layout's own text in tv_message, and "Transfer" and "Complete"
            // show the same words.
            status = Intent.GetStringExtra("status") ?? "";
            if (status == "Transfer")
            {
                tvmessage.SetText("Your action has been added successfully.", TextView.BufferType.Normal);
            }
            else if (status == "Complete")
            {
                tvmessage.SetText("Your action has been added successfully.", TextView.BufferType.Normal);
            }
            else if (status == "FeedBack")
            {
                tvmessage.SetText("Your feedback has been added successfully.", TextView.BufferType.Normal);
            }
            else if (status == "Change password")
            {
                tvmessage.SetText("Your password has been updated successfully.", TextView.BufferType.Normal);
            }

            btnok.Click += (sender, e) =>
            {
                CallpriviousActivity();
            };
        }
        public override void OnBackPressed()
        {
            CallpriviousActivity();
        }

        /// <summary>
        /// Shows a spinner, then on a pool thread starts the main screen and finishes this one, and
        /// finally dismisses the spinner on the UI thread.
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
