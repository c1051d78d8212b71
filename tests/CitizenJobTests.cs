/*
 * Drives the citizen's side of the app end to end through an in-process App harness: each test
 * starts a fresh App, types and taps through screens by their text commands, and checks the
 * rendered screen text with On, Shows and Hides. Some tests also check the count that app.Requests
 * returns for a request text. Registered and Complained put the app in a known starting state, and
 * Status opens the status screen for a docket. The final test runs the device as a separate dotnet
 * process, pointed at the harness's port and certificate.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;
using static calrenex.Tests.ScreenAssert;

namespace calrenex.Tests
{
    /// <summary>The citizen's jobs, each from the screen it opens from.</summary>
    public class CitizenJobTests
    {
        [Fact]
        public void Start_sends_an_unknown_phone_to_registration_and_a_known_one_to_the_menu()
        {
            // A new App per test keeps each test's requests and screens apart, and the using block
            // disposes it at the end.
            using (var app = new App())
            {
                On("DefaultActivity", app.Screen);
                Shows("NagarNigamName TextView: Northbridge City Council", app.Screen);
                // Registering first means the next Restart finds the phone known and opens the
                // menu instead of registration.
                app.Registered();
                string menu = app.Restart();
                On("MainActivity", menu);
                Shows("TvNagarNigamName TextView: Northbridge City Council", menu);
                foreach (string button in new[] { "Complaint Button: Complaint", "Status Button: Status", "Feedback Button: Feedback", "btnLogin Button: Login", "Contactus Button: Contact us" })
                    Shows(button, menu);
                Shows("tvfootermessage TextView: ©2015 All Rights Reserved", menu);
                // With the server down, Restart still lands on the menu, but each call that fails
                // shows a network toast.
                app.ServerDown();
                string offline = app.Restart();
                On("MainActivity", offline);
                // Split yields one more piece than there are matches, so two toasts give three
                // pieces and 3 - 1 = 2.
                Assert.Equal(2, offline.Split("toast: Error in network connection").Length - 1);
                Shows("btnlogin Button: Exit", app.Do("back"));
            }
        }

        [Fact]
        public void Registering_the_phone_stores_its_mobile_and_opens_the_menu()
        {
            using (var app = new App())
            {
                On("MainActivity", app.Registered());
                // The registration request carries both the harness device id and the typed
                // mobile, and the test expects exactly one.
                Assert.Equal(1, app.Requests("InsertMacIdAndMobile MacId=" + App.DeviceId + " Mobile=9876543210"));
                // GlobalField.Mobileno is shared state that later screens read, such as the
                // prefilled mobile on the complaint form.
                Assert.Equal("9876543210", GlobalField.Mobileno);
            }
        }

        [Fact]
        public void Back_on_registration_asks_before_leaving_and_No_stays()
        {
            using (var app = new App())
            {
                string asked = app.Do("back");
                Shows("title: Would you like to Exit From App", asked);
                Shows("button: Yes", asked);
                string stayed = app.Do("tap No");
                On("DefaultActivity", stayed);
                // Tapping No dismisses the dialog and stays on registration, so no dialog marker
                // remains in the screen text.
                Assert.DoesNotContain("-- dialog --", stayed);
            }
        }

        [Fact]
        public void Browsing_shows_the_categories_then_one_category_with_its_complaints()
        {
            using (var app = new App())
            {
                app.Registered();
                string categories = app.Do("tap Complaint");
                On("ComplaintNature", categories);
                Shows("1 Button: Roads", categories);
                Shows("2 Button: Water Supply", categories);
                Shows("3 Button: Sanitation", categories);
                string water = app.Do("tap Water Supply");
                On("ComplaintActivity", water);
                Shows("tvcomptitle TextView:  Water Supply", water);
                Shows("201 TextView: No water supply", water);
                Shows("202 TextView: Leaking pipe", water);
            }
        }

        [Fact]
        public void Logging_a_complaint_gives_its_docket_and_stores_it()
        {
            using (var app = new App())
            {
                app.Registered();
                // Do takes several steps in order and returns the screen after the last one.
                string form = app.Do("tap Complaint", "tap Sanitation", "tap Blocked drain");
                On("UserNamualEntry", form);
                Shows("cmpName1 TextView: Sanitation", form);
                Shows("txt_cmpname TextView: Blocked drain", form);
                // The mobile field is prefilled with the registered number, so the complaint goes
                // out under it unless the citizen edits it.
                Shows("edittxt_mobile EditText: 9876543210", form);
                string done = app.Do("select spinner_title Mrs", "type edittxt_Name Asha Rao", "type edittxt_HouseNo 7", "type edittxt_area Lake View", "tap btn_submit");
                On("SuccessActivity", done);
                Shows("txtdocket TextView: Your complaint has been registered in PGRS with docket no-1003", done);
                // The spinner's title is joined to the typed name with a space. The complaint sent
                // for the chosen entry has id 302.
                Assert.Equal(1, app.Requests("Insertcomplaint ComplaintId=302 Name=Mrs Asha Rao HouseNo=7 Address=Lake View Description=Blocked drain MobileNo=9876543210"));
                On("MainActivity", app.Do("tap btndone"));
                // A newly logged docket reads as InComplete on the status screen.
                Shows("Statusback TextView: InComplete", app.Status("1003"));
            }
        }

        [Fact]
        public void Another_mobile_is_registered_on_save_and_refused_on_no()
        {
            using (var app = new App())
            {
                app.Registered();
                // Typing a mobile other than the registered one makes submit ask whether to
                // register that number first.
                app.Do("tap Complaint", "tap Roads", "tap Broken footpath", "type edittxt_Name Ravi", "type edittxt_HouseNo 3", "type edittxt_area Hill Road", "type edittxt_mobile 9000000001", "tap btn_submit");
                Shows("Title TextView: Mobile Registration", app.Screen);
                Shows("txt_msg TextView: Want to registered this mobile no. for this App?", app.Screen);
                string refused = app.Do("tap btn_no");
                On("UserNamualEntry", refused);
                Assert.DoesNotContain("-- dialog --", refused);
                Shows("txt_error_msg TextView: *Your complaint log can not register with this mobile no.", refused);
                // Refusing sends no complaint at all.
                Assert.Equal(0, app.Requests("Insertcomplaint"));
                // Submitting again brings the dialog back; saving registers the new number and
                // then logs the complaint.
                string logged = app.Do("tap btn_submit", "tap btn_save");
                On("SuccessActivity", logged);
                Assert.Contains("docket no-1003", logged);
                Assert.Equal(1, app.Requests("InsertMacIdAndMobile MacId=" + App.DeviceId + " Mobile=9000000001"));
                // Only the complaint request has a MobileNo= field, so this count of 1 is the
                // complaint, not the registration.
                Assert.Equal(1, app.Requests("MobileNo=9000000001"));
            }
        }

        [Fact]
        public void Status_shows_the_status_and_action_and_offers_feedback_only_on_an_own_open_complaint()
        {
            using (var app = new App())
            {
                app.Complained();
                // Docket 1002 is closed and was not logged from this phone, so it shows the action
                // taken and the Search button but no Feedback button.
                string other = app.Status("1002");
                Shows("Statusback TextView: Complete", other);
                Shows("ActionId TextView: Garbage cleared and the lane cleaned", other);
                Hides("searsearch", other);
                Shows("newsearch Button: Search", other);
                // The citizen's own open docket 1003 swaps the buttons: Feedback appears, Search
                // and the action text are hidden.
                string own = app.Do("type dockect_No 1003", "tap newsearch");
                Shows("Statusback TextView: InComplete", own);
                Hides("ActionId", own);
                Shows("searsearch Button: Feedback", own);
                Hides("newsearch", own);
            }
        }

        [Fact]
        public void Feedback_is_stored_and_leads_back_to_the_menu()
        {
            using (var app = new App())
            {
                app.Complained();
                app.Status("1003");
                string form = app.Do("tap searsearch");
                On("FeedBackActivity", form);
                // The feedback text includes an ampersand, and the request is expected to carry it
                // unchanged.
                string done = app.Do("tap Not Satisfied", "type txtfeedbck Still open & deep", "tap cmdfeedback");
                On("FeedBacksuccessActivity", done);
                Assert.Equal(1, app.Requests("InsertFeedback DocketNo=1003 Feedback=Still open & deep"));
                Assert.Equal(1, app.Requests("FeedBackStatus=0"));
                On("MainActivity", app.Do("tap btndone"));
                // Once feedback is stored, the same open docket no longer offers Feedback.
                Hides("searsearch", app.Status("1003"));
            }
        }

        [Fact]
        public void The_contact_form_stores_the_message_and_returns_a_citizen_to_the_menu()
        {
            using (var app = new App())
            {
                app.Registered();
                // Tapping the footer message opens the contact form.
                On("PublicContactActivity", app.Do("tap tvfootermessage"));
                string sent = app.Do("type txtname Asha", "type txtaddress 7 Lake View", "type txtemail asha@example.org", "type txtdesc Street lights off", "tap btnsave");
                On("MainActivity", sent);
                Shows("toast: *Your information have been added successfully.", sent);
                // The form has no mobile field, so the request's Mobile is the registered number.
                Assert.Equal(1, app.Requests("InsertPublicContact Name=Asha Address=7 Lake View Mobile=9876543210 Email=asha@example.org Description=Street lights off"));
            }
        }

        [Fact]
        public void Contact_us_opens_the_browser_and_back_returns()
        {
            using (var app = new App())
            {
                app.Registered();
                Assert.StartsWith("== browser: http://contact.example ==", app.Do("tap Contactus"));
                string menu = app.Do("back");
                On("MainActivity", menu);
                // Back from the browser must leave no progress indicator on the menu.
                Assert.DoesNotContain("progress:", menu);
            }
        }

        /// <summary>The exit button ends the process, so the device runs as a child process here.</summary>
        [Fact]
        public void Back_on_the_menu_asks_and_exit_ends_the_app()
        {
            // The App still supplies the proxy port and the certificate the child process connects
            // through.
            using (var app = new App())
            {
                string dir = AppContext.BaseDirectory;
                var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
                start.ArgumentList.Add(Path.Combine(dir, "device.dll"));
                start.ArgumentList.Add(Path.Combine(dir, "calrenex.dll"));
                // Both spellings of the proxy variable are set, and the no_proxy ones are removed
                // below, so the child routes its HTTPS calls through the harness port.
                start.Environment["https_proxy"] = start.Environment["HTTPS_PROXY"] = "http://127.0.0.1:" + app.Port;
                // The certificate goes in a fresh temporary directory as a PEM file, and its path
                // is passed in DEVICE_CA.
                string authority = Path.Combine(Directory.CreateTempSubdirectory().FullName, "ca.pem");
                File.WriteAllText(authority, app.Certificate.ExportCertificatePem());
                start.Environment["DEVICE_CA"] = authority;
                start.Environment["DEVICE_ID"] = App.DeviceId;
                start.Environment.Remove("no_proxy");
                start.Environment.Remove("NO_PROXY");
                using (Process device = Process.Start(start))
                {
                    // The script registers the phone, opens the exit dialog with back and cancels
                    // it, then opens the dialog again and taps Exit. Each command ends with a
                    // newline.
                    device.StandardInput.Write("type txtMobile 9876543210\ntap save\nback\ntap Cancel\nback\ntap Exit\n");
                    // Reading all output before waiting keeps the child from blocking on a full
                    // output pipe, which would stop it from ever exiting.
                    string output = device.StandardOutput.ReadToEnd();
                    // The wait is bounded to 60 seconds, so a child that never exits fails the
                    // test instead of hanging it.
                    Assert.True(device.WaitForExit(60000));
                    // The dialog's buttons followed directly by a MainActivity screen show that
                    // Cancel returned to the menu.
                    Assert.Contains("btncancel Button: Cancel\nbtnlogin Button: Exit\n== MainActivity", output);
                    // The output must end with the app-closed marker right after the second
                    // dialog, with no screen after Exit.
                    Assert.EndsWith("btnlogin Button: Exit\n== app closed ==\n", output);
                }
            }
        }
    }
}
