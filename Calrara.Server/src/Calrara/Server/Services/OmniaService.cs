using System;
using System.Collections;
using System.ServiceProcess;
using System.Threading;
using Calrara.Server.Util;
using System.IO;
using System.Reflection;

namespace Calrara.Server.Services {
    /// <summary>
    /// Represents an Omnia Service Base class, provides the default behavior for starting/stoping services.
    /// </summary>
    public class OmniaService : System.ServiceProcess.ServiceBase
    {
        // To pass the reference of the standard services managed
        protected OmniaService[] KnownServices = null;

		/// <summary>
		/// Sets the list of the services in the process, this allow services to send messages 
		/// to the listening services in the same process. This is typically used to pass the
		/// list of services to Omnia Service Host.
		/// 
		/// Also used to pass messages to the console over Logger.Instance.info messages, that's why
		/// the service starting when in the console mode outputs the messages in the Terminal window.
		/// </summary>
		/// <param name="KnownServices"></param>
        public void SetKnownServices(OmniaService[] KnownServices) {
            this.KnownServices = KnownServices;
        }

		/// <summary>
		/// Research a service in the known service list
		/// </summary>
		/// <param name="type">type of the desired service i.e. typeof(OmniaListenerService)</param>
		/// <returns>an OmniaService object the caller should cast</returns>
        public OmniaService FindKnownService(Type type) {
			// Throws if SetKnownServices has not been called. The match is on the exact type, so a
			// subclass of the requested type is not found.
			foreach (OmniaService service in KnownServices)
            {
                if(service.GetType().Equals(type))
                    return service;
            }
            return null;
        }

		/// <summary>
		/// Enable/Disable terminal output, if the service is started within Omnia Service Host
		/// Console.
		/// </summary>
		public bool TerminalOutputEnabled
		{
			get{ return terminalOutputEnabled; }
			set{ terminalOutputEnabled = value; }
		
		}

		/// <summary>
		/// Enqueue message for terminal output, requirement: TerminalOutputEnabled==true
		/// </summary>
		/// <param name="output">message</param>
		protected void SendToTerminal(string output)
		{
			// Messages are dropped, not queued, while output is disabled. The list is not
			// synchronised with GetOutputAndFlush.
			if (TerminalOutputEnabled)
				terminalOutput.Add(output);
		}

		/// <summary>
		/// Get the output messages and flush the queue.
		/// </summary>
		/// <returns>list of messages</returns>
		public ArrayList GetOutputAndFlush()
		{
			// Copy then clear: a message added between the two calls is lost.
			ArrayList retVal = (ArrayList) this.terminalOutput.Clone();
			this.terminalOutput.Clear();

			return retVal;
		}

		/// <summary>
		/// Get the strong name i.e. omniacontrollerservice will be the strong name for the Omnia Controller Service
		/// The strong name is composed by the name of the service without spaces and all in lower case.
		/// </summary>
		public string StrongNameDefinition
		{
			get
			{
				// "Omnia" is removed in exact case before lowering, e.g. "Omnia Controller
				// Service" gives "controllerservice".
				return ServiceName.Replace("Omnia", "").Replace(" ", "").ToLower();
			}
		}

		/// <summary>
		/// Get the service status
		/// </summary>
		public ServiceControllerStatus Status
		{
			get
			{
				// Queries the Service Control Manager each time, so it fails when the service is
				// not installed, as in console mode.
				ServiceController thisService = new ServiceController(ServiceName);
				try { return thisService.Status; }
				// Mono has no Service Control Manager to ask: the host that ran OnStart/OnStop
				// (stubs/ScmHost) stands in for it, so the state they left is the answer.
				catch (NotImplementedException) { return running ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped; }
			}
		}

		/// <summary>
		/// Operation executed before OnStart
		/// </summary>
		protected void Init()
		{
			Logger.Instance.Info(ServiceName + ": init...");
		}

