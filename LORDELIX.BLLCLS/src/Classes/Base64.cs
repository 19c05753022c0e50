/*
 * Wraps the framework's base64 conversion in two classes; each stores its input array at
 * construction, and one later call converts that stored array.
 */
using System;

namespace LORDELIX.BLLCLS.Classes
{
    /// <summary>Encodes bytes as base64 characters.</summary>
    public class Base64Encoder
    {
        private byte[] source;

        public Base64Encoder(byte[] input)
        {
            source = input;
        }

        public char[] GetEncoded()
        {
            return Convert.ToBase64String(source).ToCharArray();
        }
    }

    /// <summary>Decodes base64 characters into bytes.</summary>
    public class Base64Decoder
    {
        private char[] source;

        public Base64Decoder(char[] input)
        {
            source = input;
        }

        public byte[] GetDecoded()
        {
            // Decodes the whole stored array, from offset 0 to its length; invalid base64 input
            // makes the framework throw a FormatException.
            return Convert.FromBase64CharArray(source, 0, source.Length);
        }
    }
}
