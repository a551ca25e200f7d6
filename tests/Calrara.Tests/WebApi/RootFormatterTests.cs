/*
 * Checks RootFormatter in both directions. A type whose JsonObject attribute has a Title is
 * written and read inside an object keyed by that title, and a type without one is written and
 * read bare. A truncated envelope fails with Json.NET's reader error, and an empty body reads as
 * null.
 */
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Calrara.Tests.WebApi
{
    public class RootFormatterTests
    {
        public class Plain
        {
            public string Name { get; set; }
        }

        /// <summary>
        /// RootFormatter is the only formatter given, so every read and write in these tests goes
        /// through it.
        /// </summary>
        private readonly MediaTypeFormatter[] formatters = { new RootFormatter() };

        [Fact]
        public async Task TitledTypeIsWrittenAndReadInsideItsEnvelope()
        {
            string json = await new ObjectContent<Thing>(new Thing { Name = "a" }, formatters[0]).ReadAsStringAsync();
            Assert.Equal("{\"thing\":{\"Name\":\"a\"}}", json);

            var body = new StringContent("{\"thing\":{\"Name\":\"b\"}}", Encoding.UTF8, "application/json");
            // Thing carries the Title "thing", hence the {"thing":{...}} envelope.
            Assert.Equal("b", (await body.ReadAsAsync<Thing>(formatters)).Name);
        }

        [Fact]
        public async Task TypeWithoutTitleIsWrittenAndReadBare()
        {
            Assert.Equal("{\"Name\":\"a\"}", await new ObjectContent<Plain>(new Plain { Name = "a" }, formatters[0]).ReadAsStringAsync());

            var body = new StringContent("{\"Name\":\"b\"}", Encoding.UTF8, "application/json");
            Assert.Equal("b", (await body.ReadAsAsync<Plain>(formatters)).Name);
        }

        [Fact]
        public async Task MalformedEnvelopedBodyFailsWithItsParseError()
        {
            var body = new StringContent("{\"thing\":", Encoding.UTF8, "application/json");
            await Assert.ThrowsAsync<Newtonsoft.Json.JsonReaderException>(() => body.ReadAsAsync<Thing>(formatters));
        }

        [Fact]
        public async Task EmptyBodyGivesTheDefaultOfTheTitledType()
        {
            var body = new ByteArrayContent(new byte[0]);
            body.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/json");
            // A zero Content-Length with a JSON content type is the empty case that must yield
            // null rather than a parse error.
            body.Headers.ContentLength = 0;
            Assert.Null(await body.ReadAsAsync<Thing>(formatters));
        }
    }
}
