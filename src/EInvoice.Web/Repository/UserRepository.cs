using EInvoice.Models;
using EInvoice.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EInvoice.Repository
{
    public class UserRepository : IUser
    {
        /// <summary>
        /// Gets the users: one by UserId, or a searched, ordered page (of one role when UserRoleId is set);
        /// every row carries the totals and the user's companies.
        /// </summary>
        public IEnumerable<UserVM> GetUser(UserVM user)
        {
            using (EInvoiceEntities dbContext = new EInvoiceEntities())
            {
                var TotalPageCount = new System.Data.Entity.Core.Objects.ObjectParameter("TotalPageCount", user.TotalPageCount);
                var TotalRecord = new System.Data.Entity.Core.Objects.ObjectParameter("TotalRecord", user.TotalRecords);
                List<UserGet_Result> rows = dbContext.UserGet(user.UserId, user.UserRoleId, user.SearchText, user.OrderBy, user.OrderDirection, user.PageNumber, user.PageSize, TotalPageCount, TotalRecord, user.IsPagingRequired).ToList();
                // A null IsActive maps to false. CompanyIds is split on commas with empty entries
                // dropped, so "1,,3" gives [1, 3] and null gives an empty list. int.Parse accepts
                // surrounding spaces, but a non-numeric entry throws FormatException.
                return rows.Select(item => new UserVM
                {
                    UserId = item.UserId,
                    UserCode = item.UserCode,
                    Email = item.Email,
                    FirstName = item.FirstName,
                    LastName = item.LastName,
                    Gender = item.Gender,
                    Location = item.Location,
                    IsActive = item.IsActive == true,
                    CreatedBy = item.CreatedBy,
                    CreatedDate = item.CreatedDate,
                    CompanyIds = (item.CompanyIds ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList(),
                    TotalPageCount = Convert.ToInt32(TotalPageCount.Value),
                    TotalRecords = Convert.ToInt32(TotalRecord.Value)
                }).ToList();
            }
        }

        /// <summary>
        /// Replaces the user's companies with the given ones.
        /// </summary>
        public void AddUserCompany(int userId, List<int> companyId)
        {
            using (EInvoiceEntities dbContext = new EInvoiceEntities())
            {
                // Existing companies are removed before any are added. A null or empty list leaves
                // the user with none. If an add throws, only the companies added before it remain.
                dbContext.UserCompanyDelete(userId);
                foreach (int company in companyId ?? new List<int>())
                {
                    dbContext.UserCompanyAdd(userId, company);
                }
            }
        }

        /// <summary>
        /// Saves the user's details, and its companies when the form sent them.
        /// </summary>
        public bool UpdateUser(UserVM user)
        {
            using (EInvoiceEntities dbContext = new EInvoiceEntities())
            {
                // This context is disposed before AddUserCompany opens its own, so the details can
                // be saved even when the company update fails.
                dbContext.UserUpdate(user.UserId, user.Email, user.FirstName, user.LastName, user.Gender, user.Location, user.LastModifiedBy, user.LastModifiedDate);
            }
            // A null CompanyIds leaves the companies unchanged, while an empty list removes them
            // all.
            if (user.CompanyIds != null)
            {
                // A null UserId converts to 0 here.
                AddUserCompany(Convert.ToInt32(user.UserId), user.CompanyIds);
            }
            return true;
        }

        /// <summary>
        /// Removes the application's data of the user; its account and profile are removed by the membership provider.
        /// </summary>
        public bool DeleteUser(UserVM user)
        {
            using (EInvoiceEntities dbContext = new EInvoiceEntities())
            {
                dbContext.UserDelete(user.UserId);
                return true;
            }
        }

        public bool ActiveDeactiveUser(UserVM user)
        {
            using (EInvoiceEntities dbContext = new EInvoiceEntities())
            {
                // True only when the procedure reports a positive count.
                return dbContext.UserActiveDeactive(user.UserId, user.IsActive) > 0;
            }
        }

        /// <summary>
        /// Throws when another user has the user code.
        /// </summary>
        public void CheckUserCodeExist(UserVM user)
        {
            using (EInvoiceEntities dbContext = new EInvoiceEntities())
            {
                // The user's own id is passed along with the code. CheckUserExist passes null
                // instead.
                if (dbContext.UserCheckUserCodeExist(user.UserCode, user.UserId) > 0)
                {
                    // Throws a plain Exception, so callers can only catch it as Exception and read
                    // its message.
                    throw new Exception("User Code " + user.UserCode + " already exists");
                }
            }
        }

        public bool CheckUserExist(string userCode)
        {
            using (EInvoiceEntities dbContext = new EInvoiceEntities())
            {
                // Returns a bool instead of throwing, and passes no user id.
                return dbContext.UserCheckUserCodeExist(userCode, null) > 0;
            }
        }

        /// <summary>
        /// Throws when another user has the e-mail address.
        /// </summary>
        public void CheckEmailExist(UserVM user)
        {
            using (EInvoiceEntities dbContext = new EInvoiceEntities())
            {
                if (dbContext.UserCheckEmailExist(user.Email, user.UserId) > 0)
                {
                    throw new Exception("Email " + user.Email + " already exists");
                }
            }
        }

        public void UpdatePassword(int userId, string password)
        {
            using (EInvoiceEntities dbContext = new EInvoiceEntities())
            {
                // The password is handed to the procedure as given. This method does not transform
                // it.
                dbContext.UserUpdatePassword(userId, password);
            }
        }

        public string GetPassword(string userCode)
        {
            using (EInvoiceEntities dbContext = new EInvoiceEntities())
            {
                return dbContext.UserGetPassword(userCode);
            }
        }
    }
}
