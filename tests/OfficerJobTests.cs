using Xunit;
using static calrenex.Tests.ScreenAssert;

namespace calrenex.Tests
{
    /// <summary>The zone officer's jobs, each from the screen it opens from.</summary>
    public class OfficerJobTests
    {
        [Fact]
        public void Login_opens_the_officer_home_whose_back_asks_before_leaving()
        {
            using (var app = new App())
            {
                string home = app.LoggedIn();
                On("ZoneOfficerMainLayout", home);
                Shows("TVwelcomemsg TextView: Welcome Zone Officer", home);
                // Exactly one validation request must carry the typed credentials. The trailing
                // arrow makes the match include the reply part of the log line.
                Assert.Equal(1, app.Requests("ValidateZoneLogin (POST) Username=zoneofficer Password=zone@123 ->"));
                // Back on the officer home does not leave at once. It shows a confirm with an Exit
                // button, and Cancel then dismisses it without leaving.
                Shows("btnlogin Button: Exit", app.Do("back"));
                Hides("btnlogin", app.Do("tap Cancel"));
            }
        }

        [Fact]
        public void Todays_complaints_list_the_new_docket_and_open_its_detail()
        {
            using (var app = new App())
            {
                app.Complained();
                // The login steps are spelled out rather than using LoggedIn, because Complained
                // has already registered the phone and LoggedIn would register again.
                app.Do("tap btnLogin", "type txtusrname zoneofficer", "type txtpassword zone@123", "tap btnEnter");
                string today = app.Do("tap todayscomplaint");
                On("ZoneComplaintTodayListActivity", today);
                Shows("10 Button: 1003", today);
                // The new docket's own row label is cut out first, so the check only fails if some
                // other view with the id 100 is still on the list.
                Hides("100", today.Replace("10 Button", ""));
                string detail = app.Do("tap 1003");
                On("DisposalLayoutActivity", detail);
                Shows("docketVal TextView: 1003", detail);
                On("ZoneComplaintTodayListActivity", app.Do("back"));
            }
        }

        [Fact]
        public void Pending_complaints_list_the_open_dockets_and_open_their_detail()
        {
            using (var app = new App())
            {
                app.LoggedIn();
                string pending = app.Do("tap pendingcomplaint");
                On("ZoneOfficerPendingComplaint", pending);
                // The open seed docket 1001 is listed, and the resolved 1002 must not be.
                Shows("10010 Button: 1001", pending);
                Assert.DoesNotContain("Button: 1002", pending);
                Shows("docketVal TextView: 1001", app.Do("tap 1001"));
                On("ZoneOfficerPendingComplaint", app.Do("back"));
            }
            var dockets = new System.Collections.Generic.List<string>();
            // Eleven open dockets, 21474836 through 21474846, each logged one day ago, replace the
            // seed's complaints for a second app.
            for (int docket = 21474836; docket < 21474847; docket++)
                dockets.Add("{\"docket\":" + docket + ",\"daysAgo\":1,\"typeId\":101,\"name\":\"Ravi\",\"houseNo\":\"1\",\"area\":\"MG Road\",\"description\":\"Pothole\",\"mobile\":\"9876543210\",\"status\":\"Incomplete\",\"actionText\":\"\"}");
            using (var app = new App("[" + string.Join(",", dockets) + "]"))
            {
                app.LoggedIn();
                string pending = app.Do("tap pendingcomplaint");
                // The trailing newline pins the label to end right after the largest docket
                // number, so it is shown whole.
                Assert.Contains("Button: 21474846\n", pending);
                Shows("docketVal TextView: 21474846", app.Do("tap 21474846"));
            }
        }

        [Fact]
        public void The_detail_shows_every_field_and_the_actions_of_an_open_complaint()
        {
            using (var app = new App())
            {
                app.LoggedIn();
                string detail = app.Do("tap pendingcomplaint", "tap 1001");
                // The detail of the open docket must show every complaint field, plus the Transfer
                // and Resolve buttons.
                foreach (string line in new[] { "docketVal TextView: 1001", "name TextView: Mr Ravi Kumar", "address TextView: 12", "mobileNoVal TextView: 9876543210",
                    "DptName TextView: Pothole on road", "complaintTypeVal TextView: Roads", "ComplaintDesc TextView: Deep pothole in front of the school gate",
                    "DistrictZone TextView: Gandhi Nagar", "statusVal TextView: Incomplete", "Addbtn Button: Transfer", "Editbtn Button: Resolve" })
                    Shows(line, detail);
                // The expected date comes from the clock at assertion time, twenty days back, in
                // day/month/year form. It is matched with Contains rather than as a whole line.
                Assert.Contains("complaintdateVal TextView: " + System.DateTime.Now.AddDays(-20).ToString("dd/MM/yyyy"), detail);
                // An open complaint shows neither a feedback suggestion nor the feedback action
                // button.
                Hides("suggestionVal", detail);
                Hides("searsearch", detail);
            }
        }

