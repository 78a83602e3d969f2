using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileTMS.Logistics.Pages;
using MobileTMS.Logistics.Pages.DirectDelivery;
using MobileTMS.Logistics.Pages.DirectPickup;
using MobileTMS.Logistics.Pages.Login;
using Zalvalia.Mobile.Pages.Login;


namespace Zalvalia.Mobile
{
    public partial class App : Application
    {

        public App()
        {
            InitializeComponent();
        }

        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
