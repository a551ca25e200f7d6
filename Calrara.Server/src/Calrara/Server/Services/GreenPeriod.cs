using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

using Calrara.Server.OmniaIP;
using Calrara.Server.Util;

namespace Calrara.Server.Services
{
    /// <summary>A detector of the signal feedback: its controller or detection unit, progress and last state.</summary>
    internal class CDet
    {
        public int idContr;
        public int idDetUnit;
        public int idProgress;
        public int idDet;
        public bool bActive;
        public DateTime tChange;
    }

    /// <summary>
    /// Follows the colour periods of each signal group from the signal feedback (msg 2) and logs how
    /// long each colour lasted for the controllers listed in &lt;core&gt;\Signal Feedback\log controllers
    /// (comma separated ids), in &lt;working folder&gt;GreenPeriod\&lt;id&gt;_yyyyMMdd.log.
    /// </summary>
    internal class GreenPeriod
    {
        private static HashSet<int> s_logContr = new HashSet<int>();
        private readonly Dictionary<long, KeyValuePair<byte, DateTime>> m_groups = new Dictionary<long, KeyValuePair<byte, DateTime>>();

        public static string LogFolder
        {
            get { return Path.Combine(OmniaService.GetWorkingFolder(), "GreenPeriod"); }
        }

        public GreenPeriod(OmniaCoreTask task)
        {
            try
            {
                string ids = OmniaRegistry.Instance.GetKey(OmniaCoreService.CoreServiceName + "\\" + task.TaskName, "log controllers", "").ToString();
                s_logContr = new HashSet<int>(ids.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse));
            }
            catch (Exception) { }
        }

        public static bool IsEnabledLogContr(int contrId)
        {
            return s_logContr.Contains(contrId);
        }

        public static void LogContr(int contrId, string what)
        {
            if (!IsEnabledLogContr(contrId))
                return;
            try
            {
                Directory.CreateDirectory(LogFolder);
                lock (s_logContr)
                    File.AppendAllText(Path.Combine(LogFolder, contrId + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("HH:mm:ss.fff ") + what + Environment.NewLine);
            }
            catch (Exception) { }
        }

        /// <summary>Msg 2: controller id at 18, timestamp at 12, group count at 22, first group at 23, colours from 24.</summary>
        public void RecvSignalFeedback(byte[] vMsg)
        {
            int contrId = OmniaMsgHeader.ByteArrayToInt(vMsg, 18);
            if (!IsEnabledLogContr(contrId) || vMsg.Length < 24)
                return;
            DateTime t = OmniaMsgHeader.GetTimestamp(vMsg, 12);
            int count = vMsg[22], first = Math.Max(vMsg[23] - 1, 0);
            for (int i = 0; i < count && 24 + i < vMsg.Length; i++)
            {
                long key = ((long)contrId << 16) + first + i;
                byte colour = vMsg[24 + i];
                if (m_groups.TryGetValue(key, out var last) && last.Key != colour)
                    LogContr(contrId, "group " + (first + i + 1) + " colour " + last.Key + " for " + (t - last.Value).TotalSeconds.ToString("0.0") + " s, now " + colour);
                if (!m_groups.ContainsKey(key) || last.Key != colour)
                    m_groups[key] = new KeyValuePair<byte, DateTime>(colour, t);
            }
        }
    }

    /// <summary>
    /// The signal feedback's log scheduler: kicks every second (m_tLastKick, watched by the task) and
    /// every hour removes the green period logs older than &lt;core&gt;\Signal Feedback\log days.
    /// </summary>
    internal class CScheduleManager
    {
        private readonly OmniaCoreTask m_task;
        private volatile bool m_stop;
        public DateTime m_tLastKick = DateTime.Now;

        public CScheduleManager(OmniaCoreTask task)
        {
            m_task = task;
        }

        public void RequestStop()
        {
            m_stop = true;
        }

        public void Work()
        {
            DateTime tNextClean = DateTime.Now;
            while (!m_stop)
            {
                m_tLastKick = DateTime.Now;
                if (tNextClean <= DateTime.Now)
                {
                    tNextClean = DateTime.Now.AddHours(1);
                    try
                    {
                        int days = Convert.ToInt32(OmniaRegistry.Instance.GetKey(OmniaCoreService.CoreServiceName + "\\" + m_task.TaskName, "log days", 7));
                        if (Directory.Exists(GreenPeriod.LogFolder))
                            foreach (string f in Directory.GetFiles(GreenPeriod.LogFolder, "*.log"))
                                if (File.GetLastWriteTime(f).AddDays(days) < DateTime.Now)
                                    File.Delete(f);
                    }
                    catch (Exception ex)
                    {
                        m_task.Warning("log scheduler: " + ex.Message);
                    }
                }
                Thread.Sleep(1000);
            }
        }
    }
}
