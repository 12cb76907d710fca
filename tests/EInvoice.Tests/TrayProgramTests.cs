/*
 * Starts the tray program once for all its tests by invoking its assembly's entry point on an STA
 * thread, then polls until its local CUI page answers. The tests check the form, the tray icon,
 * the log file, and the page's GET and POST. TrayProgramFixture is shared through the "tray
 * program" collection, so every test talks to one running program and its saved CUI. The order of
 * the tests is not fixed, which is why the first page is captured in the constructor and the
 * empty-value test reads the current CUI from the page.
 */
using eInvoice;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace EInvoice.Tests
{
    /// <summary>
    /// Runs the tray program's own Main on an STA thread, as `mono EInvoice.exe` does, and talks to its page.
    /// </summary>
    public class TrayProgramFixture : IDisposable
    {
        public const string Url = "http://localhost:5080/";
        /// <summary>
        /// Redirects are not followed, so the save tests can see the 302 and its Location header.
        /// </summary>
        public readonly HttpClient Client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        /// <summary>
        /// The folder of the program's assembly; the start test looks for the log file under Logs
        /// there.
        /// </summary>
        public readonly string ExeFolder = Path.GetDirectoryName(typeof(EInvoiceForm).Assembly.Location);
        /// <summary>The page as the program first serves it, before any test saves a CUI.</summary>
        public readonly string FirstPage;
        readonly Thread uiThread;

        public TrayProgramFixture()
        {
            // Invoking the entry point with null arguments needs a Main without parameters; it
            // runs on its own thread so this one stays free to poll the page.
            MethodInfo main = typeof(EInvoiceForm).Assembly.EntryPoint;
            uiThread = new Thread(() => main.Invoke(null, null));
            // WinForms needs an STA thread for its forms and message loop.
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.Start();
            // Tries up to 120 times at 500 ms, about a minute; a refused connection surfaces
            // through .Result as an AggregateException and is retried.
            for (int i = 0; i < 120; i++)
            {
                try
                {
                    FirstPage = Client.GetStringAsync(Url).Result;
                    return;
                }
                catch (AggregateException) { }
                Thread.Sleep(500);
            }
            throw new TimeoutException("The CUI page did not answer at " + Url);
        }

        /// <summary>
        /// Posts the CUI as the single form field Value; a redirect answer is returned as is.
        /// </summary>
        public HttpResponseMessage Post(string value) =>
            Client.PostAsync(Url, new FormUrlEncodedContent(new Dictionary<string, string> { { "Value", value } })).Result;

        public string Page() => Client.GetStringAsync(Url).Result;

        /// <summary>
        /// Closes the first open form through Invoke, because WinForms controls must be used on the
        /// thread that made them, then waits up to 30 s for the entry point to return.
        /// </summary>
        public void Dispose()
        {
            Form form = Application.OpenForms[0];
            form.Invoke((Action)form.Close);
            uiThread.Join(30000);
        }
    }

    /// <summary>
    /// Binds the fixture to the collection, so xUnit builds it once before the collection's tests
    /// and disposes it after the last one.
    /// </summary>
    [CollectionDefinition("tray program")]
    public class TrayProgramCollection : ICollectionFixture<TrayProgramFixture> { }

    [Collection("tray program")]
    public class TrayProgramTests
    {
        readonly TrayProgramFixture program;

        public TrayProgramTests(TrayProgramFixture program)
        {
            this.program = program;
        }

        [Fact]
        public void Start_OpensFormWithTrayIconAndWritesLog()
        {
            Assert.IsType<EInvoiceForm>(Application.OpenForms[0]);
            Assert.True(ConsoleNotifyIcon.trayIcon.Visible);
            // The log file is named after the current UTC date in yyyy-MM-dd form, inside the Logs
            // folder next to the executable.
            string log = Path.Combine(program.ExeFolder, "Logs", "log" + DateTime.UtcNow.ToString("yyyy-MM-dd") + ".txt");
            Assert.True(File.Exists(log));
        }

        [Fact]
        public void ViewCui_ShowsTheConfiguredCuiNotSaved()
        {
            // FirstPage is used rather than a fresh GET, since a save test may already have
            // changed the CUI.
            Assert.Contains("<span id=\"cui\">RO12345678</span>", program.FirstPage);
            Assert.Contains("<p>Not saved</p>", program.FirstPage);
        }

        [Fact]
        public void SaveCui_RedirectsSetsTrayTextAndPageShowsIt()
        {
            HttpResponseMessage response = program.Post("RO4455");
            // A good save answers with a redirect to the root, which the client leaves unfollowed.
            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            Assert.Equal("/", response.Headers.Location.OriginalString);
            Assert.Equal("Cui utilizat: RO4455", ConsoleNotifyIcon.trayIcon.Text);
            string page = program.Page();
            Assert.Contains("<span id=\"cui\">RO4455</span>", page);
            Assert.Contains("<p>Saved</p>", page);
        }

        [Fact]
        public void SaveCui_LongValueIsCutTo60CharactersInTrayText()
        {
            string cui = new string('7', 70);
            program.Post(cui);
            // The tray text is cut to its first 60 characters plus "..."; "Cui utilizat: " is 14
            // characters, so of the 70 sevens only 46 remain.
            Assert.Equal(("Cui utilizat: " + cui).Substring(0, 60) + "...", ConsoleNotifyIcon.trayIcon.Text);
        }

        [Fact]
        public void SaveCui_EmptyValueShowsMessageAndKeepsTheCui()
        {
            string before = program.Page();
            // Reads the CUI currently shown, since another test may have saved one: 15 is the
            // length of <span id="cui">, and the value runs to the next '<'.
            string cui = before.Substring(before.IndexOf("<span id=\"cui\">") + 15);
            cui = cui.Substring(0, cui.IndexOf('<'));
            string trayText = ConsoleNotifyIcon.trayIcon.Text;

            HttpResponseMessage response = program.Post("");
            // An empty value gets the page back with 200 and the validation message instead of a
            // redirect, and neither the CUI nor the tray text changes.
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("The Value field is required.", response.Content.ReadAsStringAsync().Result);
            Assert.Contains("<span id=\"cui\">" + cui + "</span>", program.Page());
            Assert.Equal(trayText, ConsoleNotifyIcon.trayIcon.Text);
        }
    }
}
