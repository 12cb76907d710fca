/*
 * Carries a single message string for a bad-request reply.
 */
namespace EInvoice.ViewModels
{
    public class BadRequestResponseVM
    {
        public string Message { get; set; }
    }
}
