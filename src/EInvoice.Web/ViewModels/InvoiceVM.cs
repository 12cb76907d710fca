/*
 * Holds the invoice view models. InvoiceVM combines many t_-prefixed data fields with filter, sort
 * and paging fields, InvoiceSignedDocumentVM pairs a FileName with t_comp, t_dcno and t_dcdt, and
 * InvoiceCustomer is one code-and-name pair. The sort and paging field names in InvoiceVM match
 * those in ASNResponseVM and ParameterConfigVM.
 */
using System;
namespace EInvoice.ViewModels
{
    /// <summary>
    /// t_comp, t_dcno and t_dcdt have the same names and types as in InvoiceVM, so a file can be
    /// matched to an InvoiceVM by comparing those three. Id is a plain int and defaults to 0.
    /// </summary>
    public class InvoiceSignedDocumentVM
    {
        public int Id { get; set; }
        public int? t_comp { get; set; }
        public string t_dcno { get; set; }
        public DateTime? t_dcdt { get; set; }
        public string FileName { get; set; }
    }
    public class InvoiceVM
    {
        public string t_spco { get; set; }
        /// <summary>
        /// These counts are nullable, so null (no value) must be told apart from a count of 0.
        /// </summary>
        public int? PrintedCount { get; set; }
        public int? PrintedSignedInvoiceCount { get; set; }
        /// <summary>
        /// t_hdri is a non-nullable int, so an unset value reads as 0, not null.
        /// </summary>
        public int t_hdri { get; set; }
        public string t_ewno { get; set; }
        public string t_irnn { get; set; }
        public string t_bgst { get; set; }
        public string t_byna { get; set; }
        public string t_dcno { get; set; }
        public DateTime? t_dcdt { get; set; }
        /// <summary>
        /// This is a display string kept beside the nullable t_dcdt. Nothing here keeps the two in
        /// step, so whoever fills the model must set both.
        /// </summary>
        public string t_dcdt_formated { get; set; }
        /// <summary>
        /// These nullable filter fields work alongside SearchText. IsAll, as a bool?, has three
        /// states (null, true and false), and callers must handle each one.
        /// </summary>
        public DateTime? InvoiceFromDate { get; set; }
        public DateTime? InvoiceToDate { get; set; }
        /// <summary>
        /// This is decimal?, the same type as InvoiceCustomer.CustomerCode apart from nullability,
        /// so a chosen customer's code can be assigned here without a cast.
        /// </summary>
        public decimal? CustomerCode { get; set; }
        public string InvoicePrefix { get; set; }
        public decimal? InvoiceFromNumber { get; set; }
        public decimal? InvoiceToNumber { get; set; }
        public bool? IsAll { get; set; }
        /// <summary>
        /// These amounts are decimal?, while t_tces through t_tinv further down are double?. Mixing
        /// the two in one expression needs an explicit cast, and double cannot hold most decimal
        /// fractions exactly; 0.1, for example, is stored as a close approximation.
        /// </summary>
        public decimal? t_tavl { get; set; }
        public decimal? t_tgst { get; set; }
        public decimal? t_cgst { get; set; }
        public decimal? t_tgsv { get; set; }
        public decimal? t_cess { get; set; }
        public int? t_comp { get; set; }
        public string t_bcst { get; set; }
        public decimal? Other_Charge { get; set; }
        public string t_sgst { get; set; }
        /// <summary>
        /// PageNumber and PageSize are plain ints, so a request that never sets them sends 0 for
        /// both.
        /// </summary>
        public string OrderBy { get; set; }
        public string OrderDirection { get; set; }
        public int PageNumber { get; set; }
        public int PageSize { get; set; }
        /// <summary>
        /// These result counts stay 0 until they are set.
        /// </summary>
        public int TotalPageCount { get; set; }
        public int TotalRecords { get; set; }
        public bool IsPagingRequired { get; set; }
        public string SearchText { get; set; }
        public string t_rsta { get; set; }
        public string t_vrsn { get; set; }
        public string t_tsch { get; set; }
        public string t_rchg { get; set; }
        public string t_egst { get; set; }
        public string t_igst { get; set; }
        public string t_dcty { get; set; }
        public string t_orno { get; set; }
        public string t_scty { get; set; }
        public string t_sste { get; set; }
        public string t_sadd { get; set; }
        public string t_slna { get; set; }
        public string t_sad2 { get; set; }
        public string t_bytn { get; set; }
        public string t_spin { get; set; }
        public string t_byps { get; set; }
        public string t_byad1 { get; set; }
        public string t_byad2 { get; set; }
        public string t_bylc { get; set; }
        public string t_bypn { get; set; }
        public string t_bysc { get; set; }
        public string t_byph { get; set; }
        public string t_byem { get; set; }
        public string t_dina { get; set; }
        public string t_diad1 { get; set; }
        public string t_diad2 { get; set; }
        public string t_dilo { get; set; }
        public string t_dpin { get; set; }
        public string t_dstc { get; set; }
        public string t_gstn { get; set; }
        public string t_stln { get; set; }
        public string t_sttn { get; set; }
        public string t_shad1 { get; set; }
        public string t_shad2 { get; set; }
        public string t_sloc { get; set; }
        public string t_shpn { get; set; }
        public string t_shsc { get; set; }
        public double? t_tces { get; set; }
        public double? t_dsdo { get; set; }
        public double? t_ocdo { get; set; }
        public double? t_roam { get; set; }
        public double? t_tinv { get; set; }
        public double? t_tnvf { get; set; }
        public string t_pnam { get; set; }
        public string t_pacd { get; set; }
        public string t_modp { get; set; }
        public string t_fbrn { get; set; }
        public string t_pytr { get; set; }
        public string t_pyin { get; set; }
        public string t_ctrs { get; set; }
        public string t_ddeb { get; set; }
        public int? t_crdt { get; set; }
        public double? t_pamt { get; set; }
        public double? t_pamd { get; set; }
        public string t_inrk { get; set; }
        public DateTime? t_ipsd { get; set; }
        public DateTime? t_iped { get; set; }
        public string t_prin { get; set; }
        public DateTime? t_pidt { get; set; }
        public string t_oref { get; set; }
        public string t_radv { get; set; }
        /// <summary>
        /// t_radt, t_podt, t_acdt and t_ewdt are strings, while t_dcdt, t_pidt and t_shdt are
        /// DateTime?. Only the DateTime? fields hold a parsed value, and nothing here checks the
        /// format of the strings.
        /// </summary>
        public string t_radt { get; set; }
        public string t_tref { get; set; }
        public string t_crfn { get; set; }
        public string t_eref { get; set; }
        public string t_pref { get; set; }
        public string t_vrpo { get; set; }
        public string t_podt { get; set; }
        public string t_shno { get; set; }
        public DateTime? t_shdt { get; set; }
        public string t_port { get; set; }
        public string t_clmr { get; set; }
        public string t_frcr { get; set; }
        public string t_cncd { get; set; }
        public double? t_epdy { get; set; }
        public string t_trid { get; set; }
        public string t_trsm { get; set; }
        public int? t_trmd { get; set; }
        public string t_dist { get; set; }
        public string t_trdc { get; set; }
        public DateTime? t_trdt { get; set; }
        public string t_vhno { get; set; }
        public int? t_vhty { get; set; }
        public DateTime? t_rcdo { get; set; }
        public string t_acno { get; set; }
        public string t_acdt { get; set; }
        public string t_nici { get; set; }
        public int? t_curi { get; set; }
        public int? t_nicg { get; set; }
        public string t_ewdt { get; set; }
        public string t_ewvl { get; set; }
        public int? t_eror { get; set; }
        public string t_ercd { get; set; }
        public int? t_Refcntd { get; set; }
        public int? t_Refcntu { get; set; }
        public string t_scst { get; set; }
        /// <summary>
        /// This is non-nullable, so it reads false unless set.
        /// </summary>
        public bool IsSellanex { get; set; }
    }

    /// <summary>
    /// CustomerCode is non-nullable here and defaults to 0 when unset.
    /// </summary>
    public class InvoiceCustomer
    {
        public decimal CustomerCode { get; set; }
        public string CustomerName { get; set; }
    }
}
