/*
 * Declares two enums: the NEPRELUCRAT/PRELUCRAT status and InvoiceTypeEnum, which tells requested
 * invoices from received ones.
 */
namespace eInvoice.Models
{
    public enum EasyStatusEnum
    {
        NEPRELUCRAT,
        PRELUCRAT
    }

    public enum InvoiceTypeEnum
    {
        REQUESTED,
        RECEIVED
    }
}
