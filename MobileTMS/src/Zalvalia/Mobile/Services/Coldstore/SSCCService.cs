/*
 * Looks up cold store location unit details for an SSCC. Each lookup is one GET through the cold
 * store ApiClient singleton, and the reply is read as ApiLocationUnitInfo.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using SYTEVIO.ApiModels;
using MobileTMS.Api.Coldstore;

namespace Zalvalia.Mobile.Services.Coldstore
{
    public class SSCCService
    {
       
        public async Task<ApiLocationUnitInfo> GetLocationUnit(string sscc)
        {
            // The sscc is placed in the query exactly as given, without URL escaping.
            var result = await ApiClient.Instance.GetAsync("api/ColdStorageMobile/LocationUnitInfo?sscc=" + sscc);

            var retResult = await result.Content.ReadAsAsync<ApiLocationUnitInfo>();

            return retResult;
        }

        /// <summary>
        /// This has the same shape as GetLocationUnit but calls the LocationUnitInfoBySSCC1
        /// endpoint. How its match differs is decided by the server.
        /// </summary>
        public async Task<ApiLocationUnitInfo> GetLocationUnitInfoBySSCC1(string sscc)
        {
            var result = await ApiClient.Instance.GetAsync("api/ColdStorageMobile/LocationUnitInfoBySSCC1?sscc=" + sscc);

            var retResult = await result.Content.ReadAsAsync<ApiLocationUnitInfo>();

            return retResult;
        }
    }
}
