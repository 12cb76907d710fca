/*
 * Repository contract that returns ASN response records matching the given view model.
 */
using EInvoice.ViewModels;
using System.Collections.Generic;

namespace EInvoice.Repository
{
    interface IASNResponse
    {
        IEnumerable<ASNResponseVM> GetASNResponse(ASNResponseVM ASNResponse);   
    }
}
