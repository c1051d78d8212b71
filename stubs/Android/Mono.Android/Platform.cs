// Stand-in for the rest of the phone's Android and Java types that the app names: the OS, the
// phone's settings, files, URIs, the media store and its cursor, and the R pieces of the platform.
// Namespaces that the app imports without using anything hold one real type with no members.
using System;
using Android.App;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }

    public static class Process
    {
        public static int MyPid() => System.Environment.ProcessId;

        /// <summary>Killing the app's own process ends it at once, as on a phone.</summary>
        public static void KillProcess(int pid)
        {
            // Any other pid is ignored in this stub, whereas on Android the call sends the kill
            // signal to that process when the app is allowed to kill it.
            if (pid == MyPid())
                System.Environment.Exit(0);
        }
    }

    public static class Environment
    {
        public const string DirectoryPictures = "Pictures";

        /// <summary>A folder under the device's storage folder.</summary>
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) =>
            new Java.IO.File(System.IO.Path.Combine(Phone.Current.Storage, type));
    }
}

namespace Android.Telephony
{
    public class TelephonyManager : Java.Lang.Object
    {
        readonly Phone phone;

        internal TelephonyManager(Phone phone)
        {
            this.phone = phone;
        }

        public string DeviceId => phone.DeviceId;

        public string Line1Number => phone.Line1;
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string text;

        Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public static Uri FromFile(Java.IO.File file) => new Uri("file://" + file.AbsolutePath);

        internal string FilePath => text.StartsWith("file://") ? text.Substring("file://".Length) : null;

        public override string ToString() => text;
    }
}

namespace Android.Provider
{
    public static class MediaStore
    {
        public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";
        public const string ExtraOutput = "output";

        public static class Images
        {
            public static class Media
            {
                public static class InterfaceConsts
                {
                    public const string Data = "_data";
                }
            }
        }
    }
}

namespace Android.Database
{
    public interface ICursor : IDisposable
    {
        int GetColumnIndexOrThrow(string columnName);
        bool MoveToFirst();
        string GetString(int columnIndex);
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }
}

namespace Android
{
    public static class Resource
    {
        public static class Layout
        {
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }
    }
}

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// Fixed at 1.5 in this stub, whereas on a device the value is the scale factor of that
        /// screen's density.
        /// </summary>
        public float Density => 1.5f;
    }
}

namespace Android.Text
{
    public static class TextUtils
    {
    }
}

namespace Android.Hardware
{
    public class SensorManager : Java.Lang.Object
    {
    }
}

namespace Android.Locations
{
    public class LocationManager : Java.Lang.Object
    {
    }
}

namespace Java.Lang
{
    public class Object
    {
        readonly object value;

        public Object() { }

        internal Object(object value)
        {
            this.value = value;
        }

        public override string ToString() => value != null ? value.ToString() : base.ToString();
    }
}

namespace Java.IO
{
    /// <summary>A path on this machine's disk, as java.io.File is one on the phone's.</summary>
    public class File : Java.Lang.Object
    {
        public File(string pathname)
        {
            Path = pathname;
        }

        public File(File parent, string child)
        {
            Path = parent == null ? child : System.IO.Path.Combine(parent.Path, child);
        }

        public string Path { get; }

        public string Name => System.IO.Path.GetFileName(Path);

        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);

        public bool Mkdirs()
        {
            if (Exists())
                return false;
            System.IO.Directory.CreateDirectory(Path);
            return true;
        }
    }
}

namespace Java.Net
{
    public class URL : Java.Lang.Object
    {
    }
}

namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
    }
}
