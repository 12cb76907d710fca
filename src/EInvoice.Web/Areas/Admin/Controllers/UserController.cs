/*
 * Serves the admin pages for user accounts: a paged user grid, add and edit forms, a profile page
 * for the logged-in user, JSON delete and activation calls, and password change. Most actions
 * check Utility.UserCode first. When it is empty, they redirect to login or answer false. Account
 * data lives in two places, the WebSecurity/SimpleMembership store and the IUser repository.
 * Adding a user creates the membership account with a generated password, assigns the configured
 * role, links the chosen companies through the repository and emails the login details. Deleting
 * removes the repository record first and the membership account after it. Company dropdowns are
 * built from ICompanyMaster by GetCompanyData.
 */
using EInvoice.App_Code;
using EInvoice.Repository;
using EInvoice.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using WebMatrix.WebData;

namespace EInvoice.Areas.Admin.Controllers
{
    public class UserController : Controller
    {
        /// <summary>
        /// User repository used for lookups, updates, company links and password hashes; it stays
        /// null if construction throws.
        /// </summary>
        IUser iUser;
        /// <summary>
        /// Source of the company list for the add and edit dropdowns.
        /// </summary>
        ICompanyMaster iCompanyMaster;
        public UserController()
        {
            try
            {
                iUser = new UserRepository();
                iCompanyMaster = new CompanyMasterRepository();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(string.Format("Error while store UserRepository (Admin) \n Error : {0}", ex.ToString()));
            }
        }

        [HttpGet]
        public ActionResult AddUser()
        {
            try
            {
                if (string.IsNullOrEmpty(Utility.UserCode))
                {
                    return RedirectToAction("../../Account/Login");
                }
                // A new user has no companies yet, so the list is built with nothing preselected.
                ViewBag.CompanyList = GetCompanyData(null);
                return View(new UserVM());
            }
            catch (Exception ex)
            {
                Utility.WriteLog(string.Format("Error while view login page of Admin (External) \n Error : {0}", ex.ToString()));
                return null;
            }
        }
      
