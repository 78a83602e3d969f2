/*
 * Logs the user in with the entered name and password. The click shows the modal indicator and
 * runs the API call off the main thread through Threader. Every UI step after it is sent back with
 * Device.BeginInvokeOnMainThread: navigation to the logistics main page on success, the failure
 * alert, and hiding the indicator. Back returns to the navigation root, and lost password opens
 * the host's reset page.
 */
using System;
using Acr.UserDialogs;
using MobileTMS.Misc;
using SYTEVIO.Api;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SYTEVIO.ApiModels;

namespace MobileTMS.Pages.Logistics
{
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            InitializeComponent();
        }

        private async void Handle_Clicked(object sender, EventArgs e)
        {
            if (modalIndicator != null)
                modalIndicator.IsVisible = true;
            new Threader().RunOffTheMainThread(async delegate
			{
                var request = await API.Login(username.Text, password.Text);

                if (request.Success)
                {
					Device.BeginInvokeOnMainThread(async () =>
					{
						await Navigation.PushAsync(new LogisticsMainPage());
					});
                }
                else
                {
					Device.BeginInvokeOnMainThread(async () =>
					{
						await UserDialogs.Instance.AlertAsync(I18N.Translate("loginFailed"), I18N.Translate("loginFailedTitle"), "OK");
					});
                }

				// This is queued after the success or failure action, so the indicator is hidden
				// in both cases.
				Device.BeginInvokeOnMainThread(() =>
				{
					modalIndicator.IsVisible = false;
				});
			});
        }

        private async void back_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopToRootAsync();
        }

        private void lostpassword_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri(SYTEVIO.Api.Service.HostPath + "User/ResetPassword"));
        }
    }
}
