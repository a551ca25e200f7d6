/*
 * Static string and byte helpers: ASCII and UTF-16 round trips, hex encoding, truncation and
 * printf-style formatting.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Calrara.Util
{
    public class StringUtils
    {
        /// <summary>
        /// Round-trips the text through ASCII, which turns characters outside 0-127 into '?', and
        /// through UTF-16, which keeps them. A difference means a non-ASCII character is present:
        /// "café" becomes "caf?" against "café", giving true.
        /// </summary>
        public static bool IsUnicode(string value)
        {
            byte[] bytes1 = AsciiStringToByteArray(value);
            byte[] bytes2 = UnicodeStringToByteArray(value);

            string ascii = FromASCIIByteArray(bytes1);
            string unicode = FromUnicodeByteArray(bytes2);

            if (ascii != unicode)
                return true;

            return false;
        }

        public static string FromASCIIByteArray(byte[] characters)
        {
            return new ASCIIEncoding().GetString(characters);
        }
               
        public static string FromUnicodeByteArray(byte[] characters)
        {
            return new UnicodeEncoding().GetString(characters);
        }

        public static byte[] AsciiStringToByteArray(String str)
        {
            return new ASCIIEncoding().GetBytes(str);
        }

        public static byte[] UnicodeStringToByteArray(String str)
        {
            return new UnicodeEncoding().GetBytes(str);
        }

        /// <summary>
        /// Maps each of the first len bytes to the char with the same code, so bytes 128-255 become
        /// Latin-1 characters. len must not exceed bv.Length.
        /// </summary>
        public static String CharArrayToString(byte[] bv, int len)
        {
            String result = "";
            for (int i = 0; i < len; i++)
            {
                result += Convert.ToChar(bv[i]).ToString();
            }
            return result;
        }

        public static string Truncate(string value, int maxLength)
        {
            // Null or empty input comes back unchanged, as does any string no longer than
            // maxLength.
            if (!string.IsNullOrEmpty(value) && value.Length > maxLength)
            {
                return value.Substring(0, maxLength);
            }
            return value;
        }

        /// <summary>
        /// Reads two hex digits per byte in either case, so "0aFF" gives 0x0A, 0xFF; the string is
        /// expected to have an even length.
        /// </summary>
        public static byte[] HexStringToByteArray(String hexString)
        {
            int NumberChars = hexString.Length;
            byte[] bytes = new byte[NumberChars / 2];
            for (int i = 0, j = 0; i < NumberChars; i += 2, j += 1)
                bytes[j] = Convert.ToByte(hexString.Substring(i, 2), 16);
            return bytes;
        }

        public static string ByteArrayToHexString(byte[] vMsg)
        {
            // Writes two uppercase hex digits per byte, the inverse of HexStringToByteArray.
            return string.Join(string.Empty, Array.ConvertAll(vMsg, b => b.ToString("X2")));
        }

        public static string Printf(string format, params object[] values)
        {

            try
            {
                int arg = 0;
                // Each '%' and the character after it become the next numbered placeholder, so "%s
                // has %d" becomes "{0} has {1}". The letter itself is ignored, and "%%" also takes
                // an argument slot. If string.Format fails, the rewritten pattern is returned.
                format = System.Text.RegularExpressions.Regex.Replace(format, "%.", (m) => "{" + arg++ + "}");
                return string.Format(format, values);
            }
            catch { }

            return format;
        }
    }

}
