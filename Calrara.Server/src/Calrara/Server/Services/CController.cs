using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Calrara.Server.OmniaIP;
using Calrara.Server.Services;

namespace Calrara.Server.Database
{
    /// <summary>
    /// A controller of the database (OmniaDatabase.ControllerList) with the run-time state the link
    /// tasks keep on it: the signal picture, the queue of signal diagram messages, the Scae state.
    /// </summary>
    public class CController
    {
        public int id;
        public Guid GUID;
        public string strExtCode;
        public string SubSystemGUID;
        public int iType;

        /// <summary>Signal diagram messages waiting for their predecessors, in tag order.</summary>
        public List<OmniaMsgSignalDectPicture> listSDMsgs = new List<OmniaMsgSignalDectPicture>();
        public int iLastTag;
        public DateTime tLastSDMsg = DateTime.MinValue;

        /// <summary>The Scae adapter asks this controller's data periodically.</summary>
        public bool bSignalFeedback;
        /// <summary>Seconds after which the Scae state of this controller counts as lost.</summary>
        public int iStateTimeout;
        /// <summary>Forward its feedback to the other stations (LightSpy).</summary>
        public bool bToLightSpy;

        public CControllerPicture picture;

        public CController()
        {
            picture = new CControllerPicture(this);
        }
    }

    /// <summary>What an on-line client asks of a controller's feedback.</summary>
    public class CRequestConfig
    {
        public bool signals;
        public bool detectors;
        public bool input;
        public bool output;
        public short[] vInput;
        public short[] vOutput;
        /// <summary>Report period, 0: at event.</summary>
        public byte period;

        public override bool Equals(object obj)
        {
            CRequestConfig c = obj as CRequestConfig;
            return c != null && signals == c.signals && detectors == c.detectors && input == c.input && output == c.output && period == c.period
                && (vInput ?? new short[0]).SequenceEqual(c.vInput ?? new short[0]) && (vOutput ?? new short[0]).SequenceEqual(c.vOutput ?? new short[0]);
        }

        public override int GetHashCode()
        {
            return (signals ? 1 : 0) + (detectors ? 2 : 0) + (input ? 4 : 0) + (output ? 8 : 0) + period * 16;
        }
    }

    /// <summary>A station that watches a controller's signal diagram: its address and request.</summary>
    public class COnLineClient
    {
        public byte[] m_vbIpAddr = new byte[4];
        public int m_iTcpPort;
        public DateTime m_tLastReq = DateTime.Now;
        public CRequestConfig conf = new CRequestConfig();

        /// <summary>The client's IPv4 address is the 4 bytes at pos of the request.</summary>
        public COnLineClient(byte[] vRec, int pos, int tcpPort)
        {
            Array.Copy(vRec, pos, m_vbIpAddr, 0, 4);
            m_iTcpPort = tcpPort;
        }

        public bool SameStation(COnLineClient c)
        {
            return c.m_iTcpPort == m_iTcpPort && c.m_vbIpAddr.SequenceEqual(m_vbIpAddr);
        }
    }

    /// <summary>State of one input or output of a controller.</summary>
    public class CIOActivity
    {
        public bool bActive;
        public DateTime tChange = DateTime.MinValue;
    }

    /// <summary>
    /// The last known signal picture of a controller: the colours and change times of its signal
    /// groups (positions 0.. are the groups with ProgressID 1..), its counters and its clients.
    /// </summary>
    public class CControllerPicture
    {
        private readonly CController m_contr;
        private int[] m_iGrpSignalID = new int[0];
        private byte[] m_vGroupStatus = new byte[0];
        private DateTime m_tSignalsRead = DateTime.MinValue;
        private readonly List<COnLineClient> m_clients = new List<COnLineClient>();

        public DateTime[] m_tChange = new DateTime[0];
        public DateTime m_tAnySignalChange = DateTime.MinValue;
        public DateTime m_tLastTimestamp = DateTime.MinValue;
        public DateTime m_tLastFeedback = DateTime.MinValue;
        public DateTime m_tLastCommand = DateTime.MinValue;
        public DateTime m_tLastCounter = DateTime.MinValue;
        public int m_iLastBaseCounter;
        public int m_iLastWorkCounter;
        public int m_iLastStage;
        public CIOActivity[] m_vInput;
        public CIOActivity[] m_vOutput;

        public CControllerPicture(CController contr)
        {
            m_contr = contr;
        }

