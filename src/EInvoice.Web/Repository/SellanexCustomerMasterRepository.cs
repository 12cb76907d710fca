/*
 * Reads and writes customer master records by calling stored-procedure functions on an Entity
 * Framework context, with a new context opened and disposed in each method so no state is shared
 * between calls. The get path may first turn a record Id into search text, then passes filter,
 * ordering and paging values with two output parameters and maps each returned row into a view
 * model. Add, update and delete forward the supplied fields to their procedures and report success
 * as true.
 */
#nullable disable
namespace EInvoice.Repository
{
    using EInvoice.Models;
    using EInvoice.ViewModels;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class SellanexCustomerMasterRepository: ISellanexCustomerMaster
    {
        #region Get
        /// <summary>
        /// This method will retrieve all Sellanex Customer master based on the Customer Code in supplied object
        /// </summary>
        /// <param name="sellanexCustomerMaster"></param>
        /// <returns></returns>
        public IEnumerable<SellanexCustomerMasterVM> GetSellanexCustomerMaster(SellanexCustomerMasterVM sellanexCustomerMaster)
        {
            using (EInvoiceEntities eInvoiceEntities = new EInvoiceEntities())
            {
                // An Id of zero means no single record was asked for, so the caller's search text
                // is kept as given.
                if (sellanexCustomerMaster.Id != 0)
                {
                    // The search text is replaced by that record's code, for example Id 5 with
                    // code "C005" gives "C005"; if no row has that Id, the null-conditional gives
                    // null and the search text becomes null.
                    sellanexCustomerMaster.SearchText = eInvoiceEntities.SellanexCustomerMasters.FirstOrDefault(x => x.Id == sellanexCustomerMaster.Id)?.CustomerCode;
                }

                // These parameters carry the caller's counts in and receive the totals the
                // procedure writes back.
                var totalPageCount = new System.Data.Entity.Core.Objects.ObjectParameter("TotalPageCount", sellanexCustomerMaster.TotalPageCount);
                var totalRecord = new System.Data.Entity.Core.Objects.ObjectParameter("TotalRecord", sellanexCustomerMaster.TotalRecords);

                // ToList runs the query and reads every row, which is needed before Entity
                // Framework fills the output parameters read below.
                var sellanexCustomerMasters = eInvoiceEntities.SellanexCustomerMasterGet(sellanexCustomerMaster.CustomerCode, sellanexCustomerMaster.SearchText, sellanexCustomerMaster.OrderBy, sellanexCustomerMaster.OrderDirection, sellanexCustomerMaster.PageNumber, sellanexCustomerMaster.PageSize, totalPageCount, totalRecord, sellanexCustomerMaster.IsPagingRequired).ToList();
                var customerMasterList = new List<SellanexCustomerMasterVM>();
                foreach (var item in sellanexCustomerMasters)
                {
                    // Each row is given the same page and record totals; Id.Value throws if a row
                    // comes back with a null Id.
                    customerMasterList.Add(new SellanexCustomerMasterVM
                    {
                        Id = item.Id.Value,
                        CustomerCode = item.CustomerCode,
                        CustomerName = item.CustomerName,
                        TotalPageCount = Convert.ToInt32(totalPageCount.Value),
                        TotalRecords = Convert.ToInt32(totalRecord.Value)
                    });
                }
                // No matching rows gives an empty list.
                return customerMasterList;
            }
        }
        #endregion

        #region Delete details of Sellanex Customer master 
        /// <summary>
        /// This method will delete the Sellanex Customer master with the Id in supplied object
        /// </summary>
        /// <param name="sellanexCustomerMaster"></param>
        /// <returns></returns>
        public bool DeleteSellanexCustomerMaster(SellanexCustomerMasterVM sellanexCustomerMaster)
        {
            using (EInvoiceEntities eInvoiceEntities = new EInvoiceEntities())
            {
                // True is returned whenever the call does not throw, whether or not a row was
                // removed.
                eInvoiceEntities.SellanexCustomerMasterDelete(sellanexCustomerMaster.Id);
                return true;
            }
        }
        #endregion

        #region Add Sellanex Customer master
        /// <summary>
        /// This method will add Sellanex Customer master 
        /// </summary>
        /// <param name="sellanexCustomerMaster"></param>
        /// <returns></returns>
        public bool AddSellanexCustomerMaster(SellanexCustomerMasterVM sellanexCustomerMaster)
        {
            using (EInvoiceEntities eInvoiceEntities = new EInvoiceEntities())
            {
                // Only code and name are passed, so any Id on the supplied object is not used
                // here.
                eInvoiceEntities.SellanexCustomerMasterAdd(sellanexCustomerMaster.CustomerCode, sellanexCustomerMaster.CustomerName);
                return true;
            }
        }
        #endregion

        #region Update Sellanex Customer master
        /// <summary>
        /// This method will update Sellanex Customer master details
        /// </summary>
        /// <param name="sellanexCustomerMaster"></param>
        /// <returns></returns>
        public bool UpdateSellanexCustomerMaster(SellanexCustomerMasterVM sellanexCustomerMaster)
        {
            using (EInvoiceEntities eInvoiceEntities = new EInvoiceEntities())
            {
                // The record to change is chosen by Id, and its code and name are overwritten with
                // the supplied values.
                eInvoiceEntities.SellanexCustomerMasterUpdate(sellanexCustomerMaster.Id, sellanexCustomerMaster.CustomerCode, sellanexCustomerMaster.CustomerName);
                return true;
            }
        }
        #endregion
    }
}
