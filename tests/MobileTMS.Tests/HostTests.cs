/*
 * Tests the app host and its building blocks outside scripted runs: the start page, the custom
 * controls and header, screen orientation, picture rotation and the cold-store photo upload. Most
 * tests first call Phone.Run with no steps so an app is running. They then create controls
 * directly and drive them through the Xamarin.Forms controller interfaces (SendCompleted,
 * SendClicked, SendTapped) rather than through scripted taps.
 */
using System.Diagnostics;
using Foundation;
using MobileTMS.Controls;
using MobileTMS.IOS;
using MobileTMS.Pages.Logistics;
using SkiaSharp;
using UIKit;
using Xamarin.Forms;
using Xunit;
using Zalvalia.Mobile.Controls;
using Orientation = Zalvalia.Mobile.iOS.Orientation;
using Zalvalia.Mobile.Services.Coldstore;

namespace MobileTMS.Tests
{
    public class HostTests
    {
        [Fact]
        public void AppStartsOnStartPageAndDisconnectsWhenItEnds()
        {
            var client = Api.Logistics.ApiClient.Instance;
            // The run quits before the transport tap takes effect, so the login page must never
            // show. After the run the API client Instance must be a new object, which the test
            // takes as the old client being dropped when the app ends.
            var output = Phone.Run("quit", "tap transport");
            Assert.StartsWith("== StartPage ==", output);
            Assert.DoesNotContain("LoginPage", output);
            Assert.NotSame(client, Api.Logistics.ApiClient.Instance);

            client = Api.Coldstore.ApiClient.Instance;
            // A run with no steps also ends the app, so the cold-store client must be renewed as
            // well.
            Phone.Run();
            Assert.NotSame(client, Api.Coldstore.ApiClient.Instance);
        }

        [Fact]
        public void StartPageImagesOpenTheLoginPages()
        {
            Assert.StartsWith("== LoginPage ==", Phone.Shown(Phone.Run("tap transport")));
            Assert.StartsWith("== ColdstoreLoginPage ==", Phone.Shown(Phone.Run("tap coldstore")));
        }

        [Fact]
        public void ControlsShowWhatTheyAreGivenAndReportEdits()
        {
            Phone.Run();
            // With InputIsEnabled false the entry must be disabled. It is switched back on before
            // completing, and the completed text must then arrive through Edited.
            var input = new AiInput { QuestionTitle = "Kenteken", QuestionValue = "12-ABC-3", InputIsEnabled = false };
            string edited = null;
            input.Edited = text => edited = text;
            Assert.Equal("Kenteken", input.FindByName<Label>("title").Text);
            Assert.False(input.FindByName<Entry>("input").IsEnabled);
            input.InputIsEnabled = true;
            ((IEntryController)input.FindByName<Entry>("input")).SendCompleted();
            Assert.Equal("12-ABC-3", edited);
            // Giving a picker source must hide the entry. Selecting index 1 must report that
            // item's text, "Lossen", through the same Edited callback.
            input.PickerItemSource = new List<string> { "Laden", "Lossen" };
            input.PickerItemSourceSelected = 1;
            Assert.Equal("Lossen", edited);
            Assert.False(input.FindByName<Entry>("input").IsVisible);

            var number = new AiDecimalInput { QuestionTitle = "Gewicht", QuestionValue = "12.5" };
            Assert.Equal("12.5", number.FindByName<Entry>("value").Text);
            Assert.Equal("Datum", new AiDatePicker { QuestionTitle = "Datum" }.FindByName<Label>("title").Text);

            var overlay = new AIQROverlay { TopText = "Scan", BottomText = "SSCC" };
            var raised = new List<string>();
            overlay.BackClicked += (s, e) => raised.Add("back");
            overlay.FlashClicked += (s, e) => raised.Add("flash");
            ((IButtonController)overlay.FindByName<Button>("flashButton")).SendClicked();
            ((IButtonController)overlay.FindByName<Button>("backButton")).SendClicked();
            Assert.Equal(new[] { "flash", "back" }, raised);
            Assert.Equal("Scan", overlay.FindByName<Label>("topText").Text);
        }

        [Fact]
        public void HeaderSyncReloadsItsPageAndLogoutShowsLoginPage()
        {
            Phone.Run();
            var header = new AiHeader { TitleLabel = "Ritten", SyncVisible = false, HeaderColor = Color.Red };
            Assert.False(header.FindByName<Label>("sync").IsVisible);
            Assert.Equal(Color.Red, header.FindByName<StackLayout>("background").BackgroundColor);
            var page = new ContentPage { Content = header };
            // Counts the Appearing events of the page that holds the header; a single sync tap
            // must raise it exactly once.
            int appeared = 0;
            page.Appearing += (s, e) => appeared++;
            Tap(header.FindByName<Label>("sync"));
            Assert.Equal(1, appeared);

            Tap(header.FindByName<Label>("logout"));
            Assert.IsType<LoginPage>(((NavigationPage)Application.Current.MainPage).CurrentPage);
        }

        /// <summary>
        /// Fires the first gesture recognizer of a view. The header labels must carry a
        /// TapGestureRecognizer at index 0, or the cast throws.
        /// </summary>
        static void Tap(View view) => ((TapGestureRecognizer)view.GestureRecognizers[0]).SendTapped(view);

        [Fact]
        public void OrientationSwitches()
        {
            var orientation = new Orientation();
            orientation.Landscape();
            // The orientation is read back from the device by key as an NSNumber. Landscape must
            // store LandscapeRight and Portrait must store Portrait.
            Assert.Equal((nint)UIInterfaceOrientation.LandscapeRight, ((NSNumber)UIDevice.CurrentDevice.ValueForKey(new NSString("orientation"))).NIntValue);
            orientation.Portrait();
            Assert.Equal((nint)UIInterfaceOrientation.Portrait, ((NSNumber)UIDevice.CurrentDevice.ValueForKey(new NSString("orientation"))).NIntValue);
        }

        [Fact]
        public void RotateTurnsLandscapePicturesUpright()
        {
            // Rotate rewrites the file in place, so the test works on a copy in a fresh temp
            // folder. The second call on the same file then sees the upright result.
            var path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "case.jpg");
            File.Copy(Path.Combine(AppContext.BaseDirectory, "placeholder.jpg"), path);
            var rotation = new ImageRotationService();

            var result = rotation.Rotate(path);
            // The placeholder picture is landscape. The first call must report that and leave a
            // file taller than it is wide.
            Assert.True(result.Success && result.IsLandscape);
            using (var turned = SKBitmap.Decode(path))
                Assert.True(turned.Height > turned.Width);

            result = rotation.Rotate(path);
            Assert.True(result.Success && !result.IsLandscape);
            // A missing file must give a result with Success false rather than an exception.
            Assert.False(rotation.Rotate(path + ".missing").Success);
        }

        [Fact]
        public async Task CasePhotoGoesThroughTheRegisteredHttpClient()
        {
            Phone.Run();
            var image = new byte[] { 7, 7, 7 };
            // The upload for a known SSCC must be stored byte for byte on the test server, and the
            // unknown reference "000" must return false.
            Assert.True(await new ArticleService().PostImageInbound(image, "387123450000000028"));
            Assert.Contains(TestServer.Backend.Images, stored => stored.Sscc == "387123450000000028" && stored.Image.SequenceEqual(image));
            Assert.False(await new ArticleService().PostImageInbound(image, "000"));
        }
    }
}
