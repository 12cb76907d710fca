using EInvoice.Models;
using EInvoice.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EInvoice.Repository
{
    /// <summary>
    /// Each method opens and disposes its own context, so calls share no tracked state.
    /// </summary>
    public class ParameterConfigRepository : IParameterConfig
    {
        /// <summary>
        /// Gets the parameters: one by SRID, or a searched, ordered page; every row carries the totals.
        /// </summary>
        public IEnumerable<ParameterConfigVM> GetParameterConfig(ParameterConfigVM parameterConfig)
        {
            using (EInvoiceEntities dbContext = new EInvoiceEntities())
            {
                var TotalPageCount = new System.Data.Entity.Core.Objects.ObjectParameter("TotalPageCount", parameterConfig.TotalPageCount);
                var TotalRecord = new System.Data.Entity.Core.Objects.ObjectParameter("TotalRecord", parameterConfig.TotalRecords);
                // ToList drains the result before the output parameters are read. Their values are
                // only filled in once the reader is finished.
                List<ParameterConfigGet_Result> rows = dbContext.ParameterConfigGet(parameterConfig.SRID, parameterConfig.SearchText, parameterConfig.OrderBy, parameterConfig.OrderDirection, parameterConfig.PageNumber, parameterConfig.PageSize, TotalPageCount, TotalRecord, parameterConfig.IsPagingRequired).ToList();
                // Every row carries the same totals. An empty page returns an empty list, and the
                // totals are then lost.
                return rows.Select(item => new ParameterConfigVM
                {
                    SRID = item.SRID,
                    ParameterName = item.ParameterName,
                    ParameterValue = item.ParameterValue,
                    TableName = item.TableName,
                    ParameterID = item.ParameterID,
                    DetailNotes = item.DetailNotes,
                    CreatedDate = item.CreatedDate,
                    TotalPageCount = Convert.ToInt32(TotalPageCount.Value),
                    TotalRecords = Convert.ToInt32(TotalRecord.Value)
                }).ToList();
            }
        }

        public bool UpdateParameterConfig(ParameterConfigVM parameterConfig)
        {
            using (EInvoiceEntities dbContext = new EInvoiceEntities())
            {
                // The procedure's result is ignored, so this returns true whenever the call does
                // not throw, unlike DeleteParameterConfig.
                dbContext.ParameterConfigUpdate(parameterConfig.SRID, parameterConfig.ParameterName, parameterConfig.ParameterValue, parameterConfig.TableName, parameterConfig.ParameterID, parameterConfig.DetailNotes);
                return true;
            }
        }

        /// <summary>
        /// True when a parameter with the SRID was deleted.
        /// </summary>
        public bool DeleteParameterConfig(ParameterConfigVM parameterConfig)
        {
            using (EInvoiceEntities dbContext = new EInvoiceEntities())
            {
                // Zero or a negative count from the procedure gives false.
                return dbContext.ParameterConfigDelete(parameterConfig.SRID) > 0;
            }
        }

        public bool AddParameterConfig(ParameterConfigVM parameterConfig)
        {
            using (EInvoiceEntities dbContext = new EInvoiceEntities())
            {
                // CreatedDate is the web server's local clock, not the database's.
                dbContext.ParameterConfigAdd(parameterConfig.ParameterName, parameterConfig.ParameterValue, parameterConfig.TableName, parameterConfig.ParameterID, parameterConfig.DetailNotes, DateTime.Now);
                return true;
            }
        }
    }
}
