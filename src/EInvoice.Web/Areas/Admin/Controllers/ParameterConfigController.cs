/*
 * Serves the admin pages for parameter configuration records: a paged grid, add and edit forms,
 * and a JSON delete call. Each action first checks Utility.UserCode. When it is empty, the form
 * and page actions redirect to the login page and delete answers false. All reads and writes go
 * through the one IParameterConfig repository created in the constructor. The grid feed turns
 * DataTables-style form fields into paging, search and sort settings on the view model before it
 * queries. Add and edit derive ParameterID from ParameterName, then either return to the index or
 * redisplay the form with the exception message.
 */
using EInvoice.App_Code;
using EInvoice.Repository;
using EInvoice.ViewModels;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace EInvoice.Areas.Admin.Controllers
{
    public class ParameterConfigController : Controller
    {
        /// <summary>
        /// Shared by every action; if the repository constructor throws, the failure is only logged
        /// and this field stays null.
        /// </summary>
        IParameterConfig iParameterConfig;

        public ParameterConfigController()
        {
            try
            {
                iParameterConfig = new ParameterConfigRepository();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(string.Format("Error while store ParameterConfigRepository (Admin) \n Error : {0}", ex.ToString()));
            }
        }

        [HttpGet]
        public ActionResult AddParameterConfig()
        {
            try
            {
                // An empty Utility.UserCode counts as not logged in, so the caller is sent to
                // Account/Login before any view is built.
                if (string.IsNullOrEmpty(Utility.UserCode))
                {
                    return RedirectToAction("../../Account/Login");
                }
                // A new, empty view model supplies the blank add form.
                return View(new ParameterConfigVM());
            }
            catch (Exception ex)
            {
                Utility.WriteLog(string.Format("Error while view login page of Admin (External) \n Error : {0}", ex.ToString()));
                return null;
            }
        }
      
        [HttpGet]
        public ActionResult EditParameterConfig(int? id)
        {
            if (string.IsNullOrEmpty(Utility.UserCode))
            {
                return RedirectToAction("../../Account/Login");
            }
            ParameterConfigVM parameterConfig = new ParameterConfigVM();
            try
            {
                // Fetches the record by SRID with paging off and takes the first row; if nothing
                // matches, First throws and the catch sends the user to the index.
                if (id != null)
                {
                    parameterConfig = iParameterConfig.GetParameterConfig(new ParameterConfigVM { SRID = id, IsPagingRequired = false }).First();
                }
                else
                {
                    // With no id there is nothing to edit, so the request is turned into an add.
                    return RedirectToAction("AddParameterConfig", "ParameterConfig");
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(string.Format("Error while view login page of Admin (External) \n Error : {0}", ex.ToString()));
                return RedirectToAction("ParameterConfigIndex");
            }
            return View(parameterConfig);
        }


        public ActionResult ParameterConfigIndex()
        {
            if (string.IsNullOrEmpty(Utility.UserCode))
            {
                return RedirectToAction("../../Account/Login");
            }
            try
            {
                // Returns only the index view; no rows are loaded by this action.
                return View();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(string.Format("Error while view login page of Admin (External) \n Error : {0}", ex.ToString()));
                return null;
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult AddParameterConfig(ParameterConfigVM parameterConfig)
        {
            if (string.IsNullOrEmpty(Utility.UserCode))
            {
                return RedirectToAction("../../Account/Login");
            }
            try
            {
                // When validation fails, control falls through to redisplay the posted form with
                // its validation messages.
                if (ModelState.IsValid)
                {
                    // ParameterID is the name with every space removed, so "Tax Rate" becomes
                    // "TaxRate". Only the space character is stripped; tabs and other whitespace
                    // stay.
                    parameterConfig.ParameterID = parameterConfig.ParameterName.Replace(" ", string.Empty);
                    iParameterConfig.AddParameterConfig(parameterConfig);
                    return RedirectToAction("ParameterConfigIndex");
                }
            }
            catch (Exception ex)
            {
                // The short exception message goes onto the redisplayed form, and the full
                // exception text goes to the log.
                parameterConfig.ErrorMessage = ex.Message;
                Utility.WriteLog(string.Format("Error while add parameter config (Admin) \n Error : {0}", ex.ToString()));
            }
            return View(parameterConfig);
        }
       
        public ActionResult GetParameterConfig(ParameterConfigVM parameterConfig)
        {
            if (string.IsNullOrEmpty(Utility.UserCode))
            {
                return RedirectToAction("../../Account/Login");
            }
            JsonResult jsonResult = new JsonResult();
            try
            {
                // Reads the DataTables server-side request fields: the search box text, the
                // zero-based row offset and, below, the page length, sort column, direction and
                // draw counter.
                var searchTxt = Request.Form.GetValues("search[value]")[0];
                var startRec = Convert.ToInt32(Request.Form.GetValues("start")[0]);
                parameterConfig.SearchText = searchTxt;
                parameterConfig.PageSize = Convert.ToInt32(Request.Form.GetValues("length")[0]);
                // Converts the row offset to a one-based page number: start 20 with length 10
                // gives 20 / 10 + 1 = 3, and start 0 gives page 1.
                parameterConfig.PageNumber = (startRec > 0 ? startRec / parameterConfig.PageSize : 0) + 1;
                // The client sends the index of the sorted column, and this looks up that column's
                // name, so index 2 reads columns[2][name].
                parameterConfig.OrderBy = Request.Form.GetValues("columns[" + Request.Form.GetValues("order[0][column]").FirstOrDefault() + "][name]").FirstOrDefault();
                parameterConfig.OrderDirection = Request.Form.GetValues("order[0][dir]")[0];
                // Set to true here, whereas the single-record lookup in EditParameterConfig passes
                // false.
                parameterConfig.IsPagingRequired = true;
                var parameterConfigs = iParameterConfig.GetParameterConfig(parameterConfig).ToList();
                // draw is sent back so the client can match the reply to its request. Both record
                // counts use TotalRecords from the first returned row, so an empty page reports 0
                // for each.
                jsonResult = Json(new
                {
                    draw = Convert.ToInt32(Request.Form.GetValues("draw")[0]),
                    recordsTotal = parameterConfigs.Count > 0 ? parameterConfigs.First().TotalRecords : 0,
                    recordsFiltered = parameterConfigs.Count > 0 ? parameterConfigs.First().TotalRecords : 0,
                    data = parameterConfigs
                }, JsonRequestBehavior.AllowGet);
            }
            catch(Exception ex)
            {
                Utility.WriteLog(string.Format("Error while retrieving ParameterConfig detail (Admin/ParameterConfig/GetParameterConfigs) \n Error : {0} ", ex.ToString()));
            }
            // If anything above throws, the empty JsonResult created before the try is returned.
            return jsonResult;
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public JsonResult DeleteParameterConfig(int parameterConfigID)
        {
            // Stays false unless the repository reports success, so a missing login and an
            // exception both answer false.
            bool isSuccess = false;
            try
            {
                if (string.IsNullOrEmpty(Utility.UserCode))
                {
                    return Json(isSuccess);
                }
                // Only SRID is filled in; the repository receives no other field of the record.
                ParameterConfigVM parameterConfig = new ParameterConfigVM { SRID = parameterConfigID };
                isSuccess = iParameterConfig.DeleteParameterConfig(parameterConfig);
                return Json(isSuccess);
            }
            catch (Exception ex)
            {
                Utility.WriteLog(string.Format("Error while delete parameterConfig (Admin) \n Error : {0}", ex.ToString()));
                return Json(isSuccess);
            }
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult EditParameterConfig(ParameterConfigVM parameterConfig)
        {
            if (string.IsNullOrEmpty(Utility.UserCode))
            {
                return RedirectToAction("../../Account/Login");
            }
            try
            {
                if (ModelState.IsValid)
                {
                    // Uses the same derivation as the add form, so editing the name also updates
                    // ParameterID.
                    parameterConfig.ParameterID = parameterConfig.ParameterName.Replace(" ", string.Empty);
                    iParameterConfig.UpdateParameterConfig(parameterConfig);
                    return RedirectToAction("ParameterConfigIndex");
                }
            }
            catch (Exception ex)
            {
                parameterConfig.ErrorMessage = ex.Message;
                Utility.WriteLog(string.Format("Error while update parameterConfig (Admin) \n Error : {0}", ex.ToString()));
            }
            return View(parameterConfig);
        }
    }
}
