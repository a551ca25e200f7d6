/*
 * Encrypts strings to Base64 text and back with AES in ECB mode, PKCS7 padding and a key built
 * into the class. Encrypt encodes the text as UTF-8 first and Decrypt reverses it, so both must
 * keep the same mode, padding and key for values to round-trip.
 */
namespace SolvaNix.Security
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    public static class Crypto
    {
        private const string keyBase64 = @"4hmkloguTC7WKdpLfl36w149wfnukTnSF9BXSzeM//w=";

        public static string Encrypt(string plainText)
        {
            AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
            // ECB takes no IV, so none is set here or stored with the output.
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = Convert.FromBase64String(keyBase64);
            var plainBytes = UTF8Encoding.UTF8.GetBytes(plainText);
            var ms = new MemoryStream();
            var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write);

            cs.Write(plainBytes, 0, plainBytes.Length);
            cs.Close();

            return Convert.ToBase64String(ms.ToArray());
        }
        public static string Decrypt(string cipherText)
        {
            AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
            aes.Mode = CipherMode.ECB;
            aes.Padding = PaddingMode.PKCS7;
            aes.Key = Convert.FromBase64String(keyBase64);

            var ms = new MemoryStream(Convert.FromBase64String(cipherText));
            var cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read);
            // StreamReader decodes as UTF-8 by default, matching the encoding Encrypt used.
            var sr = new StreamReader(cs);

            var plainText = sr.ReadToEnd();
            sr.Close();

            return plainText;
        }

    }
}
