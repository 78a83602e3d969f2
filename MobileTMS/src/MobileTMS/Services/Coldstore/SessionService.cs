/*
 * Logs a driver in against the cold store server. A login form with a fixed factory and version is
 * posted protobuf-encoded through the cold store ApiClient singleton. The reply body is read back
 * as the authentication result.
 */
using MobileTMS.Api.Coldstore;
using SYTEVIO.ApiModels;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace MobileTMS.Services.Coldstore
{
    public static class SessionService
    {
        public static async Task<ApiAuthenticationResult> Authenticate(string username, string password)
        {
            ApiLoginForm form = new ApiLoginForm() { Factory_Id = 1, Username = username, Password = password, Version = 320 };

            var requestResult = await ApiClient.Instance.PostAsync("api/login/LoginDriver", form, new ProtobufFormatter());

            var result = await requestResult.Content.ReadAsAsync<ApiAuthenticationResult>();
            return result;
        }

    }
}