        [HttpGet]
        public ActionResult EditUser(int? id)
        {
            if (string.IsNullOrEmpty(Utility.UserCode))
            {
                return RedirectToAction("../../Account/Login");
            }
            UserVM user = new UserVM();
            try
            {
                if (id != null)
                {
                    // Loads the user by id with paging off; if no row comes back, First throws and
                    // the catch redirects to the index.
                    user = iUser.GetUser(new ViewModels.UserVM { UserId = id, IsPagingRequired = false }).First();
                    // Company ids are converted to strings so they can be compared with each
                    // option's string Value.
                    ViewBag.CompanyList = GetCompanyData(user.CompanyIds.Select(x => x.ToString()).ToArray());
                }
                else
                {
                    ViewBag.CompanyList = GetCompanyData(null);
                    return RedirectToAction("AddUser", "User");
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(string.Format("Error while view login page of Admin (External) \n Error : {0}", ex.ToString()));
                return RedirectToAction("UserIndex");
            }
            return View(user);
        }
        [HttpGet]
        public ActionResult ProfileSetting()
        {
            if (string.IsNullOrEmpty(Utility.UserCode))
            {
                return RedirectToAction("../../Account/Login");
            }
            UserVM user = new UserVM();
            try
            {
                // Resolves the logged-in user's membership id from Utility.UserCode and loads that
                // user; on failure the error is logged and the empty model is shown.
                user = iUser.GetUser(new ViewModels.UserVM { UserId = WebSecurity.GetUserId(Utility.UserCode), IsPagingRequired = false}).First();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(string.Format("Error while view profile setting page of Admin (External) \n Error : {0}", ex.ToString()));
            }
            return View(user);
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult ProfileSetting(UserVM user)
        {
            if (string.IsNullOrEmpty(Utility.UserCode))
            {
                return RedirectToAction("../../Account/Login");
            }
            try
            {
                if (ModelState.IsValid)
                {
                    // Stamps the editor's membership id and the current time before saving, then
                    // redirects to the user index.
                    user.LastModifiedBy = WebSecurity.GetUserId(Utility.UserCode);
                    user.LastModifiedDate = DateTime.Now;
                    iUser.UpdateUser(user);
                    return RedirectToAction("UserIndex");
                }
            }
            catch (Exception ex)
            {
                user.ErrorMessage = ex.Message;
                Utility.WriteLog(string.Format("Error while update user (Admin) \n Error : {0}", ex.ToString()));
            }
            return View(user);
        }

        public ActionResult UserIndex()
        {
            if (string.IsNullOrEmpty(Utility.UserCode))
            {
                return RedirectToAction("../../Account/Login");
            }
            try
            {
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
        public ActionResult AddUser(UserVM user)
        {
            if (string.IsNullOrEmpty(Utility.UserCode))
            {
                return RedirectToAction("../../Account/Login");
            }
            try
            {
                // Built before validation so the dropdown is present whenever the form is
                // redisplayed; no company is preselected.
                ViewBag.CompanyList = GetCompanyData(null);
                if (ModelState.IsValid)
                {
                    // Its result is discarded, so the add stops here only if this call throws,
                    // which lands in the catch below.
                    iUser.CheckUserCodeExist(user);

                    user.CreatedBy = WebSecurity.GetUserId(Utility.UserCode);
                    // Generates a random password of 10 characters that contains at least one
                    // non-alphanumeric character.
                    string password = Membership.GeneratePassword(10, 1);
                    // Creates the membership user and account in one call. The anonymous object
                    // fills extra user columns, including a hash of the same password. The final
                    // true requests a confirmation token, and that token is returned and placed in
                    // the email.
                    string token = WebSecurity.CreateUserAndAccount(user.UserCode, password,
                         new
                         {
                             Email = user.Email,
                             FirstName = user.FirstName,
                             LastName = user.LastName,
                             Gender = user.Gender,
                             Location = user.Location,
                             Type = Models.ModuleEnum.Lx.ToString(),
                             Password = System.Web.Helpers.Crypto.HashPassword(password),
                             IsActive = true,
                             IsEmailVerified = false,
                             CreatedBy = user.CreatedBy,
                             CreatedDate = DateTime.Now
                         }, true);

                    // The role name comes from the UserRole app setting, and the user is added to
                    // the role only if they do not already hold it.
                    if (!Roles.IsUserInRole(user.UserCode, System.Configuration.ConfigurationManager.AppSettings["UserRole"]))
                    {
                        Roles.AddUserToRole(user.UserCode, System.Configuration.ConfigurationManager.AppSettings["UserRole"]);
                    }
                    // Reads back the id that membership assigned to the new user code, so the
                    // company links use that id.
                    user.UserId = WebSecurity.GetUserId(user.UserCode);
                    user.CreatedDate = DateTime.Now;
                    iUser.AddUserCompany(Convert.ToInt32(user.UserId), user.CompanyIds);
                    string ToEmail = user.Email;
                    string CC = string.Empty;
                    string BCC = string.Empty;
                    string Subject = "Your Login details";
                    // Fills the template placeholders. Only the password is HTML-encoded, because
                    // the generated password can contain characters such as < or &.
                    string Body = System.IO.File.ReadAllText(Server.MapPath("~/Content/EmailTemplate/GeneratePassword.Html")).Replace("[EMAILID]", user.Email)
                                .Replace("[TOKEN]", token).Replace("[USERCODE]", user.UserCode).Replace("[PASSWORD]", HttpUtility.HtmlEncode(password)).Replace("[SITEURL]", System.Configuration.ConfigurationManager.AppSettings["SiteUrl"]).Replace("[SITENAME]", System.Configuration.ConfigurationManager.AppSettings["SiteName"]);
                    string AttachmentFile = string.Empty;
                    // The empty string is passed for both attachment arguments, and the final true
                    // is passed along with them.
                    Utility.SendMail(ToEmail, CC, BCC, Subject, Body, AttachmentFile, AttachmentFile, true); 


                    // Reached only after the mail call returns. An exception at any earlier step,
                    // even after the account exists, redisplays the form with the message.
                    return RedirectToAction("UserIndex");
                }
            }
            catch (Exception ex)
            {
                user.ErrorMessage = ex.Message;
                Utility.WriteLog(string.Format("Error while add user (Admin) \n Error : {0}", ex.ToString()));
            }
            return View(user);
        }
       
        

        public ActionResult GetUser(UserVM user)
        {
            if (string.IsNullOrEmpty(Utility.UserCode))
            {
                return RedirectToAction("../../Account/Login");
            }
            JsonResult jsonResult = new JsonResult();
            try
            {
                var searchTxt = Request.Form.GetValues("search[value]")[0];
                var startRec = Convert.ToInt32(Request.Form.GetValues("start")[0]);
                user.SearchText = searchTxt;
                user.PageSize = Convert.ToInt32(Request.Form.GetValues("length")[0]);
                // Same offset-to-page conversion as the other grid: start 30 with length 10 gives
                // page 4.
                user.PageNumber = (startRec > 0 ? startRec / user.PageSize : 0) + 1;
                user.OrderBy = Request.Form.GetValues("columns[" + Request.Form.GetValues("order[0][column]").FirstOrDefault() + "][name]").FirstOrDefault();
                user.OrderDirection = Request.Form.GetValues("order[0][dir]")[0];
                user.IsPagingRequired = true;
                user.UserRoleId = 2; // For only User role
                // Paging, search, sort and the fixed role id set above all travel to the
                // repository on this one model.
                var users = iUser.GetUser(user).ToList();
                // draw is sent back for the client, and both counts come from TotalRecords on the
                // first row, or 0 when no rows are returned.
                jsonResult = Json(new
                {
                    draw = Convert.ToInt32(Request.Form.GetValues("draw")[0]),
                    recordsTotal = users.Count > 0 ? users.First().TotalRecords : 0,
                    recordsFiltered = users.Count > 0 ? users.First().TotalRecords : 0,
                    data = users
                }, JsonRequestBehavior.AllowGet);
            }
            catch(Exception ex)
            {
                Utility.WriteLog(string.Format("Error while retrieving User detail (Admin/User/GetUsers) \n Error : {0} ", ex.ToString()));
            }
            return jsonResult;
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public JsonResult DeleteUser(int userID)
        {
            bool isSuccess = false;
            try
            {
                if (string.IsNullOrEmpty(Utility.UserCode))
                {
                    return Json(isSuccess);
                }
                UserVM user = new UserVM { UserId = userID };
                // The repository record is deleted first. Only when that succeeds is the user
                // loaded again by id to get the user code, then the membership account is deleted
                // and the user is removed together with related data (true).
                isSuccess = iUser.DeleteUser(user);
                if (isSuccess)
                {
                    UserVM deleteUser = iUser.GetUser(new ViewModels.UserVM { UserId = userID, IsPagingRequired = false }).First();
                    ((SimpleMembershipProvider)Membership.Provider).DeleteAccount(deleteUser.UserCode);
                    ((SimpleMembershipProvider)Membership.Provider).DeleteUser(deleteUser.UserCode, true);
                }
                return Json(isSuccess);
            }
            catch (Exception ex)
            {
                Utility.WriteLog(string.Format("Error while delete user (Admin) \n Error : {0}", ex.ToString()));
                return Json(isSuccess);
            }
        }
        [HttpPost]
        [ValidateAntiForgeryToken]
        public JsonResult ActiveDeactiveUser(UserVM user)
        {
            bool isSuccess = false;
            try
            {
                if (string.IsNullOrEmpty(Utility.UserCode))
                {
                    return Json(isSuccess);
                }
                // The posted model is passed unchanged to the repository, and its boolean result
                // is returned as JSON.
                isSuccess = iUser.ActiveDeactiveUser(user);
                return Json(isSuccess);
            }
            catch (Exception ex)
            {
                Utility.WriteLog(string.Format("Error while update user activation (Admin) \n Error : {0}", ex.ToString()));
                return Json(isSuccess);
            }
        }


        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult EditUser(UserVM user)
        {
            if (string.IsNullOrEmpty(Utility.UserCode))
            {
                return RedirectToAction("../../Account/Login");
            }
            try
            {
                // Filled before validation so a redisplayed form still has its company dropdown,
                // with nothing preselected.
                ViewBag.CompanyList = GetCompanyData(null);
                if (ModelState.IsValid)
                {
                    // Records who made the change and when, as ProfileSetting does, before
                    // UpdateUser.
                    user.LastModifiedBy = WebSecurity.GetUserId(Utility.UserCode);
                    user.LastModifiedDate = DateTime.Now;
                    iUser.UpdateUser(user);
                    return RedirectToAction("UserIndex");
                }
            }
            catch (Exception ex)
            {
                user.ErrorMessage = ex.Message;
                Utility.WriteLog(string.Format("Error while update user (Admin) \n Error : {0}", ex.ToString()));
            }
            return View(user);
        }

        public ActionResult ChangePassword()
        {
            if (string.IsNullOrEmpty(Utility.UserCode))
            {
                return RedirectToAction("../../Account/Login");
            }
            try
            {
                return View();
            }
            catch (Exception ex)
            {
                Utility.WriteLog(string.Format("Error while view change password page (User) \n Error : {0}", ex.ToString()));
                return null;
            }
        }

        [HttpPost]
        public JsonResult ChangePassword(ChangePasswordUser user)
        {
            bool result = false;
            try
            {
                // WebSecurity.ChangePassword checks the old password for the logged-in user code
                // and returns false if it does not match.
                result = WebSecurity.ChangePassword(Utility.UserCode,user.OldPassword, user.NewPassword);
                if (result)
                {
                    // After the membership password changes, the repository's own hash column is
                    // set from the new password so both stores agree.
                    iUser.UpdatePassword(WebSecurity.CurrentUserId, System.Web.Helpers.Crypto.HashPassword(user.NewPassword));
                }
            }
            catch (Exception ex)
            {
                Utility.WriteLog(string.Format("Error while change password (Admin) \n Error : {0}", ex.ToString()));
            }
            return Json(result);
        }

        private SelectList GetCompanyData(string[] selectedValue)
        {
                
            // Loads every company with paging off, then puts a placeholder option with an empty
            // Value at the top.
            var companyList = iCompanyMaster.GetCompanyMaster(new CompanyMasterVM { IsPagingRequired = false }).ToList();          
            var selectedParty = new List<SelectListItem> { new SelectListItem { Text = "-- Select --", Value = "" } };
            companyList.ForEach(item =>
            {
                // An option is marked selected when its Company id, as a string, is in
                // selectedValue; a null array selects none.
                selectedParty.Add(new SelectListItem { Text = item.Description, Value = item.Company.ToString(),
                    Selected = selectedValue != null && selectedValue.Contains(item.Company.ToString())
                });
            });

            return new SelectList(selectedParty, "Value", "Text");
        }
    }
}
