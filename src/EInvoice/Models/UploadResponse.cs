/*
 * XmlSerializer shape read from the dateResponse, ExecutionStatus and index_incarcare root
 * attributes, plus an Errors child carrying errorMessage. HttpStatus is a plain int.
 */
using System.Xml.Serialization;

namespace eInvoice.Models
{
    public class UploadResponse
    {
        [XmlAttribute(AttributeName = "dateResponse")]
        public string DateResponse { get; set; }

        /// <summary>
        /// A non-integer attribute value makes XmlSerializer throw; a missing attribute leaves 0.
        /// </summary>
        [XmlAttribute(AttributeName = "ExecutionStatus")]
        public int ExecutionStatus { get; set; }

        [XmlAttribute(AttributeName = "index_incarcare")]
        public string IndexIncarcare { get; set; }

        public ErrorsProp Errors { get; set; }
        public int HttpStatus { get; set; }

        public class ErrorsProp
        {
            [XmlAttribute(AttributeName = "errorMessage")]
            public string ErrorMessage { get; set; }
        }
    }
}
