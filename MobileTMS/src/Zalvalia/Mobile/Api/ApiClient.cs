using System.Net.Http;
using System.Threading.Tasks;
using SYTEVIO.ApiModels;

namespace Zalvalia.Mobile.Api
{
    /// <summary>
    /// Cold store look-ups by location and unit, on the cold store server.
    /// </summary>
    public class ApiClient
    {
        private static readonly ApiClient Client = new ApiClient();

        public static ApiClient GetApiClient() => Client;

        public async Task<ApiLocationUnitInfo> GetLocationUnit(int locationId, int unitId)
        {
            var result = await MobileTMS.Api.Coldstore.ApiClient.Instance.GetAsync("api/ColdStorageMobile/LocationUnitInfo?locationId=" + locationId + "&unitId=" + unitId);

            return await result.Content.ReadAsAsync<ApiLocationUnitInfo>();
        }
    }
}
