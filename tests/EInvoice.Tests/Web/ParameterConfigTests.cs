/*
 * Tests the admin site's parameter configuration pages through AdminSite: adding, listing with
 * paging, search and order, editing and deleting. It also covers how the actions answer a missing
 * field, a missing or unknown id, a signed-out session, a GET, and a post without its token. Each
 * test tags its rows with a unique prefix and searches by it, so rows left by other tests or
 * earlier runs do not change its counts.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace EInvoice.Tests.Web
{
    [Collection("admin site")]
    public class ParameterConfigTests
    {
        /// <summary>
        /// The JSON list action behind the index page's table; List posts the paging, search and
        /// order fields to it.
        /// </summary>
        const string ListPath = "Admin/ParameterConfig/GetParameterConfig";

        static void Add(AdminSite site, string name, string value)
        {
            // Takes the token from the add page and posts back to the same path; a saved row
            // answers with a redirect to the index page.
            var response = site.Submit("Admin/ParameterConfig/AddParameterConfig", "Admin/ParameterConfig/AddParameterConfig",
                "ParameterName", name, "ParameterValue", value, "TableName", "Invoice", "DetailNotes", "notes");
            Assert.Equal("/Admin/ParameterConfig/ParameterConfigIndex", response.Headers.Location.OriginalString);
        }

        /// <summary>
        /// Searches by the given text and takes the first SRID number in the JSON, the row id used
        /// in the edit and delete paths; it is an empty string when no row matches.
        /// </summary>
        static string SridOf(AdminSite site, string search) =>
            Regex.Match(site.List(ListPath, 0, 10, search, "ParameterName", "asc"), "\"SRID\":(\\d+)").Groups[1].Value;

        [Fact]
        public void List_PagesSearchesAndOrders()
        {
            using (var site = AdminSite.SignedInAdmin())
            {
                string tag = AdminSite.Unique("pg");
                Add(site, tag + " A", "1");
                Add(site, tag + " B", "2");
                Add(site, tag + " C", "3");

                // With three rows, start 0, length 2 and descending name order, the first page
                // holds C and then B, leaving A for the next page.
                string first = site.List(ListPath, 0, 2, tag, "ParameterName", "desc");
                // recordsTotal counts all three rows that match the search, not just the two on
                // the page; draw echoes the 7 that List sends.
                Assert.StartsWith("{\"draw\":7,\"recordsTotal\":3,", first);
                Assert.Equal(2, Regex.Matches(first, "\"SRID\"").Count);
                Assert.True(first.IndexOf(tag + " C") < first.IndexOf(tag + " B"));
                Assert.DoesNotContain(tag + " A", first);

                string second = site.List(ListPath, 2, 2, tag, "ParameterName", "desc");
                Assert.Contains("\"ParameterName\":\"" + tag + " A\"", second);
                // The rows also carry a TotalRecords field with the same count of matching rows.
                Assert.Contains("\"TotalRecords\":3", second);
                Assert.Equal(1, Regex.Matches(second, "\"SRID\"").Count);
            }
        }

        [Fact]
        public void Add_ListsTheParameterWithItsIdWithoutSpaces()
        {
            using (var site = AdminSite.SignedInAdmin())
            {
                string tag = AdminSite.Unique("add");
                Add(site, tag + " Vat Rate", "19");
                // ParameterID is the name with its spaces removed, so "addXXXXXXXX Vat Rate" is
                // listed as "addXXXXXXXXVatRate".
                Assert.Contains("\"ParameterID\":\"" + tag + "VatRate\"", site.List(ListPath, 0, 10, tag, "ParameterName", "asc"));
            }
        }

        [Fact]
        public void Add_EmptyRequiredFieldShowsItsMessageAndAddsNothing()
        {
            using (var site = AdminSite.SignedInAdmin())
            {
                string tag = AdminSite.Unique("empty");
                var response = site.Submit("Admin/ParameterConfig/AddParameterConfig", "Admin/ParameterConfig/AddParameterConfig",
                    "ParameterName", tag, "ParameterValue", "", "TableName", "Invoice");
                // An empty ParameterValue returns the form with 200 and the required-field message
                // instead of redirecting, and the search afterwards finds no row with the tag.
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                Assert.Contains("Please enter Parameter Config", AdminSite.Text(response));
                Assert.Contains("\"recordsTotal\":0", site.List(ListPath, 0, 10, tag, "ParameterName", "asc"));
            }
        }

        [Fact]
        public void Edit_SavesTheChange()
        {
            using (var site = AdminSite.SignedInAdmin())
            {
                string tag = AdminSite.Unique("edit");
                Add(site, tag, "old");
                string srid = SridOf(site, tag);
                // The edit page for the SRID shows the stored value in its input before the
                // change.
                Assert.Contains("value=\"old\"", site.Page("Admin/ParameterConfig/EditParameterConfig/" + srid));

                // The token comes from that row's edit page, while the form posts to the action
                // without an id and carries SRID as a field.
                var response = site.Submit("Admin/ParameterConfig/EditParameterConfig/" + srid, "Admin/ParameterConfig/EditParameterConfig",
                    "SRID", srid, "ParameterName", tag + " New", "ParameterValue", "new", "TableName", "Invoice");
                Assert.Equal("/Admin/ParameterConfig/ParameterConfigIndex", response.Headers.Location.OriginalString);
                string list = site.List(ListPath, 0, 10, tag, "ParameterName", "asc");
                Assert.Contains("\"ParameterValue\":\"new\"", list);
                // Renaming also changes ParameterID, which again follows the new name without
                // spaces.
                Assert.Contains("\"ParameterID\":\"" + tag + "New\"", list);
            }
        }

        [Fact]
        public void Edit_MissingIdGoesToAddAndUnknownIdToTheList()
        {
            using (var site = AdminSite.SignedInAdmin())
            {
                // Without an id, the edit action sends the browser to the add page; an id with no
                // row, as 999999 is taken to be, sends it back to the index.
                Assert.Equal("/Admin/ParameterConfig/AddParameterConfig", site.Get("Admin/ParameterConfig/EditParameterConfig").Headers.Location.OriginalString);
                Assert.Equal("/Admin/ParameterConfig/ParameterConfigIndex", site.Get("Admin/ParameterConfig/EditParameterConfig/999999").Headers.Location.OriginalString);
            }
        }

        [Fact]
        public void Delete_OnlyASignedInPostWithItsTokenDeletes()
        {
            using (var site = AdminSite.SignedInAdmin())
            using (var signedOut = new AdminSite())
            {
                string tag = AdminSite.Unique("del");
                Add(site, tag, "1");
                string srid = SridOf(site, tag);
                // A signed-out session, with a token taken from the login page, gets the text
                // false back and deletes nothing.
                Assert.Equal("false", AdminSite.Text(signedOut.Submit("Account/Login", "Admin/ParameterConfig/DeleteParameterConfig", "parameterConfigID", srid)));
                // A GET to the delete action is not found (404).
                Assert.Equal(HttpStatusCode.NotFound, site.Get("Admin/ParameterConfig/DeleteParameterConfig?parameterConfigID=" + srid).StatusCode);
                // A signed-in post without the anti-forgery token fails with 500.
                Assert.Equal(HttpStatusCode.InternalServerError, site.Post("Admin/ParameterConfig/DeleteParameterConfig", "parameterConfigID", srid).StatusCode);
                // After those three tries the row is still listed with the same SRID.
                Assert.Equal(srid, SridOf(site, tag));
                // Only the signed-in post carrying the index page's token deletes; it answers
                // true, and the search then finds no row.
                Assert.Equal("true", AdminSite.Text(site.Submit("Admin/ParameterConfig/ParameterConfigIndex", "Admin/ParameterConfig/DeleteParameterConfig", "parameterConfigID", srid)));
                Assert.Contains("\"recordsTotal\":0", site.List(ListPath, 0, 10, tag, "ParameterName", "asc"));
            }
        }
    }
}
