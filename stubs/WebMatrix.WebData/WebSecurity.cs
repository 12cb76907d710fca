// Stand-in for the WebMatrix.WebData package (not served): the WebSecurity calls the admin application makes,
// handed to the configured SimpleMembershipProvider, with forms authentication for the sign-in.
using System.Web;
using System.Web.Security;

namespace WebMatrix.WebData
{
    public static class WebSecurity
    {
        private static SimpleMembershipProvider Provider => (SimpleMembershipProvider)Membership.Provider;

        public static int CurrentUserId => GetUserId(HttpContext.Current.User.Identity.Name);

        public static int GetUserId(string userName) => Provider.GetUserId(userName);

        public static string CreateUserAndAccount(string userName, string password, object propertyValues = null, bool requireConfirmationToken = false)
        {
            return Provider.CreateUserAndAccount(userName, password, requireConfirmationToken, propertyValues);
        }

        public static bool ChangePassword(string userName, string currentPassword, string newPassword)
        {
            return Provider.ChangePassword(userName, currentPassword, newPassword);
        }

        /// <summary>Checks the password and, when it is right, sets the forms authentication cookie.</summary>
        public static bool Login(string userName, string password, bool persistCookie = false)
        {
            if (!Provider.ValidateUser(userName, password))
            {
                return false;
            }
            FormsAuthentication.SetAuthCookie(userName, persistCookie);
            return true;
        }
    }
}
