using Xunit;
using static calrenex.Tests.ScreenAssert;

namespace calrenex.Tests
{
    /// <summary>The checks that each screen makes before it sends anything, and the officer screens' session guard.</summary>
    public class RuleTests
    {
        [Fact]
        public void Registration_wants_a_ten_character_mobile()
        {
            using (var app = new App())
            {
                // An empty mobile and a five-digit mobile give different messages, and neither may
                // send the registration request.
                Shows("errortvmob TextView: *Please enter Mobile no.", app.Do("tap save"));
                Shows("errortvmob TextView: *Mobile no. must be 10 digit.", app.Do("type txtMobile 98765", "tap save"));
                Assert.Equal(0, app.Requests("InsertMacIdAndMobile"));
            }
        }

        [Fact]
        public void The_complaint_form_wants_each_field_and_a_ten_digit_mobile()
        {
            using (var app = new App())
            {
                app.Registered();
                app.Do("tap Complaint", "tap Roads", "tap Pothole on road");
                // The fields are checked in order: name, house number, area, then mobile. Each
                // step fills one more field to reach the next message.
                Shows("txt_error_msg TextView: *Please Enter name", app.Do("tap btn_submit"));
                Shows("txt_error_msg TextView: *Please Enter House No", app.Do("type edittxt_Name Ravi", "tap btn_submit"));
                Shows("txt_error_msg TextView: *Please Enter Area", app.Do("type edittxt_HouseNo 12", "tap btn_submit"));
                // Typing with no text empties the mobile field, so the empty-mobile message can be
                // reached.
                Shows("txt_error_msg TextView: *Please Enter Mobile No", app.Do("type edittxt_area MG Road", "type edittxt_mobile", "tap btn_submit"));
                Shows("txt_error_msg TextView: *Mobile no. must be 10 digit.", app.Do("type edittxt_mobile 98765", "tap btn_submit"));
                Assert.Equal(0, app.Requests("Insertcomplaint"));
            }
        }

        [Fact]
        public void The_contact_form_wants_a_name_and_an_email()
        {
            using (var app = new App())
            {
                app.Registered();
                app.Do("tap tvfootermessage");
                Shows("error_message TextView: *Please Enter name", app.Do("type txtemail a@example.org", "tap btnsave"));
                // Emptying the email after filling the name reaches the second check; the name is
                // checked first.
                Shows("error_message TextView: *Please Enter Email", app.Do("type txtname Asha", "type txtemail", "tap btnsave"));
                Assert.Equal(0, app.Requests("InsertPublicContact"));
            }
        }

        [Fact]
        public void Status_wants_a_known_docket()
        {
            using (var app = new App())
            {
                app.Registered();
                Shows("basicInfoId TextView: *Please enter Dockect No.", app.Do("tap Status", "tap newsearch"));
                string unknown = app.Do("type dockect_No 9999", "tap newsearch");
                // An unknown docket shows an error and no status line.
                Shows("basicInfoId TextView: *Invalid docket : 9999", unknown);
                Hides("Statusback", unknown);
                // Non-numeric text gets the same invalid-docket message as an unknown number.
                Shows("basicInfoId TextView: *Invalid docket : 12a", app.Do("type dockect_No 12a", "tap newsearch"));
            }
        }

        [Fact]
        public void Login_wants_both_fields_and_the_right_password_and_reset_clears_the_form()
        {
            using (var app = new App())
            {
                app.Registered();
                app.Do("tap btnLogin");
                // A user name without a password is refused before any request is made.
                Shows("error_message TextView: *Please Enter UserName/Password", app.Do("type txtusrname zoneofficer", "tap btnEnter"));
                string refused = app.Do("type txtpassword zone@124", "tap btnEnter");
                On("LoginActivity", refused);
                Shows("error_message TextView: *Please Enter Valid UserName/Password", refused);
                // The reset button empties both fields and removes the error line.
                string reset = app.Do("tap btncmplntsts");
                Shows("txtusrname EditText: ", reset);
                Shows("txtpassword EditText: ", reset);
                Hides("error_message", reset);
                On("ZoneOfficerMainLayout", app.Do("type txtusrname zoneofficer", "type txtpassword zone@123", "tap btnEnter"));
                // After a restart on a new device with the same id, a wrong password is still
                // refused, so the earlier successful login is not reused.
                app.Restart();
                refused = app.Do("tap btnLogin", "type txtusrname zoneofficer", "type txtpassword zone@124", "tap btnEnter");
                On("LoginActivity", refused);
                Shows("error_message TextView: *Please Enter Valid UserName/Password", refused);
            }
        }

