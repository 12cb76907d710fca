using eInvoice;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace EInvoice
{
    /// <summary>
    /// Main form: shows the tray icon and runs the local web host of the CUI page while it is open.
    /// </summary>
    public class EInvoiceForm : Form
    {
        private readonly ILogger<EInvoiceForm> _logger;
        private readonly ILoggerFactory _loggerFactory;
        private IWebHost _webHost;

        public EInvoiceForm(ILogger<EInvoiceForm> logger, ILoggerFactory loggerFactory)
        {
            _logger = logger;
            _loggerFactory = loggerFactory;
            Text = "EInvoice";
            // The icon appears as soon as the form is constructed, before OnLoad runs.
            ConsoleNotifyIcon.trayIcon.Visible = true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // appsettings.json lies beside the executable, like the Logs folder.
            string currentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The file is not marked optional. Building this configuration is outside the try, so
            // a missing file makes OnLoad throw.
            IConfiguration config = new ConfigurationBuilder().SetBasePath(currentPath).AddJsonFile("appsettings.json").Build();
            try
            {
                // The form's logger factory is registered as the ILoggerFactory singleton, so the
                // web host logs through the same loggers as the form.
                _webHost = new WebHostBuilder()
                    .UseKestrel()
                    .UseContentRoot(currentPath)
                    .UseConfiguration(config)
                    .UseSetting(WebHostDefaults.ApplicationKey, typeof(Startup).Assembly.GetName().Name)
                    .ConfigureServices(services => services.AddSingleton(_loggerFactory))
                    .UseStartup<Startup>()
                    .Build();
                _webHost.Start();
                _logger.LogInformation("CUI page served on {Urls}", config["Urls"]);
            }
            catch (Exception ex)
            {
                // Failure is only logged. The form stays open without the page.
                _logger.LogError(ex, "The CUI page could not start");
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (_webHost != null)
            {
                // Wait blocks the UI thread until the host has stopped.
                _webHost.StopAsync().Wait();
                _webHost.Dispose();
            }
            ConsoleNotifyIcon.trayIcon.Visible = false;
            base.OnFormClosed(e);
        }
    }
}
