using Newtonsoft.Json;

namespace CoreSystem
{
    public static class BinaryLoad
    {
        /// <summary>An object read from JSON text (map head data and other JSON assets).</summary>
        public static T JsonToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
