/*
 * Registers HandleErrorAttribute as a global filter, so unhandled exceptions from any MVC action
 * go through its error-view handling.
 */
using System.Web;
using System.Web.Mvc;

namespace EInvoice
{
    public class FilterConfig
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }
    }
}
