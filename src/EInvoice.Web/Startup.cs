/*
 * Sets up OWIN cookie authentication. Configuration runs ConfigureAuth, which registers an
 * application cookie that sends unauthenticated requests to /Account/Login, then registers an
 * external sign-in cookie.
 */
using Microsoft.Owin;
using Microsoft.Owin.Security.Cookies;
using Owin;

namespace EInvoice
{
    public class Startup
    {
        // For more information on configuring authentication, please visit https://go.microsoft.com/fwlink/?LinkId=301864
        public void ConfigureAuth(IAppBuilder app)
        {
            app.UseCookieAuthentication(new CookieAuthenticationOptions
            {
                AuthenticationType = "ApplicationCookie",
                LoginPath = new PathString("/Account/Login")
            });
            // This also makes "ExternalCookie" the default sign-in type for external login
            // middleware.
            app.UseExternalSignInCookie("ExternalCookie");

        }
        public void Configuration(IAppBuilder app)
        {
            ConfigureAuth(app);
        }
    }
}
