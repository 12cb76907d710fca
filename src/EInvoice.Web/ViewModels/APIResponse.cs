/*
 * Holds the response shapes that are read back after an ASN create call and an auth call.
 * ASNCreateResponse carries a list of Output entries, a signature-verification message and an
 * error string, and AuthResponse carries a single token string.
 */
using System.Collections.Generic;

namespace EInvoice.ViewModels
{
    #region ASNCreateResponse

    public class ASNCreateResponse
    {
        /// <summary>
        /// This list may be null when a response has no Output entries.
        /// </summary>
        public List<Output> Output { get; set; }
        public Digital_signature_verification Digital_signature_verification { get; set; }

        public string Error { get; set; }
    }

    public class Output
    {
        public string POREFR { get; set; }
        public string SLNO { get; set; }
        public string INV_NO { get; set; }
        public string ASNNO { get; set; }
        public string QTY { get; set; }
        public string ERROR { get; set; }
    }

    public class Digital_signature_verification
    {
        public string Message { get; set; }
    }

    #endregion

    #region Auth

    public class AuthResponse
    {
        public string token { get; set; }
    }
    #endregion
}
