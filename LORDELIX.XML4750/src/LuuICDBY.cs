/*
 * KhamBenh, ThayDoiDienBien and RaVien, numbered 0 to 2 and written to JSON as names.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace LORDELIX.XML4750
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum LuuICDBY
    {
        KhamBenh = 0,
        ThayDoiDienBien = 1,
        RaVien = 2
    }
}
