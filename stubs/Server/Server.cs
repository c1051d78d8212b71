// Stand-in for the council's web server (the back end), used to run the app here, where the real
// server cannot be had. It answers the calls the RenleDor client makes (Android/user.ashx,
// Android/ZoneOfficer.ashx, Android/UploadImageHandler.ashx) from an in-memory store that is
// loaded from a seed file at start, and writes one log line per request. The phone reaches it as
// its HTTP proxy: a CONNECT to the council's host gets a TLS tunnel with this stand-in's own
// certificate (made at start, for that host only), which the stand-in phone trusts.
// It is not the council's server and does nothing beyond what the client calls.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Runtime.Serialization.Json;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;

namespace BackEnd
{
    public class BackEndServer : IDisposable
    {
        private readonly int port;
        private readonly string uploadDir;
        private readonly TextWriter log;
        private readonly object storeGate = new object();
        private readonly object logGate = new object();
        private readonly object runGate = new object();
        private HttpListener listener;
        private TcpListener front;
        private int inner;
        private Thread thread;
        private bool stopped;

        /// <summary>The council's host, as GlobalField.SiteUrl names it.</summary>
        public const string Host = "portal.example";

        /// <summary>This stand-in's certificate for Host; the phone that is to reach it trusts it.</summary>
        public readonly X509Certificate2 Certificate;

        // The store.
        private readonly List<Category> categories;
        private readonly List<Officer> officers;
        private readonly SortedDictionary<int, Complaint> complaints = new SortedDictionary<int, Complaint>();
        private readonly Dictionary<string, string> devices = new Dictionary<string, string>();
        private readonly List<Contact> contacts = new List<Contact>();
        private readonly Dictionary<string, Officer> loginKeys = new Dictionary<string, Officer>();
        private int nextDocket = 1003;

        public BackEndServer(int port, string seedFile, string uploadDir, TextWriter log)
        {
            this.port = port;
            this.uploadDir = uploadDir;
            this.log = log ?? TextWriter.Null;
            var request = new CertificateRequest("CN=" + Host, RSA.Create(2048), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var names = new SubjectAlternativeNameBuilder();
            names.AddDnsName(Host);
            request.CertificateExtensions.Add(names.Build());
            Certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));

