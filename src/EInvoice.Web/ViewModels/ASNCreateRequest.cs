/*
 * Holds every field of an ASN creation request as a string, including quantities, prices, amounts,
 * rates and the date Inv_Dt. Any parsing, formatting or range checking of those values falls to
 * the code that fills or reads the object.
 */
namespace EInvoice.ViewModels
{
    public class ASNCreateRequest
    {
        public string PORefr { get; set; }
        public string SlNo { get; set; }
        public string Qty { get; set; }
        public string Inv_No { get; set; }
        /// <summary>
        /// Inv_Dt is a string rather than a DateTime, so it holds whatever format the caller
        /// writes.
        /// </summary>
        public string Inv_Dt { get; set; }
        public string UnitPrice { get; set; }
        public string NetUnitPrice { get; set; }
        public string TotAmt { get; set; }
        public string AssAmt { get; set; }
        public string SgstVal { get; set; }
        public string CgstVal { get; set; }
        public string IgstVal { get; set; }
        public string SGstRt { get; set; }
        public string CGstRt { get; set; }
        public string IGstRt { get; set; }
        public string TotItemVal { get; set; }
        public string ForCur { get; set; }
        public string Sup_Gstin { get; set; }
        public string VehNo { get; set; }
        public string Part_Rev { get; set; }
        public string Buy_Gstin { get; set; }
        public string Irn { get; set; }
        public string file { get; set; }
    }
}
