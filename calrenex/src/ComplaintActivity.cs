/*
 * Lists the complaints that belong to one complaint nature. OnCreate reads the "CN_ID" extra and
 * fetches the nature's title and its complaints through User, both against user.ashx and both
 * synchronously inside OnCreate. It then builds a table with one tappable text row per complaint.
 * A tap passes the complaint id and the nature id to UserNamualEntry, while the logo and Back
 * return to ComplaintNature. All navigation goes through SendOnNewActivity.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using RenleDor;
using System.Collections.Generic;
using System.Collections;
using System.Threading;

namespace calrenex
{
	[Activity (Label = "Complaint",Theme = "@style/Theme.Mytheme")]			
	public class ComplaintActivity : Activity
	{
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			SetContentView (Resource.Layout.ComplaintLayout);
			ImageView ivLnnLogo = FindViewById<ImageView> (Resource.Id.ivLnnLogo);
			ivLnnLogo.SetImageResource (Resource.Drawable.logo);	
			ImageView ivCenterLogo = FindViewById<ImageView> (Resource.Id.ivCenterLogo);
			ivCenterLogo.SetImageResource (Resource.Drawable.logolnn);
			TextView nagarnigam=FindViewById<TextView>(Resource.Id.tvCenterLogoText);
			nagarnigam.SetText(GlobalField.NagarNigamName,TextView.BufferType.Normal);
			// Convert.ToInt32 turns a missing extra (null) into 0, and a non-numeric string throws
			// FormatException.
			string CN_Id=Intent.GetStringExtra("CN_ID");		
			
			string userMobileNo = GlobalField.Mobileno;
			TextView txtcopyright=FindViewById<TextView> (Resource.Id.tvCopyRight);				
			txtcopyright.SetText(GlobalField.NagarNigamCopyRightText,TextView.BufferType.Normal);
			ivCenterLogo.Click+= delegate {
				CallpriviousActivity();
    		};			
			User clsUser=new User();
			config confi = new config();
			Complaintnature objcomplaintnature = new Complaintnature();
			confi.Url = GlobalField.SiteUrl + "Android/user.ashx";
			objcomplaintnature.Id = Convert.ToInt32(CN_Id);
			TextView txtcomptitle=FindViewById<TextView> (Resource.Id.tvcomptitle);	
			// Every value of every returned dictionary is appended with a leading space to
			// whatever the title view already shows; values "Water" and "Leak" add " Water Leak".
			IEnumerable<Dictionary<string, string>> natureTitle=clsUser.GetComplaintNatureByComplaintNatureId(confi,objcomplaintnature);
				foreach (Dictionary<string,string> d in natureTitle)
					{
					foreach (KeyValuePair<string,string> pair in d)
					{
					
					  txtcomptitle.SetText(txtcomptitle.Text+" "+pair.Value, TextView.BufferType.Normal); 
					}
					}
			IEnumerable<Dictionary<string, string>> complaints=clsUser.GetComplaintByComplaintNatureId(confi,objcomplaintnature);
			// Counts complaint rows. A complaint row gets id index and its spacer row gets
			// index+1000.
			int index = 0;	
			TableLayout table = (TableLayout) FindViewById(Resource.Id.tb1); 
			table.SetGravity(GravityFlags.Center);
			// A 5-pixel spacer row placed above the list.
			TableRow rowitem = new TableRow(this);
		    rowitem.Id=index+1000;
			rowitem.SetGravity(GravityFlags.Center);
			TextView textItemHeader=new TextView(this);
			textItemHeader.Id=300;			
			textItemHeader.SetPadding(20,10,0, 5);				
			textItemHeader.SetHeight(5);
			
			rowitem.AddView(textItemHeader);
			table.AddView(rowitem,new TableLayout.LayoutParams(TableRow.LayoutParams.FillParent,TableRow.LayoutParams.FillParent));

		    // Each key/value pair, not each dictionary, becomes a row. The key must parse as an
		    // int because it becomes the view id, and the value is the label.
		    foreach (Dictionary<string,string> d in complaints)
				{
				  foreach (KeyValuePair<string,string> pair in d)
					{
					TableRow rowitem1 = new TableRow(this);
					rowitem1.Id=index;
					rowitem1.SetGravity(GravityFlags.Center);
					
					TextView complaint= new TextView(this);
					// The click handler reads this Id back, so the key is what gets passed on as
					// "Complaint_ID". Because complaint is declared inside the loop, each handler
					// sees its own view.
					complaint.Id=Convert.ToInt32(pair.Key);
					complaint.SetText(pair.Value, TextView.BufferType.Normal);
					complaint.SetPadding(10,5, 10, 5);				
					complaint.TextSize=15;
				    // 270 dp converted for the device; at density 2.0 the width is 540 px.
				    int item_width_px = ConvertDpTopixels(270);
					complaint.SetWidth(item_width_px);
					complaint.SetTextColor(Android.Graphics.Color.Black);
					complaint.Gravity = GravityFlags.Center;
					complaint.SetBackgroundResource(Resource.Drawable.buttonrowgraph);
					complaint.Click+= delegate {
						operationbuttonclick(complaint.Id,Convert.ToInt32(CN_Id),userMobileNo);
				  	};
					
					rowitem1.AddView(complaint);
					
					table.AddView(rowitem1,new TableLayout.LayoutParams(TableRow.LayoutParams.FillParent,TableRow.LayoutParams.FillParent));
					
					TableRow rowitem2 = new TableRow(this);
					rowitem2.Id=index+1000;
					rowitem2.SetGravity(GravityFlags.Center);
					TextView textItem=new TextView(this);
					// The spacer id is the key plus 2000, so key 7 gives 2007.
					textItem.Id=Convert.ToInt32(pair.Key)+2000;					
					textItem.SetPadding(5,5, 5, 5);				
					textItem.SetHeight(20);
					rowitem2.AddView(textItem);
					table.AddView(rowitem2,new TableLayout.LayoutParams(TableRow.LayoutParams.FillParent,TableRow.LayoutParams.FillParent));
					index++;
					}
				}		
		}
		private void operationbuttonclick(int id, int Cn_Id,string userMobileNo)
		{
			// userMobileNo is received but not put into the intent.
			Intent newIntent = new Intent(this,typeof(UserNamualEntry));
			newIntent.PutExtra("Complaint_ID", id.ToString());
			newIntent.PutExtra("Cn_ID", Cn_Id.ToString());
			SendOnNewActivity(newIntent);	
		}	
		/// <summary>
		/// Copies the intent, then starts it and finishes this activity from a pool thread. The
		/// spinner is not dismissed here, and the UI-thread callback is empty.
		/// </summary>
		public void SendOnNewActivity(Intent NewActivity)
		{
			ProgressDialog.Show(this, "", "Please wait......");
			ThreadPool.QueueUserWorkItem(o => {
				Intent refresh = new Intent(NewActivity);
				StartActivity(refresh);
				Finish();
				RunOnUiThread(() => {
					
				});
			});
		}
		public override void OnBackPressed ()
		{
			CallpriviousActivity();
		}
		public void CallpriviousActivity()
		{
			Intent refresh = new Intent(this,typeof(ComplaintNature));
			SendOnNewActivity(refresh);
		} 
		/// <summary>
		/// The result is truncated, not rounded: 3 dp at density 1.5 gives 4.5, which becomes 4.
		/// </summary>
		public int ConvertDpTopixels(int dp)
		{
			return (int)(dp * Resources.DisplayMetrics.Density);
			
		}
	}
}
