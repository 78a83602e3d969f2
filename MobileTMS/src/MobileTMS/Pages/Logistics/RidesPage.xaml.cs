using Acr.UserDialogs;
using SYTEVIO.ApiModels;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Zalvalia.Mobile;

namespace MobileTMS.Pages.Logistics
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RidesPage : ContentPage
    {
        public RidesPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            // clear the current list
            rides.Children.Clear();

            User user = App.Database.GetUser();

            // SingleOrDefault throws when more than one ride is stored for the user and returns
            // null when none is.
            var tr = App.Database.GetRides(user.Username).SingleOrDefault();

            // set the next tour
            if (tr != null && tr.Status.Equals("Opgehaald"))
            {
                DateTime scheduledDate = DateTime.Now;

                // Calculate the next tour date
                ApiRide tourDetail = new ApiRide
                {
                    Date_Comment = tr.Date_Comment,
                    ExpectedDepature = scheduledDate.ToUniversalTime(),
                    ExpectedDuration = TimeSpan.Parse(tr.ExpectedDuration),
                    RideDetailName = tr.RideDetailName
                };

                // Add the new stop to stops
                addRide(tourDetail);
                return;
            }

            // Without a ride, or with any text in Date_Comment that marks the ride as unusable (it is
            // deleted locally), the page is closed.
            if (tr == null || tr.Date_Comment.Count() > 0)
            {
                if (tr != null)
                    App.Database.DeleteRide(tr.Id);

                // Show an Alert if the user does not have a ride or that ride is corrupt
                UserDialogs.Instance.Alert("Voor vandaag heeft u geen rondjes. Dit aan uw leidinggevende gemeld. Mocht dit een vergissing zijn probeer het opnieuw of meld het aan u leidinggevende.", title: "Geen rondjes voor vandaag", okText: "OK");
                Navigation.PopModalAsync();
                return;
            }

            var tourDetails = App.Database.GetRideDetails(tr.RideDetailId).ToArray();
            // The schedule is a comma-separated list read as Monday to Saturday, for example
            // "true,false,true,false,true,false"; fewer than six parts throws
            // IndexOutOfRangeException, and a value other than "true" or "false" makes
            // Convert.ToBoolean throw.
            var tourDetailSchedule = tr.RideDetailSchedule.Split(',');

            // Create an array of API Day Of Week items
            ApiDayOfWeek[] apiDayOfWeeks = new ApiDayOfWeek[]
            {
                new ApiDayOfWeek
                {
                    Monday = Convert.ToBoolean(tourDetailSchedule[0]),
                    Tuesday = Convert.ToBoolean(tourDetailSchedule[1]),
                    Wednesday = Convert.ToBoolean(tourDetailSchedule[2]),
                    Thursday = Convert.ToBoolean(tourDetailSchedule[3]),
                    Friday = Convert.ToBoolean(tourDetailSchedule[4]),
                    Saturday = Convert.ToBoolean(tourDetailSchedule[5])
                }
            };

            // Calculate and add all the next tours, each on the scheduled day after the one before
            DateTime tourDate = tr.ExpectedDeparture;
            for (int i = 0; i != 3; ++i)
            {
                tourDate = APIHelper.GetNextDayAppearance(apiDayOfWeeks, tourDate);

                foreach (var item in tourDetails)
                {
                    // Calculate the Ride date
                    ApiRide tourInstance = new ApiRide
                    {
                        ExpectedDepature = tourDate,
                        ExpectedDuration = TimeSpan.Parse(tr.ExpectedDuration),
                        RideDetailName = tr.RideDetailName
                    };

                    // Add all the stops
                    addRide(tourInstance);
                }

                this.ForceLayout();
            }
        }

        private void addRide(ApiRide ride)
        {
            // The nine columns are two fixed 50-unit edges with star columns between them; the
            // three 33.33 columns take most of the width.
            Grid tour = new Grid
            {
                BindingContext = ride,
                Margin = new Thickness(0, 20, 0, 20),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(50) },
                    new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(33.33, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(33.33, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(33.33, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(10, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(50) }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star)},
                    new RowDefinition { Height = new GridLength(1, GridUnitType.Star) }
                }
            };
            BoxView leftVerticalLine = new BoxView
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Fill,
                Margin = new Thickness(0, 15, 0, 15),
                WidthRequest = 2
            };

            BoxView rightHorizontalLine = new BoxView
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(0, 0, 4, 0),
                HeightRequest = 2
            };

            // The tap is on the whole grid, and the grid's BindingContext is the ride that
            // rideClicked reads back.
            TapGestureRecognizer rideTapped = new TapGestureRecognizer();
            rideTapped.Tapped += rideClicked;
            tour.GestureRecognizers.Add(rideTapped);

            // Set the labels so we can retreive those events and navigate to the correct tour.
            Label tourDetailNameLabel = new Label() { BindingContext = ride, Text = ride.RideDetailName, TextColor = Color.White, VerticalTextAlignment = TextAlignment.Center };

            // Change the alignments
            tourDetailNameLabel.HorizontalTextAlignment = TextAlignment.Start;

            // Add labels to the grid
            tour.Children.Add(tourDetailNameLabel, 1, 1);
            Grid.SetColumnSpan(tourDetailNameLabel, 2);

            tour.Children.Add(leftVerticalLine, 0, 0);
            Grid.SetRowSpan(leftVerticalLine, 2);

            // The right line sits in the narrow column 5, in the second row.
            tour.Children.Add(rightHorizontalLine, 5, 1);

            // Add the event to the stackview
            rides.Children.Add(tour);
        }

        private void back_Clicked(object sender, EventArgs e)
        {
            Navigation.PopModalAsync();
        }

        private void rideClicked(object sender, EventArgs args)
        {
            // Navigate to the right tour
            RideDetailPage rideDetailPage = new RideDetailPage();

            // Must be called after new RidePage
            rideDetailPage.Ride = (ApiRide)((BindableObject)sender).BindingContext;

            Navigation.PushModalAsync(rideDetailPage);
        }
    }
}
