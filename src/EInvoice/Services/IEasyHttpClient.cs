/*
 * Declares an asynchronous contract with two fetches, one for invoice indexes and one for
 * invoices, and four sends that return an invoice's index, validation, final and import results.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using System.Xml.Serialization;
using eInvoice.Models;

namespace eInvoice.Services
{
    public interface IEasyHttpClient
    {
        Task<GetIndexesResponse> GetInvoiceIndexesAsync();
        Task<List<EasyInvoice>> GetInvoicesAsync();
        Task SetInvoiceFinalResponse(DownloadToEasy request);
        Task SetInvoiceIndex(InvoiceIndex invoice);
        Task SetInvoiceValidateResponse(ValidareResponse validareResponse);
        /// <summary>
        /// Takes the import result as a plain string, unlike the other setters, which take model
        /// objects.
        /// </summary>
        Task SetInvoiceImportResponse(string response);
    }
}
