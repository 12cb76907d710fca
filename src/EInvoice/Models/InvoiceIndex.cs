/*
 * Flat record pairing a RequestID with a response date, execution and HTTP status, IndexIncarcare
 * and error text.
 */
namespace eInvoice.Models
{
    public class InvoiceIndex
    {
        public string RequestID { get; set; }
        public string DateResponse { get; set; }
        public int ExecutionStatus { get; set; }
        public string IndexIncarcare { get; set; }
        public string Error { get; set; }
        public int HttpStatus { get; set; }
    }
}
