/*
 * Registration screen that stores the MacId extra together with a mobile number entered by the
 * user. The MacId and a prefill number come in as the intent extras MacId and tnumber1. On save
 * the number must be present and exactly 10 characters long; it is then sent with the MacId
 * through User.InsertMacIdAndMobile, MainActivity is started and this screen finishes. Back asks
 * whether to exit and ends the process on Yes.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using RenleDor;

namespace calrenex
{
	[Android.App.ActivityAttribute(Label = "Registration", Theme = "@style/Theme.Mytheme")]
	public class DefaultActivity : Android.App.Activity
	{
		protected override void OnCreate(Android.OS.Bundle bundle)
		{
			
			// Set our view from the "main" layout resource
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.DefaultMac);
			Android.Widget.ImageView imgheader = this.FindViewById<Android.Widget.ImageView>(Resource.Id.imageView);
			imgheader.SetImageResource(Resource.Drawable.nagarimage);
			Android.Widget.TextView txtnagarname = this.FindViewById<Android.Widget.TextView>(Resource.Id.NagarNigamName);
			txtnagarname.SetText(GlobalField.NagarNigamName, Android.Widget.TextView.BufferType.Normal);
			var MacId = Intent.GetStringExtra("MacId");
			var MobileNo = Intent.GetStringExtra("tnumber1");
			
			
			// Get our button from the layout resource,
			// and attach an event to it
			Android.Widget.TableLayout tblmobileerror=this.FindViewById<Android.Widget.TableLayout>(Resource.Id.mobileerrorId);
			Android.Widget.TextView errortvmob = this.FindViewById<Android.Widget.TextView>(Resource.Id.errortvmob);
			Android.Widget.EditText txtmobile = this.FindViewById<Android.Widget.EditText>(Resource.Id.txtMobile);
			txtmobile.Text = MobileNo;
			Android.Widget.TextView txtcopyright = this.FindViewById<Android.Widget.TextView>(Resource.Id.copyrighttext2);
			txtcopyright.SetText(GlobalField.NagarNigamCopyRightText, Android.Widget.TextView.BufferType.Normal);
			User objuser = new User();
			config objconfig = new config();
			objconfig.Url = GlobalField.SiteUrl + "Android/user.ashx";
			// This config is built once and reused for every save click; only MobileNo is replaced
			// each time.
			objconfig.MacId = MacId;
			Android.Widget.Button btnsave = this.FindViewById<Android.Widget.Button>(Resource.Id.save);
			btnsave.Clickable = true;
			btnsave.Click += delegate
			{
				// Clickable is turned off while the input is checked and turned back on in every
				// branch.
				btnsave.Clickable = false;
				if (txtmobile.Text != "")
				{
					// Length() counts the characters of the text and exactly 10 are required; for
					// example, 9 or 11 characters show the 10-digit message.
					int mobilelen = txtmobile.Length();
					if (mobilelen == 10)
					{
						tblmobileerror.Visibility = Android.Views.ViewStates.Gone;
						objconfig.MobileNo = txtmobile.Text;
						objuser.InsertMacIdAndMobile(objconfig);
						btnsave.Clickable = true;
						// After the insert, the app moves on to MainActivity and finishes this
						// screen, so back from there does not return here.
						Intent NewActivity = new Intent(this, typeof(MainActivity));
						StartActivity(NewActivity);
						Finish();
					}
					else
					{
						btnsave.Clickable = true;
						tblmobileerror.Visibility = Android.Views.ViewStates.Visible;
						errortvmob.SetText("*Mobile no. must be 10 digit.", Android.Widget.TextView.BufferType.Normal);
					}
				}
				else
				{
					btnsave.Clickable = true;
					tblmobileerror.Visibility = Android.Views.ViewStates.Visible;
					errortvmob.SetText("*Please enter Mobile no.", Android.Widget.TextView.BufferType.Normal);
				}
			};
		}
		public override void OnBackPressed()
		{

			// Back does not close this screen; it asks whether to leave the app.
			Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
			alert.SetTitle("Would you like to Exit From App");

			alert.SetPositiveButton("Yes", (senderAlert, args) =>
			{
				// Environment.Exit(0) ends the whole process at once rather than finishing the
				// activity.
				System.Environment.Exit(0);
			});
			// The No handler is empty, so the dialog just closes and the registration screen
			// stays.
			alert.SetNegativeButton("No", (senderAlert, args) =>
			{

			});

			RunOnUiThread(() =>
		
			{
				alert.Show();
			});
			
		}
	}
}
