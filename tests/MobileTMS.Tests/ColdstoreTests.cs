/*
 * Drives the cold-store side of the app through scripted steps: logging in with a stored user,
 * sending case photos and looking up an SSCC. Each test builds a step list, often starting from
 * the shared Coldstore prefix. It hands the list to Run and checks the returned output text, the
 * page shown last and the number of images the test server holds for an SSCC. Photo counts are
 * read before and after a run, so the checks compare a difference and do not depend on images
 * stored earlier.
 */
using System.Text.RegularExpressions;
using Xamarin.Forms;
using Xunit;
using static MobileTMS.Tests.Phone;

namespace MobileTMS.Tests
{
    public class ColdstoreTests
    {
        /// <summary>
        /// From the start, a logistics login of jan, back to the start page and into the cold store as jan.
        /// </summary>
        static readonly string[] Coldstore = [.. Login("jan", "welkom01"), "tap back", "tap back", "tap coldstore", "pick userPicker jan", "tap login"];

        static int Photos(string sscc) => TestServer.Backend.Images.Count(image => image.Sscc == sscc);

        [Fact]
        public void ColdstoreLoginTakesThePickedStoredUser()
        {
            // The first tap on login comes before any user is picked, so the output must show the
            // user picker focused. Only the second tap, after picking, must reach the cold-store
            // main page.
            var output = Run([.. Login("piet", "welkom02"), "tap back", "tap back", "tap coldstore", "tap login", "pick userPicker piet", "tap login"]);
            Assert.Matches("picker userPicker \\[.*piet.*\\] \"\" \\(focused\\)", output);
            Assert.StartsWith("== ColdstoreMainPage ==", Shown(output));

            // These are the same steps made offline. The login must fail with the credentials
            // alert, stay on the cold-store login page and leave its loginOverlay visible.
            output = Run("tap coldstore", "pick userPicker piet", Offline, "tap login");
            Assert.Contains("[alert] Inloggen mislukt: Gebruikersnaam of wachtwoord onjuist.", output);
            Assert.StartsWith("== ColdstoreLoginPage ==", Shown(output));
            Assert.True(((NavigationPage)Application.Current.MainPage).CurrentPage.FindByName<View>("loginOverlay").IsVisible);

            // NewDevice is cast to Action so Run takes it as a step between picking and tapping.
            // On the fresh device the picked user is not found, and the app must fall back to the
            // logistics LoginPage.
            output = Run("tap coldstore", "pick userPicker piet", (Action)NewDevice, "tap login");
            Assert.Contains("[alert] Gebruikersfout: Geen gebruiker gevonden", output);
            Assert.StartsWith("== LoginPage ==", Shown(output));
        }

        [Fact]
        public void MainPageSendsCasePhotosForTypedAndScannedSsccs()
        {
            int typed = Photos("387123450000000011"), scanned = Photos("387123450000000028");
            // The reference "000" is unknown to the server, so the second photo must fail. The
            // scanner path toggles the torch, backs out and logs in again, and the scanned SSCC
            // must still get its photo.
            var output = Run([.. Coldstore, "type reference 387123450000000011", "tap photo", "type reference 000", "tap photo",
                "tap photobarcode", "scan 387123450000000028", "tap flashButton", "tap backButton", "pick userPicker jan", "tap login", "tap logoff"]);
            Assert.Equal(typed + 1, Photos("387123450000000011"));
            Assert.Equal(scanned + 1, Photos("387123450000000028"));
            // The three photo alerts must come in the order sent, failed, sent, matching the
            // typed, unknown and scanned references.
            Assert.Equal(new[] { "De foto is verzonden.", "De foto kon niet worden verzonden.", "De foto is verzonden." }, Regex.Matches(output, "\\[alert\\] Foto: (.+)").Select(m => m.Groups[1].Value));
            Assert.Contains("scanner scannerView (torch on)", output);
            Assert.Equal(new[] { "ColdstoreMainPage", "ColdstoreLoginPage", "ColdstoreLoginPage", "ColdstoreMainPage", "LoginPage" }, PagesShown(output).TakeLast(5));
        }

        [Fact]
        public void SsccPageShowsTheUnitWithItsArticlesAndSendsItsPhoto()
        {
            int photos = Photos("387123450000000028");
            var output = Run([.. Coldstore, "type reference 387123450000000011", "tap ssccInfo"]);
            Assert.Equal("387123450000000011", Label(output, "sscc"));
            // The labels are read row by row: four headers, then article, check-in, check-out and
            // location for each article. The first article has no check-out, so its label is
            // expected to be empty.
            Assert.Equal(new[] { "Artikel", "Inslag", "Uitslag", "Locatie", "Kipfilet 10kg", "01-12-2026", "", "Cel 1 A-03", "Spinazie 5kg", "02-12-2026", "10-12-2026", "Cel 1 A-04" },
                Regex.Matches(Shown(output), "label \"(.*)\"").Select(m => m.Groups[1].Value));

            // Scanning from the SSCC page must switch the page to the scanned unit. The article
            // photo must be stored under that unit's SSCC, not under the one typed first.
            output = Run([.. Coldstore, "type reference 387123450000000011", "tap ssccInfo", "tap scanButton", "scan 387123450000000028", "tap articlePhotoButton"]);
            Assert.Equal("387123450000000028", Label(output, "sscc"));
            Assert.Equal(new[] { "Artikel", "Inslag", "Uitslag", "Locatie", "Frites 20kg", "05-12-2026", "", "Cel 2 B-01" }, Regex.Matches(Shown(output), "label \"(.*)\"").Select(m => m.Groups[1].Value));
            Assert.Equal(photos + 1, Photos("387123450000000028"));
        }
    }
}
