/*
 * Shows the details of one ride, bound to the layout through the Ride setter. The setter uses the
 * layout created by InitializeComponent, so it works only after the constructor has run. Take
 * photo switches the flash through the platform photo handler, and back closes the modal.
 */
using Acr.UserDialogs;
using SYTEVIO.ApiModels;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing;

namespace MobileTMS.Pages.Logistics
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RideDetailPage : Xamarin.Forms.ContentPage
    {
        /// <summary>
        /// Write-only: the ride is not kept in a field, it only becomes the layout's binding
        /// context.
        /// </summary>
        public ApiRide Ride
        {
            set
            {
                // fill up stackview
                ridelayout.BindingContext = value;
            }
        }

        public RideDetailPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            // Don't forget to keep the base functionality.
            base.OnAppearing();
        }

        private void back_Clicked(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }

        private void labels_Clicked(object sender, EventArgs e)
        {
        }

        private void takePhoto_Clicked(object sender, EventArgs e)
        {
            // DependencyService returns the platform implementation registered for IPhotoHandler.
            DependencyService.Get<IPhotoHandler>().ToggleFlash();
        }
    }
}
