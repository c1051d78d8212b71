// Stand-in for the phone: the part of Android that runs an app here. It holds the UI thread and its
// queue, the stack of screens (the app's activities and the phone's own apps on top of them), the
// toasts, the gallery, the device's settings and the app's resources (Resource ids by reflection,
// layouts and drawables read from the app's output).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    internal sealed class Phone
    {
        internal static Phone Current;
        [ThreadStatic] static Phone uiPhone;
        internal static Phone ForNewObject => uiPhone ?? Current;

        internal readonly string DeviceId, Line1, Storage, AppDir;
        internal readonly Assembly App;
        internal readonly List<object> Stack = new List<object>();
        internal readonly List<string> Toasts = new List<string>();
        internal readonly List<string> Gallery = new List<string>();
        internal readonly Context AppContext;
        internal Exception Crash;
        internal int Changes;
        readonly Queue<Action> queue = new Queue<Action>();
        // The device's own work (Invoke), which still runs once the app has stopped.
        readonly HashSet<Action> deviceWork = new HashSet<Action>();
        readonly Thread uiThread;
        bool running, stopped;
        readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>();
        readonly Dictionary<string, int> idValues = new Dictionary<string, int>();

        internal Phone(Assembly app, string deviceId, string line1, string storage)
        {
            App = app;
            DeviceId = deviceId;
            Line1 = line1;
            Storage = storage;
            AppDir = Path.GetDirectoryName(app.Location);
            Type resource = app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            foreach (string kind in new[] { "Layout", "Id", "Drawable" })
            {
                var map = new Dictionary<int, string>();
                foreach (FieldInfo f in resource.GetNestedType(kind).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.IsLiteral))
                {
                    map[(int)f.GetRawConstantValue()] = f.Name;
                    if (kind == "Id")
                        idValues[f.Name] = (int)f.GetRawConstantValue();
                }
                names[kind] = map;
            }
            Current = this;
            AppContext = new Context();
            uiThread = new Thread(Loop) { IsBackground = true, Name = "UI thread" };
            uiThread.Start();
        }

        void Loop()
        {
            uiPhone = this;
            while (true)
            {
                Action action;
                bool device;
                lock (queue)
                {
                    while (queue.Count == 0 && !stopped)
                        Monitor.Wait(queue);
                    if (stopped)
                        return;
                    action = queue.Dequeue();
                    device = deviceWork.Remove(action);
                    running = true;
                }
                try
                {
                    if (Crash == null || device)
                        action();
                }
                catch (Exception e)
                {
                    Fail(e);
                }
                finally
                {
                    lock (queue)
                    {
                        running = false;
                        Changes++;
                    }
                }
            }
        }

        /// <summary>An uncaught exception on the UI thread stops the app, as on a phone.</summary>
        internal void Fail(Exception e)
        {
            // On Android an uncaught exception ends the whole app process. Here the activities are
            // removed, and the UI thread keeps running the device's own work.
            Crash = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
            foreach (Activity a in Stack.OfType<Activity>().ToList())
                Remove(a);
            Stack.Clear();
        }

        internal void Post(Action action)
        {
            lock (queue)
            {
                if (stopped)
                    return;
                queue.Enqueue(action);
                Changes++;
                Monitor.PulseAll(queue);
            }
        }

        internal void RunOnUiThread(Action action)
        {
            if (Thread.CurrentThread == uiThread)
                action();
            else
                Post(action);
        }

        /// <summary>Runs the action on the UI thread and waits for it; its exception comes back.</summary>
        internal void Invoke(Action action)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Action work = () =>
                {
                    try { action(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                };
                lock (queue)
                    deviceWork.Add(work);
                Post(work);
                done.Wait();
            }
            if (error != null)
                throw error;
        }

        internal bool Idle
        {
            get { lock (queue) return queue.Count == 0 && !running; }
        }

        internal void Stop()
        {
            lock (queue)
            {
                stopped = true;
                Monitor.PulseAll(queue);
            }
        }

        internal object Top => Stack.Count > 0 ? Stack[Stack.Count - 1] : null;

        /// <summary>Starts what the intent names: an activity of the app, else the phone's app for it.</summary>
        internal void Launch(Intent intent, Activity from, int requestCode)
        {
            if (intent.Component == null)
            {
                Intent target = intent.Action == Intent.ActionChooser ? intent.Chosen : intent;
                // When no branch below matches, this stub throws InvalidOperationException;
                // Android throws ActivityNotFoundException with the same message.
                if (target.Action == Intent.ActionView)
                    Stack.Add(new OtherApp("browser: " + target.Data));
                else if (target.Action == Provider.MediaStore.ActionImageCapture)
                    Stack.Add(new OtherApp("camera", from, requestCode, target.GetUriExtra(Provider.MediaStore.ExtraOutput)));
                else if (target.Action == Intent.ActionGetContent)
                    Stack.Add(new OtherApp("gallery", from, requestCode, null));
                else
                    throw new InvalidOperationException("No Activity found to handle Intent { act=" + target.Action + " }");
                return;
            }
            Activity below = Top as Activity;
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            Stack.Add(activity);
            activity.Create();
            if (below != null && Attribute(below.GetType())?.NoHistory == true)
                Remove(below);
        }

        internal void Remove(Activity activity)
        {
            activity.finished = true;
            foreach (Dialog d in activity.dialogs.ToList())
                d.Dismiss();
            Stack.Remove(activity);
        }

        /// <summary>Closes the phone's app on top and gives its answer to the activity that asked.</summary>
        internal void Answer(OtherApp app, Result result, Intent data)
        {
            Stack.Remove(app);
            if (app.Caller != null && !app.Caller.finished)
                app.Caller.Deliver(app.RequestCode, result, data);
        }

        /// <summary>Adds the picture to the gallery once and gives its number there (from 1).</summary>
        internal int AddToGallery(string path)
        {
            lock (Gallery)
            {
                if (!Gallery.Contains(path))
                    Gallery.Add(path);
                return Gallery.IndexOf(path) + 1;
            }
        }

        internal void Toast(string text)
        {
            lock (Toasts)
                Toasts.Add(text);
        }

        internal static ActivityAttribute Attribute(Type type) => type.GetCustomAttribute<ActivityAttribute>();

        internal string Name(string kind, int value) => names[kind].TryGetValue(value, out string n) ? n : null;

        internal bool TryId(string name, out int value) => idValues.TryGetValue(name, out value);

        internal string Drawable(int id)
        {
            string name = Name("Drawable", id);
            if (name == null || !Directory.Exists(Path.Combine(AppDir, "Resources", "drawable"))
                || !Directory.EnumerateFiles(Path.Combine(AppDir, "Resources", "drawable"), name + ".*").Any())
                throw new Content.Res.Resources.NotFoundException("Resource ID #0x" + id.ToString("x"));
            return name;
        }

        internal View Inflate(int layoutId, Context context)
        {
            string name = Name("Layout", layoutId);
            string path = Path.Combine(AppDir, "Resources", "layout", name + ".axml");
            if (name == null || !File.Exists(path))
                throw new Content.Res.Resources.NotFoundException("Resource ID #0x" + layoutId.ToString("x"));
            return Inflate(XDocument.Load(path).Root, context);
        }

        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        View Inflate(XElement e, Context context)
        {
            View view;
            // Only these view classes inflate, and of the attributes only id, visibility, text and
            // checked are read. Android inflates any view class, and for an unknown one it throws
            // InflateException, not InvalidOperationException.
            switch (e.Name.LocalName)
            {
                case "LinearLayout": view = new LinearLayout(context); break;
                case "ScrollView": view = new ScrollView(context); break;
                case "TableLayout": view = new TableLayout(context); break;
                case "TableRow": view = new TableRow(context); break;
                case "RadioGroup": view = new RadioGroup(context); break;
                case "TextView": view = new TextView(context); break;
                case "EditText": view = new EditText(context); break;
                case "Button": view = new Button(context); break;
                case "ImageView": view = new ImageView(context); break;
                case "RadioButton": view = new RadioButton(context); break;
                case "Spinner": view = new Spinner(context); break;
                default: throw new InvalidOperationException("Binary XML: Error inflating class " + e.Name.LocalName);
            }
            string id = (string)e.Attribute(android + "id");
            if (id != null)
            {
                if (!TryId(id.Substring(id.IndexOf('/') + 1), out int value))
                    throw new InvalidOperationException("No resource id for " + id);
                view.Id = value;
            }
            string visibility = (string)e.Attribute(android + "visibility");
            if (visibility == "gone")
                view.Visibility = ViewStates.Gone;
            else if (visibility == "invisible")
                view.Visibility = ViewStates.Invisible;
            // android:text is used as written, so an @string reference shows as that text; Android
            // resolves it to the string's value.
            if (view is TextView text)
                text.Text = (string)e.Attribute(android + "text");
            if (view is RadioButton radio)
                radio.Checked = (string)e.Attribute(android + "checked") == "true";
            if (view is ViewGroup group)
                foreach (XElement child in e.Elements())
                    group.AddView(Inflate(child, context));
            return view;
        }
    }

    /// <summary>One of the phone's own apps shown over the app: the browser, the camera, the gallery.</summary>
    internal sealed class OtherApp
    {
        internal readonly string Title;
        internal readonly Activity Caller;
        internal readonly int RequestCode;
        internal readonly Net.Uri Output;

        internal OtherApp(string title, Activity caller = null, int requestCode = -1, Net.Uri output = null)
        {
            Title = title;
            Caller = caller;
            RequestCode = requestCode;
            Output = output;
        }
    }
}
