/*
 * Checks sign-in on the admin site. Every admin page and list action sends a signed-out session to
 * the login page, and a wrong password or an empty field is refused with its message without
 * signing in. The right password redirects to the ReturnUrl given, and an action that throws shows
 * the error view with status 500.
 */
using System.Net;
using Xunit;

namespace EInvoice.Tests.Web
{
    [Collection("admin site")]
    public class SignInTests
    {
        [Fact]
        public void AdminActionsRedirectToSignInWhileSignedOut()
        {
            using (var site = new AdminSite())
            {
                // The pages and both JSON list actions are listed, so each must send a signed-out
                // session to sign-in rather than answer.
                foreach (string path in new[] { "Admin/User/UserIndex", "Admin/User/AddUser", "Admin/User/EditUser/1", "Admin/User/ProfileSetting",
                    "Admin/User/ChangePassword", "Admin/ParameterConfig/ParameterConfigIndex", "Admin/ParameterConfig/AddParameterConfig", "Admin/ParameterConfig/EditParameterConfig/1",
                    "Admin/User/GetUser", "Admin/ParameterConfig/GetParameterConfig" })
                {
                    var response = site.Get(path);
                    Assert.Equal(HttpStatusCode.Found, response.StatusCode);
                    // Location may be relative or absolute, so it is resolved against Root and
                    // only the path is compared; any return-URL query is left out by AbsolutePath.
                    Assert.Equal("/Account/Login", new System.Uri(AdminSite.Root, response.Headers.Location).AbsolutePath);
                }
            }
        }

        [Fact]
        public void WrongPasswordOrEmptyFieldIsRefused()
        {
            using (var site = new AdminSite())
            {
                var wrong = site.SignIn(AdminSite.AdminCode, "wrong");
                Assert.Equal(HttpStatusCode.OK, wrong.StatusCode);
                Assert.Contains("The user code or password is wrong", AdminSite.Text(wrong));
                Assert.Contains("Please enter Password", AdminSite.Text(site.SignIn(AdminSite.AdminCode, "")));
                // Still a redirect to sign-in, which shows that neither refused attempt set the
                // sign-in cookie.
                Assert.Equal(HttpStatusCode.Found, site.Get("Admin/User/UserIndex").StatusCode);
            }
        }

        [Fact]
        public void RightPasswordSignsInAndGoesToReturnUrl()
        {
            using (var site = new AdminSite())
            {
                // The ReturnUrl field chooses where a right sign-in goes; the page load after it
                // checks that the cookie also opens another admin page.
                var response = site.Submit("Account/Login", "Account/Login", "UserCode", AdminSite.AdminCode, "Password", AdminSite.AdminPassword,
                    "ReturnUrl", "/Admin/ParameterConfig/ParameterConfigIndex");
                Assert.Equal("/Admin/ParameterConfig/ParameterConfigIndex", response.Headers.Location.OriginalString);
                Assert.Contains("<h1>Users</h1>", site.Page("Admin/User/UserIndex"));
            }
        }

        [Fact]
        public void UnhandledActionErrorShowsTheErrorView()
        {
            using (var site = AdminSite.SignedInAdmin())
            {
                // Posts to delete with a valid token but without parameterConfigID, so that the
                // action fails and the error view is served.
                var response = site.Submit("Admin/ParameterConfig/ParameterConfigIndex", "Admin/ParameterConfig/DeleteParameterConfig");
                Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
                Assert.Contains("An error occurred while processing your request.", AdminSite.Text(response));
            }
        }
    }
}