        [Fact]
        public void Resolving_wants_a_contact_type_with_its_detail_and_a_description()
        {
            using (var app = new App())
            {
                app.LoggedIn();
                app.Do("tap pendingcomplaint", "tap 1001", "tap Editbtn");
                // A description alone is not enough; one contact option must be chosen first.
                Shows("tvError TextView: *Please select atleast one option.", app.Do("type txtdesc Filled", "tap btnAdd"));
                // Choosing the mobile option shows an empty mobile field and hides the
                // personal-meeting field.
                string mobile = app.Do("tap rbMobileCon");
                Shows("tvMobCon EditText: ", mobile);
                Hides("tvPer", mobile);
                Shows("tvError TextView: *Please enter mobile No.", app.Do("tap btnAdd"));
                // A five-digit mobile is refused as not valid.
                Shows("tvError TextView: *Please enter valid Mobile No.", app.Do("type tvMobCon 98765", "tap btnAdd"));
                string personal = app.Do("tap rbPers");
                // Switching to the personal option unchecks the mobile option, shown as an empty
                // box, and hides its field.
                Shows("rbMobileCon RadioButton: [ ] talked to complainant by mobile", personal);
                Hides("tvMobCon", personal);
                Shows("tvError TextView: *Please enter when you meet.", app.Do("tap btnAdd"));
                // The letter option wants its number before the description is checked.
                Shows("tvError TextView: *Please enter lettor no.", app.Do("tap rbCOD", "tap btnAdd"));
                // With the letter number filled, emptying the description reaches the last check.
                Shows("tvError TextView: *Please enter description.", app.Do("type tvCOD L-12", "type txtdesc", "tap btnAdd"));
                // The prefix matches only the full form's completing request, which must not have
                // been sent.
                Assert.Equal(0, app.Requests("AddComplaintStatusForComplete"));
            }
        }

        [Fact]
        public void The_officer_forms_want_their_text()
        {
            using (var app = new App())
            {
                app.LoggedIn("junior", "junior@123");
                // The junior account reaches the reduced resolve form, whose only rule is a
                // non-empty description.
                app.Do("tap pendingcomplaint", "tap 1001", "tap Editbtn");
                Shows("tv_errorMessage TextView: *Please enter description.", app.Do("tap btn_update"));
                app.Do("back", "tap Addbtn");
                Shows("txt_error_msg_AddDes TextView: *Please enter description.", app.Do("tap btn_submit"));
                // Goes back to the officer home, then picks a start date two days back so docket
                // 1002's feedback is listed, and opens its feedback form.
                app.Do("back", "back", "back", "tap btnfeedback", "tap imgstartdate", "date " + System.DateTime.Today.AddDays(-2).ToString("yyyy-MM-dd"), "tap btnRemarks", "tap 1002", "tap searsearch");
                Shows("txt_error_msg_AddDes TextView: *Please enter feedback.", app.Do("tap btn_submit"));
                app.Do("back", "back", "back", "back", "tap btnchangepassword");
                Shows("txterrormsg TextView: *Please enter password.", app.Do("tap btnsave"));
                // The password checks run in order: password, confirm, then equality, as "abc"
                // against "abd" shows.
                Shows("txterrormsg TextView: *Please enter confirm password.", app.Do("type txtpassword abc", "tap btnsave"));
                Shows("txterrormsg TextView: *Both password must be same.", app.Do("type txtconfirmpassword abd", "tap btnsave"));
                // These prefixes cover every resolve, transfer, feedback and password request, so
                // none of the refused forms may have sent anything.
                Assert.Equal(0, app.Requests("AddComplaintStatus"));
                Assert.Equal(0, app.Requests("InsertFeedBack"));
                Assert.Equal(0, app.Requests("UpdateOfficerPassword"));
            }
        }

