// Stand-in for the WebMatrix.WebData package (not served): roles in the application's MariaDB tables
// webpages_Roles and webpages_UsersInRoles. Only the members the application calls work.
using System;
using System.Collections.Specialized;
using System.Web.Security;

namespace WebMatrix.WebData
{
    public class SimpleRoleProvider : RoleProvider
    {
        private MembershipDatabase database;

        public override string ApplicationName { get; set; }

        public override void Initialize(string name, NameValueCollection config)
        {
            database = new MembershipDatabase(config["connectionStringName"]);
            base.Initialize(name, config);
        }

        public override bool IsUserInRole(string username, string roleName)
        {
            return database.Scalar("SELECT 1 FROM webpages_UsersInRoles ur JOIN UserProfile u ON u.UserId = ur.UserId JOIN webpages_Roles r ON r.RoleId = ur.RoleId WHERE u.UserCode = @p0 AND r.RoleName = @p1",
                username, roleName) != null;
        }

        public override void AddUsersToRoles(string[] usernames, string[] roleNames)
        {
            foreach (string username in usernames)
            {
                foreach (string roleName in roleNames)
                {
                    if (database.Execute("INSERT INTO webpages_UsersInRoles (UserId, RoleId) SELECT u.UserId, r.RoleId FROM UserProfile u, webpages_Roles r WHERE u.UserCode = @p0 AND r.RoleName = @p1",
                        username, roleName) == 0)
                    {
                        throw new System.Configuration.Provider.ProviderException("No user " + username + " or role " + roleName);
                    }
                }
            }
        }

        /// <summary>
        /// Each of these throws NotSupportedException in this stub, unlike the library's
        /// SimpleRoleProvider, which carries them out against its role tables.
        /// </summary>
        public override bool RoleExists(string roleName) => throw new NotSupportedException();
        public override string[] GetRolesForUser(string username) => throw new NotSupportedException();
        public override void CreateRole(string roleName) => throw new NotSupportedException();
        public override bool DeleteRole(string roleName, bool throwOnPopulatedRole) => throw new NotSupportedException();
        public override void RemoveUsersFromRoles(string[] usernames, string[] roleNames) => throw new NotSupportedException();
        public override string[] GetUsersInRole(string roleName) => throw new NotSupportedException();
        public override string[] GetAllRoles() => throw new NotSupportedException();
        public override string[] FindUsersInRole(string roleName, string usernameToMatch) => throw new NotSupportedException();
    }
}
