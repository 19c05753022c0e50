/*
 * Carries a JSON response body: JsonProperty binds each property to a key of the same name, and
 * apiKey holds a nested APIKey object.
 */
using Newtonsoft.Json;

namespace LORDELIX.ThongTinKSK.CLASSES
{
    internal class ResponseData
    {
        [JsonProperty("database64")]
        public string database64 { get; set; }

        [JsonProperty("MSG_TEXT")]
        public string MSG_TEXT { get; set; }

        [JsonProperty("apiKey")]
        public APIKey apiKey { get; set; }

        [JsonProperty("MaKetQua")]
        public string MaKetQua { get; set; }

        [JsonProperty("MaGD")]
        public string MaGD { get; set; }

        [JsonProperty("MSG_STATE")]
        public string MSG_STATE { get; set; }
    }
}