            var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
            Seed seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(seedFile), options);
            categories = seed.Categories ?? new List<Category>();
            officers = seed.Officers ?? new List<Officer>();
            DateTime now = DateTime.Now;
            foreach (SeedComplaint s in seed.Complaints ?? new List<SeedComplaint>())
            {
                var c = new Complaint
                {
                    Docket = s.Docket,
                    TypeId = s.TypeId,
                    Name = s.Name ?? "",
                    HouseNo = s.HouseNo ?? "",
                    Area = s.Area ?? "",
                    Description = s.Description ?? "",
                    Mobile = s.Mobile ?? "",
                    Registered = now.AddDays(-s.DaysAgo),
                    Complete = s.Status == "Complete",
                    ActionText = s.ActionText ?? "",
                };
                if (s.Feedback != null)
                {
                    c.FeedbackText = s.Feedback.Text ?? "";
                    c.FeedbackSatisfied = s.Feedback.Satisfied == 1 ? "1" : "0";
                    c.FeedbackDate = now.Date.AddDays(-s.Feedback.DaysAgo);
                }
                complaints[c.Docket] = c;
                if (c.Docket >= nextDocket)
                    nextDocket = c.Docket + 1;
            }
        }

        public void Start()
        {
            lock (runGate)
            {
                if (listener != null)
                    throw new InvalidOperationException("The server has already been started.");
                // The requests themselves go to an HttpListener on a free port behind the front.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                inner = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                listener = new HttpListener();
                listener.Prefixes.Add("http://+:" + inner.ToString(CultureInfo.InvariantCulture) + "/");
                listener.Start();
                front = new TcpListener(IPAddress.Loopback, port);
                front.Start();
                thread = new Thread(Serve) { IsBackground = true, Name = "BackEndServer:" + port };
                thread.Start();
                new Thread(Accept) { IsBackground = true, Name = "BackEndServer front:" + port }.Start();
            }
        }

        public void Stop()
        {
            Thread t;
            lock (runGate)
            {
                if (stopped)
                    return;
                stopped = true;
                t = thread;
                if (listener != null)
                {
                    try { front.Stop(); } catch (Exception) { }
                    try { listener.Stop(); } catch (Exception) { }
                    try { listener.Close(); } catch (Exception) { }
                }
            }
            if (t != null && t != Thread.CurrentThread)
                t.Join(2000);
        }

        public void Dispose()
        {
            Stop();
        }

        public static void Main(string[] args)
        {
            string portText = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("BACKEND_PORT");
            int port = string.IsNullOrEmpty(portText) ? 8085 : int.Parse(portText, CultureInfo.InvariantCulture);
            string uploads = args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("BACKEND_UPLOADS");
            if (string.IsNullOrEmpty(uploads))
                uploads = Path.Combine(AppContext.BaseDirectory, "Uploads");
            string seedFile = Path.Combine(AppContext.BaseDirectory, "seed.json");

            var server = new BackEndServer(port, seedFile, uploads, Console.Out);
            // The certificate goes to the file BACKEND_CA names, for the phone to trust.
            string caFile = Environment.GetEnvironmentVariable("BACKEND_CA");
            if (!string.IsNullOrEmpty(caFile))
                File.WriteAllText(caFile, server.Certificate.ExportCertificatePem());
            server.Start();
            Console.Out.WriteLine("BackEnd listening as a proxy on 127.0.0.1:" + port + " seed=" + seedFile + " uploads=" + uploads);
            Console.Out.Flush();
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Takes the phone's proxy connections.</summary>
        private void Accept()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = front.AcceptTcpClient();
                }
                catch (Exception)
                {
                    if (stopped)
                        return;
                    continue;
                }
                Task.Run(() => Tunnel(client));
            }
        }

        /// <summary>
        /// A CONNECT to Host opens a TLS tunnel whose requests go on to the listener. Anything else
        /// is refused: the server answers over HTTPS only.
        /// </summary>
        private async Task Tunnel(TcpClient client)
        {
            using (client)
            using (var upstream = new TcpClient())
            {
                try
                {
                    Stream phone = client.GetStream();
                    var head = new MemoryStream();
                    while (head.Length < 4 || Encoding.ASCII.GetString(head.GetBuffer(), (int)head.Length - 4, 4) != "\r\n\r\n")
                    {
                        int b = phone.ReadByte();
                        if (b < 0)
                            return;
                        head.WriteByte((byte)b);
                    }
                    string line = Encoding.ASCII.GetString(head.ToArray()).Split('\r')[0];
                    bool known = line.Equals("CONNECT " + Host + ":443 HTTP/1.1", StringComparison.OrdinalIgnoreCase);
                    byte[] answer = Encoding.ASCII.GetBytes(known ? "HTTP/1.1 200 Connection established\r\n\r\n" : "HTTP/1.1 403 Forbidden\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                    await phone.WriteAsync(answer, 0, answer.Length);
                    if (!known)
                    {
                        Log("refused " + line);
                        return;
                    }
                    var tls = new SslStream(phone);
                    await tls.AuthenticateAsServerAsync(Certificate);
                    await upstream.ConnectAsync(IPAddress.Loopback, inner);
                    Stream server = upstream.GetStream();
                    await Task.WhenAny(tls.CopyToAsync(server), server.CopyToAsync(tls));
                }
                catch (Exception)
                {
                }
            }
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (Exception)
                {
                    if (stopped || !listener.IsListening)
                        return;
                    continue;
                }
                Handle(ctx);
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            string handler = "?";
            string mode = "-";
            var logValues = new StringBuilder();
            try
            {
                HttpListenerRequest req = ctx.Request;
                string path = req.Url != null ? req.Url.AbsolutePath : (req.RawUrl ?? "");
                int slash = path.LastIndexOf('/');
                handler = slash >= 0 ? path.Substring(slash + 1) : path;
                string lower = path.ToLowerInvariant();

                // Each value is decoded once more: the app URL-encodes text before the client
                // escapes it again.
                var q = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                void Read(NameValueCollection qs)
                {
                    foreach (string key in qs.AllKeys)
                    {
                        if (key == null)
                            continue;
                        string value = HttpUtility.UrlDecode(qs[key] ?? "");
                        if (string.Equals(key, "Mode", StringComparison.OrdinalIgnoreCase))
                        {
                            mode = value;
                            continue;
                        }
                        q[key] = value;
                        logValues.Append(' ').Append(key).Append('=').Append(value);
                    }
                }
                Read(req.QueryString);
                // A form body (the credentials) is logged after "(POST)", the URL's values before it.
                if (req.HasEntityBody && (req.ContentType ?? "").StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
                {
                    logValues.Append(" (POST)");
                    using (var reader = new StreamReader(req.InputStream, Encoding.UTF8))
                        Read(HttpUtility.ParseQueryString(reader.ReadToEnd()));
                }

                Reply reply;
                if (lower.EndsWith("/android/uploadimagehandler.ashx"))
                {
                    mode = req.HttpMethod;
                    reply = Upload(req, logValues);
                }
                else if (lower.EndsWith("/android/user.ashx"))
                {
                    lock (storeGate)
                        reply = UserCall(mode, q);
                }
                else if (lower.EndsWith("/android/zoneofficer.ashx"))
                {
                    lock (storeGate)
                        reply = OfficerCall(mode, q);
                }
                else
                {
                    reply = null;
                }
                if (reply == null)
                    reply = new Reply { Status = 404, Body = "Not found", ContentType = "text/plain; charset=utf-8" };

                Log(handler + " " + mode + logValues + " -> " + (reply.Status == 200 ? reply.Body : reply.Status + " " + reply.Body));
                Send(ctx, reply);
            }
            catch (Exception e)
            {
                Log(handler + " " + mode + logValues + " -> 500 " + e.GetType().Name + ": " + e.Message);
                try
                {
                    Send(ctx, new Reply { Status = 500, Body = "Server error", ContentType = "text/plain; charset=utf-8" });
                }
                catch (Exception)
                {
                    try { ctx.Response.Abort(); } catch (Exception) { }
                }
            }
        }

        private static void Send(HttpListenerContext ctx, Reply reply)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(reply.Body ?? "");
            HttpListenerResponse resp = ctx.Response;
            resp.StatusCode = reply.Status;
            resp.ContentType = reply.ContentType;
            resp.ContentLength64 = bytes.Length;
            resp.OutputStream.Write(bytes, 0, bytes.Length);
            resp.OutputStream.Close();
            resp.Close();
        }

        private void Log(string line)
        {
            line = line.Replace("\r", "\\r").Replace("\n", "\\n");
            lock (logGate)
            {
                try
                {
                    log.WriteLine(line);
                    log.Flush();
                }
                catch (Exception) { }
            }
        }

        // ---- UploadImageHandler.ashx ----

        private Reply Upload(HttpListenerRequest req, StringBuilder logValues)
        {
            var body = new MemoryStream();
            if (req.HasEntityBody)
                req.InputStream.CopyTo(body);
            if (body.Length == 0)
            {
                logValues.Append(" bytes=0");
                return Text("-1");
            }
            Directory.CreateDirectory(uploadDir);
            string name = Guid.NewGuid().ToString("N") + ".jpg";
            string file = Path.Combine(uploadDir, name);
            File.WriteAllBytes(file, body.ToArray());
            logValues.Append(" bytes=").Append(body.Length).Append(" saved=").Append(file);
            return Text("Uploads/" + name);
        }

        // ---- user.ashx ----

        private Reply UserCall(string mode, Dictionary<string, string> q)
        {
            switch (mode)
            {
                case "Getcomplaintnature":
                {
                    var rows = new List<Dictionary<string, string>>();
                    foreach (Category c in categories)
                        rows.Add(Row(Str(c.Id), c.Name));
                    return rows.Count > 0 ? List(rows) : Fail("No category");
                }
                case "ComplaintNatureByCNId":
                {
                    Category c = FindCategory(Get(q, "CNId"));
                    return c != null ? List(Row("ComplaintNatureName", c.Name)) : Fail("No such category");
                }
                case "Getcomplaint":
                {
                    Category c = FindCategory(Get(q, "ComplaintNatureId"));
                    if (c == null || c.Types == null || c.Types.Count == 0)
                        return Fail("No complaint for this category");
                    var rows = new List<Dictionary<string, string>>();
                    foreach (ComplaintType t in c.Types)
                        rows.Add(Row(Str(t.Id), t.Name));
                    return List(rows);
                }
                case "ComplaintAndComplaintNatureName":
                {
                    Category c;
                    ComplaintType t = FindType(Get(q, "ComplaintId"), out c);
                    return t != null ? List(Row(t.Name, c.Name)) : Fail("No such complaint");
                }
                case "Insertcomplaint":
                {
                    Category c;
                    ComplaintType t = FindType(Get(q, "ComplaintId"), out c);
                    if (t == null)
                        return Text("0");
                    var complaint = new Complaint
                    {
                        Docket = nextDocket++,
                        TypeId = t.Id,
                        Name = Get(q, "Name"),
                        HouseNo = Get(q, "HouseNo"),
                        Area = Get(q, "Address"),
                        Description = Get(q, "Description"),
                        Mobile = Get(q, "MobileNo"),
                        Registered = DateTime.Now,
                        ActionText = "",
                    };
                    complaints[complaint.Docket] = complaint;
                    return Text(Str(complaint.Docket));
                }
                case "CheckMacId":
                {
                    string mobile;
                    string macId = Get(q, "MacId");
                    return Text(macId != "" && devices.TryGetValue(macId, out mobile) ? mobile : "0");
                }
                case "InsertMacIdAndMobile":
                {
                    string mobile = Get(q, "Mobile");
                    devices[Get(q, "MacId")] = mobile;
                    return Text(mobile);
                }
                case "GetStatus":
                {
                    Complaint c = FindComplaint(Get(q, "DocketNo"));
                    if (c == null)
                        return Fail("No complaint with this docket");
                    return List(Row(c.Complete ? "Complete" : "InComplete", c.ActionText ?? "",
                        "Mobile", c.Mobile,
                        "feedbackflag", c.FeedbackDate == null ? "1" : "0"));
                }
                case "InsertFeedback":
                {
                    Complaint c = FindComplaint(Get(q, "DocketNo"));
                    if (c == null)
                        return Text("");
                    c.FeedbackText = Get(q, "Feedback");
                    c.FeedbackSatisfied = Get(q, "FeedBackStatus") == "1" ? "1" : "0";
                    c.FeedbackActivity = Get(q, "ActivetyDetail");
                    c.FeedbackDate = DateTime.Today;
                    return Text("1");
                }
                case "InsertPublicContact":
                {
                    contacts.Add(new Contact
                    {
                        Name = Get(q, "Name"),
                        Address = Get(q, "Address"),
                        Mobile = Get(q, "Mobile"),
                        Email = Get(q, "Email"),
                        Description = Get(q, "Description"),
                    });
                    return Text(Str(contacts.Count));
                }
                default:
                    return null;
            }
        }

        // ---- ZoneOfficer.ashx ----

        private Reply OfficerCall(string mode, Dictionary<string, string> q)
        {
            // The key is looked up case-insensitively, so UpdateOfficerPassword's "LoginApiKeyid"
            // is found too.
            Officer officer;
            loginKeys.TryGetValue(Get(q, "LoginApiKeyId"), out officer);
            const string badKey = "Invalid login key";

            switch (mode)
            {
                case "ValidateZoneLogin":
                {
                    string user = Get(q, "Username");
                    string password = Get(q, "Password");
                    foreach (Officer o in officers)
                    {
                        if (string.Equals(o.Username, user, StringComparison.OrdinalIgnoreCase) && o.Password == password && password != "")
                        {
                            string key = Guid.NewGuid().ToString("N");
                            loginKeys[key] = o;
                            return List(Row("UserId", key, "Username", o.Username, "Flag", Str(o.Flag),
                                "Designation", o.Designation, "AdvanceOption", Str(o.AdvanceOption)));
                        }
                    }
                    return Fail("Invalid username or password");
                }
                case "NewComplaint":
                {
                    if (officer == null)
                        return Fail(badKey);
                    var rows = new List<Dictionary<string, string>>();
                    foreach (Complaint c in complaints.Values)
                        if (c.Registered.Date == DateTime.Today)
                            rows.Add(Row(Str(rows.Count + 1), Str(c.Docket)));
                    return rows.Count > 0 ? List(rows) : Fail("No complaint today");
                }
                case "PendingComplaint":
                {
                    if (officer == null)
                        return Fail(badKey);
                    var rows = new List<Dictionary<string, string>>();
                    foreach (Complaint c in complaints.Values)
                        if (!c.Complete)
                            rows.Add(Row(Str(c.Docket), (DateTime.Today - c.Registered.Date).Days > 7 ? "Time Over" : "Pending"));
                    return rows.Count > 0 ? List(rows) : Fail("No pending complaint");
                }
                case "GetComplaintDetailByDocketNo":
                {
                    if (officer == null)
                        return Fail(badKey);
                    Complaint c = FindComplaint(Get(q, "DocketNo"));
                    return c != null ? List(Detail(c)) : Fail("No detail for this docket");
                }
                case "AddComplaintStatusForComplete":
                case "AddComplaintStatusForCompleteLessOption":
                case "AddComplaintStatusForTransfer":
                {
                    if (officer == null)
                        return Text("");
                    Complaint c = FindComplaint(Get(q, "DocketNo"));
                    if (c == null)
                        return Text("");
                    c.ActionText = Get(q, "statusescription");
                    if (mode == "AddComplaintStatusForTransfer")
                    {
                        c.Transferred = true;
                    }
                    else
                    {
                        c.Complete = true;
                        if (mode == "AddComplaintStatusForComplete")
                        {
                            c.ContactTypeId = Get(q, "contacttypeId");
                            c.ContactTypeDesc = Get(q, "contacttypedesc");
                        }
                    }
                    return Text("1");
                }
                case "GetComplaintDetailForFeedBack":
                {
                    if (officer == null)
                        return Fail(badKey);
                    DateTime start, end;
                    if (!ParseDay(Get(q, "StartDate"), out start) || !ParseDay(Get(q, "EndDate"), out end))
                        return Fail("Invalid date");
                    var rows = new List<Dictionary<string, string>>();
                    foreach (Complaint c in complaints.Values)
                        if (c.FeedbackDate != null && c.FeedbackDate.Value.Date >= start && c.FeedbackDate.Value.Date <= end)
                            rows.Add(Row(Str(rows.Count + 1), Str(c.Docket)));
                    return rows.Count > 0 ? List(rows) : Fail("No feedback in this period");
                }
                case "InsertFeedBack":
                {
                    if (officer == null)
                        return Text("");
                    Complaint c = FindComplaint(Get(q, "DocketNo"));
                    if (c == null)
                        return Text("");
                    c.OfficerAnswer = Get(q, "FeedBackAction");
                    return Text("1");
                }
                case "UpdateAndroidFileName":
                {
                    Complaint c = FindComplaint(Get(q, "DocketNo"));
                    if (c == null)
                        return Text("0");
                    c.FileName = Get(q, "FileName");
                    return Text("1");
                }
                case "UpdateOfficerPassword":
                {
                    if (officer == null)
                        return Text("0");
                    officer.Password = Get(q, "password");
                    return Text("1");
                }
                default:
                    return null;
            }
        }

        private Dictionary<string, string> Detail(Complaint c)
        {
            Category category;
            ComplaintType type = FindType(Str(c.TypeId), out category);
            bool feedback = c.FeedbackDate != null;
            return Row(
                "Id", Str(c.Docket),
                "Name", c.Name,
                "Address", c.HouseNo,
                "MobileNo", c.Mobile,
                "Complaintdate", Day(c.Registered),
                "ComplaintDesc", c.Description,
                "ComplaintName", type != null ? type.Name : "",
                "complaintNatureName", category != null ? category.Name : "",
                "Suggestion", feedback ? c.FeedbackText : "",
                "Suggestion_Status", feedback ? c.FeedbackSatisfied : "",
                "FeedbackDate", feedback ? Day(c.FeedbackDate.Value) : "",
                "Suggestion_Flag", feedback ? "1" : "0",
                "ComplaintStatus", c.Complete ? "Complete" : "Incomplete",
                "AreaName", c.Area);
        }

        // ---- helpers ----

        private Category FindCategory(string id)
        {
            foreach (Category c in categories)
                if (Str(c.Id) == id)
                    return c;
            return null;
        }

        private ComplaintType FindType(string id, out Category category)
        {
            foreach (Category c in categories)
                foreach (ComplaintType t in c.Types ?? new List<ComplaintType>())
                    if (Str(t.Id) == id)
                    {
                        category = c;
                        return t;
                    }
            category = null;
            return null;
        }

        private Complaint FindComplaint(string docket)
        {
            int n;
            Complaint c;
            if (int.TryParse(docket, NumberStyles.Integer, CultureInfo.InvariantCulture, out n) && complaints.TryGetValue(n, out c))
                return c;
            return null;
        }

        private static bool ParseDay(string text, out DateTime day)
        {
            return DateTime.TryParseExact(text, "dd/MMM/yyyy",
                CultureInfo.InvariantCulture, DateTimeStyles.None, out day);
        }

        private static string Day(DateTime d)
        {
            return d.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        }

        private static string Str(int n)
        {
            return n.ToString(CultureInfo.InvariantCulture);
        }

        private static string Get(Dictionary<string, string> q, string name)
        {
            string v;
            return q.TryGetValue(name, out v) && v != null ? v : "";
        }

        private static Dictionary<string, string> Row(params string[] keysAndValues)
        {
            var row = new Dictionary<string, string>();
            for (int i = 0; i + 1 < keysAndValues.Length; i += 2)
                row[keysAndValues[i]] = keysAndValues[i + 1] ?? "";
            return row;
        }

        private static Reply Text(string body)
        {
            return new Reply { Body = body, ContentType = "text/plain; charset=utf-8" };
        }

        private static Reply List(params Dictionary<string, string>[] rows)
        {
            return List(new List<Dictionary<string, string>>(rows));
        }

        private static Reply List(List<Dictionary<string, string>> rows)
        {
            // The same type and default settings the client reads with.
            var ser = new DataContractJsonSerializer(typeof(List<Dictionary<string, string>>));
            var ms = new MemoryStream();
            ser.WriteObject(ms, rows);
            return new Reply { Body = Encoding.UTF8.GetString(ms.ToArray()), ContentType = "application/json; charset=utf-8" };
        }

        private static Reply Fail(string why)
        {
            return List(Row("-1", why));
        }

        private sealed class Reply
        {
            public int Status = 200;
            public string Body;
            public string ContentType;
        }
    }

    // ---- the store's records, also the shape of seed.json ----

    internal class Seed
    {
        public List<Category> Categories { get; set; }
        public List<Officer> Officers { get; set; }
        public List<SeedComplaint> Complaints { get; set; }
    }

    internal class Category
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public List<ComplaintType> Types { get; set; }
    }

    internal class ComplaintType
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    internal class Officer
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Designation { get; set; }
        public int Flag { get; set; }
        public int AdvanceOption { get; set; }
    }

    internal class SeedComplaint
    {
        public int Docket { get; set; }
        public int DaysAgo { get; set; }
        public int TypeId { get; set; }
        public string Name { get; set; }
        public string HouseNo { get; set; }
        public string Area { get; set; }
        public string Description { get; set; }
        public string Mobile { get; set; }
        public string Status { get; set; }
        public string ActionText { get; set; }
        public SeedFeedback Feedback { get; set; }
    }

    internal class SeedFeedback
    {
        public string Text { get; set; }
        public int Satisfied { get; set; }
        public int DaysAgo { get; set; }
    }

    internal class Complaint
    {
        public int Docket;
        public int TypeId;
        public string Name, HouseNo, Area, Description, Mobile;
        public DateTime Registered;
        public bool Complete, Transferred;
        public string ActionText, ContactTypeId, ContactTypeDesc, OfficerAnswer, FileName;
        public string FeedbackText, FeedbackSatisfied, FeedbackActivity;
        public DateTime? FeedbackDate;
    }

    internal class Contact
    {
        public string Name, Address, Mobile, Email, Description;
    }
}
