/*
 * Registers an iOS provider with the Xamarin.Forms dependency service. It hands out HTTP clients
 * aimed at the cold store server.
 */
[assembly: Xamarin.Forms.Dependency(typeof(MobileTMS.iOS.ZalvaliaHTTPClientImplemention))]

namespace MobileTMS.iOS
{
    public class ZalvaliaHTTPClientImplemention : MobileTMS.Api.IZalvaliaHTTPClient
    {
        public ZalvaliaHTTPClientImplemention()
        {
        }

        /// <summary>
        /// A new client for the cold store server on each call, since callers set its timeout.
        /// </summary>
        public System.Net.Http.HttpClient HttpClient()
        {
            // ServerAddress is read on every call, so a changed address applies to the next
            // client.
            return new System.Net.Http.HttpClient { BaseAddress = new System.Uri(MobileTMS.Api.Coldstore.ServiceSettings.ServerAddress) };
        }
    }
}
