/*
 * xUnit tests that start the app on a fresh device and check its login screen: the data prompt
 * with login as option 3, and an empty-password error.
 */
using Xunit;
using static DallaTix.Tests.AppRunner;

namespace DallaTix.Tests
{
    public class StartTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so every test starts on a new device.
        /// </summary>
        public StartTests() => NewDevice();

        [Fact]
        public void LauncherShowsLoginPage()
        {
            var screen = Run();
            Assert.Contains(Lang("InsertData"), screen);
            Assert.Contains($"[3] ({Lang("Login")})", screen);
        }

        [Fact]
        public void LoginWithEmptyPasswordShowsEmptyFieldError()
        {
            // Input "3" chooses the [3] login option before any password is entered.
            var screen = Run("1 mario", "3");
            Assert.Contains(Lang("EmptyFieldError", Lang("Password")), screen);
        }
    }
}
