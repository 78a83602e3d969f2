using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using Foundation;
using MobileTMS.Api;
using Plugin.Media;
using UIKit;
using XLabs.Ioc;
using XLabs.Platform.Device;
using XLabs.Platform.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using MobileTMS.Pages;
using Zalvalia.Mobile;

namespace Zalvalia.Mobile.iOS
{
    // The UIApplicationDelegate for the application. This class is responsible for launching the
    // User Interface of the application, as well as listening (and optionally responding) to
    // application events from iOS.
    [Register("AppDelegate")]
    public class AppDelegate : FormsApplicationDelegate
    {
        private App xamarinApp = new App();

        //
        // This method is invoked when the application has loaded and is ready to run. In this
        // method you should instantiate the window, load the UI into it and then make the window
        // visible.
        //
        // You have 17 seconds to return from this method, or iOS will terminate your application.
        //
        public override bool FinishedLaunching(UIApplication app, NSDictionary options)
        {
            UINavigationBar.Appearance.BarTintColor = new UIColor(0.01f, 0.66f, 0.96f, 1.0f);
            UINavigationBar.Appearance.TintColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);

            // Accepts a server certificate only when the platform reports no policy errors.
            ServicePointManager.ServerCertificateValidationCallback = (message, cert, chain, sslPolicyErrors) => sslPolicyErrors == SslPolicyErrors.None;

            // The XLabs resolver must be set before Forms starts, so pages resolving IDevice,
            // IDisplay or INetwork find them.
            var resolverContainer = new SimpleContainer();
            resolverContainer.Register<IDevice>(t => AppleDevice.CurrentDevice)
                .Register<IDisplay>(t => t.Resolve<IDevice>().Display)
                .Register<INetwork>(t => t.Resolve<IDevice>().Network);
            Resolver.SetResolver(resolverContainer.GetResolver());

			// Forms.Init has to run before LoadApplication, which renders the Forms app.
			Xamarin.Forms.Forms.Init();
            this.LoadApplication(xamarinApp);

            // disable iOS determined scrolling
            UITableView.Appearance.EstimatedRowHeight = 0;
            UITableView.Appearance.EstimatedSectionFooterHeight = 0;
            UITableView.Appearance.EstimatedSectionHeaderHeight = 0;
            
            // PrefersLargeTitles exists only from iOS 11, so older systems skip it.
            if (UIDevice.CurrentDevice.CheckSystemVersion(11, 0))
            {
                UINavigationBar.Appearance.PrefersLargeTitles = false;
            }

            return base.FinishedLaunching(app, options);
        }

        public override void OnActivated(UIApplication uiApplication)
        {
            base.OnActivated(uiApplication);
        }

        public override void WillEnterForeground(UIApplication uiApplication)
        {
            base.WillEnterForeground(uiApplication);
        }

        public override void WillTerminate(UIApplication uiApplication)
        {
            // Closes the server socket while the process is being terminated.
            SYTEVIO.Api.Service.DisconnectSocket();
        }
    }
}
