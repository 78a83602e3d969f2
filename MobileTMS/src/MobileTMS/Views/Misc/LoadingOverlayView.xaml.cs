/*
 * Loading overlay whose content is defined only in its XAML.
 */
using Xamarin.Forms;

namespace MobileTMS.Views.Misc
{
	public partial class LoadingOverlayView : ContentView
	{
		public LoadingOverlayView ()
		{
			InitializeComponent ();
		}
	}
}
