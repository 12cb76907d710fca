/*
 * Integration tests for the admin site's user management, run over HTTP with the AdminSite helper
 * and checked against both responses and direct SQL reads of the database. Most tests sign in as
 * the seeded admin, create users through the AddUser form with Add, then find them again with the
 * list search in Find. Each user code comes from AdminSite.Unique, and searching on it narrows the
 * list to that test's own rows. Mailed passwords are read back from the .eml files under
 * /tmp/einvoice-web/mail, so tests can sign in as the users they create.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace EInvoice.Tests.Web
{
    /// <summary>
    /// xUnit runs tests that share a collection one at a time, so these tests do not overlap with
    /// other tests in the "admin site" collection.
    /// </summary>
    [Collection("admin site")]
    public class UserTests
    {
        const string ListPath = "Admin/User/GetUser";

        /// <summary>Adds a user with companies 101 and 103 through the AddUser form; returns its id.</summary>
        static string Add(AdminSite site, string userCode)
        {
            // The repeated "CompanyIds" key posts two values for one field, and the list later
            // reports them as [101,103].
            var response = site.Submit("Admin/User/AddUser", "Admin/User/AddUser", "UserCode", userCode, "FirstName", "Ana", "LastName", "Pop",
                "Email", userCode + "@example.com", "Gender", "Female", "Location", "Cluj", "CompanyIds", "101", "CompanyIds", "103");
            // A redirect to UserIndex is the success signal, whereas a refused form comes back
            // with 200, as in the duplicate-code test.
            Assert.Equal("/Admin/User/UserIndex", response.Headers.Location.OriginalString);
            return AdminSite.Sql("SELECT UserId FROM UserProfile WHERE UserCode = '" + userCode + "'");
        }

        /// <summary>
        /// Returns the first ten rows (start 0, length 10) matching the search text, sorted by
        /// UserCode ascending.
        /// </summary>
        static string Find(AdminSite site, string search) => site.List(ListPath, 0, 10, search, "UserCode", "asc");

        /// <summary>
        /// The regex takes the text between "Password: " and the next "&lt;br /&gt;" on the same
        /// line as this exact user code, so code "ad" does not match the mail for "adb". Single
        /// fails when no mail, or more than one mail, yields a password for the code. The match is
        /// HTML-decoded because the mail body is HTML.
        /// </summary>
        static string MailedPassword(string userCode) => WebUtility.HtmlDecode(Directory.GetFiles("/tmp/einvoice-web/mail", "*.eml").Select(File.ReadAllText)
            .Select(mail => Regex.Match(mail, "User code: " + userCode + "<br />.*Password: (.*?)<br />").Groups[1].Value).Single(password => password != ""));

        [Fact]
        public void List_HasOnlyUsersOfTheUserRolePagedAndSearched()
        {
            using (var site = AdminSite.SignedInAdmin())
            {
                string tag = AdminSite.Unique("ls");
                Add(site, tag + "a");
                Add(site, tag + "b");
                // Start 1 and length 1 ask for the second of the two tagged users in ascending
                // order, so only the "b" user appears, and recordsTotal counts both.
                string page = site.List(ListPath, 1, 1, tag, "UserCode", "asc");
                Assert.StartsWith("{\"draw\":7,\"recordsTotal\":2,", page);
                Assert.Contains("\"UserCode\":\"" + tag + "b\"", page);
                Assert.DoesNotContain(tag + "a", page);
                // "admin@" matches the seeded admin's email admin@localhost, yet zero rows come
                // back, which shows the admin account is not listed.
                Assert.Contains("\"recordsTotal\":0", Find(site, AdminSite.AdminCode + "@"));
            }
        }

        [Fact]
        public void Add_ListsTheUserWithCompaniesRoleAndMail()
        {
            using (var site = AdminSite.SignedInAdmin())
            {
                string code = AdminSite.Unique("ad");
                string id = Add(site, code);
                Assert.Contains("\"CompanyIds\":[101,103]", Find(site, code));
                Assert.Equal("User", AdminSite.Sql("SELECT r.RoleName FROM webpages_UsersInRoles ur JOIN webpages_Roles r ON r.RoleId = ur.RoleId WHERE ur.UserId = " + id));
                // The account's confirmation token must appear in the same mail as the user code.
                string token = AdminSite.Sql("SELECT ConfirmationToken FROM webpages_Membership WHERE UserId = " + id);
                Assert.Contains(Directory.GetFiles("/tmp/einvoice-web/mail", "*.eml").Select(File.ReadAllText),
                    mail => mail.Contains("User code: " + code + "<br />") && mail.Contains(token));
                string password = MailedPassword(code);
                Add(site, code + "b");
                // Two new users get different generated passwords.
                Assert.NotEqual(password, MailedPassword(code + "b"));
                // The stored Password column does not hold the mailed password as plain text.
                Assert.NotEqual(password, AdminSite.Sql("SELECT Password FROM UserProfile WHERE UserId = " + id));
                using (var user = new AdminSite())
                {
                    // A 200 means the login page was shown again and the sign-in was refused. A
                    // 302 Found means the sign-in succeeded.
                    Assert.Equal(HttpStatusCode.OK, user.SignIn(code, "123456").StatusCode);
                    Assert.Equal(HttpStatusCode.Found, user.SignIn(code, password).StatusCode);
                }
            }
        }

        [Fact]
        public void Add_UserCodeInUseIsRefusedWithAMessage()
        {
            using (var site = AdminSite.SignedInAdmin())
            {
                var response = site.Submit("Admin/User/AddUser", "Admin/User/AddUser", "UserCode", AdminSite.AdminCode, "FirstName", "A",
                    "LastName", "B", "Email", "other@example.com");
                // 200 with a message, rather than a redirect, shows the form was shown again and
                // no user was added.
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Contains("User Code admin already exists", AdminSite.Text(response));
            }
        }

        [Fact]
        public void Edit_SavesTheChangesAndTheCompanies()
        {
            using (var site = AdminSite.SignedInAdmin())
            {
                string code = AdminSite.Unique("ed");
                string id = Add(site, code);
                string form = site.Page("Admin/User/EditUser/" + id);
                // The edit form preselects the companies saved by Add.
                Assert.Contains("<option selected=\"selected\" value=\"103\">", form);

                // Posting only company 102 replaces the whole set, so the list then shows [102]
                // with 101 and 103 gone.
                var response = site.Submit("Admin/User/EditUser/" + id, "Admin/User/EditUser", "UserId", id, "UserCode", code, "FirstName", "Maria",
                    "LastName", "Pop", "Email", code + "@example.com", "CompanyIds", "102");
                Assert.Equal("/Admin/User/UserIndex", response.Headers.Location.OriginalString);
                string list = Find(site, code);
                Assert.Contains("\"FirstName\":\"Maria\"", list);
                Assert.Contains("\"CompanyIds\":[102]", list);
            }
        }

        [Fact]
        public void Profile_SavesTheSeededAdminAsItIs()
        {
            using (var site = AdminSite.SignedInAdmin())
            {
                Assert.Contains("User Code: " + AdminSite.AdminCode, site.Page("Admin/User/ProfileSetting"));

                // UserId 1 is the seeded admin, and these values are posted unchanged.
                var response = site.Submit("Admin/User/ProfileSetting", "Admin/User/ProfileSetting", "UserId", "1", "UserCode", AdminSite.AdminCode,
                    "FirstName", "Admin", "LastName", "EInvoice", "Email", "admin@localhost");
                Assert.Equal("/Admin/User/UserIndex", response.Headers.Location.OriginalString);
                // LastModifiedBy is expected to be 1, the id of the signed-in admin making the
                // change.
                Assert.Equal("admin@localhost Admin 1", AdminSite.Sql("SELECT CONCAT_WS(' ', Email, FirstName, LastModifiedBy) FROM UserProfile WHERE UserId = 1"));
            }
        }

        [Fact]
        public void ActiveDeactive_FlipsIsActive()
        {
            using (var site = AdminSite.SignedInAdmin())
            {
                string code = AdminSite.Unique("ac");
                string id = Add(site, code);
                using (var signedOut = new AdminSite())
                    Assert.Equal("false", AdminSite.Text(signedOut.Submit("Account/Login", "Admin/User/ActiveDeactiveUser", "UserId", id, "IsActive", "false")));
                // A GET is answered with 404.
                Assert.Equal(HttpStatusCode.NotFound, site.Get("Admin/User/ActiveDeactiveUser?UserId=" + id + "&IsActive=false").StatusCode);
                // A bare Post, unlike the Submit from UserIndex below, gets 500, and the next line
                // confirms the user stayed active.
                Assert.Equal(HttpStatusCode.InternalServerError, site.Post("Admin/User/ActiveDeactiveUser", "UserId", id, "IsActive", "false").StatusCode);
                Assert.Contains("\"IsActive\":true", Find(site, code));
                Assert.Equal("true", AdminSite.Text(site.Submit("Admin/User/UserIndex", "Admin/User/ActiveDeactiveUser", "UserId", id, "IsActive", "false")));
                Assert.Contains("\"IsActive\":false", Find(site, code));
                // Posting IsActive true switches the user back on.
                site.Submit("Admin/User/UserIndex", "Admin/User/ActiveDeactiveUser", "UserId", id, "IsActive", "true");
                Assert.Contains("\"IsActive\":true", Find(site, code));
            }
        }

        [Fact]
        public void Delete_RemovesTheUserItsAccountAndRole()
        {
            using (var site = AdminSite.SignedInAdmin())
            {
                string code = AdminSite.Unique("dl");
                string id = Add(site, code);
                using (var signedOut = new AdminSite())
                    Assert.Equal("false", AdminSite.Text(signedOut.Submit("Account/Login", "Admin/User/DeleteUser", "userID", id)));
                Assert.Equal(HttpStatusCode.NotFound, site.Get("Admin/User/DeleteUser?userID=" + id).StatusCode);
                Assert.Equal(HttpStatusCode.InternalServerError, site.Post("Admin/User/DeleteUser", "userID", id).StatusCode);
                Assert.Contains("\"UserCode\":\"" + code + "\"", Find(site, code));
                Assert.Equal("true", AdminSite.Text(site.Submit("Admin/User/UserIndex", "Admin/User/DeleteUser", "userID", id)));
                Assert.Contains("\"recordsTotal\":0", Find(site, code));
                // Adds up the rows for this id in the profile, membership, role and company
                // tables, so 0 means each of the four was cleared.
                Assert.Equal("0", AdminSite.Sql("SELECT (SELECT COUNT(*) FROM UserProfile WHERE UserId = " + id + ") + (SELECT COUNT(*) FROM webpages_Membership WHERE UserId = " + id
                    + ") + (SELECT COUNT(*) FROM webpages_UsersInRoles WHERE UserId = " + id + ") + (SELECT COUNT(*) FROM UserCompany WHERE UserId = " + id + ")"));
            }
        }

        [Fact]
        public void ChangePassword_WrongOldIsRefusedRightOneChangesIt()
        {
            using (var admin = AdminSite.SignedInAdmin())
            using (var site = new AdminSite())
            {
                string code = AdminSite.Unique("pw");
                string id = Add(admin, code);
                string password = MailedPassword(code);
                site.SignIn(code, password);
                Assert.Contains("<h1>Change password</h1>", site.Page("Admin/User/ChangePassword"));
                // A wrong old password returns "false", and the password stays unchanged.
                Assert.Equal("false", AdminSite.Text(site.Post("Admin/User/ChangePassword", "OldPassword", "nope", "NewPassword", "Secret#1")));
                Assert.Equal("true", AdminSite.Text(site.Post("Admin/User/ChangePassword", "OldPassword", password, "NewPassword", "Secret#1")));
                // The new password is not stored as plain text.
                Assert.NotEqual("Secret#1", AdminSite.Sql("SELECT Password FROM UserProfile WHERE UserId = " + id));

                using (var again = new AdminSite())
                {
                    // After the change, the old password is refused with 200 and the new one signs
                    // in with 302.
                    Assert.Equal(HttpStatusCode.OK, again.SignIn(code, password).StatusCode);
                    Assert.Equal(HttpStatusCode.Found, again.SignIn(code, "Secret#1").StatusCode);
                }
            }
        }
    }
}
