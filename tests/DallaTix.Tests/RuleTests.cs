/*
 * Checks rules of single classes apart from the screen flow: announcement detail dates, the PDF
 * address check of the page base, the web view page's source, ServerRequest's Get and Post against
 * one-shot local HTTP listeners, and how server responses fill Error and Model. Tests that build
 * pages or call ServerRequest first call Run() with no input, which starts the app on a fresh
 * device.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using DallaTix.Home;
using DallaTix.Home.TabNews;
using DallaTix.Login;
using DallaTix.Server;
using DallaTix.User;
using Newtonsoft.Json.Linq;
using Xunit;
using static DallaTix.Tests.AppRunner;

namespace DallaTix.Tests
{
    public class RuleTests
    {
        public RuleTests() => NewDevice();

        /// <summary>
        /// The announcement is posted on 05/03/2026 and runs from 01/04/2026 to 30/06/2026. The
        /// flags choose which date rule applies.
        /// </summary>
        static Announcement Announcement(bool toExhaustion, bool activeDuration, string deadline) =>
            new Announcement(new AnnouncementResponseModel.AnnouncementModel
            {
                date = "2026-03-05 10:00:00",
                data_scadenza = deadline,
                bando_ad_esaurimento = toExhaustion,
                durata_bando = new AnnouncementResponseModel.DurationModel { attiva_durata_bando = activeDuration, durataBandoStart = "01/04/2026", durataBandoEnd = "30/06/2026" },
            });

        [Fact]
        public void AnnouncementDetailDateFollowsItsRules()
        {
            // Open until exhausted with the period active: only the start date is shown. Active
            // period alone: start and end. Neither: the deadline. Empty deadline: the posting date
            // as dd/MM/yyyy, so 2026-03-05 gives 05/03/2026. An unreadable date gives the default
            // DateTime, 01/01/0001.
            Assert.Equal(Lang("AnnouncementDetailDateFromToExhaustion", "01/04/2026"), Announcement(true, true, "31/12/2026").DetailDate);
            Assert.Equal(Lang("AnnouncementDetailDateFromTo", "01/04/2026", "30/06/2026"), Announcement(false, true, "31/12/2026").DetailDate);
            Assert.Equal(Lang("AnnouncementDetailDateTo", "31/12/2026"), Announcement(false, false, "31/12/2026").DetailDate);
            Assert.Equal("05/03/2026", Announcement(false, false, "").DetailDate);
            Assert.Equal("01/01/0001", new Announcement(new AnnouncementResponseModel.AnnouncementModel { date = "mai" }).DetailDate);
        }

        /// <summary>
        /// Subclass only to reach the protected CheckPdfUrl.
        /// </summary>
        class PdfPage : BaseContentPage
        {
            public bool Check(string url) => CheckPdfUrl(url);
        }

        [Fact]
        public void CheckPdfUrlRefusesMissingAddresses()
        {
            Run();
            var page = new PdfPage();
            // Null, empty and the literal "False" count as no document; a real address passes.
            Assert.False(page.Check(null));
            Assert.False(page.Check(""));
            Assert.False(page.Check("False"));
            Assert.True(page.Check("https://www.industry-union.example/a.pdf"));
        }

        [Fact]
        public void WebViewPageShowsHttpAddressesAndPdfThroughViewer()
        {
            Run();
            var pdf = new WebViewPage("https://www.industry-union.example/a.pdf");
            Assert.True(pdf.SourceOk);
            // A PDF goes through the Google Docs viewer, while a plain http page is loaded as
            // given. "False" and null mark the source as not usable.
            Assert.Equal("https://docs.google.com/viewer?url=https://www.industry-union.example/a.pdf", pdf.WebViewSource.Url);
            Assert.Equal("http://www.industry-union.example/pagina", new WebViewPage("http://www.industry-union.example/pagina").WebViewSource.Url);
            Assert.True(new WebViewPage("False").SourceKo);
            Assert.True(new WebViewPage(null).SourceKo);
        }

        /// <summary>Answers one request with the given status and body, and tells what it received.</summary>
        static (string url, Task<(string method, string path, string body)> request) Listen(int status, string body)
        {
            // The listener answers a single request and then closes, so each Listen call serves
            // exactly one call. The returned address adds /api under the root prefix.
            var port = FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            return ($"http://127.0.0.1:{port}/api", Task.Run(async () =>
            {
                var context = await listener.GetContextAsync();
                // The raw URL keeps the query string, which is what the Get tests compare.
                var received = (context.Request.HttpMethod, context.Request.RawUrl, new StreamReader(context.Request.InputStream).ReadToEnd());
                context.Response.StatusCode = status;
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
                listener.Close();
                return received;
            }));
        }

        [Fact]
        public async Task GetBuildsQueryStringWithAndWithoutToken()
        {
            // Logging in with token "abc" gives Get a token to add.
            Run();
            LoggedUser.Instance.Login("mario.rossi", "Prova2026!", new LoginResponseModel { token = "abc", user = new UserResponseModel() });
            var parameters = new Dictionary<string, string> { { "id", "5" } };

            var (url, request) = Listen(200, "{\"status\":true}");
            await ServerRequest.Instance.Get<LoginResponse>(url, parameters);
            // The token goes first as t, then the given parameters.
            Assert.Equal("/api?t=abc&id=5", (await request).path);

            (url, request) = Listen(200, "{\"status\":true}");
            // Passing false leaves the token out; with null parameters no "?" is added at all.
            await ServerRequest.Instance.Get<LoginResponse>(url, parameters, false);
            Assert.Equal("/api?id=5", (await request).path);

            (url, request) = Listen(200, "{\"status\":true}");
            await ServerRequest.Instance.Get<LoginResponse>(url, null, false);
            Assert.Equal("/api", (await request).path);
        }

        [Fact]
        public async Task PostSendsJsonAndAnswersLikeGet()
        {
            var (url, request) = Listen(200, "{\"status\":false,\"error\":\"Dati mancanti\"}");
            // Post sends the JObject as a JSON body; a status false with error text fills
            // Error.Message as Get would.
            var response = await ServerRequest.Instance.Post<LoginResponse>(url, new JObject { ["u"] = "mario.rossi" });
            var (method, _, body) = await request;
            Assert.Equal("POST", method);
            Assert.Equal("mario.rossi", (string)JObject.Parse(body)["u"]);
            Assert.False(response.Status);
            Assert.Equal("Dati mancanti", response.Error.Message);

            (url, request) = Listen(500, "");
            response = await ServerRequest.Instance.Post<LoginResponse>(url, new JObject());
            // An HTTP 500 with an empty body gives the status code and a ServerErrorMessage built
            // from the reason phrase.
            Assert.Equal(500, response.Error.Code);
            Assert.Equal(Lang("ServerErrorMessage", "Internal Server Error"), response.Error.Message);

            (url, request) = Listen(200, "<html></html>");
            var unreadable = await ServerRequest.Instance.Get<NewsResponse>(url, null, false);
            Assert.False(unreadable.Status);
            // A body that is not JSON gives Status false. StartsWith lets the parser's message
            // continue after its first words.
            Assert.StartsWith(Lang("ServerErrorMessage", "Unexpected character"), unreadable.Error.Message);
        }

        [Fact]
        public void ServerResponseErrorFields()
        {
            // An error given as plain text takes DEFAULT_CODE. Without error text, Error still
            // exists with a null message. Success leaves Error null, and any failure leaves Model
            // null.
            var refused = new LoginResponse("{\"status\":false,\"error\":\"Token non valido\"}");
            Assert.Equal(ServerError.DEFAULT_CODE, refused.Error.Code);
            Assert.Equal("Token non valido", refused.Error.Message);
            Assert.Null(new LoginResponse("{\"status\":false}").Error.Message);
            Assert.Null(new LoginResponse("{\"status\":true,\"token\":\"t\",\"user\":{}}").Error);
            Assert.Null(new NewsResponse(404, "Not Found").Model);
            Assert.Null(new ServiceCategoryResponse("{\"status\":false,\"error\":\"Token non valido\"}").Model);
        }
    }
}
