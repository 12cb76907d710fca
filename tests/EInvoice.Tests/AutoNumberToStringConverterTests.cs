/*
 * Checks that AutoNumberToStringConverter, registered on System.Text.Json options, turns a JSON
 * number, string or object given for a string property into its text. Each case runs through the
 * Read helper, and one case also checks that a comma-decimal culture does not change how a
 * fraction is written.
 */
using eInvoice.Models;
using System.Globalization;
using System.Text.Json;
using Xunit;

namespace EInvoice.Tests
{
    public class AutoNumberToStringConverterTests
    {
        class Target
        {
            public string Value { get; set; }
        }

        /// <summary>
        /// Wraps the fragment as the Value of an object, so Read("1.5") deserializes {"Value":1.5}
        /// and the converter decides the string.
        /// </summary>
        static string Read(string json)
        {
            var options = new JsonSerializerOptions();
            options.Converters.Add(new AutoNumberToStringConverter());
            return JsonSerializer.Deserialize<Target>("{\"Value\":" + json + "}", options).Value;
        }

        [Fact]
        public void Read_NumbersAndStringsBecomeTheirText()
        {
            Assert.Equal("1234567890123", Read("1234567890123"));
            Assert.Equal("ABC", Read("\"ABC\""));
            Assert.Equal("1.5", Read("1.5"));
        }

        [Fact]
        public void Read_FractionKeepsItsPointUnderACommaCulture()
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            // de-DE writes one and a half as 1,5, so a result formatted with the current culture
            // would not equal "1.5"; the finally puts the thread's culture back for the tests that
            // run after.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("1.5", Read("1.5"));
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Read_ObjectKeepsItsJsonText()
        {
            Assert.Equal("{\"a\":1}", Read("{\"a\":1}"));
        }
    }
}
