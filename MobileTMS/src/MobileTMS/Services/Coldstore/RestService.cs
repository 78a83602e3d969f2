using System.Threading.Tasks;
using Acr.UserDialogs;
using MobileTMS.Pages.Coldstore;
using SYTEVIO.Api;
using Xamarin.Forms;

namespace MobileTMS.Services.Coldstore
{
    public class RestService
    {
        /// <summary>
        /// Logs the user in on the cold store server. On success, and when asked to, opens the page the link names
        /// ("ColdstoreActionLink": the cold store main page); a failed login, or one that cannot reach the server,
        /// alerts.
        /// </summary>
        public async Task<bool> LoginUser(string username, string password, string link, bool open)
        {
            var result = (await API.Call(() => SessionService.Authenticate(username, password))).Object;
            bool success = result?.Token != null;
            Device.BeginInvokeOnMainThread(async () =>
            {
                if (!success)
                    await UserDialogs.Instance.AlertAsync(I18N.Translate("loginFailed"), I18N.Translate("loginFailedTitle"), "OK");
                else if (open && link == "ColdstoreActionLink")
                    await Application.Current.MainPage.Navigation.PushAsync(new ColdstoreMainPage());
            });
            return success;
        }
    }
}
