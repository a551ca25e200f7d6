using System;

namespace Calrara.Server.Util
{
    public class Security
    {
        // Main de-encryption and encryption function, called Crypt.
        public static string Crypt(string what)
        {
            return CryptUtopia(what);
        }

        public static string Decrypt(string what)
        {
            return CryptUtopia(what);
        }

        public static string CryptUtopia(string what)
        {
            if (what == null || what.Length == 0)
            {
                return what;
            }
            what = what.Trim();
            // characters the original string
            char[] originalChars = what.ToCharArray();
            for (int i = 0; i < what.Length; i = i + 2)
            {
                // bitwise operation XOR character code with 0x1A character code
                originalChars[i] = (char)(originalChars[i] ^ Convert.ToChar(26));
                if (i + 1 < what.Length)
                {
                    // bitwise operation XOR character code with 0x03 character code
                    originalChars[i + 1] = (char)(originalChars[i + 1] ^ Convert.ToChar(3));
                }
            }
            // result encrypt/decrypt string
            string resultCryptOrDecrypt = new string(originalChars).ToString();
            // return result encryption or decryption
            return resultCryptOrDecrypt;
        }
    }
}
