/*
 * Keeps a complainant's details and exchanges them with a web endpoint at config.Url. Each call
 * picks the server operation through a Mode query parameter and sends a synchronous GET. The reply
 * body is then parsed as JSON, converted to an int, or written back onto this object or the
 * config. InsertComplainForUser stores the server's reply in Id, and GetStatus sends that Id as
 * DocketNo, so a status lookup after an insert queries the new entry. CheckMacId and
 * InsertMacIdAndMobile overwrite the config's MacId and MobileNo, and later calls send those new
 * values. No method catches request, parsing or conversion errors, so they all reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Runtime.Serialization.Json;


namespace RenleDor
{
    public class User
    {
        private int _Id;
        private string _Name;
        private string _HouseNo;
        private string _Address;
        private string _Description;

        
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        
        public string HouseNo
        {
            get { return _HouseNo; }
            set { _HouseNo = value; }
        }

        
        public string Address
        {
            get { return _Address; }
            set { _Address = value; }
        }

        
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }


        public class status
        {
            public string Status { get; set; }
            public string Stausdesc { get; set; }
            public string Mobile { get; set; }
            public int Flag { get; set; }
        }


        /// <summary>
        /// Replaces whatever the caller's rows held with the freshly parsed list and also returns
        /// it, so the ref variable and the result refer to the same list. Url must not already
        /// carry a query string, because "?Mode=" is appended directly.
        /// </summary>
        public List<Dictionary<string, string>> Getcomplaintnature(config ObjUrl,ref List<Dictionary<string, string>> rows)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ObjUrl.Url + "?Mode=Getcomplaintnature");

            string strResult = "";
            using (HttpWebResponse resp = (HttpWebResponse)request.GetResponse())
            {
                StreamReader sr = new StreamReader(resp.GetResponseStream());
                strResult = sr.ReadToEnd();
            }

            // DataContractJsonSerializer expects each dictionary as an array of Key/Value objects,
            // not as a plain JSON object. For example, [[{"Key":"Id","Value":"3"}]] yields one row
            // whose "Id" maps to "3". A reply in another shape throws a SerializationException.
            MemoryStream stream1 = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(strResult));
            DataContractJsonSerializer ser1 = new DataContractJsonSerializer(typeof(List<Dictionary<string, string>>));
            rows = (List<Dictionary<string, string>>)ser1.ReadObject(stream1);

            return rows;
        }
        public List<Dictionary<string, string>> GetComplaintNatureByComplaintNatureId(config ObjUrl, Complaintnature objComplainNatureId)
        {
            // The int Id needs no escaping; Id 7 produces "?Mode=ComplaintNatureByCNId&CNId=7".
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ObjUrl.Url + "?Mode=ComplaintNatureByCNId&CNId=" + objComplainNatureId.Id);

            string strResult = "";
            using (HttpWebResponse resp = (HttpWebResponse)request.GetResponse())
            {
                StreamReader sr = new StreamReader(resp.GetResponseStream());
                strResult = sr.ReadToEnd();

            }

            MemoryStream stream2 = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(strResult));
            DataContractJsonSerializer ser2 = new DataContractJsonSerializer(typeof(List<Dictionary<string, string>>));
            return (List<Dictionary<string, string>>)ser2.ReadObject(stream2);


            
                   
        }


        

        public List<Dictionary<string, string>> GetComplaintByComplaintNatureId(config ObjUrl, Complaintnature objComplainNatureId)
        {
            // Same fetch-and-parse pattern as above, keyed by the complaint nature Id under a
            // different Mode.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ObjUrl.Url + "?Mode=Getcomplaint&ComplaintNatureId=" + objComplainNatureId.Id.ToString());

            string strResult = "";
            using (HttpWebResponse resp = (HttpWebResponse)request.GetResponse())
            {
                StreamReader sr = new StreamReader(resp.GetResponseStream());
                strResult = sr.ReadToEnd();
            }

            MemoryStream stream2 = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(strResult));
            DataContractJsonSerializer ser2 = new DataContractJsonSerializer(typeof(List<Dictionary<string, string>>));
            return (List<Dictionary<string, string>>)ser2.ReadObject(stream2);
        }

        public List<Dictionary<string, string>> GetComplaintAndComplaintNatureName(config ObjUrl, Complaint objComplaint)
        {
            // The ComplaintId value is appended without passing through EncodeQueryValue.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ObjUrl.Url + "?Mode=ComplaintAndComplaintNatureName&ComplaintId=" + objComplaint.ComplaintId.ToString());

            string strResult = "";
            using (HttpWebResponse resp = (HttpWebResponse)request.GetResponse())
            {
                StreamReader sr = new StreamReader(resp.GetResponseStream());
                strResult = sr.ReadToEnd();

            }

            MemoryStream stream2 = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(strResult));
            DataContractJsonSerializer ser2 = new DataContractJsonSerializer(typeof(List<Dictionary<string, string>>));
            return (List<Dictionary<string, string>>)ser2.ReadObject(stream2);
        }
        
        /// <summary>
        /// Sends this object's Name, HouseNo, Address and Description, plus the config's MobileNo
        /// and IP, with the complaint's id. Every string goes through EncodeQueryValue so that
        /// spaces or '&amp;' cannot split parameters.
        /// </summary>
        public void InsertComplainForUser(config ObjUrl, Complaint objComplaint)
        {
            string url = ObjUrl.Url + "?Mode=Insertcomplaint&ComplaintId=" + objComplaint.ComplaintId +  "&Name=" + EncodeQueryValue(Name) + "&HouseNo=" + EncodeQueryValue(HouseNo) + "&Address=" + EncodeQueryValue(Address) + "&Description=" + EncodeQueryValue(Description) + "&MobileNo=" + EncodeQueryValue(ObjUrl.MobileNo) + "&IPAddress=" + EncodeQueryValue(ObjUrl.IP) + "";
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);

            string strResult = "";
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                StreamReader sr = new StreamReader(resp.GetResponseStream());
                strResult = sr.ReadToEnd();

            }
            // The reply must be an integer, optionally surrounded by whitespace. A reply of "1052"
            // sets Id to 1052, which GetStatus then sends as DocketNo=1052. An empty or
            // non-numeric reply throws a FormatException, and Id keeps its old value.
            Id = Convert.ToInt32(strResult);
        }

        /// <summary>
        /// Overwrites config.MacId with the raw reply, even when the reply is empty, so later calls
        /// send whatever the server returned.
        /// </summary>
        public void CheckMacId(config ObjUrl)
        {
            string url = ObjUrl.Url + "?Mode=CheckMacId&MacId=" + EncodeQueryValue(ObjUrl.MacId) + "";
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);

            string strResult = "";
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                StreamReader sr = new StreamReader(resp.GetResponseStream());
                strResult = sr.ReadToEnd();
            }
            ObjUrl.MacId =  strResult;
        }

        public void InsertMacIdAndMobile(config ObjUrl)
        {
            // Sends the current MacId and MobileNo, then replaces MobileNo with the reply text.
            string url = ObjUrl.Url + "?Mode=InsertMacIdAndMobile&MacId=" + EncodeQueryValue(ObjUrl.MacId) + "&Mobile=" + EncodeQueryValue(ObjUrl.MobileNo) + "";
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);

            string strResult = "";
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                StreamReader sr = new StreamReader(resp.GetResponseStream());
                strResult = sr.ReadToEnd();
            }
            ObjUrl.MobileNo = strResult;
        }
        
        
        public List<Dictionary<string, string>> GetStatus(config ObjUrl)
        {
            // Uses this object's Id as DocketNo, so it depends on Id having been set first, for
            // example by InsertComplainForUser. With an unset Id the query carries DocketNo=0.
            string url = ObjUrl.Url + "?Mode=GetStatus&DocketNo=" + Id + "";
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);

            string strResult = "";
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                StreamReader sr = new StreamReader(resp.GetResponseStream());
                strResult = sr.ReadToEnd();
            }

            MemoryStream stream2 = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(strResult));
            DataContractJsonSerializer ser2 = new DataContractJsonSerializer(typeof(List<Dictionary<string, string>>));
            return (List<Dictionary<string, string>>)ser2.ReadObject(stream2);
        }

        /// <summary>
        /// To SAve the Customer Feedback
        /// </summary>
        public string InsertFeedback(config ObjUrl, int DocketNo, string Feedback, string ActivetyDetail, int FeedBackStatus)
        {
            // DocketNo and FeedBackStatus are ints and are appended as plain digits, while the
            // text values are escaped. The raw reply string is returned without parsing.
            string url = ObjUrl.Url + "?Mode=InsertFeedback&DocketNo=" + DocketNo + "&Feedback=" + EncodeQueryValue(Feedback) + "&IP=" + EncodeQueryValue(ObjUrl.IP) + "&ActivetyDetail=" + EncodeQueryValue(ActivetyDetail) + "&FeedBackStatus=" + FeedBackStatus + "";
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            string strResult = "";
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                StreamReader sr = new StreamReader(resp.GetResponseStream());
                strResult = sr.ReadToEnd();
            }
            return strResult;
        }

        /// <summary>
        /// The Description parameter hides the property of the same name, so the argument is sent
        /// rather than this object's Description. Name and Address still come from the instance.
        /// </summary>
        public int InsertPublicContact(config ObjUrl, string Mobile, string Email, string Description)
        {
            string url = ObjUrl.Url + "?Mode=InsertPublicContact&Name=" + EncodeQueryValue(Name) + "&Address=" + EncodeQueryValue(Address) + "&Mobile=" + EncodeQueryValue(Mobile) + "&Email=" + EncodeQueryValue(Email) + "&Description=" + EncodeQueryValue(Description) + "";
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            string strResult = "";
            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                StreamReader sr = new StreamReader(resp.GetResponseStream());
                strResult = sr.ReadToEnd();
            }
            // Throws a FormatException unless the reply is an integer.
            return Convert.ToInt32(strResult);
        }

        /// <summary>
        /// Maps null to an empty value and percent-escapes everything else. For example, "12
        /// A&amp;B" becomes "12%20A%26B", which keeps '&amp;' and spaces from breaking the query
        /// string.
        /// </summary>
        private static string EncodeQueryValue(string value)
        {
            return value == null ? "" : Uri.EscapeDataString(value);
        }

    }
}
