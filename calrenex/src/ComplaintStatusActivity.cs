/*
 * Lets a user look up a complaint by docket number and shows its status, its action text and, for
 * the complainant, a cancel section. funSearchstatus checks the docket and fetches a list of
 * key/value dictionaries through User.GetStatus. It passes the values gathered from each
 * dictionary to displaystatus, which sets the texts and toggles which TableLayouts are visible.
 * Each method fetches the layouts again by id, so the on-screen state lives only in the views.
 * Leaving for MainActivity or FeedBackActivity goes through SendOnNewActivity, which also finishes
 * this activity.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using RenleDor;

namespace calrenex
{
	[Android.App.ActivityAttribute(Label = "Complaint Status", Theme = "@style/Theme.Mytheme")]
	public class ComplaintStatusActivity : Android.App.Activity
	{
		/// <summary>
		/// Only wires up the views and handlers; no lookup runs until the newsearch button is
		/// pressed.
		/// </summary>
		protected override void OnCreate(Android.OS.Bundle bundle)
		{
			base.OnCreate(bundle);

			SetContentView(Resource.Layout.ComplaintStatus);
			Android.Widget.ImageView imgheader = this.FindViewById<Android.Widget.ImageView>(Resource.Id.imageView);
			imgheader.SetImageResource(Resource.Drawable.nagarimage);
			Android.Widget.ImageView img2 = this.FindViewById<Android.Widget.ImageView>(Resource.Id.imageView2);
			img2.SetImageResource(Resource.Drawable.backicon);
			Android.Widget.TextView txtnagarname = this.FindViewById<Android.Widget.TextView>(Resource.Id.NagarNigamName);
			txtnagarname.SetText(GlobalField.NagarNigamName, Android.Widget.TextView.BufferType.Normal);
			// The header back icon behaves like the hardware back button and returns to
			// MainActivity.
			img2.Click += delegate
			{
				CallpriviousActivity();
			};
			Android.Widget.EditText dockect_No = this.FindViewById<Android.Widget.EditText>(Resource.Id.dockect_No);
			Android.Widget.Button btnFeedback = this.FindViewById<Android.Widget.Button>(Resource.Id.searsearch);
			Android.Widget.Button goback = this.FindViewById<Android.Widget.Button>(Resource.Id.goback);
			Android.Widget.TableLayout tblerrorLayout = this.FindViewById<Android.Widget.TableLayout>(Resource.Id.errorLayout);
			Android.Widget.TableLayout tblactionLayout = this.FindViewById<Android.Widget.TableLayout>(Resource.Id.actionLayout);
			Android.Widget.TableLayout tblcancelLayout = this.FindViewById<Android.Widget.TableLayout>(Resource.Id.cancelLayout);
			Button btnNewSearch = this.FindViewById<Android.Widget.Button>(Resource.Id.newsearch);
			Android.Widget.TableLayout tblstatusLayout = this.FindViewById<Android.Widget.TableLayout>(Resource.Id.statusLayout);
			Android.Widget.TextView txtcopyright = this.FindViewById<Android.Widget.TextView>(Resource.Id.copyrighttext2);
			txtcopyright.SetText(GlobalField.NagarNigamCopyRightText, Android.Widget.TextView.BufferType.Normal);
			// The "newsearch" button runs the lookup.
			btnNewSearch.Click += delegate
			{
				funSearchstatus(dockect_No.Text);
			};
			// Puts the screen back in its empty search state: every result table is hidden, the
			// search button is shown again and the docket box is cleared.
			goback.Click += delegate
			{
				tblerrorLayout.Visibility = Android.Views.ViewStates.Gone;
				tblstatusLayout.Visibility = Android.Views.ViewStates.Gone;
				tblactionLayout.Visibility = Android.Views.ViewStates.Gone;
				btnNewSearch.Visibility = Android.Views.ViewStates.Visible;
				tblcancelLayout.Visibility = Android.Views.ViewStates.Gone;
				dockect_No.Text = "";
			};
			// The searsearch button opens feedback for whatever is typed in the docket box,
			// without the checks funSearchstatus makes, and this activity is then finished.
			btnFeedback.Click += delegate
			{
				Intent FeedBackpopup = new Intent(this, typeof(FeedBackActivity));
				FeedBackpopup.PutExtra("docket", dockect_No.Text);
				SendOnNewActivity(FeedBackpopup);
				
			};
		}
		/// <summary>
		/// funSearchstatus calls this once per returned dictionary. Status is the status key seen
		/// ("Complete", "InComplete", "-1" or empty), Valstatus is the text for the Statusback
		/// label and valaction is the action text.
		/// </summary>
		public void displaystatus(string MobileNumber,string useradminflag,string Status,string Valstatus,string valaction)
		{
			// UserMobileNo comes from the intent that started this activity; when it is absent the
			// mobile comparison below cannot match.
			var UserNo = Intent.GetStringExtra("UserMobileNo");
			Android.Widget.TableLayout tblerrorLayout = this.FindViewById<Android.Widget.TableLayout>(Resource.Id.errorLayout);
			Android.Widget.TableLayout tblstatusLayout = this.FindViewById<Android.Widget.TableLayout>(Resource.Id.statusLayout);
			Android.Widget.TableLayout tblactionLayout = this.FindViewById<Android.Widget.TableLayout>(Resource.Id.actionLayout);
			Android.Widget.TableLayout tblcancelLayout = this.FindViewById<Android.Widget.TableLayout>(Resource.Id.cancelLayout);
			Android.Widget.TextView txtstatus = this.FindViewById<Android.Widget.TextView>(Resource.Id.Statusback);
			Android.Widget.TextView txtactionstatus = this.FindViewById<Android.Widget.TextView>(Resource.Id.ActionId);
			Android.Widget.Button btnNewSearch = this.FindViewById<Android.Widget.Button>(Resource.Id.newsearch);
			txtstatus.SetText(Valstatus, Android.Widget.TextView.BufferType.Normal);
			// The action text uses the MANGAL font from the app assets, which is loaded again on
			// each call.
			Android.Graphics.Typeface myfont = Android.Graphics.Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "Font/MANGAL.TTF");
			txtactionstatus.SetTypeface(myfont, Android.Graphics.TypefaceStyle.Normal);
			txtactionstatus.SetText(valaction, Android.Widget.TextView.BufferType.Normal);
			// For "-1" only the texts are set, and the visibility chosen by funSearchstatus (error
			// table shown) is kept.
			if (Status != "-1")
			{
				// The cancel section appears only when the complaint's mobile equals this user's
				// number and the flag is "1". funSearchstatus defaults the flag to "1", so a reply
				// without a feedbackflag key leaves only the mobile check.
				if (MobileNumber==UserNo && useradminflag=="1")
				{
			
					btnNewSearch.Visibility = ViewStates.Gone;
					tblcancelLayout.Visibility =ViewStates.Visible;
					btnNewSearch.Visibility = ViewStates.Gone;
				}
				else
				{
					// The statusLayout and errorLayout values set here are replaced just below, so
					// this branch's lasting effect is hiding the cancel section and showing the
					// search button.
					tblcancelLayout.Visibility = ViewStates.Gone;
					btnNewSearch.Visibility = ViewStates.Visible;
					tblstatusLayout.Visibility = ViewStates.Gone;
					tblactionLayout.Visibility = ViewStates.Gone;
					tblerrorLayout.Visibility = ViewStates.Visible;

				}

				tblstatusLayout.Visibility = ViewStates.Visible;
                tblerrorLayout.Visibility = ViewStates.Gone;
				// Example: Status "InComplete" with valaction "" hides the action table, while
				// "Complete", or any non-empty action text, shows it.
				if (Status == "Complete")
				{
					tblactionLayout.Visibility = ViewStates.Visible;
				}
				else
				{
					if (valaction != "")
					{
                        tblactionLayout.Visibility = ViewStates.Visible;
					}
					else
					{
                        tblactionLayout.Visibility = ViewStates.Gone;
					} 
				}
                
			}
		}
		/// <summary>
		/// Checks the docket, asks the server for its status and hands the result to displaystatus.
		/// The click handler calls it directly, so GetStatus runs on the UI thread.
		/// </summary>
		public void funSearchstatus(string docket)
		{
			User objuser = new User();
			config objconfig = new config();
			objconfig.Url = GlobalField.SiteUrl + "Android/user.ashx";
			Android.Widget.TextView basicInfo = this.FindViewById<Android.Widget.TextView>(Resource.Id.basicInfoId);
			Android.Widget.TableLayout tblerrorLayout = this.FindViewById<Android.Widget.TableLayout>(Resource.Id.errorLayout);
			Android.Widget.TableLayout tblstatusLayout = this.FindViewById<Android.Widget.TableLayout>(Resource.Id.statusLayout);
			Android.Widget.TableLayout tblactionLayout = this.FindViewById<Android.Widget.TableLayout>(Resource.Id.actionLayout);
			Android.Widget.TableLayout tblcancelLayout = this.FindViewById<Android.Widget.TableLayout>(Resource.Id.cancelLayout);
			Button btnNewSearch = this.FindViewById<Android.Widget.Button>(Resource.Id.newsearch);
			// Earlier results are hidden first so they do not stay on screen; errorLayout is left
			// as it is until a branch below sets it.
			tblstatusLayout.Visibility = Android.Views.ViewStates.Gone;
			tblactionLayout.Visibility = Android.Views.ViewStates.Gone;
			tblcancelLayout.Visibility = Android.Views.ViewStates.Gone;
			// A docket that is not a whole number within Int32 range gets the invalid docket
			// message without a lookup.
			int DocketNo = 0;
			if (docket != "" && !int.TryParse(docket, out DocketNo))
			{
				// For example "12a" or "99999999999" ends here.
				tblerrorLayout.Visibility = Android.Views.ViewStates.Visible;
				basicInfo.Text = "*Invalid docket : " + docket;
			}
			else if (docket != "")
			{
				// The docket reaches GetStatus only through objuser.Id; the config carries just
				// the Url.
				objuser.Id = DocketNo;
				// These are declared outside the loop, so a dictionary that lacks a key reuses the
				// value from the previous dictionary.
				string Mobile = "";
				string ValStatus = "";
				string ValAction = "";
				String userflag = "1";
				string ActionStatus = "";
				List<Dictionary<String, String>> ObjData = objuser.GetStatus(objconfig);
				foreach (Dictionary<String, String> Item in ObjData)
				{
					foreach (KeyValuePair<String, String> compitem in Item)
					{
                        // A "-1" key marks an unknown docket: the error is shown with the typed
                        // docket and the search button stays available.
                        if (compitem.Key=="-1")
                        {
                            tblerrorLayout.Visibility = Android.Views.ViewStates.Visible;
                            ValStatus = "-1";
                            basicInfo.Text = "*Invalid docket : "+docket ;
							tblstatusLayout.Visibility = Android.Views.ViewStates.Gone;
							tblactionLayout.Visibility = Android.Views.ViewStates.Gone;
							tblcancelLayout.Visibility = Android.Views.ViewStates.Gone;
							btnNewSearch.Visibility = Android.Views.ViewStates.Visible;
						}
						else if (compitem.Key == "Complete")
						{
							ValStatus = "Complete";
							// ActionStatus takes the key name itself, which displaystatus shows as
							// the status label; the value becomes the action text.
							ActionStatus = compitem.Key;
							ValAction = compitem.Value;
						}
						else if (compitem.Key == "InComplete" )
						{
							ValStatus = "InComplete";
							ActionStatus = compitem.Key;
							ValAction = compitem.Value;
						}
						else if (compitem.Key == "Mobile")
						{
							Mobile = compitem.Value;
						}
						else if (compitem.Key == "feedbackflag")
						{
							userflag = compitem.Value;
						}
					}
					// By argument order, ValStatus becomes displaystatus's Status and ActionStatus
					// becomes its Valstatus label text.
					displaystatus(Mobile,userflag,ValStatus,ActionStatus, ValAction);
				}
			}
			else
			{
				// An empty docket box gets a prompt instead of a lookup.
				basicInfo.Text = "*Please enter Dockect No.";
				tblerrorLayout.Visibility = Android.Views.ViewStates.Visible;
				tblstatusLayout.Visibility = Android.Views.ViewStates.Gone;
				tblactionLayout.Visibility = Android.Views.ViewStates.Gone;
				tblcancelLayout.Visibility = Android.Views.ViewStates.Gone;
			}
		}
		/// <summary>
		/// Shows a wait dialog, then starts the target and finishes this activity from a
		/// thread-pool thread, and dismisses the dialog on the UI thread.
		/// </summary>
		public void SendOnNewActivity(Intent NewActivity)
		{
			ProgressDialog dialog = ProgressDialog.Show(this, "", "Please wait......");
			ThreadPool.QueueUserWorkItem(o =>
			{
				// Copies the intent it was given before starting it; Finish follows at once, so
				// this screen is removed from the back stack.
				var newIntent = new Intent(NewActivity);
				this.StartActivity(newIntent);
				this.Finish();

				// Dialog calls must happen on the UI thread, so the dismissal is posted back to it
				// from the pool thread.
				RunOnUiThread(() =>
				{
					dialog.Dismiss();
				});
			}
			);
		}

		public void CallpriviousActivity()
		{
			Intent NewActivity = new Intent(this, typeof(MainActivity));
			SendOnNewActivity(NewActivity);
		}
		/// <summary>
		/// Replaces the default back behavior: instead of popping the back stack, it starts
		/// MainActivity through the wait dialog.
		/// </summary>
		public override void OnBackPressed()
		{
			CallpriviousActivity();
		}
	}
}
