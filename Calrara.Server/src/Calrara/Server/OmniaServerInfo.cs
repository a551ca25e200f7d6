using System;
using System.Reflection;
using System.Security.Cryptography;

namespace Calrara.Server
{   
    /// <summary>
    /// Use for common methids
    /// </summary>
    internal class OmniaServerInfo
    {
        /// <summary>
        /// Get current Omnia Server release version
        /// </summary>
        /// <returns>Returns Omnia Server's version</returns>
        public static string GetReleaseVersion()
        {
            string version = "";
            try
            {
                version = System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString(3);
            }
            catch (Exception ex)
            {
                version = ex.Message.Split('\r')[0];
            }
            return version;
        }

        /// <summary>
        /// Get current Omnia Server release date
        /// </summary>
        /// <returns>Returns Omnia Server's release date as string</returns>
        public static string GetReleaseDate()
        {
            string releaseDate = "";
            try
            {
                // Read the header of the calling assembly's file
                string filePath = System.Reflection.Assembly.GetCallingAssembly().Location;
                // Only the first 2048 bytes are read, so the header offset must fall inside them.
                byte[] buffer = new byte[2048];
                System.IO.FileStream file = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                file.Read(buffer, 0, 2048);
                file.Close();
                // e_lfanew is at 0x3C
                int headerPos = BitConverter.ToInt32(buffer, 60);
                // Linker timestamp is 8 bytes into the header
                int unixtimestamp = BitConverter.ToInt32(buffer, headerPos + 8);
                DateTime releasedate = new DateTime(1970, 1, 1, 0, 0, 0);
                // Shifted by the local UTC offset so the date shows in local time.
                releasedate = releasedate.AddSeconds(unixtimestamp + TimeZone.CurrentTimeZone.GetUtcOffset(releasedate).TotalSeconds);
                releaseDate = releasedate.ToString("yyyy-MM-dd"); ;
            }
            catch (Exception ex)
            {
                // On failure the message is returned with apostrophes removed.
                releaseDate = ex.Message.Replace("'", "");
            }
            return releaseDate;
        }
    }
}
