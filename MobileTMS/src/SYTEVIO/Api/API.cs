using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using MobileTMS;
using MobileTMS.Api.Logistics;
using MobileTMS.Logistics.Services;
using SYTEVIO.ApiModels;
using Zalvalia.Mobile;

namespace SYTEVIO.Api
{
    /// <summary>
    /// The logistics server calls the pages make; a call that fails or cannot reach the server gives no success.
    /// </summary>
    public static class API
    {
        /// <summary>
        /// On success the user, with the password and token, is stored as the current user.
        /// </summary>
        public static async Task<ApiResult<ApiAuthenticationResult>> Login(string username, string password)
        {
            var result = await Call(() => new SessionService().Authenticate(username, password));
            if (!result.Success || result.Object?.Token == null)
                return new ApiResult<ApiAuthenticationResult>();

            User user = App.Database.GetUser(username) ?? new User { Username = username };
            user.Password = password;
            user.Access_Token = result.Object.Token;
            App.Database.SaveUser(user);
            Settings.Current.Password = password;
            return result;
        }

        public static Task<ApiResult<ApiDriverLeaveInfo>> GetLeaveInfo() =>
            Call(() => Get<ApiDriverLeaveInfo>("api/MobileLogistics/LeaveInfo"));

        public static async Task<ApiResult<ApiDriverLeaveHour[]>> GetLeaveInfoHours()
        {
            var result = await Call(() => new LeavesService().GetMedicationRegistrations());
            return new ApiResult<ApiDriverLeaveHour[]> { Success = result.Object != null, Object = result.Object?.ToArray() };
        }

        public static Task<ApiResult<bool>> PerformActionOnRide(ApiRide ride, ApiRideAction rideAction) =>
            Call(() => Get<bool>("api/MobileLogistics/PerformAction?rideId=" + ride.Id + "&actionId=" + rideAction.Id));

        /// <summary>
        /// An error status throws, as an unreachable server does.
        /// </summary>
        private static async Task<T> Get<T>(string path)
        {
            var response = await ApiClient.Instance.GetAsync(path);
            return await response.EnsureSuccessStatusCode().Content.ReadAsAsync<T>();
        }

        internal static async Task<ApiResult<T>> Call<T>(Func<Task<T>> request)
        {
            try
            {
                return new ApiResult<T> { Success = true, Object = await request() };
            }
            catch (HttpRequestException)
            {
                return new ApiResult<T>();
            }
        }
    }
}
