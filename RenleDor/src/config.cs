/*
 * Carries the settings shared by User and UploadImage calls: the base endpoint Url, plus MobileNo,
 * MacId and IP sent as query values. User's CheckMacId and InsertMacIdAndMobile overwrite MacId
 * and MobileNo.
 */
namespace RenleDor
{
    public class config
    {

        private string _Url;

        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }

        private string _MobileNo;

        public string MobileNo
        {
            get { return _MobileNo; }
            set { _MobileNo = value; }
        }

        private string _MacId;

        public string MacId
        {
            get { return _MacId; }
            set { _MacId = value; }
        }

        private string _IP;

        public string IP
        {
            get { return _IP; }
            set { _IP = value; }
        }
    }
}
