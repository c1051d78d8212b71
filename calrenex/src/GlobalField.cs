using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using RenleDor;
using Android.Graphics;
using Android.Provider;
using System.Net.NetworkInformation;
using Android.Util;
using Android.Telephony;


namespace calrenex
{
    public static class GlobalField
    {
        /// <summary>
        /// The fields are public, so code may set them directly and skip the properties. Nothing
        /// here checks values, and the strings stay null until some caller assigns them.
        /// </summary>
        public static string _LoginApiKeyId;
        public static int _Flag;
        public static string _Username;
        public static string _Designation;
        public static string _stdate;
        public static string _endate;
        public static string _Mobileno;
        public static string _MacId;
        public static string _SiteUrl;
        public static string _ContactusUrl;
        public static string _ImageFolderName;
        public static string _NagarNigamName;
        public static string _NagarNigamCopyRightText;
        public static int _AdvanceStatusOption;
        public static string ContactusUrl { get { return _ContactusUrl; } set { _ContactusUrl = value; } }
        public static string SiteUrl { get { return _SiteUrl; } set { _SiteUrl = value; } }
        
        public static string Mobileno { get { return _Mobileno; } set { _Mobileno = value; } }
        public static string MacId { get { return _MacId; } set { _MacId = value; } }
        
        public static string LoginApiKeyId { get { return _LoginApiKeyId; } set { _LoginApiKeyId = value; } }
        /// <summary>
        /// Flag and AdvanceStatusOption read 0 until assigned, and logout on the zone officer home
        /// page puts Flag back to 0.
        /// </summary>
        public static int Flag { get { return _Flag; } set { _Flag = value; } }
        public static string Username { get { return _Username; } set { _Username = value; } }
        public static string Designation { get { return _Designation; } set { _Designation = value; } }
        public static string stdate { get { return _stdate; } set { _stdate = value; } }
        public static string endate { get { return _endate; } set { _endate = value; } }
        public static string ImageFolderName { get { return _ImageFolderName; } set { _ImageFolderName = value; } }
        public static string NagarNigamName { get { return _NagarNigamName; } set { _NagarNigamName = value; } }
        public static string NagarNigamCopyRightText { get { return _NagarNigamCopyRightText; } set { _NagarNigamCopyRightText = value; } }
        public static int AdvanceStatusOption { get { return _AdvanceStatusOption; } set { _AdvanceStatusOption = value; } }

  
    }
}
