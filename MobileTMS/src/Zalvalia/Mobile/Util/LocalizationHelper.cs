namespace Zalvalia.Mobile.Util
{
    /// <summary>
    /// The cold store's texts, from the app's one string table.
    /// </summary>
    public static class LocalizationHelper
    {
        public static string Get(string key) => SYTEVIO.Api.I18N.Translate(key);
    }
}
