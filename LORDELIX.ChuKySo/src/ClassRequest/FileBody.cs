/*
 * Plain Newtonsoft.Json data classes for a signing request: ApiRequest wraps a FileBody holding an
 * array of contents, each with its own data and document name, plus token details and an optional
 * hash algorithm.
 */
using Newtonsoft.Json;

namespace LORDELIX.ChuKySo.ClassRequest
{
    public class FileBody
    {
        /// <summary>
        /// With default serializer settings, an unset array is written as null rather than omitted.
        /// </summary>
        [JsonProperty("signingRequestContents")]
        public SigningRequestContent[] SigningRequestContents { get; set; }

        [JsonProperty("tokenInfo")]
        public TokenInfo TokenInfo { get; set; }

        [JsonProperty("optional")]
        public Optional Optional { get; set; }
    }

    public class Optional
    {
        [JsonProperty("hashAlgorithm")]
        public string HashAlgorithm { get; set; }
    }

    public class SigningRequestContent
    {
        [JsonProperty("data")]
        public string Data { get; set; }

        [JsonProperty("documentName")]
        public string DocumentName { get; set; }

        [JsonProperty("location")]
        public Location Location { get; set; }

        [JsonProperty("extraInfo")]
        public ExtraInfo ExtraInfo { get; set; }

        [JsonProperty("imageSignature")]
        public string ImageSignature { get; set; }

        [JsonProperty("xmlSignaturePath")]
        public string XmlSignaturePath { get; set; }
    }

    public class Location
    {
        /// <summary>
        /// The four box values are non-nullable floats, so unset ones are still written, as 0.
        /// </summary>
        [JsonProperty("visibleX")]
        public float VisibleX { get; set; }

        [JsonProperty("visibleY")]
        public float VisibleY { get; set; }

        [JsonProperty("visibleWidth")]
        public float VisibleWidth { get; set; }

        [JsonProperty("visibleHeight")]
        public float VisibleHeight { get; set; }

    }

    public class ExtraInfo
    {
        /// <summary>
        /// The page number is a string, so it is serialized as a JSON string, not a number.
        /// </summary>
        [JsonProperty("pageNum")]
        public string PageNum { get; set; }
    }

    public class TokenInfo
    {
        [JsonProperty("pin")]
        public string Pin { get; set; }

        [JsonProperty("serial")]
        public string Serial { get; set; }
    }

    public class ApiRequest
    {
        /// <summary>
        /// This key is all lowercase, unlike the camel-case keys inside FileBody.
        /// </summary>
        [JsonProperty("filebody")]
        public FileBody FileBody { get; set; }

        /// <summary>
        /// As a non-nullable int, this is always written, as 0 when never set.
        /// </summary>
        [JsonProperty("loai")]
        public int Loai { get; set; }

        [JsonProperty("urlky")]
        public string UrlKy { get; set; }

        [JsonProperty("username")]
        public string Username { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("loaiky")]
        public string LoaiKy { get; set; }
    }

}
