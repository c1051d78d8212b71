// Stand-in for the phone's Android.Content (Context, Intent), Android.Content.PM and
// Android.Content.Res, with the members the app calls.
using System;
using System.Collections.Generic;
using Android.App;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        internal readonly Phone phone = Phone.ForNewObject;

        public const string TelephonyService = "phone";

        public Res.AssetManager Assets => new Res.AssetManager(phone.AppDir);

        /// <summary>
        /// Only the telephony service exists in this stub, and any other name gives null; Android
        /// has many system services.
        /// </summary>
        public Java.Lang.Object GetSystemService(string name) =>
            name == TelephonyService ? new Telephony.TelephonyManager(phone) : null;
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionGetContent = "android.intent.action.GET_CONTENT";
        public const string ActionChooser = "android.intent.action.CHOOSER";
        public const string ActionMediaScannerScanFile = "android.intent.action.MEDIA_SCANNER_SCAN_FILE";

        readonly Dictionary<string, object> extras = new Dictionary<string, object>();
        internal Type Component;
        internal Intent Chosen;

        public Intent() { }

        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(string action, Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public Intent(Intent o)
        {
            Component = o.Component;
            Action = o.Action;
            Data = o.Data;
            Chosen = o.Chosen;
            extras = new Dictionary<string, object>(o.extras);
        }

        public string Action { get; private set; }

        public Net.Uri Data { get; private set; }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetData(Net.Uri data)
        {
            Data = data;
            return this;
        }

        /// <summary>
        /// The type is dropped in this stub; Android's SetType records it and clears any data set
        /// before.
        /// </summary>
        public Intent SetType(string type) => this;

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, Net.Uri value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name) => extras.TryGetValue(name, out object v) ? v as string : null;

        internal Net.Uri GetUriExtra(string name) => extras.TryGetValue(name, out object v) ? v as Net.Uri : null;

        /// <summary>
        /// The title is dropped here; Android shows it over the chooser.
        /// </summary>
        public static Intent CreateChooser(Intent target, string title) => new Intent(ActionChooser) { Chosen = target };
    }

    public class DialogClickEventArgs : EventArgs
    {
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum PackageInfoFlags
    {
        MatchDefaultOnly = 65536,
    }

    public class ResolveInfo : Java.Lang.Object
    {
    }

    /// <summary>The phone has a browser, a camera and a gallery app.</summary>
    public class PackageManager : Java.Lang.Object
    {
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            var found = new List<ResolveInfo>();
            if (intent.Action == Intent.ActionView || intent.Action == Provider.MediaStore.ActionImageCapture || intent.Action == Intent.ActionGetContent)
                found.Add(new ResolveInfo());
            return found;
        }
    }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public Util.DisplayMetrics DisplayMetrics => new Util.DisplayMetrics();

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }

    public class AssetManager : Java.Lang.Object
    {
        internal readonly string Root;

        internal AssetManager(string appDir)
        {
            Root = System.IO.Path.Combine(appDir, "Assets");
        }
    }
}
