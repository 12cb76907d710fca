/*
 * Registers one script bundle at the virtual path ~/bundles/jqueryval that combines the jQuery
 * validation scripts with a custom validation script, for views to reference as one include.
 */
using System.Web;
using System.Web.Optimization;

namespace EInvoice
{
    public class BundleConfig
    {
        // For more information on bundling, visit https://go.microsoft.com/fwlink/?LinkId=301862
        public static void RegisterBundles(BundleCollection bundles)
        {
            // The wildcard pulls in every file in that folder whose name starts with
            // jquery.validate.
            bundles.Add(new ScriptBundle("~/bundles/jqueryval").Include(
                        "~/Content/AdminLTE/jquery/jquery.validate*",
                        "~/Content/AdminLTE/jquery/custom-jquery.validate.js"));

        }
    }
}
