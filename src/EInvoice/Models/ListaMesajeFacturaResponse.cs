/*
 * Newtonsoft shape for an unpaged reply. It holds the mesaje list plus the serial, cui, titlu and
 * eroare strings, and absent keys stay null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace eInvoice.Models
{
    public class ListaMesajeFacturaResponse
    {
        [JsonProperty("mesaje")]
        public List<MesajeProp> Mesaje { get; set; }

        [JsonProperty("serial")]
        public string Serial { get; set; }

        [JsonProperty("cui")]
        public string Cui { get; set; }

        [JsonProperty("titlu")]
        public string Titlu { get; set; }

        [JsonProperty("eroare")]
        public string Eroare { get; set; }

        /// <summary>
        /// Has the same six string fields as the paged MesajeProp but is a separate type, so moving
        /// data between them needs field-by-field copying.
        /// </summary>
        public class MesajeProp
        {
            [JsonProperty("data_creare")]
            public string DataCreare { get; set; }

            [JsonProperty("cif")]
            public string Cif { get; set; }

            [JsonProperty("id_solicitare")]
            public string IdSolicitare { get; set; }

            [JsonProperty("detalii")]
            public string Detalii { get; set; }

            [JsonProperty("tip")]
            public string Tip { get; set; }

            [JsonProperty("id")]
            public string Id { get; set; }
        }
    }
}
