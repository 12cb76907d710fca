/*
 * Form data for the Cui page: a required Value and a Saved flag.
 */
using System.ComponentModel.DataAnnotations;

namespace eInvoice.Models
{
    public class CuiModel
    {
        [Required]
        public string Value { get; set; }
        public bool Saved { get; set; }
    }
}
