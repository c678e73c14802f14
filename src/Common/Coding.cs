using Newtonsoft.Json;

namespace SelvaRa.Common
{
    /// <summary>
    /// JSON text for settings kept in the database (Subject.quidiem) and for exported files.
    /// </summary>
    static class Coding
    {
        public static string JSONSerialize(object value) => JsonConvert.SerializeObject(value);

        /// <summary>Null or blank text gives default(T).</summary>
        public static T JSONDeserialize<T>(string json) =>
            string.IsNullOrWhiteSpace(json) ? default(T) : JsonConvert.DeserializeObject<T>(json);
    }
}
