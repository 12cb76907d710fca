/*
 * Uses System.Text.Json attributes, unlike the Newtonsoft models, so these key names apply only
 * when the reply is read with System.Text.Json.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace eInvoice.Models
{
    public class ValidareResponse
    {
        [JsonPropertyName("stare")]
        public string Stare { get; set; }
        
        [JsonPropertyName("trace_id")]
        public string TraceId { get; set; }
        
        [JsonPropertyName("Messages")]
        public List<MessageElem> Messages { get; set; }
        
        /// <summary>
        /// HttpStatus and RequestID have no name attribute, so they bind under their own names.
        /// </summary>
        public int HttpStatus { get; set; }
        
        public string RequestID { get; set; }

        public class MessageElem
        {
            [JsonPropertyName("message")]
            public string Message { get; set; }
        }
    }
}