		/// <summary>
		/// Start emulation entry point; does nothing
		/// </summary>
		public void EmulateStart()
		{
		}

		/// <summary>
		/// Stop emulation entry point; does nothing
		/// </summary>
		public void EmulateStop()
		{
		}

		/// <summary>
		/// Virtual operation to start the service
		/// </summary>
		protected virtual void StartService()
		{
			// to be overwritten
		}

		/// <summary>
		/// Virtual operation to stop the service
		/// </summary>
		protected virtual void StopService()
		{
			// to be overwritten
		}

        private ArrayList terminalOutput = new ArrayList();
        private bool terminalOutputEnabled = false;
        private bool running = false;

        public OmniaService()
        {
        }

        private DateTime? lastStartTime = null;
        public DateTime? LastStartTime
        {
            get
            {
                return lastStartTime;
            }
        }

        //Timer to manage notifications
        private System.Threading.Timer NotifyTimer;

        /// <summary>
        /// On Start Event handler. 
        /// It performs the Init(), StartService() and notify status. 
        /// Everytime a Service is started or stopped a notification is sent in order to update the Console UI
        /// </summary>
        /// <param name="args"></param>
        protected override void OnStart(string[] args)
        {
            try
            {
                Init();
                Logger.Instance.Info(ServiceName + ": starting...");
                StartService();
                Logger.Instance.Info(ServiceName + ": started...");
                lastStartTime = DateTime.Now;
                running = true;
                // The first callback runs at once, then every 30 s, on a thread-pool thread that
                // can overlap with Notify below.
                NotifyTimer = new System.Threading.Timer(new TimerCallback(NotifyStatus),null,0,30000);
                Notify(this);
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ServiceName + ": unable to start!!" + ex.Message + "\n" + ex.StackTrace);
                Logger.Instance.Error(ServiceName + " " + ex.Message + "\n" + ex.StackTrace);
                throw;
            }
        }

        protected void NotifyStatus(object data)
        {
            OnNotify();
        }

        /// <summary>
        /// On Stop Event handler.
        /// Stops the service.
        /// </summary>
        protected override void OnStop()
        {
            try
            {
                Logger.Instance.Info(ServiceName + ": stopping...");
                StopService();
                running = false;
                Logger.Instance.Info(ServiceName + ": stopped...");
                // Throws if OnStart failed before the timer was created; the catch then logs it as
                // a failed stop.
                NotifyTimer.Dispose();
                Notify(this);
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(ServiceName + ": unable to stop!!" + ex.Message + "\n" + ex.StackTrace);
                Logger.Instance.Error(ServiceName + " " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Notifies about the service status. Call the OnNotify virtual method to allow servicies to send notification messages using other objects.
        /// </summary>
        /// <param name="service"></param>
        private void Notify(OmniaService service)
        {
            OnNotify();
        }

        /// <summary>
        /// Notifies the service status to managements services
        /// </summary>
        protected virtual void OnNotify()
        {
        }

        /// <summary>
        /// Get service status information
        /// </summary>
        /// <returns>service information</returns>
        public virtual string GetServiceCard()
        {
            return ServiceName + " status " + this.Status.ToString();
        }

        private static string m_strWorkingFolder = "";

        /// <summary>
        /// static method to get the working folder, the folder where the Omnia Software is installed
        /// </summary>
        /// <returns>working folder i.e. "D:\Omnia\"</returns>
        public static string GetWorkingFolder()
        {
            // Locking on a string whose reference changes after the first assignment: later
            // callers lock a different object, though once it is set the value is only read.
            lock (m_strWorkingFolder)
            {
                if (m_strWorkingFolder == "")
                {
                    // GetEntryAssembly returns null when called from unmanaged code, for example
                    // some test hosts, and the call throws.
                    String strExeFilePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                    m_strWorkingFolder = strExeFilePath + Path.DirectorySeparatorChar;
                }
            }
            return m_strWorkingFolder;
        }
    }

} // namespace
