using Acr.UserDialogs;
using SYTEVIO.ApiModels;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Zalvalia.Mobile;

namespace MobileTMS.Pages.Coldstore
{
    public partial class ColdstoreLoginPage : ContentPage
    {
        public ColdstoreLoginPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            // The users who logged in on this device
            userPicker.ItemsSource = App.Database.GetUsers().Select(user => user.Username).ToList();

            // Don't forget to keep the base functionality.
            base.OnAppearing();
        }

        private async void Handle_Clicked(object sender, EventArgs e)
        {
            // a user must be selected
            if (userPicker.SelectedIndex == -1)
            {
                userPicker.Focus();
                return;
            }

            // get user on database
            User user = App.Database.GetUser();

            // Without a stored user there is no password to log in with, so the app returns to the
            // login page.
            if (user == null)
            {
                UserDialogs.Instance.Alert("Geen gebruiker gevonden, Door op 'Uitloggen' te klikken logt u opnieuw in.", title: "Gebruikersfout", okText: "OK");
                ((App)App.Current).SetLoginPage();
                return;
            }

            // login the user; a failed login alerts and keeps the overlay
            if (await App.RestService.LoginUser((string)userPicker.SelectedItem, user.Password, "ColdstoreActionLink", true))
                // send user to next page
                loginOverlay.IsVisible = false;
        }

        private void back_Clicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }
    }
}
