/*
 * Wraps an HTTP endpoint for officer logins and complaint handling. A caller sets the needed
 * properties and then calls one method, passing a config whose Url is the base address. Each
 * method adds a Mode value that picks the server operation, plus query fields taken from the
 * properties. The methods share no state other than the properties. Lookup methods parse the JSON
 * reply into a list of string dictionaries. Update methods return the raw reply or parse it as an
 * integer. The credential and password calls send their secrets in a POST body instead of the
 * query string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization.Json;
using System.IO;
using System.Net;
using System.Data.SqlClient;

namespace RenleDor
{
    public class ZoneOfficer
    {
        /// <summary>
        /// Goes with Password into the ValidateZoneLogin form body, and as a query field in the
        /// status and feedback updates.
        /// </summary>
        private String _Username;

        public String Username
        {
            get { return _Username; }
            set { _Username = value; }
        }

        private String _Password;

        public String Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        /// <summary>
        /// Sent, escaped, with most requests; ValidateZoneLogin and UpdateAndroidFileName leave it
        /// out, and UpdateOfficerPassword takes its own argument instead.
        /// </summary>
        private String _LoginApiKeyId;

        public String LoginApiKeyId
        {
            get { return _LoginApiKeyId; }
            set { _LoginApiKeyId = value; }
        }

        /// <summary>
        /// Added to the query as a plain decimal integer; since an int has no reserved characters
        /// it is not escaped.
        /// </summary>
        private int _Flag;

        public int Flag
        {
            get { return _Flag; }
            set { _Flag = value; }
        }
        /// <summary>
        /// Sent to the server as DocketNo, not as Id, by every method that names a docket.
        /// </summary>
        private int _Id;

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        private int _Zone_Id;

        public int Zone_Id
        {
            get { return _Zone_Id; }
            set { _Zone_Id = value; }
        }

        private int _Ward_Id;

        public int Ward_Id
        {
            get { return _Ward_Id; }
            set { _Ward_Id = value; }
        }

        private int _Area_Id;

        public int Area_Id
        {
            get { return _Area_Id; }
            set { _Area_Id = value; }
        }

        private int _complaintid;

        public int complaintid
        {
            get { return _complaintid; }
            set { _complaintid = value; }
        }

        private int _Department_Id;

        public int Department_Id
        {
            get { return _Department_Id; }
            set { _Department_Id = value; }
        }

        private int _contacttypeId;

        public int contacttypeId
        {
            get { return _contacttypeId; }
            set { _contacttypeId = value; }
        }

        private String _contacttypedesc;

        public String contacttypedesc
        {
            get { return _contacttypedesc; }
            set { _contacttypedesc = value; }
        }

        private String _statusescription;

        public String statusescription
        {
            get { return _statusescription; }
            set { _statusescription = value; }
        }

        private int _ChangeStatus;

        public int ChangeStatus
        {
            get { return _ChangeStatus; }
            set { _ChangeStatus = value; }
        }

        private String _Designation;

        public String Designation
        {
            get { return _Designation; }
            set { _Designation = value; }
        }

        private String _IP;

        public String IP
        {
            get { return _IP; }
            set { _IP = value; }
        }





        /// <summary>
        /// Writes the POST body before GetResponse because the request stream has to be closed
        /// before the response is read. GetResponse throws WebException on an error status, so a
        /// failed login can surface as an exception instead of an empty list. The parsed list is
        /// stored in rows and also returned, so the caller holds the same object either way.
        /// </summary>
        public List<Dictionary<string, string>> ValidateZoneLogin(config ObjUrl, ref List<Dictionary<string, string>> rows)
        {
            String url = ObjUrl.Url + "?Mode=ValidateZoneLogin";
            var request = (HttpWebRequest)WebRequest.Create(url);
            WriteForm(request, "Username=" + EncodeQueryValue(Username) + "&Password=" + EncodeQueryValue(Password));
            string result = "";
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                StreamReader sr = new StreamReader(response.GetResponseStream());
                result = sr.ReadToEnd();
            }
            // The reply is turned back into UTF-8 bytes because DataContractJsonSerializer reads
            // from a stream; by default it expects each dictionary as an array of Key/Value
            // objects, not as a plain JSON object.
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(result));
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(List<Dictionary<string, string>>));
            rows = (List<Dictionary<string, string>>)ser.ReadObject(ms);
            return rows;


        }



        public List<Dictionary<string, string>> PendingComplaint(config ObjUrl, ref List<Dictionary<string, string>> rows)
        {

            // Only Flag and the key are sent; the server decides which complaints count as
            // pending.
            var request = (HttpWebRequest)WebRequest.Create(ObjUrl.Url + "?" + "Mode=PendingComplaint" + "&Flag=" + this.Flag + "&LoginApiKeyId=" + EncodeQueryValue(this.LoginApiKeyId));
            string result = "";
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                StreamReader sr = new StreamReader(response.GetResponseStream());
                result = sr.ReadToEnd();
            }
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(result));
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(List<Dictionary<string, string>>));
            rows = (List<Dictionary<string, string>>)ser.ReadObject(ms);
            return rows;
        }


        public List<Dictionary<string, string>> NewComplaint(config ObjUrl, ref List<Dictionary<string, string>> rows)
        {

            // The integer filters are all sent even when they are zero, so the server receives
            // "Zone_Id=0" and not a missing field.
            var request = (HttpWebRequest)WebRequest.Create(ObjUrl.Url + "?" + "Mode=NewComplaint" + "&Flag=" + this.Flag
            + "&LoginApiKeyId=" + EncodeQueryValue(this.LoginApiKeyId)
              + "&Zone_Id=" + this.Zone_Id
           + "&Ward_Id=" + this.Ward_Id
             + "&Area_Id=" + this.Area_Id
              + "&complaintid=" + this.complaintid
              + "&Department_Id=" + this.Department_Id
            
           
          );
            string result = "";
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                StreamReader sr = new StreamReader(response.GetResponseStream());
                result = sr.ReadToEnd();
            }
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(result));
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(List<Dictionary<string, string>>));
            rows = (List<Dictionary<string, string>>)ser.ReadObject(ms);
            return rows;
        }

        public List<Dictionary<string, string>> GetComplaintDetailByDocketNo(config ObjUrl, ref List<Dictionary<string, string>> rows)
        {

            // The complaint is chosen by Id, sent under the name DocketNo.
            var request = (HttpWebRequest)WebRequest.Create(ObjUrl.Url + "?" + "Mode=GetComplaintDetailByDocketNo" + "&Flag=" + this.Flag
            + "&LoginApiKeyId=" + EncodeQueryValue(this.LoginApiKeyId)
              + "&DocketNo=" + this.Id
            
           
          );
            string result = "";
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                StreamReader sr = new StreamReader(response.GetResponseStream());
                result = sr.ReadToEnd();
            }
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(result));
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(List<Dictionary<string, string>>));
            rows = (List<Dictionary<string, string>>)ser.ReadObject(ms);
            return rows;
        }

        /// <summary>
        /// Returns the reply body unparsed, so the caller has to read whatever status text the
        /// server sends. Every string field is escaped, so a description such as "done &amp;
        /// closed" is sent as "done%20%26%20closed" and does not split into a new query field.
        /// </summary>
        public string AddComplaintStatusForComplete(config ObjUrl)
        {
            String url = ObjUrl.Url + "?Mode=AddComplaintStatusForComplete&Flag=" + this.Flag + "&LoginApiKeyId=" + EncodeQueryValue(this.LoginApiKeyId) + "&DocketNo=" + this.Id
            + "&ChangeStatus=" + this.ChangeStatus
                + "&Designation=" + EncodeQueryValue(this.Designation)
                  + "&statusescription=" + EncodeQueryValue(this.statusescription)
                   + "&contacttypeId=" + this.contacttypeId
                    + "&contacttypedesc=" + EncodeQueryValue(this.contacttypedesc)
                    + "&Username=" + EncodeQueryValue(this.Username)
                    + "&IP=" + EncodeQueryValue(this.IP);
            var request = (HttpWebRequest)WebRequest.Create(url);
            string result = "";
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                StreamReader sr = new StreamReader(response.GetResponseStream());
                result = sr.ReadToEnd();
            }
            return result;
        }


        /// <summary>
        /// Same request as AddComplaintStatusForComplete without contacttypeId and contacttypedesc,
        /// so those properties need not be set for this call.
        /// </summary>
        public string AddComplaintStatusForCompleteLessOption(config ObjUrl)
        {
            String url = ObjUrl.Url + "?Mode=AddComplaintStatusForCompleteLessOption&Flag=" + this.Flag + "&LoginApiKeyId=" + EncodeQueryValue(this.LoginApiKeyId) + "&DocketNo=" + this.Id
            + "&ChangeStatus=" + this.ChangeStatus
                + "&Designation=" + EncodeQueryValue(this.Designation)
                  + "&statusescription=" + EncodeQueryValue(this.statusescription)
                    + "&Username=" + EncodeQueryValue(this.Username)
                    + "&IP=" + EncodeQueryValue(this.IP);
            var request = (HttpWebRequest)WebRequest.Create(url);
            string result = "";
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                StreamReader sr = new StreamReader(response.GetResponseStream());
                result = sr.ReadToEnd();
            }
            return result;
        }



        /// <summary>
        /// Sends the same fields as AddComplaintStatusForCompleteLessOption; only the Mode value
        /// differs.
        /// </summary>
        public string AddComplaintStatusForTransfer(config ObjUrl)
        {
            String url = ObjUrl.Url + "?Mode=AddComplaintStatusForTransfer&Flag=" + this.Flag + "&LoginApiKeyId=" + EncodeQueryValue(this.LoginApiKeyId) + "&DocketNo=" + this.Id
            + "&ChangeStatus=" + this.ChangeStatus
                + "&Designation=" + EncodeQueryValue(this.Designation)
                  + "&statusescription=" + EncodeQueryValue(this.statusescription)
                    + "&Username=" + EncodeQueryValue(this.Username)
                    + "&IP=" + EncodeQueryValue(this.IP);
            var request = (HttpWebRequest)WebRequest.Create(url);
            string result = "";
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                StreamReader sr = new StreamReader(response.GetResponseStream());
                result = sr.ReadToEnd();
            }
            return result;

        }


        /// <summary>
        /// The dates are passed through as escaped strings with no parsing, so their format must be
        /// one the server accepts.
        /// </summary>
        public List<Dictionary<string, string>> GetComplaintDetailForFeedBack(config ObjUrl, string StartDate, string EndDate, ref List<Dictionary<string, string>> rows)
        {

            var request = (HttpWebRequest)WebRequest.Create(ObjUrl.Url + "?" + "Mode=GetComplaintDetailForFeedBack" + "&Flag=" + this.Flag
            + "&LoginApiKeyId=" + EncodeQueryValue(this.LoginApiKeyId)
              + "&StartDate=" + EncodeQueryValue(StartDate)
            + "&EndDate=" + EncodeQueryValue(EndDate)
            
           
          );
            string result = "";
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                StreamReader sr = new StreamReader(response.GetResponseStream());
                result = sr.ReadToEnd();
            }
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(result));
            DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(List<Dictionary<string, string>>));
            rows = (List<Dictionary<string, string>>)ser.ReadObject(ms);
            return rows;
        }

        /// <summary>
        /// FeedBackAction comes from the argument; Designation, Username and IP still come from the
        /// properties, so they must be set before the call.
        /// </summary>
        public string InsertFeedBack(config ObjUrl,string FeedBackAction)
        {

            String url = ObjUrl.Url + "?Mode=InsertFeedBack&Flag=" + this.Flag + "&LoginApiKeyId=" + EncodeQueryValue(this.LoginApiKeyId) + "&DocketNo=" + this.Id
            + "&Designation=" + EncodeQueryValue(this.Designation)
                  + "&FeedBackAction=" + EncodeQueryValue(FeedBackAction)
                    + "&Username=" + EncodeQueryValue(this.Username)
                    + "&IP=" + EncodeQueryValue(this.IP);
            var request = (HttpWebRequest)WebRequest.Create(url);
            string result = "";
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                StreamReader sr = new StreamReader(response.GetResponseStream());
                result = sr.ReadToEnd();
            }
            return result;

        }

        /// <summary>
        /// Sends only the file name and Id, with no Flag or key. Convert.ToInt32 accepts
        /// surrounding whitespace, so a reply of "1\r\n" gives 1. An empty or non-numeric reply
        /// throws FormatException.
        /// </summary>
        public int UpdateAndroidFileName(config ObjUrl,string FileName)
        {

            String url = ObjUrl.Url + "?Mode=UpdateAndroidFileName&FileName=" + EncodeQueryValue(FileName) + "&DocketNo=" + this.Id;
            var request = (HttpWebRequest)WebRequest.Create(url);
            string result = "";
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                StreamReader sr = new StreamReader(response.GetResponseStream());
                result = sr.ReadToEnd();
            }
            return Convert.ToInt32(result);



        }



        /// <summary>
        /// Takes the key and flag as arguments, not from the properties, and names the query fields
        /// LoginApiKeyid and flag in that casing. The password goes in the POST body. The reply is
        /// parsed as in UpdateAndroidFileName.
        /// </summary>
        public int UpdateOfficerPassword(config ObjUrl, string LoginApiKeyid, string password,int flag)
        {
            String url = ObjUrl.Url + "?Mode=UpdateOfficerPassword&LoginApiKeyid=" + EncodeQueryValue(LoginApiKeyid) + "&flag=" + flag;
            var request = (HttpWebRequest)WebRequest.Create(url);
            WriteForm(request, "password=" + EncodeQueryValue(password));
            string result = "";
            using (var response = (HttpWebResponse)request.GetResponse())
            {
                StreamReader sr = new StreamReader(response.GetResponseStream());
                result = sr.ReadToEnd();
            }
            return Convert.ToInt32(result);

        }

        /// <summary>
        /// Sends the credentials as the form body of a POST, so they stay out of the URL that
        /// servers, proxies and caches log.
        /// </summary>
        private static void WriteForm(HttpWebRequest request, string form)
        {
            // Method, type and length are set before GetRequestStream because HttpWebRequest
            // rejects header changes once the stream is opened. ContentLength is the byte count,
            // not the character count, so non-ASCII text stays correct.
            byte[] body = Encoding.UTF8.GetBytes(form);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);
        }

        /// <summary>
        /// A null value becomes an empty field, so "Designation=" is still sent and a null does not
        /// throw. EscapeDataString percent-encodes reserved characters, for example "a&amp;b=c"
        /// becomes "a%26b%3Dc", which keeps it from being read as extra query fields.
        /// </summary>
        private static string EncodeQueryValue(string value)
        {
            return value == null ? string.Empty : Uri.EscapeDataString(value);
        }
    }
}
