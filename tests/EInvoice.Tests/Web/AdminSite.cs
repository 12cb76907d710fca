/*
 * Drives the admin web application over HTTP for the web tests. Each AdminSite is one client that
 * keeps its own cookies and does not follow redirects. It has helpers to sign in, to post a form
 * with the anti-forgery token scraped from a page, to ask list actions with the paging, search and
 * order fields the index pages send, and to read the database through the mariadb command-line
 * client.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace EInvoice.Tests.Web
{
    /// <summary>
    /// A browser session on the admin web application that start-web.sh serves, and its database.
    /// </summary>
    public class AdminSite : IDisposable
    {
        /// <summary>
        /// The root comes from EINVOICE_WEB_URL when that is set, else the local address; the
        /// trailing slash matters, because the relative paths are resolved against it as
        /// BaseAddress.
        /// </summary>
        public static readonly Uri Root = new Uri(Environment.GetEnvironmentVariable("EINVOICE_WEB_URL") ?? "http://127.0.0.1:8080/");
        /// <summary>
        /// The admin account that SignedInAdmin and the sign-in tests expect the site to accept.
        /// </summary>
        public const string AdminCode = "admin", AdminPassword = "Admin@123";
        readonly HttpClient client;

        public AdminSite()
        {
            // Each instance has its own cookie container, so one session's sign-in cookie never
            // reaches another, and redirects stay visible as 302 answers.
            client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = new CookieContainer() }) { BaseAddress = Root };
        }

        /// <summary>
        /// Appends the first 8 hex digits of a new GUID, so Unique("pg") gives "pg" plus 8
        /// characters, and a test can search for its own rows apart from any others.
        /// </summary>
        public static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

        public HttpResponseMessage Get(string path) => client.GetAsync(path).Result;

        public string Page(string path)
        {
            HttpResponseMessage response = Get(path);
            // Asserts 200, so a redirect to sign-in fails here instead of handing back the login
            // page.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            return response.Content.ReadAsStringAsync().Result;
        }

        public HttpResponseMessage Post(string path, params string[] nameValues)
        {
            var fields = new List<KeyValuePair<string, string>>();
            // Names and values alternate: ("a","1","b","2") gives a=1 and b=2; an odd count makes
            // nameValues[i + 1] throw IndexOutOfRangeException.
            for (int i = 0; i < nameValues.Length; i += 2) fields.Add(new KeyValuePair<string, string>(nameValues[i], nameValues[i + 1]));
            return client.PostAsync(path, new FormUrlEncodedContent(fields)).Result;
        }

        /// <summary>Posts the form of the page at formPath with its anti-forgery token, as a browser would.</summary>
        public HttpResponseMessage Submit(string formPath, string postPath, params string[] nameValues)
        {
            // The form page is fetched first in this same session, so the token pairs with this
            // client's anti-forgery cookie; when no hidden field matches, the group value is
            // empty.
            string token = Regex.Match(Page(formPath), "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
            return Post(postPath, new[] { "__RequestVerificationToken", token }.Concat(nameValues).ToArray());
        }

        public static string Text(HttpResponseMessage response) => response.Content.ReadAsStringAsync().Result;

        public HttpResponseMessage SignIn(string userCode, string password) =>
            Submit("Account/Login", "Account/Login", "UserCode", userCode, "Password", password);

        public static AdminSite SignedInAdmin()
        {
            var site = new AdminSite();
            // A right sign-in answers 302 (Found); a wrong one returns the page with 200, so this
            // assert stops a test whose admin sign-in failed.
            Assert.Equal(HttpStatusCode.Found, site.SignIn(AdminCode, AdminPassword).StatusCode);
            return site;
        }

        /// <summary>The JSON text of a list action, asked as the index pages ask it.</summary>
        public string List(string path, int start, int length, string search, string orderColumn, string direction) =>
            Text(Post(path, "draw", "7", "start", start.ToString(), "length", length.ToString(), "search[value]", search,
                "order[0][column]", "0", "order[0][dir]", direction, "columns[0][name]", orderColumn));

        /// <summary>The first column of a query on the application's database, run by the MariaDB client.</summary>
        public static string Sql(string query)
        {
            // Runs mariadb over the test server's socket as root against the einvoice database,
            // with -N to drop the column header; the query sits inside double quotes on the
            // command line, so it cannot itself contain one.
            var start = new ProcessStartInfo("mariadb", "--socket=/tmp/einvoice-web/db.sock -uroot -N einvoice -e \"" + query + "\"")
            {
                RedirectStandardOutput = true,
                UseShellExecute = false
            };
            using (Process process = Process.Start(start))
            {
                // All output is read before WaitForExit, so a full output pipe cannot leave the
                // child waiting on a reader that is itself waiting on the child.
                string output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                return output;
            }
        }

        public void Dispose() => client.Dispose();
    }

    /// <summary>
    /// Puts the web test classes in one collection, so xUnit runs them one after another rather
    /// than in parallel against the one site and database.
    /// </summary>
    [CollectionDefinition("admin site")]
    public class AdminSiteCollection { }
}
