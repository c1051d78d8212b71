// Stand-in for the phone itself (the host's part): it starts the app's launcher activity, as a phone
// does, takes a user's commands (tap, type, select, back, date, camera, gallery, cancel, screen) and
// prints the screen once the app has settled.
using System;
using System.Collections.Generic;
using System.Diagnostics.Tracing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Runtime.Loader;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.Device
{
    public sealed class Device : IDisposable
    {
        static readonly Requests requests = new Requests();
        readonly Phone phone;
        bool crashShown;

        public Device(Assembly app, string deviceId, string line1, string storage)
        {
            GC.KeepAlive(requests);
            phone = new Phone(app, deviceId, line1, storage);
        }

        /// <summary>Starts the app's [Activity(MainLauncher = true)] and gives the first screen.</summary>
        public string Start()
        {
            // Android starts the activity the manifest marks as the launcher; here it is the first
            // type whose Activity attribute has MainLauncher set, and First throws when no type
            // has it.
            Type launcher = phone.App.GetTypes().First(t => Phone.Attribute(t)?.MainLauncher == true);
            phone.Post(() => phone.Launch(new Intent(phone.AppContext, launcher), null, -1));
            return Settle();
        }

        public bool Closed => phone.Top == null;

        /// <summary>
        /// Installs a certificate authority on the phone, as its user can: a server whose chain ends
        /// at it is trusted too, for the host that its certificate names.
        /// </summary>
        public static void Trust(X509Certificate2 authority)
        {
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, chain, errors) =>
            {
                if (errors == SslPolicyErrors.None)
                    return true;
                if (errors != SslPolicyErrors.RemoteCertificateChainErrors || certificate == null)
                    return false;
                using (var own = new X509Chain())
                {
                    own.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
                    own.ChainPolicy.CustomTrustStore.Add(authority);
                    own.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                    return own.Build(X509CertificateLoader.LoadCertificate(certificate.GetRawCertData()));
                }
            };
        }

        /// <summary>Does one command and gives what it prints: an error line if it cannot be done, then the screen.</summary>
        public string Run(string line)
        {
            string[] words = line.Trim().Split(' ', 2);
            string rest = words.Length > 1 ? words[1] : "";
            string error = null;
            phone.Invoke(() =>
            {
                // What the app's handlers throw stops the app; the device's own refusals are errors.
                try { error = Do(words[0], rest); }
                catch (Exception e) { phone.Fail(e); }
            });
            string screen = Settle();
            return error == null ? screen : "error: " + error + "\n" + screen;
        }

        string Do(string verb, string rest)
        {
            object top = phone.Top;
            var activity = top as Activity;
            OtherApp other = top as OtherApp;
            Dialog dialog = activity?.dialogs.LastOrDefault(d => !(d is ProgressDialog));
            switch (verb)
            {
                case "screen":
                    return null;
                case "back":
                    if (other != null && other.Caller != null)
                        phone.Answer(other, Result.Canceled, null);
                    else if (other != null)
                        phone.Stack.Remove(other);
                    else if (dialog != null && dialog.cancelable)
                        dialog.Dismiss();
                    else if (activity != null)
                        activity.OnBackPressed();
                    return null;
                case "tap":
                    if (activity == null)
                        return "no app screen to tap";
                    if (dialog is AlertDialog alert && !(alert is DatePickerDialog))
                    {
                        int index = alert.buttons.FindIndex(b => b.Key == rest);
                        if (index >= 0)
                        {
                            alert.Press(index);
                            return null;
                        }
                    }
                    View view = Find(activity, dialog, rest);
                    if (view == null)
                        return "no view " + rest + " on the screen";
                    view.Tap();
                    return null;
                case "type":
                case "select":
                    string[] parts = rest.Split(' ', 2);
                    View target = activity == null ? null : Find(activity, dialog, parts[0]);
                    string value = parts.Length > 1 ? parts[1] : "";
                    if (verb == "type" && target is EditText edit)
                        edit.Text = value;
                    else if (verb == "select" && target is Spinner spinner && Array.IndexOf(spinner.Items, value) >= 0)
                        spinner.position = Array.IndexOf(spinner.Items, value);
                    else
                        return verb == "type" ? "no text box " + parts[0] + " on the screen" : "no spinner " + parts[0] + " with item " + value;
                    return null;
                case "date":
                    if (!(dialog is DatePickerDialog picker))
                        return "no date picker open";
                    if (!DateTime.TryParseExact(rest, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime day))
                        return "no date " + rest;
                    picker.Set(day);
                    return null;
                case "camera":
                case "gallery":
                    if (other == null || other.Title != verb)
                        return "the " + verb + " is not open";
                    if (!File.Exists(rest))
                        return "no file " + rest;
                    if (verb == "camera")
                    {
                        File.Copy(rest, other.Output.FilePath, true);
                        phone.Answer(other, Result.Ok, null);
                        return null;
                    }
                    var picked = new Intent().SetData(Net.Uri.Parse("content://media/external/images/media/" + phone.AddToGallery(Path.GetFullPath(rest))));
                    phone.Answer(other, Result.Ok, picked);
                    return null;
                case "cancel":
                    if (other == null || other.Caller == null)
                        return "no camera or gallery open";
                    phone.Answer(other, Result.Canceled, null);
                    return null;
                default:
                    return "unknown command " + verb;
            }
        }

        /// <summary>A shown view of the top dialog, else of the activity, by name (see Find below).</summary>
        View Find(Activity activity, Dialog dialog, string name) => Find(dialog?.content, name) ?? Find(activity.content, name);

        /// <summary>A shown view named by its Resource.Id name, else by its shown text, else by its number.</summary>
        View Find(View root, string name)
        {
            if (root == null)
                return null;
            List<View> shown = root.All().Where(v => v.Shown).ToList();
            if (phone.TryId(name, out int id) && shown.Any(v => v.Id == id))
                return shown.First(v => v.Id == id);
            return shown.FirstOrDefault(v => v is TextView t && !(v is EditText) && t.Text == name)
                ?? shown.FirstOrDefault(v => v.Id.ToString() == name);
        }

        /// <summary>
        /// Waits until no UI work is queued or running, no request is in flight and the app's threads
        /// have used next to no CPU for a while (on a loaded machine a thread waiting for a core soon
        /// gets one and shows), then gives the screen.
        /// </summary>
        string Settle()
        {
            int calm = 0, last = -1;
            DateTime deadline = DateTime.UtcNow.AddSeconds(60), then = DateTime.UtcNow;
            TimeSpan used = System.Environment.CpuUsage.TotalTime;
            while (calm < 8 && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(25);
                DateTime now = DateTime.UtcNow;
                TimeSpan cpu = System.Environment.CpuUsage.TotalTime;
                int changes = phone.Changes;
                bool quiet = phone.Idle && ThreadPool.PendingWorkItemCount == 0 && Requests.InFlight <= 0
                    && (cpu - used).TotalMilliseconds < 0.1 * (now - then).TotalMilliseconds;
                calm = quiet && changes == last ? calm + 1 : 0;
                last = changes;
                then = now;
                used = cpu;
            }
            string screen = null;
            phone.Invoke(() => screen = Screen());
            return screen;
        }

        string Screen()
        {
            var text = new StringBuilder();
            if (phone.Crash != null && !crashShown)
            {
                text.Append("error: the app stopped: " + phone.Crash.GetType().Name + ": " + phone.Crash.Message + "\n");
                crashShown = true;
            }
            object top = phone.Top;
            if (top == null)
                text.Append("== app closed ==\n");
            else if (top is OtherApp other)
                text.Append("== " + other.Title + " ==\n");
            else
            {
                var activity = (Activity)top;
                text.Append("== " + activity.GetType().Name + " \"" + Phone.Attribute(activity.GetType())?.Label + "\" ==\n");
                Views(activity.content, text);
                foreach (Dialog dialog in activity.dialogs)
                {
                    if (dialog is ProgressDialog progress)
                    {
                        text.Append("progress: " + progress.message + "\n");
                        continue;
                    }
                    text.Append("-- dialog --\n");
                    if (dialog is DatePickerDialog picker)
                        text.Append("date: " + picker.date.ToString("yyyy-MM-dd") + "\n");
                    else if (dialog is AlertDialog alert)
                    {
                        text.Append("title: " + alert.title + "\n");
                        foreach (var button in alert.buttons)
                            text.Append("button: " + button.Key + "\n");
                    }
                    Views(dialog.content, text);
                }
            }
            lock (phone.Toasts)
            {
                foreach (string toast in phone.Toasts)
                    text.Append("toast: " + toast + "\n");
                phone.Toasts.Clear();
            }
            return text.ToString();
        }

        void Views(View root, StringBuilder text)
        {
            if (root == null)
                return;
            foreach (View view in root.All().Where(v => v.Shown && !(v is ViewGroup)))
            {
                string id = phone.Name("Id", view.Id) ?? view.Id.ToString();
                string shown = view is RadioButton radio ? (radio.Checked ? "[x] " : "[ ] ") + radio.Text
                    : view is TextView t ? t.Text
                    : view is Spinner spinner ? spinner.SelectedItem?.ToString()
                    : view is ImageView image ? image.image : "";
                text.Append(id + " " + view.GetType().Name + ": " + shown.Replace("\r", "").Replace("\n", "\\n") + "\n");
            }
        }

        public void Dispose() => phone.Stop();

        /// <summary>Counts the HTTP requests the app has in flight, from the runtime's own events.</summary>
        sealed class Requests : EventListener
        {
            static int inFlight;

            internal static int InFlight => Volatile.Read(ref inFlight);

            protected override void OnEventSourceCreated(EventSource source)
            {
                if (source.Name == "System.Net.Http")
                    EnableEvents(source, EventLevel.Informational);
            }

            protected override void OnEventWritten(EventWrittenEventArgs e)
            {
                if (e.EventName == "RequestStart")
                    Interlocked.Increment(ref inFlight);
                else if (e.EventName == "RequestStop")
                    Interlocked.Decrement(ref inFlight);
            }
        }

        /// <summary>
        /// Runs the app (the path of its assembly) on this device. Settings: DEVICE_ID, DEVICE_LINE1,
        /// DEVICE_STORAGE (a fresh folder when unset), DEVICE_CA (a PEM file of a certificate
        /// authority installed on the phone).
        /// </summary>
        public static int Main(string[] args)
        {
            string appPath = Path.GetFullPath(args[0]);
            AssemblyLoadContext.Default.Resolving += (context, name) =>
            {
                string file = Path.Combine(Path.GetDirectoryName(appPath), name.Name + ".dll");
                return File.Exists(file) ? context.LoadFromAssemblyPath(file) : null;
            };
            string authority = System.Environment.GetEnvironmentVariable("DEVICE_CA");
            if (!string.IsNullOrEmpty(authority))
                Trust(X509Certificate2.CreateFromPem(File.ReadAllText(authority)));
            string storage = System.Environment.GetEnvironmentVariable("DEVICE_STORAGE");
            if (string.IsNullOrEmpty(storage))
                storage = Directory.CreateTempSubdirectory("device-").FullName;
            var device = new Device(AssemblyLoadContext.Default.LoadFromAssemblyPath(appPath),
                System.Environment.GetEnvironmentVariable("DEVICE_ID") ?? "358240051111110",
                System.Environment.GetEnvironmentVariable("DEVICE_LINE1") ?? "", storage);
            bool ended = false;
            AppDomain.CurrentDomain.ProcessExit += (s, e) => { if (!ended) Console.Out.Write("== app closed ==\n"); };
            Console.Out.Write(device.Start());
            string line;
            while (!device.Closed && (line = Console.In.ReadLine()) != null && line.Trim() != "quit")
                if (line.Trim() != "")
                    Console.Out.Write(device.Run(line));
            ended = true;
            return 0;
        }
    }
}
