/*
 * Shows the driver's leave summary and a list of leave-hour rows in a modal page. On each
 * appearance it hides the list, shows the busy indicators, starts both API requests and awaits
 * them in turn. The summary result alone decides success, and the hour list is filled only if its
 * own request also succeeded. Back pops the modal, and New pushes a leave request page modally.
 */
using System;
using System.Threading.Tasks;

using Acr.UserDialogs;
using SYTEVIO.Api;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileTMS.Pages.Logistics
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeavesPage : ContentPage
    {
		public LeavesPage()
		{
			InitializeComponent();
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();

			busyIndicator.IsVisible = true;
			if (modalIndicator != null)
				modalIndicator.IsVisible = true;
			hoursList.IsVisible = false;

			// Both requests are started before either is awaited, so they run at the same time.
			Task<ApiResult<SYTEVIO.ApiModels.ApiDriverLeaveInfo>> leaveInfoTask = API.GetLeaveInfo();
			Task<ApiResult<SYTEVIO.ApiModels.ApiDriverLeaveHour[]>> leaveHoursTask = API.GetLeaveInfoHours();

			// A null task is handled as a connectivity problem: the internet alert is shown, and
			// the list stays hidden.
			if (leaveInfoTask == null || leaveHoursTask == null)
			{
				await UserDialogs.Instance.AlertAsync("Verlof", I18N.Message("title.internet"), "OK");
				busyIndicator.IsVisible = false;
				if (modalIndicator != null)
					modalIndicator.IsVisible = false;
				return;
			}

			var request = await leaveInfoTask;
			var requestHours = await leaveHoursTask;

			if (request != null && request.Success)
			{
				// The New button appears only when the server reports leave as Available.
				newButton.IsVisible = request.Object.Available;
				remainingDays.Text = request.Object.Remaining.ToString();
				recoveryHours.Text = request.Object.Recovery.ToString();
				overdueHours.Text = request.Object.Overdue.ToString();
				leaveDays.Text = request.Object.UsedThisYear.ToString();

				if (requestHours != null && requestHours.Success)
				{
					hoursList.ItemsSource = requestHours.Object;
				}

				if (modalIndicator != null)
					modalIndicator.IsVisible = false;
				busyIndicator.IsVisible = false;
				hoursList.IsVisible = true;

			} else
			{
				// A failed or missing summary hides the indicators but keeps the list hidden, even
				// if the hours request succeeded.
				await UserDialogs.Instance.AlertAsync("Verlof", I18N.Message("title.noUsers"), "OK");
				if (modalIndicator != null)
					modalIndicator.IsVisible = false;
				busyIndicator.IsVisible = false;
			}
  
        }

        private async void back_Clicked(object sender, EventArgs e)
        {
			await Navigation.PopModalAsync();
        }

        private async void new_Clicked(object sender, EventArgs e)
        {
            await Navigation.PushModalAsync(new NewLeaveRequestPage());
        }
    }
}
