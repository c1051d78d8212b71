/*
 * Confirms a registered complaint by showing the docket number taken from the intent's Docket
 * extra, along with the shared header and footer. The done button and the back key both go to the
 * main screen. CallpriviousActivity shows a spinner and passes it to GotoPrevious on a thread-pool
 * thread. GotoPrevious starts the main activity, finishes this one and dismisses the spinner on
 * the UI thread.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using System.Threading;
using System.Web;

namespace calrenex
{
    [Activity(Label = "Success", Theme = "@style/Theme.Mytheme")]
    public class SuccessActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Success);
            ImageView imgLogo = FindViewById<ImageView>(Resource.Id.imgLogo);
            imgLogo.SetImageResource(Resource.Drawable.LogoNew);
            TextView txtheader = FindViewById<TextView>(Resource.Id.hidheader);
            txtheader.SetText(GlobalField.NagarNigamName,TextView.BufferType.Normal);

            //populate variables passed to this activity
            //getting complaint number
            string docket = Intent.GetStringExtra("Docket");
            TextView txtFooter = FindViewById<TextView>(Resource.Id.txtFooter);
            txtFooter.SetText(GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);
            //displaying complaintnumber
            Button btndone = FindViewById<Button>(Resource.Id.btndone);
            TextView dockettxt = FindViewById<TextView>(Resource.Id.txtdocket);
            // The docket is appended exactly as received, and extra names are case-sensitive, so
            // the sender must use Docket. A missing extra is null, which concatenates as empty
            // text, so the message then ends at the dash.
            dockettxt.Text = "Your complaint has been registered in PGRS with docket no-" + docket;

            btndone.Click += (sender, e) =>
             {
                 CallpriviousActivity();
             };
        }
        public void CallpriviousActivity()
        {
            ProgressDialog dialog = ProgressDialog.Show(this, "", "Please wait......");
            ThreadPool.QueueUserWorkItem(o => GotoPrevious(o), dialog);
        }
        //---override back key action---
        public override void OnBackPressed()
        {
            // The back key takes the same spinner-and-return path as the done button rather than
            // just closing this screen.
            CallpriviousActivity();
        }
        /// <summary>
        /// The spinner arrives as untyped work-item state and is cast back, then dismissed on the
        /// UI thread after the main screen starts and this activity finishes.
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
