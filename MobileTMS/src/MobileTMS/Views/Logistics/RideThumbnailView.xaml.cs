/*
 * Compact tile for a ride or stop in a list, filled entirely by the write-only Ride setter.
 * Colors, location codes and the first action's label are set first. The Stage then decides the
 * rest: without a stage, most labels are cleared and the ride number is shown. With a stage, the
 * time, customer, subject, stop sequence and stage number are shown.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SYTEVIO.ApiModels;

namespace MobileTMS.Views.Logistics
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RideThumbnailView : ContentView
    {
		public RideThumbnailView()
		{
			InitializeComponent();
		}

		public ApiRide Ride
        {
			set
            {
                stopSequence.TextColor = value.Source == RideSource.Created ? Color.DimGray : Color.Black;
                // The type color string's first two characters are skipped, and the next six are
                // used as hex; for example, FF2196F3 gives #2196F3.
                stopType.BackgroundColor = value.Stage == null ? Color.Transparent : Color.FromHex("#" + value.Stage.Type.Color.Substring(2, 6));
				stopType.Text = value.Stage == null ? "" : value.Stage.Type.Shorthand;
                loadingUnloading.BackgroundColor = value.Stage == null ? Color.Transparent : Color.FromHex("#" + value.Stage.Type.Color.Substring(2, 6));
                
                replaced.IsVisible = value.Stage != null ? value.Stage.Replaced : false;

                // With ActionCully set, the from code comes from the stage's trimmed Place instead
                // of the start location code.
                if (value.ActionCully)
                {
	                fromno.Text = value.Stage.Place.Trim();
                }
                else if (value.StartLocation != null) {
	                fromno.Text = value.StartLocation.Code;
                }

                if (value.EndLocation != null)
                {
                    tono.Text = value.EndLocation.Code;
                }

                if (value.Actions != null && value.Actions.Count > 0)
                {
                    actionLabel.Text = value.Actions[0].Type.Description;
                    actionLabel.TextColor = Color.FromHex("#" + value.Actions[0].Type.Color.Substring(2, 6));
                }
                else
                {
                    actionLabel.Text = "";
                }

				if (value.Stage == null)
				{
					eta.Text = "";
					stopType.Text = "";
					customer.Text = "";
					type.Text = "";
					stopSequence.Text = "";
					from.Text = value.StartLocation == null ? "" : value.StartLocation.Display;
					to.Text = value.EndLocation == null ? "" : value.EndLocation.Display;
					stopNumber.Text = value.Number;
					hasPartner.Text = "";
				}
				else
				{
					// PlannedDateTime is used unless it is DateTime.MinValue, which counts as
					// unset. Eta is the fallback, and if both are unset the time is blank.
					DateTime date = value.Stage.PlannedDateTime == DateTime.MinValue ? value.Stage.Eta : value.Stage.PlannedDateTime;
					eta.Text = date == DateTime.MinValue ? "" : date.ToString("HH:mm");
					stopType.Text = value.Stage.Type.Shorthand;
					customer.Text = value.Customer.Name;
					type.Text = value.Subject;
					// For example, stage number 3 on a route with 7 stages gives 3/7; with no
					// route it gives 3/.
					stopSequence.Text = value.Stage.Number + "/" + (value.Route == null ? "" : value.Route.Stages.Count.ToString());
					from.Text = value.StartLocation == null ? "" : value.StartLocation.Display;
					to.Text = value.EndLocation == null ? "" : value.EndLocation.Display;
					stopNumber.Text = value.Stage.Number != null ? value.Stage.Number : value.Number;
					hasPartner.Text = value.Stage.IsPartner ? "YOUR PRIMARY DRIVER" : "";
				}
            }
        }
    }
}
