/*
 * Drives the home tabs through AppRunner's LogIn and Run, typing the numbers the text screen
 * prints and checking the last screen drawn, which LastScreen cuts out of the whole output.
 * InOrder checks that texts appear in a given order. xUnit builds a new instance for each test, so
 * the constructor gives every test a fresh device. Within one test, Run after LogIn starts again
 * already logged in from the stored credentials, so its first line taps the home page rather than
 * the login fields. One test reads the QR code drawn as text back with ZXing's reader.
 */
using System;
using System.Linq;
using DallaTix.Preferences;
using DallaTix.User;
using Xunit;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using static DallaTix.Tests.AppRunner;

namespace DallaTix.Tests
{
    /// <summary>
    /// The home tabs, driven on the text screen as a member would. The home page's screen numbers:
    /// [1] filter, [2]-[5] tabs, then the news rows from [6], newest first.
    /// </summary>
    public class HomeTabTests
    {
        /// <summary>
        /// Each test gets its own data folder, so no login or filter state stored by another test
        /// is found at start.
        /// </summary>
        public HomeTabTests() => NewDevice();

        /// <summary>The last screen drawn, from its title line to its closing line.</summary>
        static string LastScreen(string screen)
        {
            // The closing line is twenty '=' with no space after them, so LastIndexOf("==== ") can
            // only match a title line. The closing line's "\n====..." cannot match the title,
            // whose fifth character is a space.
            var start = screen.LastIndexOf("==== ");
            return screen.Substring(start, screen.IndexOf("\n====================", start) - start);
        }

        static void InOrder(string screen, params string[] texts)
        {
            // IndexOf gives each text's first occurrence; -1 means missing, and positions equal to
            // their sorted copy means the texts appear in ascending order.
            var positions = texts.Select(text => screen.IndexOf(text)).ToArray();
            Assert.DoesNotContain(-1, positions);
            Assert.Equal(positions.OrderBy(p => p), positions);
        }

        [Fact]
        public void NewsTabListsAllKindsNewestFirstWithCategories()
        {
            var screen = LastScreen(LogIn());
            // Rows are numbered from [6] as the class summary gives. A row joins its visible
            // labels and images with " | ". [13] is checked alone, then its category text, which
            // must come later on the screen.
            InOrder(screen, "[6] [immagine https://www.industry-union.example/wp-content/uploads/assemblea.jpg] | Eventi | Assemblea generale 2026",
                "[7] Bando digitalizzazione PMI", "[8] Sicurezza sul lavoro | Corso antincendio", "[9] Credito | Garanzie",
                "[10] Fisco | Legge di bilancio", "[13]", "Digitale | Cybersecurity", "[16] Avviso formazione continua");
            Assert.Contains("cat-eventi.png]", screen);
            Assert.DoesNotContain("Fisco | Legge di bilancio: le novità per le imprese | 20/11/2026 | [immagine", screen);
        }

        [Fact]
        public void FilterLeavesKindOutAndBringsItBack()
        {
            // Tap [1] opens the filter and [3] flips one switch there; "back" returns to the list,
            // where the Assemblea row must be gone and other kinds stay.
            var off = LastScreen(LogIn(then: new[] { "1", "3", "back" }));
            Assert.DoesNotContain("Assemblea generale 2026", off);
            Assert.Contains("Legge di bilancio", off);
            // A fresh device again, so LogIn meets the login page and its first three taps land on
            // the username, password and login fields instead of the home page.
            NewDevice();
            // The same switch is flipped twice, so the kind comes back and its image row is [6]
            // again.
            var on = LastScreen(LogIn(then: new[] { "1", "3", "back", "1", "3", "back" }));
            Assert.Contains("[6] [immagine", on);
            Assert.Contains("Assemblea generale 2026", on);
        }

        [Fact]
        public void FilterPageShowsTheListsSwitches()
        {
            // After [5] is switched off and the filter is left and reopened, the page still shows
            // [4] on and [5] off.
            var filters = LastScreen(LogIn(then: new[] { "1", "5", "back", "1" }));
            Assert.Contains(Lang("TitleFilters"), filters);
            Assert.Contains("[4] (sì)", filters);
            Assert.Contains("[5] (no)", filters);
        }

        [Theory]
        [InlineData("6", "Convocazione dei soci", true)]
        [InlineData("8", "Corso di 8 ore per addetti antincendio.", true)]
        [InlineData("15", "Adempimenti ambientali", false)]
        [InlineData("7", "Dal 01/12/2026 fino a esaurimento", true)]
        public void TapOpensDetailPageOfItsKind(string row, string text, bool hasPdf)
        {
            // The row number picks an item of a given kind; the detail page has the PDF button as
            // [1] only when that item has a document.
            var detail = LastScreen(LogIn(then: row));
            Assert.Contains(text, detail);
            Assert.Equal(hasPdf, detail.Contains($"[1] ({Lang("OpenPdf")})"));
        }

