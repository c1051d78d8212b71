/*
 * Shows the confirmation screen after feedback has been stored, with the shared header and footer
 * texts. The done button and the back key both return to the main screen. CallpriviousActivity
 * shows a spinner and hands it to GotoPrevious on a thread-pool thread. GotoPrevious starts the
 * main activity, finishes this one and dismisses the spinner on the UI thread.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Provider;
using Android.Graphics;
using Android.Hardware;
using Android.Graphics.Drawables;
using RenleDor;
using Java.Lang;
using Java.IO;
using System.Net.NetworkInformation;
using Android.Locations;
using Android.Telephony;
using Android.Content.PM;
using Android.Net;
using Java.Net;
using Android.Util;

using System.Threading;
using System.Web;


namespace calrenex
{
    [Activity(Label = "Success", Theme = "@style/Theme.Mytheme")]
    public class FeedBacksuccessActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.Success);
            ImageView imgLogo = FindViewById<ImageView>(Resource.Id.imgLogo);
            imgLogo.SetImageResource(Resource.Drawable.LogoNew);
            TextView txtheader = FindViewById<TextView>(Resource.Id.hidheader);
            txtheader.SetText(GlobalField.NagarNigamName,TextView.BufferType.Normal);

            TextView txtFooter = FindViewById<TextView>(Resource.Id.txtFooter);
            txtFooter.SetText(GlobalField.NagarNigamCopyRightText, TextView.BufferType.Normal);

            Button btnok = FindViewById<Button>(Resource.Id.btndone);

            btnok.Click += (sender, e) =>
            {
                CallpriviousActivity();
            };
        }
        public void CallpriviousActivity()
        {
            ProgressDialog dialog = ProgressDialog.Show(this, "", "Please wait......");
            // GotoPrevious dismisses the spinner once this activity finishes.
            ThreadPool.QueueUserWorkItem(o => GotoPrevious(o), dialog);
        }
        /// <summary>
        /// The back key takes the same spinner-and-return path as the done button rather than just
        /// closing this screen.
        /// </summary>
        public override void OnBackPressed()
        {
            CallpriviousActivity();
        }
        /// <summary>
        /// The spinner arrives as untyped work-item state and is cast back before dismissal; the
        /// cast relies on CallpriviousActivity passing a ProgressDialog.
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
