/*
 * Enums giving fixed numeric values to invoice types and modules.
 */
namespace EInvoice.Models
{
    public enum InvoiceTypeEnum
    {
        INV = 1, CRN = 2, DBN = 3
    }

    public enum ModuleEnum
    {
        Lx = 1,
        KD = 2 ,
        SIE = 3,
        SSPS = 4
    }
}
