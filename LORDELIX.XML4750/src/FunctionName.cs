/*
 * Function names that Newtonsoft's StringEnumConverter writes to JSON as names rather than
 * numbers.
 */
using LORDELIX.XML4750;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LORDELIX.XML4750
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum FunctionName
    {
        MarkCheckInCanlamsang = 0,
        MarkCheckInThuocVTYT,
        MarkRavien
    }
}
