/*
 * Plain result container with no serializer attributes: an error list, the invoice text and XML,
 * Index, RequestID and two nullable int codes.
 */
using System.Collections.Generic;

namespace eInvoice.Models
{
    public class DownloadToEasy
    {
        public List<string> Errors { get; set; }
        public string Invoice { get; set; }
        public string InvoiceXML { get; set; }
        public string Index { get; set; }
        public string RequestID { get; set; }
        public int? InvoiceType { get; set; }
        public int? EasyStatus { get; set; }
    }
}
