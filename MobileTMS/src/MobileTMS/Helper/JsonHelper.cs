using Newtonsoft.Json;

namespace MobileTMS.Helper
{
    public static class JsonHelper
    {
        /// <summary>
        /// JSON as the web API reads it: property names as they are, dates in ISO 8601.
        /// </summary>
        public static string SerializeToApiJson(object value) => JsonConvert.SerializeObject(value);
    }
}
