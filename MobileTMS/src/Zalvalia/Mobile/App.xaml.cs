/*
 * Sets up the Xamarin.Forms application. It opens on StartPage inside a navigation stack and can
 * swap to the logistics login page. It also exposes, app-wide, a lazily created local database and
 * a single shared RestService.
 */
using System;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MobileTMS;
using MobileTMS.Pages;
using MobileTMS.Pages.Logistics;
using MobileTMS.Services.Coldstore;


namespace Zalvalia.Mobile
{
    public partial class App : Application
    {
        private static LocalDatabase database;

        /// <summary>
        /// The logistics part's local database, in the app's data folder.
        /// </summary>
        public static LocalDatabase Database
        {
            // The database is built on first read, and the folder is created if it is missing.
            // Later reads return the same instance.
            get => database ?? (database = new LocalDatabase(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "MobileTMS.db3")));
        }

        public static RestService RestService { get; } = new RestService();

        public App()
        {
            InitializeComponent();
            // Wrapping the start page in a NavigationPage lets it push further pages onto the
            // stack.
            MainPage = new NavigationPage(new StartPage());
        }

        /// <summary>
        /// Makes the logistics login page the main page.
        /// </summary>
        public void SetLoginPage()
        {
            // A fresh NavigationPage replaces the whole stack, so back navigation cannot return to
            // earlier pages.
            MainPage = new NavigationPage(new LoginPage());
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
