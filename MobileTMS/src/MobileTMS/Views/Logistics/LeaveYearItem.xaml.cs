/*
 * One row of the leave-hours list: an ApiDriverLeaveHour binding context goes to the write-only
 * Leave setter, which fills the period, hours and type labels and shows the birthday marker only
 * when Birthday is true.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SYTEVIO.ApiModels;

namespace MobileTMS.Views.Logistics
{
    public partial class LeaveYearItem : ContentView
    {
		public LeaveYearItem()
		{
			InitializeComponent();
		}

		/// <summary>
		/// In a list, the row is the binding context.
		/// </summary>
		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();
			// Any other binding context, including null, is ignored, and the labels keep their
			// previous text.
			if (BindingContext is ApiDriverLeaveHour hour)
				Leave = hour;
		}

		public ApiDriverLeaveHour Leave
        {
			set
            {
                date.Text = value.Period.ToString();
                hours.Text = value.HoursWorked.ToString();
                birthday.IsVisible = value.Birthday;
                typeLabel.Text = value.Type;
            }
        }
    }
}
