/*
 * Holds two response shapes. DownloadResponse reads the JSON keys "eroare" and "titlu" through
 * Newtonsoft. DownloadResponseZipError is an XmlSerializer shape with Index_incarcare and
 * Cif_emitent attributes and a list of Error children.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace eInvoice.Models
{
    public class DownloadResponse
    {
        [JsonProperty("eroare")]
        public string Error { get; set; }

        [JsonProperty("titlu")]
        public string Title { get; set; }
    }

    public class DownloadResponseZipError
    {
        /// <summary>
        /// There is no wrapper element, so each Error element sits directly under the parent.
        /// </summary>
        [XmlElement(ElementName = "Error")]
        public List<Error> Error { get; set; }
        [XmlAttribute(AttributeName = "Index_incarcare")]
        public string Index_incarcare { get; set; }
        [XmlAttribute(AttributeName = "Cif_emitent")]
        public string Cif_emitent { get; set; }
    }

    [XmlRoot(ElementName = "Error")]
    public class Error
    {
        [XmlAttribute(AttributeName = "errorMessage")]
        public string ErrorMessage { get; set; }
    }
}
