/*
 * Shows the complaint natures as a column of buttons. OnCreate loads them through
 * User.Getcomplaintnature against user.ashx into a list filled by ref. It then adds a button row
 * and a spacer row for each key/value pair. Tapping a button sends its id as "CN_ID" to
 * ComplaintActivity, while the logo and Back go to MainActivity. Both paths use SendOnNewActivity,
 * which keeps its spinner so it can be dismissed after the switch.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using RenleDor;
using System.Collections.Generic;
using System.Threading;
using Android.Graphics;

namespace calrenex
{
	[Activity (Label = "Complaint Category",Theme = "@style/Theme.Mytheme")]			
	public class ComplaintNature : Activity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.ComplaintNature);
			ImageView ivLnnLogo = FindViewById<ImageView> (Resource.Id.ivLnnLogo);
			ivLnnLogo.SetImageResource (Resource.Drawable.logo);	
			ImageView ivCenterLogo = FindViewById<ImageView> (Resource.Id.ivCenterLogo);
			ivCenterLogo.SetImageResource (Resource.Drawable.logolnn);
			TextView nagarnigam=FindViewById<TextView>(Resource.Id.tvCenterLogoText);
			nagarnigam.SetText(GlobalField.NagarNigamName,TextView.BufferType.Normal);
			string userMobileNo = GlobalField.Mobileno;
			TextView txtcopyright=FindViewById<TextView> (Resource.Id.tvCopyRight);				
			txtcopyright.SetText(GlobalField.NagarNigamCopyRightText,TextView.BufferType.Normal);
			ivCenterLogo.Click+= delegate {
				callpriviousActivity();
				};		
			User clsUser=new User();
			config confi = new config();
			confi.Url = GlobalField.SiteUrl + "Android/user.ashx";
			// Starts empty and is filled through ref by Getcomplaintnature; if nothing is added,
			// only the header spacer row appears.
			List<Dictionary<string,string>> natures = new List<Dictionary<string,string>>();
			clsUser.Getcomplaintnature(confi,ref natures);
			int index = 0;	
			
			TableLayout table = (TableLayout) FindViewById(Resource.Id.tb1); 
			table.SetGravity(GravityFlags.Center);
			
			// A 5-pixel spacer row above the buttons; its id 1000 follows the index+1000 pattern
			// for index 0.
			TableRow rowitem = new TableRow(this);
		    rowitem.Id=index+1000;
			rowitem.SetGravity(GravityFlags.Center);
			TextView textItemHeader=new TextView(this);
			textItemHeader.Id=300;			
			textItemHeader.SetPadding(0,10, 0, 5);				
			textItemHeader.SetHeight(5);
			
			rowitem.AddView(textItemHeader);
			table.AddView(rowitem,new TableLayout.LayoutParams(TableRow.LayoutParams.FillParent,TableRow.LayoutParams.FillParent));
			// One button per key/value pair. The key becomes the button id and later the "CN_ID"
			// extra, so key "12" gives id 12 and extra "12". A non-numeric key throws
			// FormatException.
			foreach (Dictionary<string,string> d in natures)
				{
				  foreach (KeyValuePair<string,string> pair in d)
					{
					TableRow rowitem1 = new TableRow(this);
					rowitem1.Id=index;
					rowitem1.SetGravity(GravityFlags.Center);
					
					Button CN= new Button(this);
					CN.Id=Convert.ToInt32(pair.Key);
					CN.SetText(pair.Value, TextView.BufferType.Normal);
					CN.SetPadding(10,5, 10, 5);				
					CN.TextSize=15;
				    int item_width_px = ConvertDpTopixels(270);
					CN.SetWidth(item_width_px);
					CN.SetTextColor(Android.Graphics.Color.Black);
					CN.Gravity = GravityFlags.Center;
					CN.SetBackgroundResource(Resource.Drawable.buttonrowgraph);
					CN.Click+= delegate {
						// CN is declared inside the loop, so each handler reads its own button's
						// id.
						operationbuttonclick(CN.Id);
				  	};
					
					rowitem1.AddView(CN);
					
					table.AddView(rowitem1,new TableLayout.LayoutParams(TableRow.LayoutParams.FillParent,TableRow.LayoutParams.FillParent));
					
					TableRow rowitem2 = new TableRow(this);
					// The spacer row id is index+1000, and its text view id is key+2000; for
					// example key 12 gives 2012.
					rowitem2.Id=index+1000;
					rowitem2.SetGravity(GravityFlags.Center);
					TextView textItem=new TextView(this);
					textItem.Id=Convert.ToInt32(pair.Key)+2000;					
					textItem.SetPadding(5,5, 5, 5);				
					textItem.SetHeight(20);
					rowitem2.AddView(textItem);
					table.AddView(rowitem2,new TableLayout.LayoutParams(TableRow.LayoutParams.FillParent,TableRow.LayoutParams.FillParent));
					index++;
					}
				}
		}
		/// <summary>
		/// ComplaintActivity parses this string back with Convert.ToInt32.
		/// </summary>
		private void operationbuttonclick(int id)
		{
			Intent newIntent = new Intent(this,typeof(ComplaintActivity));
			newIntent.PutExtra("CN_ID", id.ToString());
			SendOnNewActivity(newIntent);
		}
	
		/// <summary>
		/// Starts the next screen on a pool thread and finishes this one. The progress dialog is
		/// then dismissed on the UI thread.
		/// </summary>
		public void SendOnNewActivity(Intent NewActivity)
		{
			ProgressDialog dialog = ProgressDialog.Show(this, "", "Please wait......");
			ThreadPool.QueueUserWorkItem(o => {
				// The copy constructor gives the new activity its own Intent with the same
				// component and extras as the one passed in.
				Intent refresh = new Intent(NewActivity);
				StartActivity(refresh);
				Finish();
				RunOnUiThread(() => {
					dialog.Dismiss();
					
				});
			});
		}
		public override void OnBackPressed ()
		{
			callpriviousActivity();
		}
		public void callpriviousActivity()
		{
			Intent refresh = new Intent(this,typeof(MainActivity));
			SendOnNewActivity(refresh);
		}
		/// <summary>
		/// Scales dp by screen density and truncates; 270 dp at density 1.5 gives 405 px.
		/// </summary>
		public int ConvertDpTopixels(int dp)
		{
			return (int)(dp * Resources.DisplayMetrics.Density);
			
		}
	}
}
