using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Foundation;
using UIKit;
using Xamarin.Essentials;
using System.Net.Http;

namespace Zalvalia.Mobile.iOS
{
    /// <summary>
    /// Process entry point; hands control to UIKit with the delegate registered as "AppDelegate".
    /// </summary>
    public class Application
    {
        // This is the main entry point of the application.
        static void Main(string[] args)
        {
            // if you want to use a different Application Delegate class from "AppDelegate"
            // you can specify it here.
            UIApplication.Main(args, null, "AppDelegate");
        }
    }
}
