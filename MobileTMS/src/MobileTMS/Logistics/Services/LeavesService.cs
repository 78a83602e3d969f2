/*
 * Groups three stateless logistics services: leaves, rides and driver sessions. Each method makes
 * one request through the shared logistics ApiClient singleton, then reads the reply body as the
 * type it returns. Reads are GET requests, with any id in the query string. The leave registration
 * and the login post a protobuf body, while the keep-alive posts JSON.
 */
using MobileTMS.Api.Logistics;
using SYTEVIO.ApiModels;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace MobileTMS.Logistics.Services
{
    public class LeavesService
    {
        public async Task<List<ApiDriverLeaveHour>> GetMedicationRegistrations()
        {
            var result = await ApiClient.Instance.GetAsync("api/MobileLogistics/Medications");

            // The Medications endpoint's body is read as ApiDriverLeaveHour records, whatever the
            // method name suggests.
            var retResult = await result.Content.ReadAsAsync<List<ApiDriverLeaveHour>>();

            return retResult;
        }


        public async Task<List<SYTEVIO.ApiModels.ApiLeave>> GetLeaveRegistrations()
        {
            var result = await ApiClient.Instance.GetAsync("api/MobileLogistics/LeaveCodes");

            var retResult = await result.Content.ReadAsAsync<List<ApiLeave>>();

            return retResult;
        }

        public async Task<bool> SendLeaveRegistration(ApiLeave leave)
        {
            // The leave goes out protobuf-encoded, but the bool answer is read with the default
            // formatters by the reply's media type.
            var result = await ApiClient.Instance.PostAsync("api/MobileLogistics/LeaveRegistration", leave, new ProtobufFormatter());

            var retResult = await result.Content.ReadAsAsync<bool>();

            return retResult;
        }
    }

    public class RidesService
    {

        public async Task<List<ApiRide>> GetTripsByVehicle()
        {
            var result = await ApiClient.Instance.GetAsync("api/MobileLogistics/RidesByMachine");

            var retResult = await result.Content.ReadAsAsync<List<ApiRide>>();

            return retResult;


        }

        public async Task<ApiRide> GetTrip(int id)
        {
            // An int id needs no escaping, so the plain concatenation gives for example
            // "Ride?id=42".
            var result = await ApiClient.Instance.GetAsync("api/MobileLogistics/Ride?id=" + id);

            var retResult = await result.Content.ReadAsAsync<ApiRide>();
            
            return retResult;


        }

        public async Task<bool> StartTrip(int id)
        {
            // Starting and ending a ride are both GET requests carrying only the id. The bool read
            // from the body is passed back unchanged.
            var result = await ApiClient.Instance.GetAsync("api/MobileLogistics/StartRide?id=" + id);

            var retResult = await result.Content.ReadAsAsync<bool>();

            return retResult;
        }
     
        public async Task<bool> EndTrip(int id)
        {
            var result = await ApiClient.Instance.GetAsync("api/MobileLogistics/EndRide?id=" + id);

            var retResult = await result.Content.ReadAsAsync<bool>();

            return retResult;
        }
    }

    /// <summary>
    /// This class has the same name and login code as the static cold store SessionService, but it
    /// goes through the logistics ApiClient.
    /// </summary>
    public class SessionService
    {
        public async Task<SYTEVIO.ApiModels.ApiAuthenticationResult> Authenticate(string username, string password)
        {
            // Factory_Id and Version are fixed here; only the user name and password come from the
            // caller.
            ApiLoginForm form = new ApiLoginForm() { Factory_Id = 1, Username = username, Password = password, Version = 320 };

            var requestResult = await ApiClient.Instance.PostAsync("api/login/LoginDriver", form, new ProtobufFormatter());

            var result = await requestResult.Content.ReadAsAsync<SYTEVIO.ApiModels.ApiAuthenticationResult>();
            return result;
        }

        public async Task<bool> KeepAlive(string username)
        {

            // Only the user name string is posted, encoded as JSON rather than protobuf.
            var requestResult = await ApiClient.Instance.PostAsJsonAsync("api/login/UpdateSession", username);

            var result = await requestResult.Content.ReadAsAsync<bool>();
            return result;
        }
    }

}
