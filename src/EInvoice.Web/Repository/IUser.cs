/*
 * Declares internal user account operations: lookup, editing, company links, existence checks and
 * passwords. CheckUserExist takes only a user code and returns a bool, while the other two checks
 * return nothing.
 */
using EInvoice.ViewModels;
using System.Collections.Generic;

namespace EInvoice.Repository
{
    interface IUser
    {
        IEnumerable<UserVM> GetUser(UserVM user);
        void AddUserCompany(int userId,List<int> companyId);
        bool UpdateUser(UserVM user);
        bool DeleteUser(UserVM user);
        bool ActiveDeactiveUser(UserVM user);
        void CheckUserCodeExist(UserVM user);
        bool CheckUserExist(string userCode);
        void CheckEmailExist(UserVM user);
        void UpdatePassword(int userId,string password);
        string GetPassword(string userCode);
    }
}
