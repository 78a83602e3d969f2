/*
 * Sends a leave request for the user stored on the device. Save builds the request from the two
 * date pickers and the current time, serializes it and POSTs it to the leave request endpoint with
 * a token and a username header. The modal closes only on a success status; on any other status
 * the page stays open with nothing shown. Back closes the modal without sending.
 */
using SYTEVIO.ApiModels;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Zalvalia.Mobile;

namespace MobileTMS.Pages.Logistics
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewLeaveRequestPage : ContentPage
    {
        public NewLeaveRequestPage()
        {
            InitializeComponent();
        }

        private void back_Clicked(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }

        private async void save_Clicked(object sender, EventArgs e)
        {
            User user = App.Database.GetUser();

            // save the leave request to the database
            using (HttpClient client = new HttpClient())
            {
                client.BaseAddress = new Uri(APISettings.BaseURL);
                // Add a new Request Message
                HttpRequestMessage requestMessage = new HttpRequestMessage(HttpMethod.Post, "api/leaverequests");

                // Add our credentials
                requestMessage.Headers.Authorization = new AuthenticationHeaderValue("Token", user.Access_Token);

                // Add our custom headers
                requestMessage.Headers.Add("Username", user.Username);

                // Create the ApiLeaveRequest that will be submitted.
                ApiLeaveRequest leaveRequest = new ApiLeaveRequest();
                // The pickers are looked up by their XAML names, so the cast relies on elements
                // named "from" and "to" being DatePickers.
                DatePicker from = (DatePicker)FindByName("from");
                DatePicker to = (DatePicker)FindByName("to");

                // The request date is the device's local time at the moment Save is tapped.
                leaveRequest.DateOfRequest = DateTime.Now;
                leaveRequest.FromDate = from.Date;
                leaveRequest.ToDate = to.Date;

                string json = Helper.JsonHelper.SerializeToApiJson(leaveRequest);

                // The body is the API JSON serialization, sent as UTF-8 with an application/json
                // content type.
                requestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");
                var response = await client.SendAsync(requestMessage);
                if (response.IsSuccessStatusCode)
                {
                    await Navigation.PopModalAsync();
                }
            }
        }
    }
}
