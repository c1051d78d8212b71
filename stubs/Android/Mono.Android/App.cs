// Stand-in for the phone's Android.App: activities and dialogs, with the members the app calls.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Database;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public bool NoHistory { get; set; }
        public string Theme { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1,
    }

    public class Application : Context
    {
        public static Context Context => Phone.Current.AppContext;
    }

    public class Activity : Context
    {
        internal View content;
        internal readonly List<Dialog> dialogs = new List<Dialog>();
        readonly Dictionary<int, Dialog> managedDialogs = new Dictionary<int, Dialog>();
        internal bool finished;

        public Intent Intent { get; set; }

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        /// <summary>
        /// Only OnCreate runs, always with a null bundle; Android also calls OnStart and OnResume,
        /// and later OnPause, OnStop and OnDestroy, none of which this stub calls.
        /// </summary>
        internal void Create() => OnCreate(null);

        public virtual void OnBackPressed() => Finish();

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }

        internal void Deliver(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        protected virtual Dialog OnCreateDialog(int id) => null;

        public void ShowDialog(int id)
        {
            if (!managedDialogs.TryGetValue(id, out Dialog dialog))
                managedDialogs[id] = dialog = OnCreateDialog(id) ?? throw new ArgumentException("Activity#onCreateDialog did not create a dialog for id " + id);
            dialog.Show();
        }

        public void SetContentView(int layoutResID) => content = phone.Inflate(layoutResID, this);

        public View FindViewById(int id) => content?.Find(id);

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public void RunOnUiThread(Action action) => phone.RunOnUiThread(action);

        /// <summary>
        /// The intent is resolved later from the UI queue. An intent that nothing handles therefore
        /// stops the app from there, rather than throwing ActivityNotFoundException to the caller
        /// as Android's StartActivity does.
        /// </summary>
        public void StartActivity(Intent intent) => phone.Post(() => phone.Launch(intent, this, -1));

        public void StartActivityForResult(Intent intent, int requestCode) => phone.Post(() => phone.Launch(intent, this, requestCode));

        public void Finish() => phone.Post(() => phone.Remove(this));

        public PackageManager PackageManager => new PackageManager();

        public Resources Resources => new Resources();

        /// <summary>The media scanner adds the intent's file to the gallery.</summary>
        public void SendBroadcast(Intent intent)
        {
            // Any other broadcast is dropped in this stub; on Android it reaches the receivers
            // registered for its action.
            if (intent.Action == Intent.ActionMediaScannerScanFile && intent.Data?.FilePath != null)
                phone.AddToGallery(intent.Data.FilePath);
        }

        /// <summary>Reads the gallery's rows: content://media/external/images/media/N is its Nth picture.</summary>
        public ICursor ManagedQuery(Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            const string prefix = "content://media/external/images/media/";
            string text = uri.ToString();
            var rows = new List<string>();
            lock (phone.Gallery)
                if (text.StartsWith(prefix) && int.TryParse(text.Substring(prefix.Length), out int n) && n >= 1 && n <= phone.Gallery.Count)
                    rows.Add(phone.Gallery[n - 1]);
            return new GalleryCursor(projection, rows);
        }
    }

    public class Dialog
    {
        internal readonly Activity owner;
        internal View content;
        internal bool showing, cancelable = true;

        public Dialog(Context context)
        {
            owner = context as Activity;
        }

        /// <summary>
        /// This always returns true and changes nothing; on Android the result tells whether the
        /// feature was applied.
        /// </summary>
        public bool RequestWindowFeature(int featureId) => true;

        public void SetContentView(int layoutResID) => content = owner.phone.Inflate(layoutResID, owner);

        public View FindViewById(int id) => content?.Find(id);

        public void SetCancelable(bool flag) => cancelable = flag;

        public void Show()
        {
            owner.dialogs.Remove(this);
            owner.dialogs.Add(this);
            showing = true;
        }

        public void Dismiss()
        {
            showing = false;
            owner.dialogs.Remove(this);
        }
    }

    public class AlertDialog : Dialog
    {
        internal string title;
        internal readonly List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>> buttons = new List<KeyValuePair<string, EventHandler<DialogClickEventArgs>>>();

        internal AlertDialog(Context context) : base(context) { }

        internal void Press(int index)
        {
            Dismiss();
            buttons[index].Value?.Invoke(this, new DialogClickEventArgs());
        }

        public class Builder
        {
            readonly AlertDialog dialog;

            public Builder(Context context)
            {
                dialog = new AlertDialog(context);
            }

            public Builder SetTitle(string title)
            {
                dialog.title = title;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.buttons.Insert(0, new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(text, handler));
                return this;
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.buttons.Add(new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(text, handler));
                return this;
            }

            public AlertDialog Show()
            {
                dialog.Show();
                return dialog;
            }
        }
    }

    public enum ProgressDialogStyle
    {
        Spinner = 0,
        Horizontal = 1,
    }

    public class ProgressDialog : AlertDialog
    {
        internal string message;

        public ProgressDialog(Context context) : base(context) { }

        public bool Indeterminate { get; set; }

        /// <summary>
        /// The style is ignored here; on Android it switches between a spinning and a horizontal
        /// bar.
        /// </summary>
        public void SetProgressStyle(ProgressDialogStyle style) { }

        public void SetMessage(string message) => this.message = message;

        public static ProgressDialog Show(Context context, string title, string message)
        {
            var dialog = new ProgressDialog(context) { title = title, message = message, cancelable = false };
            dialog.Show();
            return dialog;
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        internal DateTime date;
        readonly EventHandler<DateSetEventArgs> callBack;

        public DatePickerDialog(Context context, EventHandler<DateSetEventArgs> callBack, int year, int monthOfYear, int dayOfMonth) : base(context)
        {
            this.callBack = callBack;
            date = new DateTime(year, monthOfYear + 1, dayOfMonth);
        }

        /// <summary>The user sets the picker to a day and confirms it.</summary>
        internal void Set(DateTime day)
        {
            date = day;
            Dismiss();
            callBack?.Invoke(this, new DateSetEventArgs(day));
        }

        public class DateSetEventArgs : EventArgs
        {
            internal DateSetEventArgs(DateTime date)
            {
                Date = date;
            }

            public DateTime Date { get; }
        }
    }

    sealed class GalleryCursor : ICursor
    {
        readonly string[] columns;
        readonly List<string> rows;
        int position = -1;

        internal GalleryCursor(string[] columns, List<string> rows)
        {
            this.columns = columns;
            this.rows = rows;
        }

        public int GetColumnIndexOrThrow(string columnName)
        {
            int index = Array.IndexOf(columns, columnName);
            return index >= 0 ? index : throw new ArgumentException("column '" + columnName + "' does not exist");
        }

        public bool MoveToFirst()
        {
            position = 0;
            return rows.Count > 0;
        }

        /// <summary>
        /// The column index is ignored, so every column gives the picture's file path; an Android
        /// cursor gives that column's own value.
        /// </summary>
        public string GetString(int columnIndex)
        {
            if (position < 0 || position >= rows.Count)
                throw new IndexOutOfRangeException("Index " + position + " requested, with a size of " + rows.Count);
            return rows[position];
        }

        public void Dispose() { }
    }
}
