using EInvoice.App_Code;
using EInvoice.ViewModels;
using System;
using System.Web.Mvc;
using WebMatrix.WebData;

namespace EInvoice.Controllers
{
    /// <summary>
    /// The sign-in screen the admin actions redirect to.
    /// </summary>
    public class AccountController : Controller
    {
        [HttpGet]
        public ActionResult Login(string returnUrl)
        {
            return View(new LoginUser { ReturnUrl = returnUrl });
        }

        [HttpPost]
        [ValidateAntiForgeryToken]
        public ActionResult Login(LoginUser user)
        {
            try
            {
                if (ModelState.IsValid)
                {
                    if (WebSecurity.Login(user.UserCode, user.Password))
                    {
                        Utility.UserCode = user.UserCode;
                        if (Url.IsLocalUrl(user.ReturnUrl))
                        {
                            return Redirect(user.ReturnUrl);
                        }
                        return RedirectToAction("UserIndex", "User", new { area = "Admin" });
                    }
                    ModelState.AddModelError(string.Empty, "The user code or password is wrong");
                }
            }
            catch (Exception ex)
            {
                ModelState.AddModelError(string.Empty, ex.Message);
                Utility.WriteLog(string.Format("Error while login (Account) \n Error : {0}", ex.ToString()));
            }
            return View(user);
        }
    }
}