        [Fact]
        public void Resolving_with_a_photo_uploads_it_links_it_and_completes_the_complaint()
        {
            using (var app = new App())
            {
                app.LoggedIn();
                string form = app.Do("tap pendingcomplaint", "tap 1001", "tap Editbtn");
                On("zoneAddStatusActivity", form);
                app.Do("tap rbPers", "type tvPer Met at the site", "type txtdesc Pothole filled", "tap ivDimgupload");
                // Tapping the upload image opens the camera screen instead of the form.
                Assert.StartsWith("== camera ==", app.Screen);
                string preview = app.Do("camera " + App.Photo(1200, 1600));
                // A 1200x1600 photo previews at 150x200, one eighth on each side (1200/8 = 150,
                // 1600/8 = 200).
                Shows("ivDpicture ImageView: bitmap 150x200", preview);
                // Reopening the camera and cancelling must keep the photo already taken, since
                // exactly one upload is expected afterwards.
                app.Do("tap ivDimgupload", "cancel");
                string done = app.Do("tap btnAdd");
                On("ZoneOfficerSuccessActivity", done);
                Shows("tv_message TextView: Your action has been added successfully.", done);
                Assert.Equal(1, app.Requests("UploadImageHandler.ashx POST"));
                Assert.Equal(1, app.Requests("UpdateAndroidFileName FileName=Uploads/"));
                // Choosing the personal-meeting option is sent as contact type 2, with its detail
                // text and the description in the same request.
                Assert.Equal(1, app.Requests("statusescription=Pothole filled contacttypeId=2 contacttypedesc=Met at the site"));
                // Leaves the officer session and returns to the citizen menu, so the public status
                // lookup can confirm the change.
                app.Do("tap OK", "tap btnlogout", "back");
                string status = app.Status("1001");
                Shows("Statusback TextView: Complete", status);
                Shows("ActionId TextView: Pothole filled", status);
            }
        }

        [Fact]
        public void Resolving_with_reduced_options_and_a_gallery_photo_completes_the_complaint()
        {
            using (var app = new App())
            {
                // The junior account gets the reduced resolve form instead of the full one.
                app.LoggedIn("junior", "junior@123");
                string form = app.Do("tap pendingcomplaint", "tap 1001", "tap Editbtn");
                On("ZoneAddStatusLessOptionActivity", form);
                Shows("txtDockateNo TextView: 1001", form);
                Assert.StartsWith("== gallery ==", app.Do("tap imgGallrey"));
                // An 800x400 gallery picture previews at 200x100, one quarter on each side.
                Shows("image ImageView: bitmap 200x100", app.Do("gallery " + App.Photo(800, 400)));
                app.Do("tap imgbtnclick", "cancel");
                On("ZoneOfficerSuccessActivity", app.Do("type txtstatus Road relaid", "tap btn_update"));
                Assert.Equal(1, app.Requests("UpdateAndroidFileName FileName=Uploads/"));
                // With 1001 resolved, no open docket is left, so the pending list answers with a
                // toast instead of a list.
                Shows("toast: Congrats! You have resolved all complaints.", app.Do("tap OK", "tap pendingcomplaint"));
                Shows("statusVal TextView: Complete", app.Do("back", "tap disposal", "type txtdocketno 1001", "tap btnsend"));
            }
        }

        [Fact]
        public void A_transfer_is_recorded_and_the_complaint_stays_open()
        {
            using (var app = new App())
            {
                app.LoggedIn();
                string form = app.Do("tap pendingcomplaint", "tap 1001", "tap Addbtn");
                On("TransferStatusLayoutActivity", form);
                Shows("txt_DocketNo TextView: 1001", form);
                On("ZoneOfficerSuccessActivity", app.Do("type txt_description Sent to the roads department", "tap btn_submit"));
                app.Do("tap OK", "tap btnlogout", "back");
                string status = app.Status("1001");
                Shows("Statusback TextView: InComplete", status);
                Shows("ActionId TextView: Sent to the roads department", status);
            }
        }

