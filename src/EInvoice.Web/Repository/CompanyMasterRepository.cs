/*
 * Implements company master lookup, add, update and delete by calling stored-procedure functions
 * on the EF context. Each method creates its own context and disposes it before returning. The
 * query passes search, sort and paging settings and reads back the total page and record counts as
 * output parameters. Add and update stamp the current server time.
 */
using EInvoice.Models;
using EInvoice.ViewModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace EInvoice.Repository
{
    public class CompanyMasterRepository : ICompanyMaster
    {

        /// <summary>
        /// Gets the company master.
        /// </summary>
        /// <param name="companyMaster">Parameter for company master filtering.</param>
        /// <returns>Returns filtered Company Master list along with count.</returns>
        public IEnumerable<CompanyMasterVM> GetCompanyMaster(CompanyMasterVM companyMaster)
        {
            using (EInvoiceEntities dbContext = new EInvoiceEntities())
            {
                // Both output parameters are seeded from the incoming view model, but their values
                // are read back only after the procedure runs.
                var TotalPageCount = new System.Data.Entity.Core.Objects.ObjectParameter("TotalPageCount", companyMaster.TotalPageCount);
                var TotalRecord = new System.Data.Entity.Core.Objects.ObjectParameter("TotalRecord", companyMaster.TotalRecords);

                // ToList fully reads the results, and EF fills output parameters only after that,
                // so the count values must be read after this line, not before.
                List<CompanyMasterGet_Result> lstCompanyMaster = dbContext.CompanyMasterGet(companyMaster.Company, companyMaster.SearchText, companyMaster.OrderBy, companyMaster.OrderDirection, companyMaster.PageNumber, companyMaster.PageSize, TotalPageCount, TotalRecord, companyMaster.IsPagingRequired).ToList();

                List<CompanyMasterVM> lstAllCompanyMaster = new List<CompanyMasterVM>();
                // An empty result gives an empty list, so the caller gets no totals at all in that
                // case.
                foreach (CompanyMasterGet_Result item in lstCompanyMaster)
                {
                    // Every row repeats the same totals; for example, if the procedure reports 45
                    // records, each view model gets TotalRecords 45.
                    lstAllCompanyMaster.Add(new CompanyMasterVM
                    {
                        Company = Convert.ToInt32(item.Company),
                        Description = item.Description,
                        CreatedDate = item.CreatedDate,
                        ModifiedDate = item.ModifiedDate,
                        TotalPageCount = Convert.ToInt32(TotalPageCount.Value),
                        TotalRecords = Convert.ToInt32(TotalRecord.Value)
                    });
                }

                return lstAllCompanyMaster;
            }
        }

        /// <summary>
        /// Deletes the company master.
        /// </summary>
        /// <param name="companyMaster">Parameter for company master delete.</param>
        /// <returns>Returns bool.</returns>
        public bool DeleteCompanyMaster(CompanyMasterVM companyMaster)
        {
            using (EInvoiceEntities dbContext = new EInvoiceEntities())
            {
                dbContext.CompanyMasterDelete(companyMaster.Company);
                // Returns true whenever the call completes, whatever the rows affected; database
                // errors surface as exceptions instead.
                return true;
            }
        }

        /// <summary>
        /// Adds the company master.
        /// </summary>
        /// <param name="companyMaster">Parameter for company master add.</param>
        /// <returns>Returns bool.</returns>
        public bool AddCompanyMaster(CompanyMasterVM companyMaster)
        {
            using (EInvoiceEntities dbContext = new EInvoiceEntities())
            {
                // The caller supplies the company key itself, and DateTime.Now gives local server
                // time as the creation stamp.
                dbContext.CompanyMasterAdd(companyMaster.Company, companyMaster.Description, DateTime.Now);
                return true;
            }
        }

        /// <summary>
        /// Updates the company master.
        /// </summary>
        /// <param name="companyMaster">Parameter for company master update.</param>
        /// <returns>Returns bool.</returns>
        public bool UpdateCompanyMaster(CompanyMasterVM companyMaster)
        {
            using (EInvoiceEntities dbContext = new EInvoiceEntities())
            {
                // Passes the current local time as the modification stamp; like delete, success is
                // reported by the absence of an exception.
                dbContext.CompanyMasterUpdate(companyMaster.Company, companyMaster.Description, DateTime.Now);
                return true;
            }
        }
    }
}
