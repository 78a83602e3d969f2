/*
 * Shows one leave's start and end dates in short date format; the write-only Leave property sets
 * both labels.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SYTEVIO.ApiModels;

namespace MobileTMS.Views.Logistics
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LeaveItemView : ContentView
	{
		public LeaveItemView()
		{
			InitializeComponent();
		}

		public ApiLeave Leave
		{
			set
			{
				startDate.Text = value.StartTime.ToShortDateString();
				endDate.Text = value.EndTime.ToShortDateString();
			}
		}
	}
}
