/*
 * Reads and writes settings in HKEY_LOCAL_MACHINE under SOFTWARE\<ServiceName>\<section>, through
 * one shared instance. Reads turn a missing or unreadable key into null. The overload that takes a
 * default writes that default back, so a setting read with a default appears in the registry after
 * its first read.
 */
using System;
using Microsoft.Win32;

namespace Calrara.Server.Util
{
    public sealed class OmniaRegistry
    {
        private static readonly OmniaRegistry instance = new OmniaRegistry();

        /// <summary>
        /// Changing this moves every later read and write to another subtree.
        /// </summary>
        private string _serviceName = "Calrara Server";

        public OmniaRegistry()
        {
            Init();
        }

        public static OmniaRegistry Instance
        {
            get
            {
                return instance;
            }
        }

        private void Init()
        {
        }

        public string ServiceName
        {
            get
            {
                return _serviceName;
            }
            set
            {
                _serviceName = value;
            }
        }

        /*
         * Sections
         */

        public void WriteSection(string section)
        {
            Registry.LocalMachine.CreateSubKey("SOFTWARE\\" + ServiceName + "\\" + section);
        }

        public Object GetSection(string section)
        {
            try
            {
                // OpenSubKey gives null for a missing section, and errors such as denied access
                // also end in null here.
                return Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + ServiceName + "\\" + section);
            }
            catch (Exception)
            {
                return null;
            }
        }
        
        /*
         * Basic Key Access
         */
        
        public void WriteKey(string section, string key, object value)
        {
            RegistryKey sub = Registry.LocalMachine.CreateSubKey("SOFTWARE\\" + ServiceName + "\\" + section);

            if(value == null)
            {
                // The false argument makes deleting a missing value a no-op, so writing null
                // clears the value.
                sub.DeleteValue(key, false);
            }
            else
            {
                sub.SetValue(key, value);
            }
        }

        public Object GetKey(string section, string key)
        {
            try
            {
                RegistryKey sub = Registry.LocalMachine.OpenSubKey("SOFTWARE\\" + ServiceName + "\\" + section);
                // For a missing section sub is null, so this call throws and the catch returns
                // null.
                return sub.GetValue(key);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public Object GetKey(string section, string key, object defaultvalue)
        {
            Object rvalue = GetKey(section, key);
            
            if(rvalue == null)
            {
                // Example: the first GetKey(s, "CheckPeriod", 10) stores 10 and returns it, and
                // later calls return the stored value. A failing write is not caught, so it throws
                // out of this method.
                WriteKey(section, key, defaultvalue);
                rvalue = defaultvalue;
            }
            return rvalue;
        }
    }
}
