/*
 * Start page whose coldstore and transport image handlers both fetch the platform IPeekPopEffect
 * from DependencyService on each press and ask it to show a popup for the pressed element.
 */
using System;
using Acr.UserDialogs;
using MobileTMS.Pages.Logistics;
using SYTEVIO.Api;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileTMS.Pages
{
    public partial class StartPage : ContentPage
    {
        public StartPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
        }

        void coldstoreImagePressed(object sender, EventArgs args)
        {
            DependencyService.Get<Effects.ForceTouch.IPeekPopEffect>().ShowPopup(sender);
        }

        void transportImagePressed(object sender, EventArgs args)
        {
            DependencyService.Get<Effects.ForceTouch.IPeekPopEffect>().ShowPopup(sender);
        }
    }
}
