using Newtonsoft.Json;

namespace LORDELIX.ThongTinKSK.CLASSES
{
    /// <summary>The tokens the insurance portal hands out for an account (api/token/take, field apiKey of the reply).</summary>
    internal class APIKey
    {
        [JsonProperty("id_token")]
        public string id_token { get; set; }

        [JsonProperty("access_token")]
        public string access_token { get; set; }
    }
}
