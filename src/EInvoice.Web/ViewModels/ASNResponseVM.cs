/*
 * Serves as both the search request and the result row for ASN responses.
 * ASNResponseRepository.GetASNResponse reads the date, search, sort and paging fields from it,
 * then returns a list of the same type with the row fields, the formatted date and the totals
 * filled in.
 */
using System;

namespace EInvoice.ViewModels
{
    public class ASNResponseVM
    {
        public string POREFR { get; set; }
        public string SLNO { get; set; }
        public string InvoiceNo { get; set; }
        public string ASNNO { get; set; }
        public string QTY { get; set; }
        public string ERROR { get; set; }
        public string Response { get; set; }
        public DateTime? InvoiceFromDate { get; set; }
        public DateTime? InvoiceToDate { get; set; }
        public bool IsSuccess { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public int? CompCode { get; set; }
        public DateTime? CreatedByDate { get; set; }
        public string CreatedDateFormated { get; set; }
        public string OrderBy { get; set; }
        public string OrderDirection { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        /// <summary>
        /// On returned rows these come from the procedure's output parameters. Ints default to 0.
        /// </summary>
        public int TotalPageCount { get; set; }
        public int TotalRecords { get; set; }
        public bool IsPagingRequired { get; set; }
        public string SearchText { get; set; }
        public string ErrorMessage { get; set; }
    }
}