        [Fact]
        public void The_disposal_lookup_opens_the_detail_once_the_transfer_and_the_resolve_screen()
        {
            using (var app = new App())
            {
                app.LoggedIn();
                string detail = app.Do("tap disposal", "type txtdocketno 1001", "tap btnsend");
                On("DisposalLayoutActivity", detail);
                Shows("docketVal TextView: 1001", detail);
                // A single lookup shows up as two detail requests in the log.
                Assert.Equal(2, app.Requests("GetComplaintDetailByDocketNo"));
                On("ZoneDisposalActivity", app.Do("back"));
                // The same lookup screen routes by button: the status button opens the transfer
                // form, and the disposal button opens the resolve form.
                On("TransferStatusLayoutActivity", app.Do("type txtdocketno 1001", "tap btn_status"));
                app.Do("back", "back");
                On("zoneAddStatusActivity", app.Do("type txtdocketno 1001", "tap btn_disposal"));
                app.Do("back", "back");
                // Docket 1002 is already resolved, so asking to resolve it stays on the lookup
                // with an error.
                Shows("txterrormessage TextView: *This complaint has been resolved", app.Do("type txtdocketno 1002", "tap btn_disposal"));
            }
        }

        [Fact]
        public void The_feedback_list_shows_complaints_with_feedback_in_the_range_and_their_suggestion()
        {
            using (var app = new App())
            {
                app.LoggedIn();
                string pick = app.Do("tap btnfeedback");
                On("ZoneOfficerFeedbackActivity", pick);
                // The default date range holds no feedback, so listing it gives only a toast.
                Shows("toast: No any docket available for feedbak", app.Do("tap btnRemarks"));
                app.Do("back", "tap btnfeedback", "tap imgstartdate");
                // The start-date picker opens on today's date.
                Shows("date: " + System.DateTime.Today.ToString("yyyy-MM-dd"), app.Screen);
                // A start date two days back takes in docket 1002's feedback from yesterday.
                string list = app.Do("date " + System.DateTime.Today.AddDays(-2).ToString("yyyy-MM-dd"), "tap btnRemarks");
                On("ZoneOfficerFeedbackListActivity", list);
                Assert.Contains("Button: 1002", list);
                string detail = app.Do("tap 1002");
                // The doubled backslash means the screen shows a literal backslash-n between the
                // rating and the suggestion text, not a line break.
                Shows("suggestionVal TextView: Satisfied \\nThank you, the lane is clean now", detail);
                Shows("lbl_feedbackdateVal TextView: " + System.DateTime.Today.AddDays(-1).ToString("dd/MM/yyyy"), detail);
                Shows("searsearch Button: Feedback action", detail);
                // A resolved complaint with feedback offers the feedback action in place of the
                // Resolve button.
                Hides("Editbtn", detail);
                On("ZoneOfficerFeedbackListActivity", app.Do("back"));
            }
        }

        [Fact]
        public void Answering_feedback_records_the_answer()
        {
            using (var app = new App())
            {
                app.LoggedIn();
                app.Do("tap btnfeedback", "tap imgstartdate", "date " + System.DateTime.Today.AddDays(-2).ToString("yyyy-MM-dd"), "tap btnRemarks", "tap 1002");
                On("ZoneAddFeedbackStatusActivity", app.Do("tap searsearch"));
                string done = app.Do("type txt_description Glad to help", "tap btn_submit");
                Shows("tv_message TextView: Your feedback has been added successfully.", done);
                // The feedback request must carry flag 1 and the session key that login stored in
                // GlobalField, which is read after login here.
                Assert.Equal(1, app.Requests("InsertFeedBack Flag=1 LoginApiKeyId=" + GlobalField.LoginApiKeyId + " DocketNo=1002"));
                Assert.Equal(1, app.Requests("FeedBackAction=Glad to help"));
            }
        }

        [Fact]
        public void A_changed_password_logs_in_and_the_old_one_does_not()
        {
            using (var app = new App())
            {
                app.LoggedIn();
                string done = app.Do("tap btnchangepassword", "type txtpassword new&pass", "type txtconfirmpassword new&pass", "tap btnsave");
                Shows("tv_message TextView: Your password has been updated successfully.", done);
                Assert.Equal(1, app.Requests("flag=1 (POST) password=new&pass -> 1"));
                app.Do("tap OK", "tap btnlogout", "type txtusrname zoneofficer", "type txtpassword zone@123", "tap btnEnter");
                Shows("error_message TextView: *Please Enter Valid UserName/Password", app.Screen);
                // Only the password is retyped, so the user name left in the field from the
                // refused attempt is reused.
                On("ZoneOfficerMainLayout", app.Do("type txtpassword new&pass", "tap btnEnter"));
            }
        }

        [Fact]
        public void Logout_ends_the_session_and_shows_the_login()
        {
            using (var app = new App())
            {
                app.LoggedIn();
                On("LoginActivity", app.Do("tap btnlogout"));
                // Logout must clear the session key and the designation held in GlobalField, not
                // just switch screens.
                Assert.Null(GlobalField.LoginApiKeyId);
                Assert.Null(GlobalField.Designation);
            }
        }
    }
}
