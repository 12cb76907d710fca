/*
 * XmlSerializer shape: stare and id_descarcare come from root attributes, and Errors comes from a
 * child element with an errorMessage attribute. HttpStatus has no attribute and defaults to 0.
 */
using System.Xml.Serialization;

namespace eInvoice.Models
{
    public class StareResponse
    {
        [XmlAttribute(AttributeName = "stare")]
        public string Stare { get; set; }

        [XmlAttribute(AttributeName = "id_descarcare")]
        public string ID_Descarcare { get; set; }

        public ErrorsProp Errors { get; set; }

        public int HttpStatus { get; set; }

        public class ErrorsProp
        {
            [XmlAttribute(AttributeName = "errorMessage")]
            public string ErrorMessage { get; set; }
        }
    }
}
