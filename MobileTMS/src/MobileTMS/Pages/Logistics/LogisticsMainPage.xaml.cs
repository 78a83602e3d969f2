/*
 * Refreshes the locally stored ride data for the user saved on the device whenever the page
 * appears, then offers navigation to the rides, leave and photo pages. The refresh is a fixed
 * sequence: fetch today's ride and save it, read the user again, and only if that user has a
 * RideId fetch the ride entries and ride actions, saving each one that succeeds. A request that
 * fails, or a HttpRequestException, leaves the stored data as it was. Log off clears the saved
 * password and pushes the login page.
 */
using SYTEVIO.ApiModels;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Xamarin.Forms;
using MobileTMS.Pages.Coldstore;
using MobileTMS.Services;
using Zalvalia.Mobile;

namespace MobileTMS.Pages.Logistics
{
    public partial class LogisticsMainPage : ContentPage
    {
        public LogisticsMainPage()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            User user = App.Database.GetUser();

            try
            {
                using (HttpClient client = new HttpClient())
                {
                    client.BaseAddress = new Uri(APISettings.BaseURL);
                    client.DefaultRequestHeaders.Accept.Clear();
                    // Every request from this client carries the stored access token under the
                    // "Token" scheme.
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Token", user.Access_Token);

                    //get todayride for current user
                    var rideResponse = await client.GetAsync("api/rides/today");
                    if (rideResponse.IsSuccessStatusCode)
                    {
                        // The ride JSON is stored under the user's name, which is also used to
                        // read the user back below.
                        var json = rideResponse.Content.ReadAsStringAsync().Result;
                        App.Database.SaveRide(json, user.Username);
                        // Reading the user again by name means the RideId check below uses the
                        // record as it is after the save, not the copy read at the start.
                        user = App.Database.GetUser(user.Username);
                    }

                    //get ride, ride entries and rideactions
                    if (user.RideId != null)
                    {
                        // Both requests are started before either is awaited, so they run at the
                        // same time; after WhenAll, Result returns at once without blocking.
                        var entriesTask = client.GetAsync("api/rides/GetRideEntries/" + user.RideId);
                        var actionsTask = client.GetAsync("api/ride/GetRideActions/" + user.RideId);
                        await Task.WhenAll(entriesTask, actionsTask);
                        var entriesResponse = entriesTask.Result;
                        // Entries and actions are saved separately, so a failed response for one
                        // still lets the other be saved.
                        if (entriesResponse.IsSuccessStatusCode)
                        {
                            var json = entriesResponse.Content.ReadAsStringAsync().Result;
                            // The int cast holds because RideId was checked for null above.
                            App.Database.SaveRideEntries(json, (int)user.RideId, user.Username);
                        }
                        var rideActionsResponse = actionsTask.Result;
                        if (rideActionsResponse.IsSuccessStatusCode)
                        {
                            var json = rideActionsResponse.Content.ReadAsStringAsync().Result;
                            App.Database.SaveRideActions(json, (int)user.RideId);
                        }
                    }
                }
            }
            catch (HttpRequestException)
            {
                // Without a connection the stored ride stays in place, as after a failed request.
            }

            // Don't forget to keep the base functionality.
            base.OnAppearing();
        }

        private void back_Clicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        private void rides_Clicked(object sender, EventArgs e)
        {
            // Rides and leaves open as modal pages, closed again with PopModalAsync on those
            // pages.
            Navigation.PushModalAsync(new RidesPage());
        }

        private void leaves_Clicked(object sender, EventArgs e)
        {
            Navigation.PushModalAsync(new LeavesPage());
        }

        private void logoff_Clicked(object sender, EventArgs e)
        {
            // Only the password is cleared, so the username stays stored for the next login.
            Settings.Current.Password = string.Empty;
            Navigation.PushAsync(new LoginPage());
        }

        /// <summary>
        /// Opens the photo page for the first ticket of the user's ride.
        /// </summary>
        private async void photo_Clicked(object sender, EventArgs e)
        {
            User user = App.Database.GetUser();
            // FirstOrDefault gives null when the ride has no tickets, and the photo page is then
            // opened with no ticket set.
            var tickets = await TicketService.GetTickets((int)user.RideId);
            await this.Navigation.PushModalAsync(new ColdstorePhotoPage { ApiTicketSmall = tickets.FirstOrDefault() });
        }
    }
}
