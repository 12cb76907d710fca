/*
 * Newtonsoft shape for a paged reply. It holds the mesaje list, the serial, cui and titlu fields,
 * paging counters and eroare. Any key missing from the JSON leaves its property null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace eInvoice.Models
{
    public class ListaMesajeFacturaCuPaginareResponse
    {
        [JsonProperty("mesaje")]
        public List<MesajeProp> Mesaje { get; set; }

        [JsonProperty("serial")]
        public string Serial { get; set; }

        [JsonProperty("cui")]
        public string Cui { get; set; }

        [JsonProperty("titlu")] 
        public string Titlu { get; set; }

        /// <summary>
        /// All paging values are strings even when they hold numbers, so they must be parsed before
        /// any page arithmetic.
        /// </summary>
        [JsonProperty("numar_inregistrari_in_pagina")]
        public string NumarInregistrariInPagina { get; set; }

        [JsonProperty("numar_total_inregistrari_per_pagina")]
        public string NumarTotalInregistrariPerPagina { get; set; }

        [JsonProperty("numar_total_inregistrari")]
        public string NumarTotalInregistrari { get; set; }

        [JsonProperty("numar_total_pagini")]
        public string NumarTotalPagini { get; set; }

        [JsonProperty("index_pagina_curenta")]
        public string IndexPaginaCurenta { get; set; }

        [JsonProperty("eroare")]
        public string Eroare { get; set; }

        /// <summary>
        /// Each entry has six plain strings with no date or number parsing. This type is distinct
        /// from ListaMesajeFacturaResponse.MesajeProp, so an entry cannot be assigned across the
        /// two.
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
