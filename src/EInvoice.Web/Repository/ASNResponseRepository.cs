/*
 * Runs the ASNResponseGet stored procedure through an Entity Framework context with the request's
 * date range, search text, sort and paging values, and maps each result row to an ASNResponseVM.
 * The total page and record counts come back through two output parameters and are copied onto
 * every row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity.Core.Objects;

namespace EInvoice.Repository
{
    public class ASNResponseRepository : IASNResponse
    {
        public IEnumerable<ViewModels.ASNResponseVM> GetASNResponse(ViewModels.ASNResponseVM asnResponse)
        {
            // A new context is made for each call, and the using block disposes it even if the
            // procedure call throws. The returned list does not depend on the context afterwards.
            using(Models.EInvoiceEntities db = new Models.EInvoiceEntities())
            {
                // These are the OUTPUT parameters we want back:
                var totalPage = new ObjectParameter("TotalPageCount", asnResponse.TotalPageCount);
                var totalRecord = new ObjectParameter("TotalRecord", asnResponse.TotalRecords);

                // ToList reads every row before the output parameters are read below. Entity
                // Framework fills output parameter values only once the procedure's result reader
                // has been fully consumed, so reading totalPage.Value earlier would give no count.
                var result = db.ASNResponseGet(
                        asnResponse.InvoiceFromDate,
                        asnResponse.InvoiceToDate,
                        asnResponse.SearchText,
                        asnResponse.OrderBy,
                        asnResponse.OrderDirection,
                        asnResponse.PageNumber,
                        asnResponse.PageSize,
                        totalPage,
                        totalRecord,
                        asnResponse.IsPagingRequired).ToList();

                List<ViewModels.ASNResponseVM> list = new List<ViewModels.ASNResponseVM>();
                // Null text columns become empty strings and a null IsSuccess becomes false, so
                // views never see nulls there. A row with a null CreatedByDate gets an empty
                // CreatedDateFormated.
                foreach (Models.ASNResponseGet_Result itm in result)
                {
                    // Every row carries the same TotalPageCount and TotalRecords, so a caller can
                    // read the totals from any row. The date format is day/month/year with 24-hour
                    // time, and the "/" in the pattern is replaced by the current culture's date
                    // separator.
                    list.Add(new ViewModels.ASNResponseVM
                    {
                        POREFR = itm.POREFR ?? string.Empty,
                        SLNO = itm.SLNO ?? string.Empty,
                        InvoiceNo = itm.InvoiceNo ?? string.Empty,
                        ASNNO = itm.ASNNO ?? string.Empty,
                        QTY = itm.QTY ?? string.Empty,
                        ERROR = itm.ERROR ?? string.Empty,
                        Response = itm.Response ?? string.Empty,
                        IsSuccess = itm.IsSuccess ?? false,
                        InvoiceDate = itm.InvoiceDate,
                        CompCode = itm.CompCode,
                        CreatedByDate = itm.CreatedByDate,
                        CreatedDateFormated = itm.CreatedByDate?.ToString("dd/MM/yyyy HH:mm") ?? string.Empty,
                        TotalPageCount = Convert.ToInt32(totalPage.Value),
                        TotalRecords = Convert.ToInt32(totalRecord.Value)
                    });
                }
                // When no rows match, the list is empty and no totals reach the caller.
                return list;
            }
        }
    }
}
