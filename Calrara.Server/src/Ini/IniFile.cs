using System.Runtime.InteropServices;
using System.Text;

namespace Ini
{
    /// <summary>
    /// Thin wrapper over the Win32 private profile API; path is passed on each call and may be
    /// changed at any time.
    /// </summary>
    public class IniFile
    {
        public string path;

        // The profile API lives in kernel32 only; elsewhere the managed typed IniFile does the work.
        private static readonly bool OffWindows = System.Environment.OSVersion.Platform != System.PlatformID.Win32NT;

        /// <summary>
        /// The native function returns a BOOL, but it is declared here as long and its result is
        /// never read.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
        private static extern long WritePrivateProfileString(string section,
           string key, string val, string filePath);

        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string section,
           string key, string def, StringBuilder retVal,
           int size, string filePath);

        /// <summary>
        /// INIFile Constructor.
        /// </summary>
        /// <PARAM name="INIPath"></PARAM>
        public IniFile(string INIPath)
        {
            path = INIPath;
        }
        /// <summary>
        /// Write Data to the INI File
        /// </summary>
        /// <PARAM name="Section"></PARAM>
        /// Section name
        /// <PARAM name="Key"></PARAM>
        /// Key Name
        /// <PARAM name="Value"></PARAM>
        /// Value Name
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // A null Key or Value deletes the entry or section instead of writing it.
            if (OffWindows) { new Calrara.Server.Util.IniFile(path).WriteString(Section, Key, Value); return; }
            WritePrivateProfileString(Section, Key, Value, this.path);
        }

        /// <summary>
        /// Read Data Value From the Ini File
        /// </summary>
        /// <PARAM name="Section"></PARAM>
        /// <PARAM name="Key"></PARAM>
        /// <returns></returns>
        public string IniReadValue(string Section, string Key)
        {
            // Values longer than 254 characters are cut off, since one slot of the buffer holds
            // the terminator.
            if (OffWindows) return new Calrara.Server.Util.IniFile(path).ReadString(Section, Key, "");
            StringBuilder buffer = new StringBuilder(255);
            // A missing key or file gives the empty default.
            int i = GetPrivateProfileString(Section, Key, "", buffer,
                                            255, this.path);
            return buffer.ToString();

        }
    }
}
