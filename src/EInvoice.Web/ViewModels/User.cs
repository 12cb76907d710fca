/*
 * Login and forgot-password form models. The Required attributes make MVC model validation fail
 * with the given messages when UserCode or Password is empty or only whitespace.
 */
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Web.Mvc;

namespace EInvoice.ViewModels
{
    public class LoginUser
    {
        [Required(ErrorMessage = "Please enter User Code")]
        public string UserCode { get; set; }
        [Required(ErrorMessage = "Please enter Password")]
        public string Password { get; set; }
        public string ReturnUrl { get; set; }
        /// <summary>
        /// This list has no validation attribute, so it may be null after binding.
        /// </summary>
        public List<SelectListItem> ModuleList { get; set; }
    }
    public class ForgotPasswordUser
    {
        [Required(ErrorMessage = "Please enter User Code")]
        public string UserCode { get; set; }
        public string Token { get; set; }
    }
}
