/*
 * Encrypts and decrypts strings with DES and returns Base64 text. The 8-byte key is taken from the
 * first eight characters of a shared string, and the 8-byte IV is fixed. Encrypt, EncryptDocument
 * and Decrypt each rebuild the key into a static field and then run a CryptoStream over a
 * MemoryStream. EncryptSetting and DecryptSetting wrap Encrypt and Decrypt with an "enc_" marker,
 * so a stored setting can be either plain or encrypted. A value only decrypts with the same key
 * string and IV that encrypted it.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace EvlaVia.Common.Helpers
{
    public class EncryptionHelper
    {

        private static byte[] key = new byte[0];
        /// <summary>
        /// DES works on 8-byte blocks and needs an 8-byte IV. The same IV goes to both
        /// CreateEncryptor and CreateDecryptor, and Decrypt depends on that.
        /// </summary>
        private static byte[] IV = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
        private static string stringKey = "PLACEHOLDER_KEY";
        public static string Encrypt(string text)
        {
            try
            {
                // Substring(0, 8) gives DES its 8-byte key only while those eight characters are
                // single-byte in UTF-8. A key string shorter than eight characters throws here.
                key = System.Text.Encoding.UTF8.GetBytes(stringKey.Substring(0, 8));
                var des = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(text);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock writes the padded last block, and without it the output is cut
                // short. With the default PKCS7 padding, 5 input bytes become 8 bytes (12 Base64
                // chars), and 8 bytes become 16 (24 chars).
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static string EncryptDocument(string text)
        {
            try
            {
                key = System.Text.Encoding.UTF8.GetBytes(stringKey.Substring(0, 8));
                var des = new DESCryptoServiceProvider();
                byte[] inputByteArray = Encoding.UTF8.GetBytes(text);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(key, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                // Drops every '+' from the Base64 text, so the result holds only letters, digits,
                // '/' and '='. This output differs from Encrypt's whenever a '+' was present.
                return Convert.ToBase64String(ms.ToArray()).Replace("+", "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static string EncryptSetting(string text)
        {
            // Null or empty text gives "" with no marker. Any other text, whitespace included, is
            // encrypted and prefixed with "enc_".
            if (string.IsNullOrEmpty(text)) return "";
            else return "enc_" + Encrypt(text);
        }

        public static string DecryptSetting(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return "";

            // Text without the marker is treated as plain and returned unchanged.
            if (!text.StartsWith("enc_"))
                return text;
            return Decrypt(text.Substring("enc_".Length));
        }

        public static string Decrypt(string text)
        {
            try
            {
                // Passing through URL query decoding turns Base64 '+' characters into spaces.
                // Turning the spaces back into '+' lets such text decode.
                text = text.Replace(' ', '+');
                key = System.Text.Encoding.UTF8.GetBytes(stringKey.Substring(0, 8));
                var des = new DESCryptoServiceProvider();
                // Text that is not valid Base64 throws a FormatException here.
                byte[] inputByteArray = Convert.FromBase64String(text);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(key, IV), CryptoStreamMode.Write);
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                cs.FlushFinalBlock();
                return Encoding.UTF8.GetString(ms.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
