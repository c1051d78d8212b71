/*
 * Shows one complaint's details to a logged-in officer and offers the next actions on it. OnCreate
 * checks the session key, asks ZoneOfficer.GetComplaintDetailByDocketNo for the docket passed in
 * the intent, and walks the returned key/value records, filling text fields and choosing which
 * panels to show. The record's status and the "Flag" extra decide between the update panel and the
 * status panel. The Transfer, Resolve and Feedback buttons forward the shown docket and the flag
 * to the next screen through SendOnNewActivity. The header arrow and the back key both return to
 * the list chosen by the flag. It reads and, on a missing session, resets shared GlobalField
 * state.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Web;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using RenleDor;

namespace calrenex
{
	[Android.App.ActivityAttribute(Label = "Disposal", Theme = "@style/Theme.Mytheme")]
	public class DisposalLayoutActivity : Android.App.Activity
	{
		protected override void OnCreate(Android.OS.Bundle bundle)
		{

			base.OnCreate(bundle);
			// A missing or empty login key clears every session field and sends the user to
			// LoginActivity; none of the screen is built in that case.
			if (GlobalField.LoginApiKeyId != null && GlobalField.LoginApiKeyId != "")
			{

				SetContentView(Resource.Layout.DisposalLayout);
				ImageView imgheader = this.FindViewById<ImageView>(Resource.Id.imageView);
				imgheader.SetImageResource(Resource.Drawable.nagarimage);
				ImageView backArrow = this.FindViewById<ImageView>(Resource.Id.imageView2);
				backArrow.SetImageResource(Resource.Drawable.backicon);
				TextView txtnagarname = this.FindViewById<TextView>(Resource.Id.NagarNigamName);
				txtnagarname.SetText(GlobalField.NagarNigamName, TextView.BufferType.Normal);
				Button btnTransfer = this.FindViewById<Button>(Resource.Id.Addbtn);
				Button btnResolve = this.FindViewById<Button>(Resource.Id.Editbtn);
				// "Flag" records which list opened this screen; the back navigation and the
				// Feedback branch depend on it. The button handlers call Flag.ToString(), which
				// throws if the extra is absent.
				var DockectNo = Intent.GetStringExtra("DockectNo");
				var Flag = Intent.GetStringExtra("Flag");

				Android.Widget.TextView txtcopyright = this.FindViewById<Android.Widget.TextView>(Resource.Id.copyrighttext2);
				txtcopyright.SetText(GlobalField.NagarNigamCopyRightText, Android.Widget.TextView.BufferType.Normal);


				TextView dpttname = this.FindViewById<TextView>(Resource.Id.DptName);
				TextView ComplaintDesc = this.FindViewById<TextView>(Resource.Id.ComplaintDesc);
				TextView complainttype = this.FindViewById<TextView>(Resource.Id.complaintTypeVal);
				TextView complaintdate = this.FindViewById<TextView>(Resource.Id.complaintdateVal);
				TextView mobileNo = this.FindViewById<TextView>(Resource.Id.mobileNoVal);
				TextView address = this.FindViewById<TextView>(Resource.Id.address);
				TextView DistrictZone = this.FindViewById<TextView>(Resource.Id.DistrictZone);
				TextView docketnoVal = this.FindViewById<TextView>(Resource.Id.docketVal);
				TextView name = this.FindViewById<TextView>(Resource.Id.name);
				TextView status = this.FindViewById<TextView>(Resource.Id.statusVal);


				TableLayout tblupdateLayout = this.FindViewById<TableLayout>(Resource.Id.StatusManualLayout);
				Android.Widget.TableLayout tblstatusLayout = this.FindViewById<Android.Widget.TableLayout>(Resource.Id.status);
				// Starts hidden; only a "ComplaintStatus" key seen with Flag "Feedback" makes it
				// visible.
				tblstatusLayout.Visibility = ViewStates.Gone;
				Button btnFeedback = this.FindViewById<Button>(Resource.Id.searsearch);

				TableLayout tblerror = this.FindViewById<TableLayout>(Resource.Id.t1);
				TableLayout tblerrorLayout = this.FindViewById<TableLayout>(Resource.Id.tblerrorLayout);
				TextView errortv = this.FindViewById<TextView>(Resource.Id.errortv);
				// The error row stays hidden unless a "-1" key arrives.
				tblerror.Visibility = ViewStates.Gone;


				Android.Widget.TableRow lbl_suggestion = (Android.Widget.TableRow)FindViewById(Resource.Id.lbl_suggestion);
				Android.Widget.TableRow suggestion = (Android.Widget.TableRow)FindViewById(Resource.Id.suggestion);

				// Both suggestion rows stay hidden unless a "Suggestion_Flag" key with value "1"
				// arrives.
				lbl_suggestion.Visibility = ViewStates.Gone;
				suggestion.Visibility = ViewStates.Gone;

				TextView txsuggestion = this.FindViewById<TextView>(Resource.Id.suggestionVal);
				TextView txt_date = this.FindViewById<TextView>(Resource.Id.lbl_feedbackdateVal);
				TextView txtWelcome = this.FindViewById<TextView>(Resource.Id.Welcometxtid);
				TextView txtDatetime = this.FindViewById<TextView>(Resource.Id.datetxtid);
				txtWelcome.SetText("Welcome "+GlobalField.Designation, TextView.BufferType.Normal);
				// Uses the device's current local date, day first with two-digit day and month and
				// a four-digit year.
				txtDatetime.SetText(System.DateTime.Now.Date.ToString("dd/MM/yyyy"), TextView.BufferType.Normal);
				// The header arrow and the back key share CallpriviousActivity, so both return to
				// the same list.
				backArrow.Click += delegate
				{
					CallpriviousActivity();
				};

				ZoneOfficer objzone_officer = new ZoneOfficer();
				config objconfig = new config();
				objconfig.Url = GlobalField.SiteUrl + "Android/ZoneOfficer.ashx";
				// Filled by reference. If it comes back empty the loop never runs, so the panels
				// keep the visibility set above and the detail texts stay as the layout defines
				// them.
				List<Dictionary<String, String>> Data = new List<Dictionary<String, String>>();
				// This is the session's numeric GlobalField.Flag, which is reset to 0 on logout.
				// It is not the string "Flag" extra used for navigation.
				objzone_officer.Flag = GlobalField.Flag;
				// The login key is URL-encoded because it is sent as a request parameter.
				objzone_officer.LoginApiKeyId = HttpUtility.UrlEncode(GlobalField.LoginApiKeyId);
				// DockectNo must be a numeric string; Convert.ToInt32 turns null into 0.
				objzone_officer.Id = Convert.ToInt32(DockectNo);
				objzone_officer.GetComplaintDetailByDocketNo(objconfig, ref Data);
				// Records and keys are handled in the order received. A later key overwrites any
				// text or visibility an earlier one set, so the last matching key decides what is
				// shown.
				foreach (Dictionary<String, String> Item in Data)
				{
					foreach (KeyValuePair<String, String> compitem in Item)
					{
						// A "-1" key means no record: the error row is shown and the detail and
						// action panels are hidden.
						if (compitem.Key == "-1")
						{
							tblerror.Visibility = ViewStates.Visible;
							errortv.Text = "*No detail for this Docket.";
							tblerrorLayout.Visibility = ViewStates.Gone;
							tblupdateLayout.Visibility = Android.Views.ViewStates.Gone;
							tblstatusLayout.Visibility = Android.Views.ViewStates.Gone;
						}
						else
						{
							tblerror.Visibility = ViewStates.Gone;
							// Every key other than "-1" resets these two panels, so a "-1"
							// followed by any other key ends with the detail state showing again.
							// The update and status panels it hid are not restored unless a
							// "ComplaintStatus" key follows.
							tblerrorLayout.Visibility = ViewStates.Visible;



							// The MANGAL font is loaded from assets on each non-error key so the
							// text fields can show Devanagari; it is applied only to text fields.
							Typeface myfont1 = Typeface.CreateFromAsset(Application.Context.Assets, "Font/MANGAL.TTF");
							if (compitem.Key == "Id")
							{
								docketnoVal.SetText(compitem.Value, TextView.BufferType.Normal);
							}
							else if (compitem.Key == "Name")
							{
								name.SetTypeface(myfont1, Android.Graphics.TypefaceStyle.Normal);
								name.SetText(compitem.Value, TextView.BufferType.Normal);
							}
							else if (compitem.Key == "Address")
							{
								address.SetTypeface(myfont1, Android.Graphics.TypefaceStyle.Normal);
								address.SetText(compitem.Value, TextView.BufferType.Normal);
							}
							else if (compitem.Key == "MobileNo")
							{
								mobileNo.SetText(compitem.Value, TextView.BufferType.Normal);
							}
							else if (compitem.Key == "Complaintdate")
							{
								complaintdate.SetText(compitem.Value, TextView.BufferType.Normal);
							}
							else if (compitem.Key == "ComplaintDesc")
							{
								ComplaintDesc.SetTypeface(myfont1, Android.Graphics.TypefaceStyle.Normal);
								ComplaintDesc.SetText(compitem.Value, TextView.BufferType.Normal);
							}
							else if (compitem.Key == "ComplaintName")
							{
								dpttname.SetTypeface(myfont1, Android.Graphics.TypefaceStyle.Normal);
								dpttname.SetText(compitem.Value, TextView.BufferType.Normal);
							}
							else if (compitem.Key == "complaintNatureName")
							{
								complainttype.SetTypeface(myfont1, Android.Graphics.TypefaceStyle.Normal);
								complainttype.SetText(compitem.Value, TextView.BufferType.Normal);
							}
							else if (compitem.Key == "Suggestion")
							{
								txsuggestion.SetTypeface(myfont1, Android.Graphics.TypefaceStyle.Normal);
								txsuggestion.SetText(compitem.Value, TextView.BufferType.Normal);
							}
							else if (compitem.Key == "Suggestion_Status")
							{
								// "0" means not satisfied; any other value, missing or unexpected,
								// shows "Satisfied".
								if (compitem.Value == "0")
								{
									txsuggestion.SetTypeface(myfont1, Android.Graphics.TypefaceStyle.Normal);
									// The prefix is added to whatever the field already holds, so
									// key order matters. If "Suggestion" came first with "Good
									// work", the field becomes "Not Satisfied \r\nGood work". If
									// "Suggestion" comes after, it overwrites the prefix.
									txsuggestion.SetText("Not Satisfied \r\n" + txsuggestion.Text, TextView.BufferType.Normal);
								}
								else
								{
									txsuggestion.SetTypeface(myfont1, Android.Graphics.TypefaceStyle.Normal);
									txsuggestion.SetText("Satisfied \r\n" + txsuggestion.Text, TextView.BufferType.Normal);
								}
							}
							else if (compitem.Key == "FeedbackDate")
							{
								txt_date.SetTypeface(myfont1, Android.Graphics.TypefaceStyle.Normal);
								txt_date.SetText(compitem.Value, TextView.BufferType.Normal);
							}
							else if (compitem.Key == "Suggestion_Flag")
							{
								// Only the exact string "1" shows the rows; any other value hides
								// them.
								if (compitem.Value == "1")
								{
									lbl_suggestion.Visibility = ViewStates.Visible;
									suggestion.Visibility = ViewStates.Visible;
								}
								else
								{
									lbl_suggestion.Visibility = ViewStates.Gone;
									suggestion.Visibility = ViewStates.Gone;
								}
							}

							else if (compitem.Key == "ComplaintStatus")
							{
								status.Text = compitem.Value;
								// The status panel appears whenever Flag is "Feedback". Otherwise
								// the update panel appears only for the exact value "Incomplete",
								// which differs in case from the "InComplete" key used on the
								// citizen screen.
								if (compitem.Value == "Incomplete")
								{
									if (Flag == "Feedback")
									{
										tblstatusLayout.Visibility = Android.Views.ViewStates.Visible;
										tblupdateLayout.Visibility = Android.Views.ViewStates.Gone;
									}
									else
									{
										tblupdateLayout.Visibility = Android.Views.ViewStates.Visible;
										tblstatusLayout.Visibility = Android.Views.ViewStates.Gone;
									}
								}
								else
								{
									// For any status other than "Incomplete", the Feedback flag
									// still shows the status panel and hides the update panel.
									if (Flag == "Feedback")
									{
										tblstatusLayout.Visibility = Android.Views.ViewStates.Visible;
										tblupdateLayout.Visibility = Android.Views.ViewStates.Gone;
									}
									else
									{
										// Outside Feedback, only the update panel is hidden here.
										// The status panel keeps whatever an earlier key left,
										// which is hidden unless set otherwise.
										tblupdateLayout.Visibility = Android.Views.ViewStates.Gone;
									}
								}

							}
							else if (compitem.Key == "AreaName")
							{
								DistrictZone.SetTypeface(myfont1, Android.Graphics.TypefaceStyle.Normal);
								DistrictZone.SetText(compitem.Value, TextView.BufferType.Normal);
							}
						}

					}

				}
				// Transfer, Resolve and Feedback all go through SendOnNewActivity, so each shows
				// the wait dialog and finishes this screen.
				btnTransfer.Click += delegate
				{
					Intent Transfer = new Intent(this, typeof(TransferStatusLayoutActivity));
					// Handlers pass the docket from the shown text view, so they send whatever the
					// last "Id" key set, or an empty string if there was none.
					Transfer.PutExtra("DockectNo", docketnoVal.Text);
					// Flag.ToString() returns the same string; it is there only because Flag is
					// declared with var.
					Transfer.PutExtra("Flag", Flag.ToString());
					SendOnNewActivity(Transfer);
				};
				btnResolve.Click += delegate
				{
					// AdvanceStatusOption 0 picks the reduced-option status screen; any other
					// value picks the full one.
					if (GlobalField.AdvanceStatusOption == 0)
					{
						Intent NewActivity = new Intent(this, typeof(ZoneAddStatusLessOptionActivity));
						NewActivity.PutExtra("DockectNo", docketnoVal.Text);
						NewActivity.PutExtra("Flag", Flag.ToString());
						SendOnNewActivity(NewActivity);
					}
					else
					{
						Intent NewActivity = new Intent(this, typeof(zoneAddStatusActivity));
						NewActivity.PutExtra("DockectNo", docketnoVal.Text);
						NewActivity.PutExtra("Flag", Flag.ToString());
						SendOnNewActivity(NewActivity);
					}
				};
				// Wired whatever the flag is; it always opens ZoneAddFeedbackStatusActivity with
				// the docket and the flag.
				btnFeedback.Click += delegate
				{
					Intent Newactivity = new Intent(this, typeof(ZoneAddFeedbackStatusActivity));
					Newactivity.PutExtra("DockectNo", docketnoVal.Text);
					Newactivity.PutExtra("Flag", Flag.ToString());
					SendOnNewActivity(Newactivity);
				};
			}
			else
			{
				// Clears every session field so the next login starts fresh. Unlike
				// SendOnNewActivity, this path does not call Finish, so this activity stays open
				// without a content view.
				GlobalField.LoginApiKeyId = null;
				GlobalField.Flag = 0;
				GlobalField.Designation = null;
				GlobalField.Username = null;
				GlobalField.stdate = null;
				GlobalField.endate = null;
				var gotoNewIntentmain = new Intent(this, typeof(LoginActivity));
				StartActivity(gotoNewIntentmain);
			}
		}


		/// <summary>
		/// Shows the wait dialog on the UI thread, then on a thread-pool thread starts a copy of
		/// the given intent and finishes this activity. The dialog is dismissed back on the UI
		/// thread, since views may only be touched there.
		/// </summary>
		public void SendOnNewActivity(Intent NewActivity)
		{
			ProgressDialog dialog = ProgressDialog.Show(this, "", "Please wait......");
			ThreadPool.QueueUserWorkItem(o =>
			{
				var newIntent = new Intent(NewActivity);
				this.StartActivity(newIntent);
				this.Finish();

				RunOnUiThread(() =>
				{
					dialog.Dismiss();

				});
			}
			);
		}

		/// <summary>
		/// Returns to the list this screen came from, chosen by the "Flag" extra; an absent or
		/// unknown flag goes to today's complaint list.
		/// </summary>
		public void CallpriviousActivity()
		{
			ProgressDialog dialog = ProgressDialog.Show(this, "", "Please wait......");
			ThreadPool.QueueUserWorkItem(o =>
			{
				// The extra is read again for each test, and the tests are exact and
				// case-sensitive. For example, "pending" matches none of them and falls through to
				// today's list.
				if (Intent.GetStringExtra("Flag") == "Pending")
				{
					Intent gotoNewIntent = new Intent(this, typeof(ZoneOfficerPendingComplaint));
					StartActivity(gotoNewIntent);
				}
				else if (Intent.GetStringExtra("Flag") == "Disposal")
				{
					Intent gotoNewIntent = new Intent(this, typeof(ZoneDisposalActivity));
					StartActivity(gotoNewIntent);

				}
				else if (Intent.GetStringExtra("Flag") == "Feedback")
				{
					Intent gotoNewIntent = new Intent(this, typeof(ZoneOfficerFeedbackListActivity));
					StartActivity(gotoNewIntent);
				}
				else
				{
					Intent gotoNewIntent = new Intent(this, typeof(ZoneComplaintTodayListActivity));
					StartActivity(gotoNewIntent);
				}
				// Runs after whichever screen was started, so this detail screen never stays
				// beneath the list it returns to.
				this.Finish();
				RunOnUiThread(() =>
				{
					dialog.Dismiss();
				});
			});
		}
		/// <summary>
		/// Back never pops to the previous activity; it always goes through CallpriviousActivity
		/// and its wait dialog.
		/// </summary>
		public override void OnBackPressed()
		{
			CallpriviousActivity();
		}
	
	}
}
