/*
 * Configures an ASP.NET Core host. The runtime passes configuration into the constructor,
 * ConfigureServices binds the AppConfig section to AppConfig options and adds MVC, and Configure
 * maps the conventional route.
 */
using eInvoice.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace eInvoice
{
    /// <summary>
    /// Start class of the local web host that serves the CUI page.
    /// </summary>
    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        public void ConfigureServices(IServiceCollection services)
        {
            // If the section is missing, AppConfig keeps its default property values.
            services.Configure<AppConfig>(Configuration.GetSection("AppConfig"));
            services.AddMvc();
        }

        public void Configure(IApplicationBuilder app)
        {
            // With this route, "/" goes to HomeController.Index, and /Home/Index/5 passes 5 as id.
            app.UseMvc(routes => routes.MapRoute("default", "{controller=Home}/{action=Index}/{id?}"));
        }
    }
}
