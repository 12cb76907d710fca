using System;

namespace EInvoice.ViewModels
{
    /// <summary>
    /// A company with the list query's inputs and totals.
    /// </summary>
    public class CompanyMasterVM
    {
        public int Company { get; set; }
        public string Description { get; set; }
        public DateTime? CreatedDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public string OrderBy { get; set; }
        public string OrderDirection { get; set; }
        /// <summary>
        /// PageNumber, PageSize, OrderBy, OrderDirection and SearchText are inputs. TotalPageCount
        /// and TotalRecords come back from the procedure on every row.
        /// </summary>
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        public int TotalPageCount { get; set; }
        public int TotalRecords { get; set; }
        public bool IsPagingRequired { get; set; }
        public string SearchText { get; set; }
    }
}
