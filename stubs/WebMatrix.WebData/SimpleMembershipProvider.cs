// Stand-in for the WebMatrix.WebData package (not served): accounts and password hashes in the
// application's MariaDB tables UserProfile and webpages_Membership. Only the members the application calls work.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Security.Cryptography;
using System.Web.Helpers;
using System.Web.Security;

namespace WebMatrix.WebData
{
    public class SimpleMembershipProvider : MembershipProvider
    {
        internal MembershipDatabase Database { get; private set; }

        public override string ApplicationName { get; set; }

        public override void Initialize(string name, NameValueCollection config)
        {
            Database = new MembershipDatabase(config["connectionStringName"]);
            base.Initialize(name, config);
        }

        public int GetUserId(string userName)
        {
            object id = Database.Scalar("SELECT UserId FROM UserProfile WHERE UserCode = @p0", userName);
            return id == null ? -1 : Convert.ToInt32(id);
        }

        /// <summary>
        /// Adds the profile row with the given extra columns and the account; returns the confirmation token
        /// when one is asked for, else null.
        /// </summary>
        public string CreateUserAndAccount(string userName, string password, bool requireConfirmation, object values)
        {
            if (GetUserId(userName) != -1)
            {
                throw new MembershipCreateUserException(MembershipCreateStatus.DuplicateUserName);
            }
            var properties = values == null ? new System.Reflection.PropertyInfo[0] : values.GetType().GetProperties();
            string columns = string.Concat(properties.Select(p => ", " + p.Name));
            string parameters = string.Concat(properties.Select((p, i) => ", @p" + (i + 1)));
            Database.Execute("INSERT INTO UserProfile (UserCode" + columns + ") VALUES (@p0" + parameters + ")",
                new object[] { userName }.Concat(properties.Select(p => p.GetValue(values))).ToArray());

            string token = null;
            if (requireConfirmation)
            {
                byte[] bytes = new byte[16];
                using (var random = RandomNumberGenerator.Create())
                {
                    random.GetBytes(bytes);
                }
                token = UrlToken(bytes);
            }
            Database.Execute("INSERT INTO webpages_Membership (UserId, Password, ConfirmationToken, IsConfirmed, CreateDate, PasswordChangedDate) VALUES (@p0, @p1, @p2, @p3, UTC_TIMESTAMP(), UTC_TIMESTAMP())",
                GetUserId(userName), Crypto.HashPassword(password), token, !requireConfirmation);
            return token;
        }

        private static string UrlToken(byte[] bytes)
        {
            return Convert.ToBase64String(bytes).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        public override bool ValidateUser(string username, string password)
        {
            // Only the password hash is checked here; the library's SimpleMembershipProvider also
            // refuses an account whose IsConfirmed is false, so in this stub an account made with
            // requireConfirmation can sign in before it is confirmed.
            object hash = Database.Scalar("SELECT m.Password FROM webpages_Membership m JOIN UserProfile u ON u.UserId = m.UserId WHERE u.UserCode = @p0", username);
            return hash != null && password != null && Crypto.VerifyHashedPassword((string)hash, password);
        }

        public override bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            if (string.IsNullOrEmpty(newPassword) || !ValidateUser(username, oldPassword))
            {
                return false;
            }
            return Database.Execute("UPDATE webpages_Membership SET Password = @p1, PasswordChangedDate = UTC_TIMESTAMP() WHERE UserId = @p0",
                GetUserId(username), Crypto.HashPassword(newPassword)) > 0;
        }

        /// <summary>Removes the account (password) of the user; the profile row stays.</summary>
        public bool DeleteAccount(string userName)
        {
            return Database.Execute("DELETE FROM webpages_Membership WHERE UserId = @p0", GetUserId(userName)) > 0;
        }

        /// <summary>Removes the profile row; with deleteAllRelatedData also its account and roles.</summary>
        public override bool DeleteUser(string username, bool deleteAllRelatedData)
        {
            int userId = GetUserId(username);
            if (deleteAllRelatedData)
            {
                Database.Execute("DELETE FROM webpages_UsersInRoles WHERE UserId = @p0", userId);
                Database.Execute("DELETE FROM webpages_Membership WHERE UserId = @p0", userId);
            }
            return Database.Execute("DELETE FROM UserProfile WHERE UserId = @p0", userId) > 0;
        }

        public override bool EnablePasswordRetrieval => false;
        public override bool EnablePasswordReset => false;
        public override bool RequiresQuestionAndAnswer => false;
        public override int MaxInvalidPasswordAttempts => int.MaxValue;
        public override int PasswordAttemptWindow => 0;
        public override bool RequiresUniqueEmail => false;
        public override MembershipPasswordFormat PasswordFormat => MembershipPasswordFormat.Hashed;
        public override int MinRequiredPasswordLength => 0;
        public override int MinRequiredNonAlphanumericCharacters => 0;
        public override string PasswordStrengthRegularExpression => string.Empty;

        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status) => throw new NotSupportedException();
        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) => throw new NotSupportedException();
        public override string GetPassword(string username, string answer) => throw new NotSupportedException();
        public override string ResetPassword(string username, string answer) => throw new NotSupportedException();
        public override void UpdateUser(MembershipUser user) => throw new NotSupportedException();
        public override bool UnlockUser(string userName) => throw new NotSupportedException();
        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) => throw new NotSupportedException();
        public override MembershipUser GetUser(string username, bool userIsOnline) => throw new NotSupportedException();
        public override string GetUserNameByEmail(string email) => throw new NotSupportedException();
        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords) => throw new NotSupportedException();
        public override int GetNumberOfUsersOnline() => throw new NotSupportedException();
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) => throw new NotSupportedException();
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) => throw new NotSupportedException();
    }
}
