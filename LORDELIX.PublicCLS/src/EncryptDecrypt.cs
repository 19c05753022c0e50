/*
 * Encrypts text with DES into Base64 and decrypts it back, using UTF-8 for both the text and the
 * key. Both directions use the same fixed IV and take the key from the first 8 characters of the
 * key string, so characters after the eighth have no effect. The one-argument overloads use a
 * fixed built-in key. Both private methods return the exception message as their result on any
 * failure instead of throwing.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography; //sử dụng DES

namespace LORDELIX.PublicCLS.Classes
{
    public class EncryptDecrypt
    {
      
        public EncryptDecrypt()
        {
        }

        private String Decrypt(String strText, string sDecrKey)
        {
            byte[] byKey = { };
            byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };
            byte[] inputByteArray = new byte[strText.Length];

            try
            {
                // Substring(0, 8) throws for keys shorter than 8 characters, which ends in the
                // catch. DES also needs exactly 8 key bytes, so those 8 characters must each be
                // one byte in UTF-8.
                byKey = System.Text.Encoding.UTF8.GetBytes(sDecrKey.Substring(0, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                inputByteArray = Convert.FromBase64String(strText);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(byKey, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock processes the final block and removes the padding; a wrong key
                // usually fails the padding check here and lands in the catch.
                cs.FlushFinalBlock();
                System.Text.Encoding encoding = System.Text.Encoding.UTF8;
                return encoding.GetString(ms.ToArray());
            }
            catch (Exception e)
            {
                // The message text is returned in place of the decrypted text.
                return e.Message;
            }
        }
        public String DecryptText(string strText, string strKey)
        {
            return Decrypt(strText, strKey );
        }

        public String DecryptText(string strText)
        {
            return Decrypt(strText, "CHANGEME");
        }

        
        private String Encrypt(String strText, string strEncrKey)
        {
            byte[] byKey = { };
            byte[] IV = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xAB, 0xCD, 0xEF };

            try
            {
                byKey = System.Text.Encoding.UTF8.GetBytes(strEncrKey.Substring(0, 8));
                DESCryptoServiceProvider des = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(strText);
                MemoryStream ms = new MemoryStream();
                // DES uses CBC with PKCS7 padding by default, so the cipher length is the input
                // byte count rounded up to the next multiple of 8. For example, 5 bytes become 8,
                // 8 bytes become 16, and 16 cipher bytes give 24 Base64 characters.
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(byKey, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception e)
            {
                return e.Message.ToString();
            }
           
        }
        public String EncryptText(string strText)
        {
           
            return Encrypt(strText, "CHANGEME");
        }
        public String EncryptText(string strText, string strKey)
        {
            return Encrypt(strText, strKey);
        }
    }
}
