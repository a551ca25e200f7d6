/*
 * File logger with five levels, reached through a lazily built shared instance. The constructor
 * derives the log and ini paths from the working folder and the entry assembly name, then restores
 * the level saved in the ini file; setting eLogLevel writes the level back there. The level
 * methods filter by threshold and hand accepted messages to Trace, which stamps, rotates and
 * appends under one static lock.
 */
using Ini;
using Calrara.Server.Services;
using System;
using System.IO;
using System.Reflection;
using System.Security.AccessControl;
using System.Threading;

namespace Logging
{
    public class CLog
    {
        /// <summary>
        /// Static, so it serializes both singleton creation and every Trace call across all CLog
        /// instances, even those writing to different files.
        /// </summary>
        private static object _lockLog = new object();
        private string m_strTraceFile = "application.log";
        private string m_strIniFile = "logger.ini";
        /// <summary>
        /// Size limit in bytes, checked before each write. Only a file already larger than this is
        /// rotated, so the log can exceed it by one line.
        /// </summary>
        public int m_iLogMaxDim = 1000000;
        private static CLog theInstance = null;



        /// <summary>
        /// The numeric order matters: FATAL is 0 and DEBUG is 4. Each level method logs when the
        /// current level is at least its own.
        /// </summary>
        public enum ELogLevel
        {
            LOG_FATAL,
            LOG_ERROR,
            LOG_WARN,
            LOG_INFO,
            LOG_DEBUG
        };

        private ELogLevel _eLogLevel = ELogLevel.LOG_INFO;
        public ELogLevel eLogLevel
        {
            get
            {
                return this._eLogLevel;
            }
            set
            {
                this._eLogLevel = value;

                // write log level to ini file
                string stringInt = ((int)value).ToString();
                // Persists the level under section logger, key loglevel, which is the entry the
                // constructor reads, so the level survives a restart. Every assignment rewrites
                // the file.
                IniFile iniFile = new IniFile(this.m_strIniFile);
                iniFile.IniWriteValue("logger", "loglevel", stringInt);
            }
        }

        public CLog(string filename = "")
        {
            // The folder is concatenated directly with file names, so it must end with a path
            // separator.
            // standard application.log filename
            string iniFolder = OmniaService.GetWorkingFolder();
            String filenosuff = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;
            // Replaces the logger.ini default. With folder data/ and entry assembly App, this
            // gives data/App.ini and a default log of data/App.log.
            m_strIniFile = iniFolder + filenosuff + ".ini";
            if (filename == "")
            {

                m_strTraceFile = iniFolder + filenosuff + ".log";
            }
            else
            {
                m_strTraceFile = iniFolder + filename;
            }

            // check if ini file exists
            IniFile iniFile = new IniFile(this.m_strIniFile);
            string logLevelText = iniFile.IniReadValue("logger", "loglevel");
            int logLevelINI = 0;
            // A missing, non-numeric or out-of-range value leaves LOG_INFO. A valid value goes
            // through the setter, which writes it back to the ini file unchanged.
            if (int.TryParse(logLevelText, out logLevelINI))
            {
                if ((int)ELogLevel.LOG_FATAL <= logLevelINI && logLevelINI <= (int)ELogLevel.LOG_DEBUG)
                {
                    this.eLogLevel = (ELogLevel)logLevelINI;
                }
            }
        }
        public static CLog Instance
        {
            get
            {
                // The null check runs inside the lock, so concurrent first callers create only one
                // instance.
                lock (_lockLog)
                {
                    if (theInstance == null)
                    {
                        theInstance = new CLog();
                    }
                }

                return theInstance;
            }
        }
        public string Trace(string strLog)
        {
            // Local time in the sortable s pattern, year-month-dayThour:minute:second, followed by
            // a space and the already prefixed message.
            string log_string = DateTime.Now.ToString("s") + " " + strLog;
            //  Lock file in out hand to guarantee thread safe trace support
            lock (_lockLog)
            {
                // Any I/O failure is swallowed, so logging never throws to callers, and the
                // formatted line is returned even when nothing was written.
                try
                {
                    bool append = true;
                    // Create a FileInfo for current file
                    FileInfo fileInfo = new FileInfo(this.m_strTraceFile);

                    // The .bak copy overwrites any earlier backup, and append=false then truncates
                    // the log, so at most one older file is kept.
                    if (fileInfo.Exists)
                        if (fileInfo.Length > m_iLogMaxDim)  // check if bigger than max file
                        {
                            // create .back file and log new file
                            System.IO.File.Copy(m_strTraceFile, m_strTraceFile + ".bak", true);
                            append = false;
                        }

                    System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(m_strTraceFile, append);
                    streamWriter.WriteLine(log_string);
                    streamWriter.Close();
                }
                catch
                {
                    // ignore logging errors
                }
            }
            return log_string;
        }

        public string Fatal(string str)
        {
            // FATAL is the lowest value, so this check passes for every defined level.
            if (this.eLogLevel >= ELogLevel.LOG_FATAL)
            {
                return Trace("FATAL   " + str);
            }

            return "";

        }

        public string Error(string str)
        {
            if (this.eLogLevel >= ELogLevel.LOG_ERROR)
            {
                return Trace("ERROR   " + str);
            }

            return "";

        }
        public string Warn(string str)
        {
            if (this.eLogLevel >= ELogLevel.LOG_WARN)
            {
                return Trace("WARNING " + str);
            }

            return "";

        }
        public string Info(string str)
        {

            if (this.eLogLevel >= ELogLevel.LOG_INFO)
            {
                return Trace("INFO    " + str);
            }

            return "";


        }
        public string Debug(string str)
        {
            if (this.eLogLevel >= ELogLevel.LOG_DEBUG)
            {
                // Each prefix is padded to eight characters so messages line up in the file. With
                // the default LOG_INFO, this method returns an empty string without writing.
                return Trace("DEBUG   " + str);
            }

            return "";


        }

    }




}
