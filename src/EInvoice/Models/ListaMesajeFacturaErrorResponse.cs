using Newtonsoft.Json;

namespace eInvoice.Models
{
    /// <summary>
    /// Raspuns eroare de la cerere lista mesaje/factura
    /// </summary>
    public class ListaMesajeFacturaErrorResponse
    {
        /// <summary>
        /// Lowercase keys, unlike the "eroare" field used in the list responses.
        /// </summary>
        [JsonProperty("error")]
        public string Error { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }
    }
}
