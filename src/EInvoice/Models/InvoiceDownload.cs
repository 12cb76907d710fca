/*
 * Carries an Errors list, the Invoice text and its Index.
 */
using System.Collections.Generic;

namespace eInvoice.Models
{
    public class InvoiceDownload
    {
        public List<string> Errors { get; set; }

        public string Invoice { get; set; }

        public string Index { get; set; }

    }
}
