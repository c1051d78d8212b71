using System.Collections.Generic;
using RenleDor;
using Xunit;

namespace calrenex.Tests
{
    /// <summary>The client library against the back-end stand-in.</summary>
    public class RenleDorTests
    {
        static config Url(string handler) => new config { Url = "https://portal.example/Android/" + handler };

        [Fact]
        public void Text_with_ampersands_and_equals_signs_arrives_whole()
        {
            using (var app = new App())
            {
                var user = new User { Name = "A&B=C", Address = "1 High St" };
                Assert.True(user.InsertPublicContact(Url("user.ashx"), "9876543210", "x=y&z@example.org", "50% & more") > 0);
                Assert.Equal(1, app.Requests("InsertPublicContact Name=A&B=C Address=1 High St Mobile=9876543210 Email=x=y&z@example.org Description=50% & more ->"));
            }
        }

        [Fact]
        public void A_key_value_reply_reads_as_one_map_per_row()
        {
            using (var app = new App())
            {
                var rows = new List<Dictionary<string, string>>();
                new User().Getcomplaintnature(Url("user.ashx"), ref rows);
                // The reply gives one map per row: the first maps id 1 to Roads, and the third
                // maps id 3 to Sanitation.
                Assert.Equal(3, rows.Count);
                Assert.Equal("Roads", rows[0]["1"]);
                Assert.Equal("Sanitation", rows[2]["3"]);
            }
        }

        [Fact]
        public void Logging_a_complaint_sets_the_docket_from_the_reply()
        {
            using (var app = new App())
            {
                var user = new User { Name = "Ravi", HouseNo = "1", Address = "MG Road", Description = "Leak" };
                config url = Url("user.ashx");
                url.MobileNo = "9876543210";
                user.InsertComplainForUser(url, new Complaint { ComplaintId = 202 });
                // The docket from the reply is written back into the User's Id; the first new
                // complaint gets 1003.
                Assert.Equal(1003, user.Id);
                Assert.Contains(new KeyValuePair<string, string>("InComplete", ""), user.GetStatus(url)[0]);
            }
        }

        [Fact]
        public void A_failed_upload_gives_minus_one()
        {
            using (var app = new App())
            {
                // An unknown handler makes the upload return the string -1, not throw, while the
                // real handler returns a path under Uploads/.
                Assert.Equal("-1", new UploadImage().UploadAndroidImage(Url("Missing.ashx"), new byte[] { 1, 2, 3 }));
                Assert.StartsWith("Uploads/", new UploadImage().UploadAndroidImage(Url("UploadImageHandler.ashx"), new byte[] { 1, 2, 3 }));
            }
        }
    }
}
