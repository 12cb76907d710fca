/*
 * Newtonsoft shape for one invoice: header fields, supplier and customer details, totals and a
 * list of line items. Most values are strings taken as sent, while amounts are decimals. Some JSON
 * keys differ from the C# property names, so callers must use the JSON names when building input.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace eInvoice.Models
{
    public class EasyInvoice
    {
        [JsonProperty("RequestID")] 
        public string RequestID { get; set; }
        
        [JsonProperty("InvoiceTokenCui")]
        public string InvoiceTokenCui { get; set; }
        
        [JsonProperty("InvoiceSerie")]
        public string InvoiceSerie { get; set; }

        [JsonProperty("InvoiceNo")]
        public string InvoiceNo { get; set; }

        [JsonProperty("InvoiceComment")]
        public string InvoiceComment { get; set; }

        /// <summary>
        /// IssueDate and DueDate stay strings, so no date format is checked or converted here.
        /// </summary>
        [JsonProperty("IssueDate")]
        public string IssueDate { get; set; }

        [JsonProperty("InvoiceType")]
        public string InvoiceType { get; set; }

        [JsonProperty("InvoiceCurrency")]
        public string InvoiceCurrency { get; set; }

        [JsonProperty("DueDate")]
        public string DueDate { get; set; }

        /// <summary>
        /// Both totals are non-nullable decimals. A missing key leaves 0, while an explicit JSON
        /// null makes Newtonsoft throw instead of deserializing.
        /// </summary>
        [JsonProperty("TotalAmmount")]
        public decimal TotalAmmount { get; set; }

        [JsonProperty("VatAmmount")]
        public decimal VatAmmount { get; set; }

        /// <summary>
        /// Both VAT flags start at 1. JSON that omits the key keeps 1, and only an explicit value
        /// such as 0 changes it.
        /// </summary>
        [JsonProperty("SupplierPaysVAT")]
        public int SupplierPaysVAT { get; set; } = 1;

        [JsonProperty("CustomerPaysVAT")]
        public int CustomerPaysVAT { get; set; } = 1;

        [JsonProperty("SupplierCompanyID")]
        public string SupplierCompanyID { get; set; }

        [JsonProperty("SupplierName")]
        public string SupplierName { get; set; }

        [JsonProperty("SupplierRegCom")]
        public string SupplierRegCom { get; set; }

        /// <summary>
        /// Up to three independent bank name and account pairs: the unsuffixed pair, then suffixes
        /// 2 and 3. Any of them may be left null.
        /// </summary>
        [JsonProperty("SupplierBankName")]
        public string SupplierBankName { get; set; }

        [JsonProperty("SupplierBankAccount")]
        public string SupplierBankAccount { get; set; }

        [JsonProperty("SupplierBankName2")]
        public string SupplierBankName2 { get; set; }

        [JsonProperty("SupplierBankAccount2")]
        public string SupplierBankAccount2 { get; set; }

        [JsonProperty("SupplierBankName3")]
        public string SupplierBankName3 { get; set; }

        [JsonProperty("SupplierBankAccount3")]
        public string SupplierBankAccount3 { get; set; }

        [JsonProperty("SupplierCapital")]
        public string SupplierCapital { get; set; }

        /// <summary>
        /// The JSON keys are shorter than the property names: "SupplierAddress" fills
        /// SupplierAddressStreetName, "SupplierCity" fills SupplierAddressCityName,
        /// "SupplierCountry" fills SupplierAddressCountryCode and "SupplierDistrictCode" fills
        /// SupplierAddressCountrySubentityCode.
        /// </summary>
        [JsonProperty("SupplierAddress")]
        public string SupplierAddressStreetName { get; set; }

        [JsonProperty("SupplierCity")]
        public string SupplierAddressCityName { get; set; }

        [JsonProperty("SupplierCountry")]
        public string SupplierAddressCountryCode { get; set; }

        [JsonProperty("SupplierDistrictCode")]
        public string SupplierAddressCountrySubentityCode { get; set; }

        [JsonProperty("CustomerCompanyID")]
        public string CustomerCompanyID { get; set; }

        [JsonProperty("CustomerName")]
        public string CustomerName { get; set; }

        [JsonProperty("CustomerRegCom")]
        public string CustomerRegCom { get; set; }

        [JsonProperty("CustomerBankName")]
        public string CustomerBankName { get; set; }

        [JsonProperty("CustomerBankAccount")]
        public string CustomerBankAccount { get; set; }

        /// <summary>
        /// The customer address uses the same short-key mapping as the supplier address, for
        /// example "CustomerCity" fills CustomerAddressCityName.
        /// </summary>
        [JsonProperty("CustomerAddress")]
        public string CustomerAddressStreetName { get; set; }

        [JsonProperty("CustomerCity")]
        public string CustomerAddressCityName { get; set; }

        [JsonProperty("CustomerCountry")]
        public string CustomerAddressCountryCode { get; set; }

        [JsonProperty("CustomerDistrictCode")]
        public string CustomerAddressCountrySubentityCode { get; set; }

        [JsonProperty("CustomerContactPerson")]
        public string CustomerContactPerson { get; set; }

        [JsonProperty("CustomerPhone")]
        public string CustomerPhone { get; set; }

        [JsonProperty("CustomerEmail")]
        public string CustomerEmail { get; set; }

        [JsonProperty("OrderReference")]
        public string OrderReference { get; set; }

        [JsonProperty("ProjectReference")]
        public string ProjectReference { get; set; }

        [JsonProperty("InvoiceNote")]
        public string InvoiceNote { get; set; }

        /// <summary>
        /// The list is null when the key is absent and empty when the JSON sends [], so callers
        /// should check for both.
        /// </summary>
        [JsonProperty("InvoiceDetails")]
        public List<InvoiceDetail> InvoiceDetails { get; set; }

        /// <summary>
        /// One invoice line. Every amount is stored exactly as sent, and nothing here checks that
        /// net, VAT and total values agree with quantity times price.
        /// </summary>
        public class InvoiceDetail
        {
            [JsonProperty("ItemCode")]
            public string ItemCode { get; set; }

            [JsonProperty("ItemName")]
            public string ItemName { get; set; }

            [JsonProperty("ItemDescription")]
            public string ItemDescription { get; set; }

            [JsonProperty("ItemUm")]
            public string ItemUm { get; set; }

            [JsonProperty("ItemQuantity")]
            public decimal ItemQuantity { get; set; }

            [JsonProperty("ItemPrice")]
            public decimal ItemPrice { get; set; }

            [JsonProperty("ItemTvaValue")]
            public decimal ItemTvaValue { get; set; }

            [JsonProperty("ItemPriceNet")]
            public decimal ItemPriceNet { get; set; }

            [JsonProperty("ItemNetValue")]
            public decimal ItemNetValue { get; set; }

            [JsonProperty("ItemTotalValue")]
            public decimal ItemTotalValue { get; set; }

            [JsonProperty("TVAPercent")]
            public decimal TVAPercent { get; set; }

            [JsonProperty("TVACategory")]
            public string TVACategory { get; set; }
        }
    }
}
