using System;

namespace LORDELIX.DALCLS.Classes
{
    public static class ClsOtherMethods
    {
        /// <summary>
        /// The image bytes of a bytea value: a value kept as PostgreSQL's hex text (\x...) is decoded,
        /// raw bytes are given back as they are.
        /// </summary>
        public static byte[] ConvertBytea(byte[] value)
        {
            if (value == null || value.Length < 2 || value[0] != '\\' || value[1] != 'x' || value.Length % 2 != 0)
                return value;
            byte[] result = new byte[(value.Length - 2) / 2];
            for (int i = 0; i < result.Length; i++)
            {
                int hi = Uri.FromHex((char)value[2 + 2 * i]), lo = Uri.FromHex((char)value[3 + 2 * i]);
                result[i] = (byte)(hi * 16 + lo);
            }
            return result;
        }
    }
}
