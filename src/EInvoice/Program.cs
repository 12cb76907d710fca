/*
 * Starts the Windows Forms app: it sets rendering defaults, builds a generic host whose container
 * supplies the main form and a logging pipeline backed by a dated Serilog file, runs that form
 * from a service scope, and logs any exception that escapes the message loop.
 */
using EInvoice;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Serilog;
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace EInvoice
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before any window is created, as
            // SetCompatibleTextRenderingDefault throws once one exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            using (var scope = new HostBuilder()
             .ConfigureServices((hostContext, services) =>
             {
                 // Wire up our services for DI
                 services.AddScoped<EInvoiceForm>();


                 string CurrentPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                 string LogFile = CurrentPath + "//Logs/";
                 // The date is fixed when the host is built, so a session running past midnight
                 // keeps writing to the file named for its start day.
                 LogFile += string.Format("log{0}.txt", DateTime.UtcNow.ToString("yyyy-MM-dd"));
                 Serilog.Core.Logger Serilogger = new LoggerConfiguration()
                   .WriteTo.File(LogFile, Serilog.Events.LogEventLevel.Verbose, "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level}] {Message}{NewLine}{Exception}", null, 1073741824L).CreateLogger();

                 // This Information minimum filters before Serilog, so Debug and Trace entries
                 // never reach the Verbose sink; dispose: true lets the logging provider dispose
                 // the Serilog logger.
                 services.AddLogging(x => x.SetMinimumLevel(LogLevel.Information)
        .AddSerilog(Serilogger, dispose: true));
             })
             .Build().Services.CreateScope())
            {
                var svcProvider = scope.ServiceProvider;
                
                try
                {
                    // Run blocks until the form closes, so the scope and its logger stay alive for
                    // the catch below.
                    Application.Run(svcProvider.GetRequiredService<EInvoiceForm>());
                    
                }
                catch (Exception ex)
                {
                    svcProvider.GetRequiredService<ILogger<EInvoiceForm>>().LogError(ex, "The application stopped on an error");
                }
            }
        }
    }
}
