/*
 * Form and list model for parameter configuration. MVC model validation checks the three Required
 * properties and reports the given message when one is missing. The other properties carry an
 * optional SRID, notes, a creation date, sort and paging fields, and an IsSuccess and ErrorMessage
 * outcome.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace EInvoice.ViewModels
{
    public class ParameterConfigVM
    {
        public Nullable<int> SRID { get; set; }
        /// <summary>
        /// RequiredAttribute also rejects empty and whitespace-only strings, because
        /// AllowEmptyStrings is false by default.
        /// </summary>
        [Required(ErrorMessage = "Please enter Parameter Name")]
        public string ParameterName { get; set; }
        [Required(ErrorMessage = "Please enter Parameter Config")]
        public string ParameterValue { get; set; }
        [Required(ErrorMessage = "Please enter Table Name")]
        public string TableName { get; set; }
        public string ParameterID { get; set; }
        public string DetailNotes { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public string OrderBy { get; set; }
        public string OrderDirection { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int TotalPageCount { get; set; }
        public int TotalRecords { get; set; }
        public bool IsPagingRequired { get; set; }
        public string SearchText { get; set; }
        public bool IsSuccess { get; set; }
        public string ErrorMessage { get; set; }
    }
}
