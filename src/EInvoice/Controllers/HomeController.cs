/*
 * Shows and changes the default Cui held in AppConfig. The GET action fills a CuiModel from the
 * config. The POST action validates the form, writes the value and Saved back into that same
 * config object, puts the value in the tray icon text and redirects to the GET.
 */
using eInvoice.Models;
using eInvoice.Services;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Options;

namespace eInvoice.Controllers
{
    public class HomeController : Controller
    {
        private readonly AppConfig _AppConfig;

        public HomeController(IOptions<AppConfig> appconfig)
        {
            _AppConfig = appconfig.Value;
        }

        [HttpGet]
        public IActionResult Index()
        {
            return View(new CuiModel()
            {
                Value = _AppConfig.CuiDefault,
                Saved = _AppConfig.SavedCui
            });
        }

        [HttpPost]
        public IActionResult Index(CuiModel cui)
        {
            if (!ModelState.IsValid)
                return View(cui);

            _AppConfig.CuiDefault = cui.Value;
            _AppConfig.SavedCui = true;

            string cuiLbl = "Cui utilizat: " + _AppConfig.CuiDefault;
            // The prefix takes 14 characters, so any value over 46 characters makes the label too
            // long; it is cut to 60 characters and "..." is added, 63 in all.
            if (cuiLbl.Length > 60)
            {
                cuiLbl = cuiLbl.Substring(0, 60) + "...";
            }

            ConsoleNotifyIcon.trayIcon.Text = cuiLbl;

            return RedirectToAction();
        }
    }
}
