namespace SYTEVIO.Api
{
    /// <summary>
    /// The logistics server's address and its connections.
    /// </summary>
    public static class Service
    {
        public static string HostPath => MobileTMS.Api.Logistics.ServiceSettings.ServerAddress;

        /// <summary>
        /// Closes the shared HTTP clients of both servers; the next request opens new ones.
        /// </summary>
        public static void DisconnectSocket()
        {
            MobileTMS.Api.Logistics.ApiClient.Disconnect();
            MobileTMS.Api.Coldstore.ApiClient.Disconnect();
        }
    }
}
