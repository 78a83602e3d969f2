/*
 * Photo element view with no behavior beyond loading its compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MobileTMS.Views.Misc
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PhotoElementView : ContentView
	{
		public PhotoElementView()
		{
			InitializeComponent();
		}
	}
}
