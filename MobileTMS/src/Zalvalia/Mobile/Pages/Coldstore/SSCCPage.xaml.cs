/*
 * Shows one location unit's articles in a four-column grid and lets the user scan an SSCC barcode
 * to switch to another unit or photograph the case. Set SelectedItem before the page appears,
 * because OnAppearing fetches the unit by that item's LocationId and UnitId. Both the fetch and a
 * scan set BindingContext to a LocationUnitModel, and OnBindingContextChanged then rebuilds the
 * article rows. The photo button sets the addImage flag, which OpenCamera reads and then clears.
 */
using Acr.UserDialogs;
using Plugin.Media;
using SYTEVIO.ApiModels;
using System;
using System.IO;
using System.Linq;
using Plugin.Media.Abstractions;
using Zalvalia.Mobile.Model;
using Zalvalia.Mobile.Services.Coldstore;
using Zalvalia.Mobile.Util;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static Zalvalia.Mobile.Api.ApiClient;

namespace Zalvalia.Mobile.Pages.Coldstore
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SSCCPage : ContentPage
	{
		public SSCCPage()
		{
            InitializeComponent();

            // Create header row
            Label header1 = new Label
            {
                Text = LocalizationHelper.Get("Articles"),
                FontAttributes = FontAttributes.Bold
            };
            Label header2 = new Label
            {
                Text = LocalizationHelper.Get("CheckIn"),
                FontAttributes = FontAttributes.Bold
            };
            Label header3 = new Label
            {
                Text = LocalizationHelper.Get("CheckOut"),
                FontAttributes = FontAttributes.Bold
            };
            Label header4 = new Label
            {
                Text = LocalizationHelper.Get("Location"),
                FontAttributes = FontAttributes.Bold,
                LineBreakMode = LineBreakMode.TailTruncation,
                FontSize = 11
            };

            // The headers sit in row 0, and OnBindingContextChanged removes only rows above 0, so
            // the headers survive every rebuild.
            TableGrid.Children.Add(header1, 0, 0);
            TableGrid.Children.Add(header2, 1, 0);
            TableGrid.Children.Add(header3, 2, 0);
            TableGrid.Children.Add(header4, 3, 0);
        }

        private ApiLocationUnitInfo selectedItem;

        public ApiLocationUnitInfo SelectedItem { set { selectedItem = value; } }

        private void scanButton_Pressed(object sender, EventArgs e)
        {
            // Clearing the property drops the height of 0 set when closing, so the slider takes
            // its natural height again.
            wideSlider.ClearValue(Frame.HeightRequestProperty);
            wideSlider.BackgroundColor = Color.Black;
            zxingOverlay.IsVisible = true;
        }

        private void closeButton_Pressed(object sender, EventArgs e)
        {
            wideSlider.HeightRequest = 0;
            zxingOverlay.IsVisible = false;
        }

        private void articlePhotoButton_Pressed(object sender, EventArgs e)
        {
            // OpenCamera uploads only while this flag is true, so it must be set before the call.
            addImage = true;
            OpenCamera();
        }

        bool addImage = false;

        /// <summary>
        /// The loading dialog while the article rows load.
        /// </summary>
        private IDisposable BusyTableItems;

        protected override async void OnAppearing()
        {
            // Disposes a loading dialog left open by an earlier scan so it does not stay over the
            // page.
            if (BusyTableItems != null) BusyTableItems.Dispose();

            // After a scan, selectedItem holds the scanned unit, so returning to the page reloads
            // that unit rather than the first one.
            var apiLocationUnit = await GetApiClient().GetLocationUnit(selectedItem.LocationId, selectedItem.UnitId);
            if (apiLocationUnit != null)
            {
                // On a null result, the previous BindingContext and grid stay as they were.
                BindingContext = new LocationUnitModel(apiLocationUnit);
            }
        }

        /// <summary>
        /// Handles barcodes from the barcode scanner.
        /// </summary>
        private void HandleScanResult(ZXing.Result result)
        {
            // Only ScanSSCC depends on the null check; the slider and overlay are hidden even when
            // there is no result.
            if (result != null) ScanSSCC(result.Text); wideSlider.HeightRequest= 0;   zxingOverlay.IsVisible = false;
        }

        /// <summary>
        /// Looks the SSCC up and shows that unit; an unknown SSCC leaves the page as it is.
        /// </summary>
        private async void ScanSSCC(string sscc)
        {
            // The dialog is kept in a field so that OnAppearing can also dispose it.
            BusyTableItems = UserDialogs.Instance.Loading(LocalizationHelper.Get("Loading"));
            var unit = await new SSCCService().GetLocationUnitInfoBySSCC1(sscc);
            if (unit != null)
            {
                selectedItem = unit;
                BindingContext = new LocationUnitModel(unit);
            }
            // The dialog is closed whether or not the SSCC was found.
            BusyTableItems.Dispose();
        }

        /// <summary>
        /// Takes a photo; with addImage it is sent as a photo of the case shown.
        /// </summary>
        private async void OpenCamera()
        {
            var photo = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions { Directory = "Coldstore" });
            // The pattern match ensures that a unit is shown, and its Sscc identifies the case the
            // photo belongs to.
            if (addImage && BindingContext is LocationUnitModel unit)
            {
                bool sent = await new ArticleService().PostImageInbound(File.ReadAllBytes(photo.Path), unit.Sscc);
                await UserDialogs.Instance.AlertAsync(LocalizationHelper.Get(sent ? "photoSent" : "photoFailed"), LocalizationHelper.Get("photoTitle"), "OK");
            }
            // The flag is reset even when nothing was sent, so a later photo is not uploaded by
            // mistake.
            addImage = false;
        }

        /// <summary>
        /// Lists the unit's articles under the header row, in place of those of an earlier unit.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            if (!(BindingContext is LocationUnitModel unit))
                return;
            // ToList takes a snapshot so the removals don't change the collection being iterated.
            foreach (var cell in TableGrid.Children.Where(child => Grid.GetRow(child) > 0).ToList())
                TableGrid.Children.Remove(cell);
            // Row numbers run one ahead of article indexes because row 0 holds the headers; for
            // example, three articles fill rows 1 to 3 from Articles[0] to Articles[2].
            for (int row = 1; row <= unit.Articles.Count; row++)
            {
                var article = unit.Articles[row - 1];
                TableGrid.Children.Add(new Label { Text = article.Article }, 0, row);
                TableGrid.Children.Add(new Label { Text = article.CheckIn.ToString("dd-MM-yyyy") }, 1, row);
                // CheckOut may be null, and then the cell stays empty.
                TableGrid.Children.Add(new Label { Text = article.CheckOut?.ToString("dd-MM-yyyy") }, 2, row);
                TableGrid.Children.Add(new Label { Text = article.Location, LineBreakMode = LineBreakMode.TailTruncation, FontSize = 11 }, 3, row);
            }
        }


    }
}
