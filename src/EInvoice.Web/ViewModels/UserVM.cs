using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace EInvoice.ViewModels
{
    /// <summary>
    /// A user of the admin application with its companies, and the list query's inputs and totals.
    /// </summary>
    public class UserVM
    {
        /// <summary>
        /// Nullable. UserRepository.UpdateUser converts a null value to 0 before the company
        /// update.
        /// </summary>
        public int? UserId { get; set; }
        [Required(ErrorMessage = "Please enter User Code")]
        public string UserCode { get; set; }
        [Required(ErrorMessage = "Please enter Email")]
        public string Email { get; set; }
        [Required(ErrorMessage = "Please enter First Name")]
        public string FirstName { get; set; }
        [Required(ErrorMessage = "Please enter Last Name")]
        public string LastName { get; set; }
        public string Gender { get; set; }
        public string Location { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// In UserRepository.UpdateUser, null leaves the companies unchanged and an empty list
        /// removes them all.
        /// </summary>
        public List<int> CompanyIds { get; set; }
        public int? CreatedBy { get; set; }
        public DateTime? CreatedDate { get; set; }
        public int? LastModifiedBy { get; set; }
        public DateTime? LastModifiedDate { get; set; }
        /// <summary>
        /// Not nullable, so 0 goes to the procedure when no role is chosen.
        /// </summary>
        public int UserRoleId { get; set; }
        public string OrderBy { get; set; }
        public string OrderDirection { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int TotalPageCount { get; set; }
        public int TotalRecords { get; set; }
        public bool IsPagingRequired { get; set; }
        public string SearchText { get; set; }
        public string ErrorMessage { get; set; }
    }

    /// <summary>
    /// Required rejects null, empty and whitespace-only values. No length or match rule is applied
    /// here.
    /// </summary>
    public class ChangePasswordUser
    {
        [Required(ErrorMessage = "Please enter Old Password")]
        public string OldPassword { get; set; }
        [Required(ErrorMessage = "Please enter New Password")]
        public string NewPassword { get; set; }
    }
}
