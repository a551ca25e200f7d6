/*
 * Runs a background worker task for an OmniaCoreService. Each task has a locked message queue that
 * other tasks fill through AppendToInbox, and its own thread that calls the overridable Work
 * method in a loop until Stop clears the running flag. Start clears this service's alarms and Stop
 * raises a task-down alarm, both through the alarms service found via the owning service. The
 * logging methods forward to the shared Logger; when it accepts an entry, they count warnings,
 * errors and fatals and keep a bounded history of recent events. The enabled flag is stored in the
 * registry under the service name and task name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.ServiceProcess;

using Calrara.Server.Util;
using Calrara.Server.OmniaIP;
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.SoftwareModule;
using System.Collections.Concurrent;

namespace Calrara.Server.Services
{
    public class OmniaCoreTask : ILogger
    {
        // members
        protected object mailLock = new object();
        /// <summary>
        /// Stays null until the first Start, so messages appended before then are logged as an
        /// error and dropped.
        /// </summary>
        protected Queue<OmniaMsgHeader> mailbox = null;
        /// <summary>
        /// Owning service, used to build the registry key path and to look up the alarms service.
        /// </summary>
        protected OmniaCoreService father = null;

        /// <summary>
        /// Counts accepted messages and wraps to 0 after Int32.MaxValue instead of overflowing.
        /// </summary>
        protected int iMailCounter = 0;

        /// <summary>
        /// Identifies the current worker thread; Run keeps looping only while its own thread is the
        /// one stored here.
        /// </summary>
        private Thread mainThread = null;
        /// <summary>
        /// Together with bStopped it decides Status: a task that has never started shows neither
        /// flag set.
        /// </summary>
        protected bool bRunning = false;

        private bool bStopped = false;

        private uint m_warningsCounter = 0;
        private uint m_errorsCounter = 0;
        private uint m_fatalsCounter = 0;

        /// <summary>
        /// Counts completed Work calls and stops at uint.MaxValue instead of wrapping.
        /// </summary>
        public uint iWorkCnt = 0;

        private FixedSizedQueue<OmniaEvent> m_logs;

        private System.Diagnostics.Stopwatch m_watch = null;

        private int m_maxEventsInQueue = 50;
        private int m_maxQueueLength = 6000;
        private int m_RunSleep = 100;

        /// <summary>
        /// Zero or negative arguments keep the defaults, so maxQueueLength 0 leaves the mailbox
        /// limit at 6000 and runSleep 0 leaves the pause at 100 ms.
        /// </summary>
        public OmniaCoreTask(OmniaCoreService service, int maxQueueLength = 0, int maxEventsInQueue = 0, int runSleep = 0)
        {
            father = service;

            if (maxQueueLength > 0)
                m_maxQueueLength = maxQueueLength;

            if (maxEventsInQueue > 0)
                m_maxEventsInQueue = maxEventsInQueue;

            if (runSleep > 0)
                m_RunSleep = runSleep;

            m_logs = new FixedSizedQueue<OmniaEvent>
            {
                Limit = m_maxEventsInQueue
            };

            m_watch = new System.Diagnostics.Stopwatch();
        }

        /// <summary>
        /// When the registry value is missing, the default is written back, so the key exists
        /// afterwards; for example, an absent key with defaultValue true writes 1 and returns true.
        /// </summary>
        public bool IsEnabled(bool defaultValue)
        {
            string keyPath = father.ServiceName + "\\" + TaskName;
            object value = OmniaRegistry.Instance.GetKey(keyPath, "Enabled");
            if (value != null)
                defaultValue = ((int)value == 1);
            else
                OmniaRegistry.Instance.WriteKey(keyPath, "Enabled", (defaultValue ? 1 : 0));
            return defaultValue;
        }

        /// <summary>
        /// Unlike the overload, a missing key returns false and nothing is written.
        /// </summary>
        public bool IsEnabled()
        {
            bool enabled = false;
            string keyPath = father.ServiceName + "\\" + TaskName;
            object value = OmniaRegistry.Instance.GetKey(keyPath, "Enabled");
            if (value != null)
                enabled = ((int)value == 1);
            return enabled;
        }

        public void IncrementMailCounter()
        {
            if (iMailCounter != Int32.MaxValue)
                iMailCounter++;
            else
                iMailCounter = 0;
        }

        /// <summary>
        /// Delivers to another task only while that task is running. It returns false for a null or
        /// stopped target, or when the append throws; such exceptions are logged on the target
        /// task. It still returns true when the target drops the message because its mailbox is
        /// missing or full.
        /// </summary>
        public bool AppendToInbox(OmniaCoreTask task, OmniaMsgHeader o)
        {
            bool bResult = false;
            if (task != null && task.bRunning)
            {
                try
                {
                    task.AppendToInbox(o);
                    bResult = true;
                }
                catch (Exception ex)
                {
                    task.Error("Mailbox exception: " + ex.ToString());
                }
            }
            return bResult;
        }

        public void AppendToInbox(OmniaMsgHeader o)
        {
            if (mailbox == null)
            {
                Error("Mailbox not exists");
            }
            else
            {
                lock (mailLock)
                {
                    // Omnia 2.3 must have care of exceding Queue
                    if (mailbox.Count >= m_maxQueueLength)
                    {
                        Error("Mailbox full");
                        mailbox.Clear();
                        Info("Mailbox cleared");
                        return;
                    }
                    mailbox.Enqueue(o);
                    IncrementMailCounter();
                }
            }
        }

        /// <summary>
        /// Returns null when the queue is empty; it needs Start to have created the mailbox first.
        /// </summary>
        protected OmniaMsgHeader ReadInbox()
        {
            OmniaMsgHeader o = null;
            lock (mailLock)
            {
                if (mailbox.Count > 0)
                {
                    o = mailbox.Dequeue();
                }
            }
            return o;
        }

        protected List<OmniaMsgHeader> GetAllMails()
        {
            List<OmniaMsgHeader> l = null;

            // Copy and clear happen under one lock, so a message appended between them cannot be
            // lost.
            lock (mailLock)
            {
                l = mailbox.ToList<OmniaMsgHeader>();
                mailbox.Clear();
            }

            return l;
        }

        /// <summary>
        /// Hook called by Start after the mailbox exists and alarms are cleared, but before the
        /// worker thread starts.
        /// </summary>
        protected virtual void OnStart()
        {

        }

        public void Enable()
        {
            string keyPath = father.ServiceName + "\\" + TaskName;
            OmniaRegistry.Instance.WriteKey(keyPath, "Enabled", 1);
        }

        public void Disable()
        {
            string keyPath = father.ServiceName + "\\" + TaskName;
            OmniaRegistry.Instance.WriteKey(keyPath, "Enabled", 0);
        }

        /// <summary>
        /// Called before the try block and before any state reset, so an exception here reaches the
        /// caller of Start.
        /// </summary>
        protected virtual void BeforeStart()
        {

        }

        public string Status
        {
            get
            {
                if (!bRunning)
                    if (!bStopped)
                        return "Unknown";
                    else
                        return "Stopped";
                return "Started";
            }
        }

        public bool IsRunning
        {
            get
            {
                return bRunning;
            }
        }

        public void Start()
        {
            BeforeStart();

            try
            {
                // A restart after Stop resets the counters and the event history; a task that is
                // already running only logs "started...".
                if (bStopped)
                {
                    bStopped = false;
                    m_warningsCounter = 0;
                    m_errorsCounter = 0;
                    m_fatalsCounter = 0;
                    m_logs.Clear();
                }

                Info("started...");

                if (!bRunning)
                {
                    // Set to null before the flag, so the catch block can tell whether a thread
                    // was already assigned when something failed.
                    mainThread = null;
                    bRunning = true;
                    if (mailbox == null)
                        mailbox = new Queue<OmniaMsgHeader>();

                    // START with no alarm
                    ClearAlarmsOnTaskWakeUp();

                    OnStart();

                    // A new thread is created on each start; a thread left from an earlier run
                    // leaves its loop once mainThread no longer points to it.
                    Thread OmniaCoreTaskThread = new Thread(Run);
                    mainThread = OmniaCoreTaskThread;
                    OmniaCoreTaskThread.Start();
                }
            }
            catch (Exception ex)
            {
                // If the failure came before the thread was assigned, the running flag is cleared
                // so a later Start can try again.
                if (mainThread == null)
                    bRunning = false;
                Error("Start", ex);
            }
        }

        public void Run()
        {
            // Exceptions from Work are logged and the loop continues. Only bRunning, or a newer
            // worker thread replacing this one, ends it.
            while (bRunning && mainThread == Thread.CurrentThread)
            {
                try
                {
                    // The pause happens only when Work finishes in less than m_RunSleep, and it
                    // lasts the full m_RunSleep, not the remainder. With 100 ms, a 30 ms Work
                    // gives a cycle of about 130 ms; a 150 ms Work gives no pause.
                    m_watch.Start();
                    Work();
                    if (iWorkCnt != uint.MaxValue)
                        iWorkCnt++;
                    m_watch.Stop();
                    if (m_watch.ElapsedMilliseconds < m_RunSleep)
                        Thread.Sleep(m_RunSleep);
                }
                catch (Exception ex)
                {
                    Error("CoreTask Run", ex);
                }
                finally
                {
                    // Resetting in finally means an exception thrown by Work does not carry its
                    // elapsed time into the next measurement.
                    m_watch.Reset();
                }
            }
        }

        protected virtual void OnStop()
        {

        }

        public void Stop()
        {
            // Clearing the flag first lets the worker exit after its current Work and sleep; Stop
            // does not wait for the thread to end.
            bRunning = false;
            bStopped = true;
            try
            {
                // STOP with reason red alarm
                GenerateAlarmOnTaskDown();
                OnStop();
            }
            catch (Exception)
            {
                // Runs only if raising the alarm or OnStop throws. Interrupting a sleeping worker
                // raises an exception inside Run, which is logged; the loop then sees the cleared
                // flag and ends.
                if (mainThread != null)
                    mainThread.Interrupt();
            }

            Info("stopped...");
        }

        public virtual void Work()
        {
            Debug("generic task working...");
        }

        /// <summary>
        /// Defaults to the full type name and is used in the registry path and as the prefix of
        /// every log message.
        /// </summary>
        public virtual string TaskName
        {
            get
            {
                return this.GetType().ToString();
            }
        }

        public int MailReceived
        {
            get
            {
                return iMailCounter;
            }
        }

        public int MailUnread
        {
            get
            {
                if (mailbox == null)
                    return 0;
                return mailbox.Count;
            }
        }

        public uint WarningsCounter
        {
            get
            {
                return m_warningsCounter;
            }
        }

        public uint ErrorsCounter
        {
            get
            {
                return m_errorsCounter;
            }
        }

        public virtual string ConnectionsInfo
        {
            get
            {
                return "";
            }
        }

        public virtual string AdditionalInfo
        {
            get
            {
                return "";
            }
        }

        public List<OmniaEvent> Events
        {
            get
            {
                return m_logs.ToList();
            }
        }

        /// <summary>
        /// The history entry gets only the exception's Message text, while the Logger call receives
        /// the exception object itself.
        /// </summary>
        private string LogMessage(string taskName, string what, Exception ex = null)
        {
            string message = TaskName + " - " + what;

            if (ex != null)
            {
                message += " - " + ex.Message;
            }
            return message;
        }

        public void Debug(string what, Exception ex = null)
        {
            // An entry is kept in the history only when Logger returns true for it; the same rule
            // gates the counters in Warning, Error and Fatal.
            if (Logger.Instance.Debug(TaskName + " - " + what, ex))
                m_logs.Enqueue(new OmniaEvent(Logger.EventType.Debug, LogMessage(TaskName, what, ex)));
        }

        public void Info(string what, Exception ex = null)
        {
            if (Logger.Instance.Info(TaskName + " - " + what, ex))
                m_logs.Enqueue(new OmniaEvent(Logger.EventType.Info, LogMessage(TaskName, what, ex)));
        }

        public void Warning(string what, Exception ex = null)
        {
            if (Logger.Instance.Warning(TaskName + " - " + what, ex))
            {
                m_warningsCounter++;
                m_logs.Enqueue(new OmniaEvent(Logger.EventType.Warning, LogMessage(TaskName, what, ex)));
            }
        }

        public void Error(string what, Exception ex = null)
        {
            if (Logger.Instance.Error(TaskName + " - " + what, ex))
            {
                m_errorsCounter++;
                m_logs.Enqueue(new OmniaEvent(Logger.EventType.Error, LogMessage(TaskName, what, ex)));
            }
        }

        public void Fatal(string what, Exception ex = null)
        {
            if (Logger.Instance.Fatal(TaskName + " - " + what, ex))
            {
                m_fatalsCounter++;
                m_logs.Enqueue(new OmniaEvent(Logger.EventType.Fatal, LogMessage(TaskName, what, ex)));
            }
        }

        /// <summary>
        /// If the alarms service is missing or its status is not Running, the alarm is not sent and
        /// only a warning is logged.
        /// </summary>
        private void GenerateAlarmOnTaskDown()
        {
            OmniaAlarmsService alarmsService = (OmniaAlarmsService)father.FindKnownService(typeof(OmniaAlarmsService));

            if (null == alarmsService || alarmsService.Status != ServiceControllerStatus.Running)
            {
                Warning("Alarm for Task status down, lost since Alarm Service is not available");
                return;
            }

            SoftwareModuleAlarmData data = new SoftwareModuleAlarmData();

            // Software module ID associated to the alarm
            data.Code = father.ServiceName;

            // Description is useful to identify the module to which is associated the alarm
            data.WorkstationName = Environment.MachineName;
            SoftwareModuleAlarm notification = new SoftwareModuleAlarm();

            // ALARM CODE on TASK NOT AVAILABLE => OT01.1
            notification.Code = "OT01.1";

            // Start Time
            notification.StartTime = DateTime.Now;

            // enhancement parameters
            notification.AddParameter("Task", TaskName);

            // Description
            notification.Description = "Task " + TaskName + " status: DOWN";

            // Adding notifications
            data.AddAlarm(notification);

            alarmsService.AddSoftwareModuleAlarms(data);
        }

        /// <summary>
        /// Sends this service's alarm data with an empty alarm list for this machine; per the
        /// comments below, this clears its alarms.
        /// </summary>
        private void ClearAlarmsOnTaskWakeUp()
        {
            OmniaAlarmsService alarmsService = (OmniaAlarmsService)father.FindKnownService(typeof(OmniaAlarmsService));

            if (null == alarmsService || alarmsService.Status != ServiceControllerStatus.Running)
            {
                Warning("Alarms clear for Task status up will be lost since Alarm Service is not available");
                return;
            }

            SoftwareModuleAlarmData data = new SoftwareModuleAlarmData();

            // Software module ID associated to the alarm
            data.Code = father.ServiceName;

            // Description is useful to identify the module to which is associated the alarm
            data.WorkstationName = Environment.MachineName;

            // No alarms to activate so force an empty list
            data.Alarms = new List<SoftwareModuleAlarm>();

            // Just send to clear all
            alarmsService.AddSoftwareModuleAlarms(data);
        }

    }
    /// <summary>
    /// Keeps at most Limit items by dropping the oldest after each enqueue; Events uses it to
    /// expose the recent log history.
    /// </summary>
    internal class FixedSizedQueue<T>
    {
        private ConcurrentQueue<T> q = new ConcurrentQueue<T>();

        public int Limit { get; set; }

        public void Enqueue(T obj)
        {
            q.Enqueue(obj);
            // The item is added outside the lock, but trimming is serialized, so concurrent
            // enqueues cannot trim below Limit together.
            lock (this)
            {
                T overflow;
                while (q.Count > Limit && q.TryDequeue(out overflow)) ;
            }
        }

        public void Clear()
        {
            // Replaces the queue instead of draining it; a ToList already running keeps reading
            // the old instance.
            q = new ConcurrentQueue<T>();
        }

        public List<T> ToList()
        {
            // Returns a snapshot copy, so callers can iterate it while new events are added.
            return q.ToList();
        }
    }
}
