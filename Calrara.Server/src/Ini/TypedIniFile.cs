/*
 * Reads and writes key=value settings grouped under [section] headers, and turns integers and
 * date-times into text and back with the invariant culture. Every typed call goes through
 * ReadString or WriteString. Each of those reads the whole file again under one static lock, and a
 * write then rewrites the whole file. Section and key names match without regard to case.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Calrara.Server.Util
{
    /// <summary>
    /// Typed reads and writes of an INI file ([section] then key=value lines), kept in managed code
    /// so it works where the Win32 profile API behind Ini.IniFile does not. Backslashes in the
    /// path are taken as directory separators.
    /// </summary>
    public class IniFile
    {
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// Static, so a single lock covers every instance, even ones opened on different paths.
        /// </summary>
        private static readonly object locker = new object();
        private readonly string path;

        public IniFile(string path)
        {
            this.path = path.Replace('\\', Path.DirectorySeparatorChar);
        }

        public string ReadString(string section, string key, string defaultValue)
        {
            lock (locker)
            {
                if (!File.Exists(path))
                    return defaultValue;
                bool inSection = false;
                // The first matching key wins. Keys that come before any header are never
                // returned, because inSection starts false.
                foreach (string raw in File.ReadAllLines(path))
                {
                    string line = raw.Trim();
                    if (line.StartsWith("[") && line.EndsWith("]"))
                        inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    else if (inSection && line.Contains("=") && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                        return line.Substring(line.IndexOf('=') + 1).Trim();
                }
                return defaultValue;
            }
        }

        /// <summary>
        /// Writes the key (a null value deletes it), creating the file, its folder and the
        /// section when missing.
        /// </summary>
        public void WriteString(string section, string key, string value)
        {
            lock (locker)
            {
                var lines = File.Exists(path) ? File.ReadAllLines(path).ToList() : new List<string>();
                // Only the first header that matches after trimming is used.
                int start = lines.FindIndex(l => string.Equals(l.Trim(), "[" + section + "]", StringComparison.OrdinalIgnoreCase));
                if (start < 0)
                {
                    // Deleting from a missing section leaves the file untouched.
                    if (value == null)
                        return;
                    lines.Add("[" + section + "]");
                    start = lines.Count - 1;
                }
                int end = start + 1;
                // The section runs up to the next line that starts with '[', or to the end of the
                // file.
                while (end < lines.Count && !lines[end].Trim().StartsWith("["))
                    end++;
                int at = lines.FindIndex(start + 1, end - start - 1, l => l.Contains("=") && string.Equals(l.Substring(0, l.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase));
                if (at >= 0)
                    lines.RemoveAt(at);
                if (value != null)
                    lines.Insert(at >= 0 ? at : end, key + "=" + value);
                string dir = Path.GetDirectoryName(path);
                // A bare file name has no folder part, so nothing is created and the path is
                // relative to the current directory.
                if (!string.IsNullOrEmpty(dir))
                    Directory.CreateDirectory(dir);
                File.WriteAllLines(path, lines);
            }
        }

        public int ReadInteger(string section, string key, int defaultValue)
        {
            int value;
            // A missing key passes null, and TryParse fails on null, so both missing and
            // non-numeric text give defaultValue.
            return int.TryParse(ReadString(section, key, null), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
        }

        public void WriteInteger(string section, string key, int value)
        {
            WriteString(section, key, value.ToString(CultureInfo.InvariantCulture));
        }

        public DateTime ReadDateTime(string section, string key, DateTime defaultValue)
        {
            DateTime value;
            // The text must match DateFormat exactly, so a value without seconds falls back to
            // defaultValue. The result has an unspecified Kind.
            return DateTime.TryParseExact(ReadString(section, key, null), DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out value) ? value : defaultValue;
        }

        public void WriteDateTime(string section, string key, DateTime value)
        {
            // No time zone is written, so the Kind of value is lost on the next read.
            WriteString(section, key, value.ToString(DateFormat, CultureInfo.InvariantCulture));
        }
    }
}