        /// <summary>
        /// Makes room for nSignals groups and reads the controller's signal group ids again when a
        /// group beyond the known ones shows up or the last read is an hour old.
        /// </summary>
        public void CheckNSignals(int nSignals)
        {
            if (nSignals > m_tChange.Length)
            {
                Array.Resize(ref m_tChange, nSignals);
                Array.Resize(ref m_vGroupStatus, nSignals);
            }
            if (nSignals <= m_iGrpSignalID.Length && m_tSignalsRead.AddHours(1) > DateTime.Now)
                return;
            m_tSignalsRead = DateTime.Now;
            OmniaDatabaseLink link = new OmniaDatabaseLink();
            link.AddParameter("@ControllerID", m_contr.id, SqlDbType.Int);
            DataTable dt = link.ExecuteQuery("select ProgressID, SignalGroupID from SignalGroups where Deleted = 0 and ControllerID = @ControllerID");
            if (dt == null)
                return;
            int[] ids = new int[Math.Max(nSignals, dt.Rows.Count == 0 ? 0 : dt.AsEnumerable().Max(r => Convert.ToInt32(r["ProgressID"])))];
            foreach (DataRow r in dt.Rows)
            {
                int progress = Convert.ToInt32(r["ProgressID"]);
                if (progress >= 1)
                    ids[progress - 1] = Convert.ToInt32(r["SignalGroupID"]);
            }
            m_iGrpSignalID = ids;
        }

        /// <summary>Id of the signal group at that position, 0 if unknown.</summary>
        public int GetSignalGroupID(int pos)
        {
            return pos >= 0 && pos < m_iGrpSignalID.Length ? m_iGrpSignalID[pos] : 0;
        }

        public byte GetGroupStatus(int pos)
        {
            return pos >= 0 && pos < m_vGroupStatus.Length ? m_vGroupStatus[pos] : (byte)0;
        }

        /// <summary>Keeps the count colours at vMsg[start..] as those of the groups from offset on.</summary>
        public void StoreGroupStatus(byte[] vMsg, int start, int offset, int count)
        {
            if (offset + count > m_vGroupStatus.Length)
                Array.Resize(ref m_vGroupStatus, offset + count);
            Array.Copy(vMsg, start, m_vGroupStatus, offset, count);
        }

        /// <summary>
        /// True when the work counter did not run with the clock since the last counters (one step a
        /// second, modulo 256), i.e. the controller changed its cycle.
        /// </summary>
        public bool CheckWorkCnt(int workCounter, DateTime tUpdate)
        {
            if (m_tLastCounter == DateTime.MinValue)
                return true;
            int expected = (m_iLastWorkCounter + (int)Math.Round((tUpdate - m_tLastCounter).TotalSeconds)) % 256;
            return Math.Abs(workCounter - expected) > 1;
        }

        public int nClients
        {
            get { lock (m_clients) return m_clients.Count; }
        }

        public COnLineClient FindClient(COnLineClient client)
        {
            lock (m_clients) return m_clients.Find(c => c.SameStation(client));
        }

        public void AddClient(COnLineClient client)
        {
            lock (m_clients) m_clients.Add(client);
        }

        public void RemoveClient(COnLineClient client)
        {
            lock (m_clients) m_clients.Remove(client);
        }

        /// <summary>The client at iPos (then iPos moves on), null past the last.</summary>
        public COnLineClient GetNextOnLineClient(ref int iPos)
        {
            lock (m_clients) return iPos < m_clients.Count ? m_clients[iPos++] : null;
        }

        /// <summary>The request masks ORed position by position; null if no client has any.</summary>
        private static short[] OrMasks(IEnumerable<short[]> masks)
        {
            short[] u = null;
            foreach (short[] m in masks.Where(m => m != null))
            {
                if (u == null || u.Length < m.Length)
                    Array.Resize(ref u, m.Length);
                for (int i = 0; i < m.Length; i++)
                    u[i] |= m[i];
            }
            return u;
        }

        /// <summary>All that the clients ask, together; null without clients.</summary>
        public CRequestConfig GetConfUnion()
        {
            lock (m_clients)
            {
                if (m_clients.Count == 0)
                    return null;
                CRequestConfig u = new CRequestConfig();
                foreach (COnLineClient c in m_clients)
                {
                    u.signals |= c.conf.signals;
                    u.detectors |= c.conf.detectors;
                    u.input |= c.conf.input;
                    u.output |= c.conf.output;
                    if (c.conf.period != 0 && (u.period == 0 || c.conf.period < u.period))
                        u.period = c.conf.period;
                }
                u.vInput = OrMasks(m_clients.Select(c => c.conf.vInput));
                u.vOutput = OrMasks(m_clients.Select(c => c.conf.vOutput));
                return u;
            }
        }
    }
}
