using System;
using System.Threading.Tasks;
using DallaTix.Home;
using DallaTix.Login;
using DallaTix.User;
using Xunit;
using static DallaTix.Tests.AppRunner;

namespace DallaTix.Tests
{
    public class ServerTests
    {
        public ServerTests() => NewDevice();

        [Fact]
        public void LoginHoldsUserSubscribesTopicsAndOpensHome()
        {
            var screen = LogIn();
            Assert.Equal("Mario", LoggedUser.Instance.Name);
            Assert.Equal("Rinaldi Meccanica", LoggedUser.Instance.Company);
            // These lines show the push topics subscribed after login.
            Assert.Contains("iscritto al topic general", screen);
            Assert.Contains("iscritto al topic DIRETTORE-TECNICO", screen);
            Assert.Contains("*" + Lang("TitleNews"), screen);
        }

        [Fact]
        public void WrongPasswordShowsServerError()
        {
            var screen = LogIn(password: "sbagliata");
            Assert.Contains("Username o password non corretti", screen);
            Assert.DoesNotContain("*" + Lang("TitleNews"), screen);
        }

        [Fact]
        public void HttpFailureShowsServerErrorMessage()
        {
            // Changing the API path makes the server answer 404, shown as ServerErrorMessage with
            // "Not Found".
            Environment.SetEnvironmentVariable("DALLATIX_BASE_URL", BaseUrl.Replace("/wp-json/", "/nessuna-api/"));
            try
            {
                Assert.Contains(Lang("ServerErrorMessage", "Not Found"), LogIn());

                // A port from FreePort has no listener, so the connection is refused.
                Environment.SetEnvironmentVariable("DALLATIX_BASE_URL", $"http://127.0.0.1:{FreePort()}/wp-json/app/v1/");
                var screen = LogIn();
                Assert.Contains("(fine caricamento)\n+-- " + Lang("Error") + ": " + Lang("ServerErrorMessage", "Connection refused"), screen);
            }
            finally
            {
                // The variable is shared by the whole process, so it is put back even on failure.
                // Otherwise later tests, which never run in parallel here, would keep the broken
                // address.
                Environment.SetEnvironmentVariable("DALLATIX_BASE_URL", BaseUrl);
            }
        }

        [Fact]
        public void StoredCredentialsLogInAfterRestart()
        {
            LogIn();
            // Run with no input logs in again from the credentials that LogIn stored on this
            // device.
            var screen = Run();
            Assert.Contains("iscritto al topic general", screen);
            Assert.Contains("*" + Lang("TitleNews"), screen);
        }

        [Fact]
        public void HomeDownloadFillsLists()
        {
            LogIn();
            Assert.Equal(3, HomeDataManager.NewsList.Count);
            Assert.Equal(2, HomeDataManager.FormationList.Count);
            Assert.Equal(2, HomeDataManager.ServiceList.Count);
            Assert.Equal(4, HomeDataManager.AnnouncementList.Count);
            Assert.Equal(3, HomeDataManager.ConventionList.Count);
            Assert.Equal(2, HomeDataManager.ConventionCategoryList.Count);
            Assert.Equal(3, HomeDataManager.NewsCategoryList.Count);
        }

        [Fact]
        public async Task BadTokenLeavesListsAndReportsFailure()
        {
            LogIn();
            var news = HomeDataManager.NewsList;
            var conventions = HomeDataManager.ConventionList;
            // A token the server refuses makes both downloads fail.
            LoggedUser.Instance.Login("mario.rossi", "Prova2026!", new LoginResponseModel { token = "scaduto", user = new UserResponseModel() });
            bool? newsResult = null, conventionsResult = null;
            EventHandler<DownloadDataEventArgs> onNews = (s, e) => newsResult = e.DownloadResult;
            EventHandler<DownloadDataEventArgs> onConventions = (s, e) => conventionsResult = e.DownloadResult;
            // The events are static, so the handlers are removed in finally to keep them out of
            // later tests.
            HomeDataManager.OnNewsDownload += onNews;
            HomeDataManager.OnConventionsDownload += onConventions;
            try
            {
                await HomeDataManager.Instance.GetNewsList();
                await HomeDataManager.Instance.GetConventionsList();
            }
            finally
            {
                HomeDataManager.OnNewsDownload -= onNews;
                HomeDataManager.OnConventionsDownload -= onConventions;
            }
            Assert.False(newsResult);
            Assert.False(conventionsResult);
            // A failed download reports false and keeps the very same list instances rather than
            // replacing or clearing them.
            Assert.Same(news, HomeDataManager.NewsList);
            Assert.Same(conventions, HomeDataManager.ConventionList);
        }
    }
}
