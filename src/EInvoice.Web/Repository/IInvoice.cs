/*
 * Declares the invoice data operations as an internal contract, so only code in this assembly can
 * use or implement it. Many per-invoice members take the same invoice number, invoice date and
 * company code. Every member that returns an IEnumerable takes a view model of the same type it
 * returns. The interface holds no state, so any needed order between calls, such as setting a file
 * name before reading it, depends on the implementation.
 */
using EInvoice.Models;
using EInvoice.ViewModels;
using System;
using System.Collections.Generic;

namespace EInvoice.Repository
{
    interface IInvoice
    {
        bool IsSellanexInvoice(string invoiceNum, DateTime invoiceDate, int companyCode);
        bool DeleteDigitalSignature(DigitalSignatureVM invoice);
        IEnumerable<InvoiceVM> GetInvoiceIRNGenerated(InvoiceVM user);
        IEnumerable<InvoiceVM> GetNonEwayBill(InvoiceVM user);
        IEnumerable<DigitalSignatureVM> GetDigitalSignature(DigitalSignatureVM invoice);
        IEnumerable<InvoiceVM> GetInvoiceIRNNotGenerated(InvoiceVM user);
        IEnumerable<InvoiceVM> GetInvoiceReprint(InvoiceVM user);
        IEnumerable<InvoiceVM> GetInvoiceReport(InvoiceVM invoice);
        IEnumerable<InvoiceVM> GetInvoiceSigned(InvoiceVM user);
        IEnumerable<InvoiceVM> GetInvoiceSignedReprint(InvoiceVM user);
        IEnumerable<ErrorDetailVM> GetErrorDetail(ErrorDetailVM errorDetail);
        string GenerateEwayBillPrint(string invoiceNum, string htmlContent);
        void SetFileName(string fileName, string invoiceNum, DateTime invoiceDate, int companyCode);
        string GetFileName(string invoiceNum, DateTime invoiceDate, int companyCode);
        /// <summary>
        /// Returns both models as one pair, and their types match the two parameters
        /// UpdateASNDetails takes, so a caller can read them, change them and pass them back.
        /// </summary>
        Tuple<tcisli951110, tcisli952110> GetASNDetails(string invoiceNum, DateTime invoiceDate, int companyCode);
        void UpdateASNDetails(tcisli951110 model1, tcisli952110 model2);
        /// <summary>
        /// countType defaults to 0, so callers may leave it out.
        /// </summary>
        string GenerateHTML(string invoiceNum, DateTime invoiceDate, int companyCode, string htmlContent, int countType = 0);
        bool IsNeededEngine(string invoiceNum);
        List<InvoiceCustomer> GetInvoiceCustomer();
        List<InvoicePrefix> GetInvoicePrefix();
        void GenerateEwayBill(GenerateEwayBillRequest model);
        List<CompanyMasterVM> GetCompanyData(string userCode = null);
        string GetHeaderEmail(string invoiceNum);
        string GenerateASN(string asnRequest, string invoiceNum, string invoiceDate, int companyCode);
        string GetASNGenerateRequestDate(string invoiceNum, DateTime invoiceDate, int companyCode, byte[] bytes);
    }
}
