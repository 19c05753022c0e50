/*
 * Values of the dmxa4750 loai column: Theo4750 is 0 and Theo2Cap is 1.
 */
using LORDELIX.XML4750.Adapters;

namespace LORDELIX.XML4750.FORMS
{
    public enum dmxa4750_loai
    {
        Theo4750 = 0,
        Theo2Cap = 1
    }
}
