/*
 * Turns strings into Base64 text and back with Rijndael in ECB mode with PKCS7 padding, using one
 * static key for both directions. Encrypt takes the UTF-8 bytes and returns Base64; Decrypt
 * reverses those steps, so text round-trips only through the same key.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Net.DalbeTor.SOLLETIX.Datapage.HelperLib
{
    public class DPAESEncrypt
    {
        /// <summary>
        /// Shared by Encrypt and Decrypt; changing it makes text encrypted earlier fail to decrypt
        /// or decrypt to other bytes.
        /// </summary>
        static byte[] keyArray = UTF8Encoding.UTF8.GetBytes("KEY_PLACEHOLDER_KEY_PLACEHOLDER_");

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="toEncrypt"></param>
        /// <returns></returns>
        public static string Encrypt(string toEncrypt)
        {
            // Null and empty input both give an empty string, and Decrypt maps empty back to
            // empty, so the pair stays symmetric for that case.
            if (string.IsNullOrEmpty(toEncrypt))
            {
                return string.Empty;
            }

            byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = rDel.CreateEncryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="toDecrypt"></param>
        /// <returns></returns>
        public static string Decrypt(string toDecrypt)
        {
            if (string.IsNullOrEmpty(toDecrypt))
            {
                return string.Empty;
            }

            // Input that is not valid Base64 makes Convert.FromBase64String throw a
            // FormatException before any decryption starts.
            byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);
            RijndaelManaged rDel = new RijndaelManaged();
            rDel.Key = keyArray;
            rDel.Mode = CipherMode.ECB;
            rDel.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = rDel.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

            return UTF8Encoding.UTF8.GetString(resultArray);
        }
    }
}
