/*
 * Wraps one log4net logger named "Logger" behind level methods. Each method checks whether its
 * level is enabled, writes the message with the optional exception, and returns true only when it
 * wrote something. A shared instance is created the first time Instance is read.
 */
using System;

namespace Calrara.Server.Util
{
    public sealed class Logger
    {
        public enum EventType
        {
            Fatal,
            Error,
            Warning,
            Info,
            Debug,
            SERVICE_ERROR
        }

		private log4net.ILog log;

        private static Logger instance;

        public Logger()
        {
			log = log4net.LogManager.GetLogger("Logger");
        }

        public static Logger Instance
        {
            get
            {
                // The instance is built on the first read and reused by later reads.
                if (instance == null)
                {
                    instance = new Logger();
                }
                return instance;
            }
        }

        /// <summary>
        /// Returns false without logging when the log4net configuration disables debug output, so
        /// callers can tell whether the message was written.
        /// </summary>
        public bool Debug(string what, Exception ex = null)
        {
			if (log.IsDebugEnabled)
			{
				log.Debug(what, ex);
				return true;
			}
			return false;
        }

        public bool Info(string what, Exception ex = null)
        {
			if (log.IsInfoEnabled)
			{
				log.Info(what, ex);
				return true;
			}
			return false;
        }

        /// <summary>
        /// Maps onto log4net's Warn level.
        /// </summary>
        public bool Warning(string what, Exception ex = null)
        {
			if (log.IsWarnEnabled)
			{
				log.Warn(what, ex);
				return true;
			}
			return false;
        }

        public bool Error(string what, Exception ex = null)
        {
			if (log.IsErrorEnabled)
			{
				log.Error(what, ex);
				return true;
			}
			return false;
        }

        public bool Fatal(string what, Exception ex = null)
        {
			if (log.IsFatalEnabled)
			{
				log.Fatal(what, ex);
				return true;
			}
			return false;
        }
    }
}
