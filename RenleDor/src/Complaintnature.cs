/*
 * Holds one complaint nature's numeric Id and its name; User's lookup methods put only the Id into
 * their query strings, so the name stays local.
 */
namespace RenleDor
{
    public class Complaintnature
    {
        private int id;
        private string complaintNatureName;

        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public string ComplaintNatureName
        {
            get
            {
                return complaintNatureName;
            }
            set
            {
                complaintNatureName = value;
            }
        }


        
    }
}