        [Fact]
        public void The_lookups_want_a_known_docket_and_a_range_in_order()
        {
            using (var app = new App())
            {
                app.LoggedIn();
                // An empty docket and an unknown docket give different messages on the lookup.
                Shows("txterrormessage TextView: *Enter Docket Number", app.Do("tap disposal", "tap btnsend"));
                Shows("txterrormessage TextView: *Invalid Docket", app.Do("type txtdocketno 4444", "tap btnsend"));
                Shows("txterrormessage TextView: *Invalid Docket", app.Do("tap btn_status"));
                // A non-numeric docket sent through the resolve button gets a longer message than
                // through the status button.
                Shows("txterrormessage TextView: *Invalid Docket No.", app.Do("type txtdocketno 12a", "tap btn_disposal"));
                Shows("txterrormessage TextView: *Invalid Docket", app.Do("tap btn_status"));
                // Setting only the end date to yesterday leaves it before the start date, which is
                // refused.
                app.Do("back", "tap btnfeedback", "tap imgenddate", "date " + System.DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"));
                Shows("txterrormsg TextView: *Enddate Must be Greater StartDate", app.Do("tap btnRemarks"));
                // Text that is not a date in the start field gives the select-date message.
                Shows("txterrormsg TextView: *Please Select Date", app.Do("type startdate yesterday", "tap btnRemarks"));
                // No complaint was logged today, so today's list answers with a toast.
                Shows("toast: No any docket registered for today", app.Do("back", "tap todayscomplaint"));
            }
        }

        [Fact]
        public void A_resolve_that_cannot_reach_the_server_keeps_the_form_and_says_so()
        {
            using (var app = new App())
            {
                app.LoggedIn("junior", "junior@123");
                app.Do("tap pendingcomplaint", "tap 1001", "tap Editbtn", "type txtstatus Road relaid");
                app.ServerDown();
                string failed = app.Do("tap btn_update");
                // The failed submit keeps the reduced form on screen and shows a network error.
                On("ZoneAddStatusLessOptionActivity", failed);
                Shows("tv_errorMessage TextView: *Network error please try again", failed);
            }
            using (var app = new App())
            {
                app.LoggedIn();
                app.Do("tap pendingcomplaint", "tap 1001", "tap Editbtn", "tap rbPers", "type tvPer Met at the site", "type txtdesc Pothole filled");
                app.ServerDown();
                string failed = app.Do("tap btnAdd");
                // The full form behaves the same way when the server is down.
                On("zoneAddStatusActivity", failed);
                Shows("tvError TextView: *Network error please try again", failed);
            }
        }

        [Fact]
        public void Officer_screens_without_a_session_clear_it_and_show_the_login()
        {
            using (var app = new App())
            {
                app.LoggedIn();
                foreach (string screen in new[] { "todayscomplaint", "pendingcomplaint", "disposal", "btnfeedback" })
                {
                    // A blank, rather than null, session key is enough for each officer screen to
                    // refuse. The screen then clears both session fields and shows the login.
                    GlobalField.LoginApiKeyId = "";
                    On("LoginActivity", app.Do("tap " + screen));
                    Assert.Null(GlobalField.LoginApiKeyId);
                    Assert.Null(GlobalField.Designation);
                    // Logging in again restores the session before the next screen is tried.
                    On("ZoneOfficerMainLayout", app.Do("type txtusrname zoneofficer", "type txtpassword zone@123", "tap btnEnter"));
                }
            }
        }
    }
}
