namespace RenleDor
{
    /// <summary>
    /// Plain holder for one complaint type; ComplaintId is sent as the ComplaintId query value in
    /// the User calls, ComplaintNatureId names its category.
    /// </summary>
    public class Complaint
    {
        private int complaintId;
        private int complaintNatureId;

        public int ComplaintId
        {
            get
            {
                return complaintId;
            }
            set
            {
                complaintId = value;
            }
        }

        public int ComplaintNatureId
        {
            get
            {
                return complaintNatureId;
            }
            set
            {
                complaintNatureId = value;
            }
        }
    }
}
