/*
 * Gives code in this assembly a contract to query and change customer master records; the query
 * returns a sequence of the type it takes, and the other three return a bool.
 */
using EInvoice.ViewModels;
using System.Collections.Generic;

namespace EInvoice.Repository
{
    /// <summary>
    /// Customer master operations; each one takes a SellanexCustomerMasterVM.
    /// </summary>
    interface ISellanexCustomerMaster
    {
        IEnumerable<SellanexCustomerMasterVM> GetSellanexCustomerMaster(SellanexCustomerMasterVM sellanexCustomerMaster);
        bool UpdateSellanexCustomerMaster(SellanexCustomerMasterVM sellanexCustomerMaster);
        bool DeleteSellanexCustomerMaster(SellanexCustomerMasterVM sellanexCustomerMaster);
        bool AddSellanexCustomerMaster(SellanexCustomerMasterVM sellanexCustomerMaster);
    }
}
