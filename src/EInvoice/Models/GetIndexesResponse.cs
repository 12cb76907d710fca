/*
 * Newtonsoft shape holding two lists, Requested and Received, of the same IndexResponse pair: an
 * InvoiceIndex and its IDDescarcare. A list stays null when its key is absent.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace eInvoice.Models
{
    public class GetIndexesResponse
    {
        [JsonProperty("Requested")]
        public List<IndexResponse> Requested { get; set; }
        
        [JsonProperty("Received")]
        public List<IndexResponse> Received { get; set; }

        public class IndexResponse
        {
            [JsonProperty("InvoiceIndex")]
            public string InvoiceIndex { get; set; }
            
            [JsonProperty("IDDescarcare")]
            public string IDDescarcare { get; set; }
        }
    }
}
