using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using Android.Device;
using BackEnd;
using SkiaSharp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace calrenex.Tests
{
    /// <summary>
    /// The app on the stand-in device, as the start command joins them, against a fresh back-end
    /// stand-in in this process (the phone's proxy set to it).
    /// </summary>
    public sealed class App : IDisposable
    {
        public const string DeviceId = "358240051111110";
        public readonly StringWriter Log = new StringWriter();
        public readonly int Port;
        public string Screen;
        readonly BackEndServer server;
        Device device;

        /// <param name="complaints">When given, the seed's complaints are these (seed.json's shape).</param>
        public App(string complaints = null)
        {
            GlobalField.LoginApiKeyId = null;
            GlobalField.Designation = null;
            GlobalField.Mobileno = null;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string seed = Path.Combine(AppContext.BaseDirectory, "seed.json");
            if (complaints != null)
            {
                JsonNode json = JsonNode.Parse(File.ReadAllText(seed));
                json["complaints"] = JsonNode.Parse(complaints);
                File.WriteAllText(seed = Path.Combine(Directory.CreateTempSubdirectory().FullName, "seed.json"), json.ToJsonString());
            }
            server = new BackEndServer(Port, seed, Directory.CreateTempSubdirectory().FullName, TextWriter.Synchronized(Log));
            server.Start();
            Device.Trust(server.Certificate);
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + Port);
            Restart();
        }

        /// <summary>Starts the app again on a new device with the same id, as after a reboot.</summary>
        public System.Security.Cryptography.X509Certificates.X509Certificate2 Certificate => server.Certificate;

        public string Restart()
        {
            device?.Dispose();
            device = new Device(typeof(MainActivity).Assembly, DeviceId, "", Directory.CreateTempSubdirectory().FullName);
            return Screen = device.Start();
        }

        /// <summary>Runs the commands in turn and gives the last screen.</summary>
        public string Do(params string[] commands)
        {
            foreach (string command in commands)
                Screen = device.Run(command);
            return Screen;
        }

        public string Registered() => Do("type txtMobile 9876543210", "tap save");

        public string LoggedIn(string user = "zoneofficer", string password = "zone@123")
        {
            Registered();
            return Do("tap btnLogin", "type txtusrname " + user, "type txtpassword " + password, "tap btnEnter");
        }

        /// <summary>A citizen logs a complaint (the first gets docket 1003) and goes back to the menu.</summary>
        public string Complained()
        {
            Registered();
            Do("tap Complaint", "tap Roads", "tap Pothole on road", "type edittxt_Name Ravi", "type edittxt_HouseNo 12/A", "type edittxt_area MG Road", "tap btn_submit");
            Assert.Contains("docket no-1003", Screen);
            return Do("tap btndone");
        }

        public string Status(string docket) => Do("tap Status", "type dockect_No " + docket, "tap newsearch");

        /// <summary>The council's server stops answering; the phone's requests are refused.</summary>
        public void ServerDown() => server.Stop();

        public int Requests(string line) => Log.ToString().Split('\n').Count(l => l.Contains(line));

        public void Dispose()
        {
            device.Dispose();
            server.Stop();
        }

        public static string Photo(int width, int height)
        {
            string path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "photo.jpg");
            using (var bitmap = new SKBitmap(width, height))
            using (var file = File.Create(path))
            {
                bitmap.Erase(SKColors.SteelBlue);
                bitmap.Encode(file, SKEncodedImageFormat.Jpeg, 90);
            }
            return path;
        }
    }

    public static class ScreenAssert
    {
        public static void On(string activity, string screen) => Assert.StartsWith("== " + activity + " ", screen);

        public static void Shows(string line, string screen) => Assert.Contains("\n" + line + "\n", screen);

        public static void Hides(string id, string screen) => Assert.DoesNotContain("\n" + id + " ", screen);
    }
}
