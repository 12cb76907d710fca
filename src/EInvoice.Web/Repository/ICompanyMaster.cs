/*
 * Repository contract for company master records: one query returning matching records, plus
 * update, delete and add, each returning a bool.
 */
using EInvoice.ViewModels;
using System.Collections.Generic;

namespace EInvoice.Repository
{
    interface ICompanyMaster
    {
        IEnumerable<CompanyMasterVM> GetCompanyMaster(CompanyMasterVM CompanyMaster);
        bool UpdateCompanyMaster(CompanyMasterVM CompanyMaster);
        bool DeleteCompanyMaster(CompanyMasterVM CompanyMaster);
        bool AddCompanyMaster(CompanyMasterVM CompanyMaster);
    }
}