        [Fact]
        public void PdfButtonOpensDocumentViewer()
        {
            // The PDF address is passed inside the Google Docs viewer address.
            var web = LastScreen(LogIn(then: new[] { "8", "1" }));
            Assert.Contains("WebView: https://docs.google.com/viewer?url=https://www.industry-union.example/wp-content/uploads/programma-antincendio.pdf", web);
        }

        [Fact]
        public void ConventionsTabShowsCategoriesAndOpensPdf()
        {
            // "3" taps the second tab, the conventions. There, [5] is the first row and carries
            // its category before the title.
            var list = LastScreen(LogIn(then: "3"));
            Assert.Contains("[5] Energia | Fornitura di energia elettrica", list);
            Assert.Contains("[7] Polizze assicurative per le imprese", list);
            // Run starts the app already logged in on the same device, so "3" and "5" reach the
            // first convention, whose PDF opens.
            Assert.Contains("convenzione-energia.pdf", LastScreen(Run("3", "5")));
            // Row [7] has no usable document, so the page shows the NoWebContents text.
            Assert.Contains(Lang("NoWebContents"), LastScreen(Run("3", "7")));
        }

        [Fact]
        public void GroupDetailShowsPresidents()
        {
            // "4" opens the third tab; row [5] has a president and a vice president, row [9] only
            // a president.
            var both = LastScreen(LogIn(then: new[] { "4", "5" }));
            Assert.Contains("Carlo Rinaldi (Rinaldi Meccanica)", both);
            Assert.Contains(Lang("VicePresident"), both);
            var one = LastScreen(Run("4", "9"));
            Assert.Contains("Sergio Marini (Marini impianti)", one);
            Assert.DoesNotContain(Lang("VicePresident"), one);
        }

        [Fact]
        public void ProfileShowsMemberVersionAndOpensSite()
        {
            // The browser line is looked for in the whole output, not just in the last screen.
            var screen = LogIn(then: new[] { "5", "6" });
            var profile = LastScreen(screen);
            foreach (var text in new[] { "Mario Rossi", "mario.rossi@rinaldimeccanica.example", "Rinaldi Meccanica", "Metalmeccanici componentistica", "Consigliere", "Giulia Bianchi", "Gruppo giovani", "Ver 1.0 (1)" })
                Assert.Contains(text, profile);
            Assert.Contains("[Browser] apre https://www.vendor-site.example/it/", screen);
        }

        [Fact]
        public void QrCodePageDrawsTheUsersCode()
        {
            // Skip(1) drops the title line; rows holding '#' are kept as QR rows. Each module
            // takes two characters, so module x is at index 2*x.
            var rows = LastScreen(LogIn(then: new[] { "5", "1" })).Split('\n').Skip(1).Where(row => row.Contains('#')).ToArray();
            const int scale = 4;
            // Four light modules are added on each side as a quiet zone: a 42-character row is 21
            // modules, giving 29 modules and 116 pixels across.
            var width = rows.Max(row => row.Length) / 2 + 8;
            var height = rows.Length + 8;
            // Gray8 pixels start white (255); each dark module fills a 4×4 block with 0, shifted
            // by the four-module border.
            var pixels = Enumerable.Repeat((byte)255, width * height * scale * scale).ToArray();
            for (var y = 0; y < rows.Length; y++)
                for (var x = 0; 2 * x < rows[y].Length; x++)
                    if (rows[y][2 * x] == '#')
                        for (var i = 0; i < scale * scale; i++)
                            pixels[((y + 4) * scale + i / scale) * width * scale + (x + 4) * scale + i % scale] = 0;
            var source = new RGBLuminanceSource(pixels, width * scale, height * scale, RGBLuminanceSource.BitmapFormat.Gray8);
            var result = new QRCodeReader().decode(new BinaryBitmap(new HybridBinarizer(source)));
            // The decoded text must equal the user's QrCode and the value expected for this member
            // in the test data.
            Assert.Equal(LoggedUser.Instance.QrCode, result.Text);
            Assert.Equal("Rinaldi Meccanica, Mario Rossi, 101", result.Text);
        }

        [Fact]
        public void LogoutClearsCredentialsAndUser()
        {
            // After a real login, Logout must clear both the stored credentials and the in-memory
            // user.
            LogIn();
            LoggedUser.Instance.Logout();
            Assert.Null(PreferencesManager.Instance.Username);
            Assert.Null(PreferencesManager.Instance.Password);
            Assert.Null(LoggedUser.Instance.Name);
            Assert.Null(LoggedUser.Instance.Token);
        }
    }
}
