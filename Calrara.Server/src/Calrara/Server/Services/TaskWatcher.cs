/*
 * OnStart reads the timing settings, makes a fresh cancellation source and starts the enabled
 * workers. Work then scans the worker list on each run and restarts the ones that have finished,
 * and OnStop cancels the shared token so the worker loops end. Restarts reuse the same Worker
 * record, so the list itself changes only in OnStart.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Calrara.Server.Util;

namespace Calrara.Server.Services
{
    /// <summary>
    /// Watches the equipment tables: one StatusWorker and one InventoryWorker thread per object type,
    /// each enabled by &lt;core&gt;\Task Watcher\&lt;object&gt;\{Status,Inventory}; they check every CheckPeriod
    /// seconds and sleep RunSleep ms between looks at the clock. The workers post their
    /// change messages through this task (AppendToInbox(task,msg)) and log through it. A worker that
    /// ended on an error is started again after RestartDelay seconds.
    /// </summary>
    public class TaskWatcher : OmniaCoreTask
    {
        private static readonly string[] ObjectNames = { "Controller", "Camera", "DetectionUnit", "Detector",
            "EnvironmentSensor", "LprUnit", "ParkingHouse", "ParkingSign", "SignalGroup", "VariableMessageSign",
            "VbidUnit", "Vehicle" };

        /// <summary>
        /// One slot per object name and tracking kind; Thread and Ended are replaced on each
        /// restart.
        /// </summary>
        private class Worker
        {
            public string ObjectName;
            public TrackOn On;
            public Thread Thread;
            /// <summary>
            /// MaxValue marks a worker that has not ended; the thread sets the finishing time once
            /// the worker constructor returns.
            /// </summary>
            public DateTime Ended = DateTime.MaxValue;
        }

        private readonly List<Worker> m_workers = new List<Worker>();
        /// <summary>
        /// A new source is made on each OnStart, and every worker started afterwards takes its
        /// token, restarts included.
        /// </summary>
        private CancellationTokenSource m_cts;
        private int m_checkPeriod;
        private int m_runSleep;
        private int m_restartDelay;

        public TaskWatcher(OmniaCoreService ocs) : base(ocs, 0, 0, 1000)
        {
        }

        public override string TaskName { get { return "Task Watcher"; } }

        public override string AdditionalInfo
        {
            get { lock (m_workers) return m_workers.FindAll(w => w.Thread.IsAlive).Count + " workers running"; }
        }

        protected override void OnStart()
        {
            string section = father.ServiceName + "\\" + TaskName;
            m_checkPeriod = Convert.ToInt32(OmniaRegistry.Instance.GetKey(section, "CheckPeriod", 10));
            m_runSleep = Convert.ToInt32(OmniaRegistry.Instance.GetKey(section, "RunSleep", 1000));
            m_restartDelay = Convert.ToInt32(OmniaRegistry.Instance.GetKey(section, "RestartDelay", 60));
            m_cts = new CancellationTokenSource();
            lock (m_workers)
            {
                m_workers.Clear();
                foreach (string name in ObjectNames)
                {
                    // A missing value defaults to 1 and is written back, so a kind runs unless its
                    // value is set to something other than 1.
                    if (Convert.ToInt32(OmniaRegistry.Instance.GetKey(section + "\\" + name, "Status", 1)) == 1)
                        m_workers.Add(StartWorker(new Worker { ObjectName = name, On = TrackOn.STATUS }));
                    if (Convert.ToInt32(OmniaRegistry.Instance.GetKey(section + "\\" + name, "Inventory", 1)) == 1)
                        m_workers.Add(StartWorker(new Worker { ObjectName = name, On = TrackOn.INVENTORY }));
                }
            }
        }

        private Worker StartWorker(Worker w)
        {
            // The token is read when the thread is built, so a restart after OnStop gets the
            // already cancelled token.
            CancellationToken ct = m_cts.Token;
            w.Ended = DateTime.MaxValue;
            w.Thread = new Thread(() =>
            {
                // Both workers run their loop inside the constructor until cancelled or failed.
                if (w.On == TrackOn.STATUS)
                    new StatusWorker(father, this, ct, w.ObjectName, m_checkPeriod, m_runSleep);
                else
                    new InventoryWorker(father, this, ct, w.ObjectName, m_checkPeriod, m_runSleep);
                w.Ended = DateTime.Now;
            });
            // Background threads do not keep the process alive at exit.
            w.Thread.IsBackground = true;
            // Gives names such as "STATUS Camera"; Work reuses this name in its restart message.
            w.Thread.Name = w.On + " " + w.ObjectName;
            w.Thread.Start();
            return w;
        }

        public override void Work()
        {
            lock (m_workers)
            {
                foreach (Worker w in m_workers)
                {
                    // bRunning keeps workers that end after OnStop from being restarted. Example
                    // with RestartDelay 60: a worker that ends at time t is restarted on the first
                    // Work run at or after t plus 60 s.
                    if (bRunning && !w.Thread.IsAlive && w.Ended.AddSeconds(m_restartDelay) <= DateTime.Now)
                    {
                        Info("restarting " + w.Thread.Name + " worker");
                        // StartWorker changes the Worker in place and adds nothing, so the list
                        // being enumerated is not modified.
                        StartWorker(w);
                    }
                }
            }
        }

        protected override void OnStop()
        {
            // Only signals the workers to stop; it does not wait for their threads to end.
            if (m_cts != null)
                m_cts.Cancel();
        }
    }
}
