/*
 * Card for one action on a ride. The Ride setter stores the ride and fills the customer, route and
 * reference labels. The RideAction setter stores the action, shows its description and the action
 * button, and hides eta and sign. ActionColor recolors the text. A click asks for confirmation and
 * then performs the stored action on the stored ride through the API, so both setters must run
 * before the button is used.
 */
using System;
using Acr.UserDialogs;
using Plugin.Media.Abstractions;
using SYTEVIO.Api;
using SYTEVIO.ApiModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileTMS.Views.Logistics
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OrderActionView : ContentView
	{
		private ApiRide ride;
		private ApiRideAction rideAction;

		public OrderActionView()
		{
			InitializeComponent();
		}

		public ApiRide Ride
		{
			set
			{
				ride = value;
				customer.Text = value.Customer.Name;
				from.Text = value.StartLocation.Name;
				to.Text = value.EndLocation.Name;
				
                if (value.Stage != null)
                {
                    // DateTime.MinValue counts as no ETA and leaves the label empty; other values
                    // show as day-month-year with 24-hour time.
                    eta.Text = value.Stage.Eta != DateTime.MinValue ? value.Stage.Eta.ToString("dd-MM-yyyy HH:mm") : "";
					// The stage number is used when there is a stage, and the ride's own number
					// otherwise; null becomes an empty string.
					reference.Text = value.Stage.Number != null ? value.Stage.Number : "";
                }
                else
                {
                    reference.Text = value.Number != null ? value.Number : "";
                }
			}
		}

        public ApiRideAction RideAction
        {
            set
            {
                rideAction = value;
                actionName.Text = value.Type.Description;
                eta.IsVisible = sign.IsVisible = false;
                action.IsVisible = true;
            }
        }

		public Color ActionColor
		{
			set
			{
				actionName.TextColor = sign.TextColor = eta.TextColor = customer.TextColor = customerIcon.TextColor = value;
			}
		}

        private async void Handle_Clicked(object sender, EventArgs e)
        {
            string action = rideAction.Type.Description;
            if (await UserDialogs.Instance.ConfirmAsync(action + "?","Rit","Ja","Nee"))
            {
                var request = await API.PerformActionOnRide(ride, rideAction);

                if (request.Success)
                {
                    // Success only hides the sign; failure shows a server error alert and leaves
                    // the view unchanged.
                    sign.IsVisible = false;
                }
                else
                {
                    await UserDialogs.Instance.AlertAsync(I18N.Translate("serverError"), I18N.Translate("errorTitle"), "OK");
                }
            }
        }
    }
}
