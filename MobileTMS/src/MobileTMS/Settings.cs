namespace MobileTMS
{
    /// <summary>
    /// The app's settings while it runs.
    /// </summary>
    public class Settings
    {
        public static Settings Current { get; } = new Settings();

        public string Password { get; set; }
    }

    /// <summary>
    /// The address of the logistics web API.
    /// </summary>
    public static class APISettings
    {
        public static string BaseURL => Api.Logistics.ServiceSettings.ServerAddress;
    }
}
