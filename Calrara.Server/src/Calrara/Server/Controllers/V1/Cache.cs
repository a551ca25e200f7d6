/*
 * Keeps process-wide lookup tables that translate between names, GUIDs and numeric IDs for traffic
 * equipment. The single instance is created on first access to Instance. Its constructor fills the
 * status, signal-group, operating-mode and plan-type tables once, from enum definitions and, for
 * three object types, from database status lists. The GUID-keyed tables start empty and are filled
 * on demand: each Get method checks its table, queries the database on a miss and stores only
 * successful results. Lookups answer an unknown key with a sentinel such as -1, -99, 0, "UNKNOWN"
 * or null instead of an exception.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Calrara.Communication.Interop.Data.LprUnit;
using Calrara.Communication.Interop.Data.Traffic;
using Calrara.Communication.Interop.Data.VbidUnit;
using Calrara.Server.Services;
using Calrara.Server.Util;
using Calrara.Server.Controllers.V1;
using Calrara.Communication.Interop.Data.Camera;

namespace Calrara.Server.Controllers.V1
{
    public sealed class Cache
    {
        #region member variables

        /// <summary>
        /// Marked volatile so a thread that sees a non-null reference outside the lock also sees
        /// the fully constructed object.
        /// </summary>
        private static volatile Cache m_instance;
        /// <summary>
        /// Lock object guarding creation of the single instance; no other member uses it.
        /// </summary>
        private static object m_syncRoot = new object();

        /// <summary>
        /// Maps an equipment GUID to its numeric database ID and is filled by GetEquipmentID. It is
        /// keyed by GUID alone, so once a GUID is cached the object name passed on later calls is
        /// no longer consulted.
        /// </summary>
        private ConcurrentDictionary<Guid, int> m_IDs;

        // the GUIDs will never change after we read them from the database first time
        // so we can keep them in memory forever
        private ConcurrentDictionary<Guid, int> m_equipmentTypesIDs; 

        // same with subsystem which holds controllers
        private ConcurrentDictionary<Guid, string> m_subsystemNames;  

        // dictionary for status types, uses string representation object name as a key 
        private ConcurrentDictionary<string, Dictionary<string, int>> m_statusTypes;
        
        // dictionary for signal status type
        private ConcurrentDictionary<string, int> m_signalStatusIDs;

        // dictionary for controller operating mode type
        private ConcurrentDictionary<string, int> m_ctrlOpIDs;

        // dictionary for controller operating plan type
        private ConcurrentDictionary<string, int> m_ctrlPlanTypeIDs;
        #endregion member variables

        #region properties

        /// <summary>
        /// Double-checked locking: the outer null check skips the lock once the instance exists,
        /// and the inner check stops a thread that waited on the lock from building a second Cache.
        /// If the constructor throws, for example from a failing status-list query, m_instance
        /// stays null and the next access tries again.
        /// </summary>
        public static Cache Instance
        {
            get
            {
                if (m_instance == null)
                {
                    lock (m_syncRoot)
                    {
                        if (m_instance == null)
                            m_instance = new Cache();
                    }
                }
                return m_instance;
            }
        }

        #endregion properties

        #region constructor/initialization
        /// <summary>
        /// Private constructor, creates and fills the dictionaries
        /// </summary>
        private Cache()
        {
            m_IDs = new ConcurrentDictionary<Guid, int>();
            m_equipmentTypesIDs = new ConcurrentDictionary<Guid, int>();
            m_subsystemNames = new ConcurrentDictionary<Guid, string>();
            m_statusTypes = new ConcurrentDictionary<string, Dictionary<string, int>>();
            m_signalStatusIDs = new ConcurrentDictionary<string, int>();
            m_ctrlOpIDs = new ConcurrentDictionary<string, int>();
            m_ctrlPlanTypeIDs = new ConcurrentDictionary<string, int>();

            // Runs inside the Instance lock, so the status-list queries happen once, on the first
            // access from whichever thread gets there.
            InitializeDictionaries();
        }

        /// <summary>
        /// Initialize dictionaries on API server start-up
        /// </summary>
        private void InitializeDictionaries()
        {
            //read status types from the enum definitions and the database
            InitializeStatusDictionary();

            // Keys are the enum member names with their exact casing, and values are the
            // underlying integers. The lookup methods for these three tables compare names
            // case-sensitively. TryAdd skips a name that is already present instead of throwing.
            foreach (SignalGroupStatusType status in Enum.GetValues(typeof(SignalGroupStatusType)))
            {
                m_signalStatusIDs.TryAdd(status.ToString(), (int)status);
            }

            foreach (ControllerOperatingModeType opmode in Enum.GetValues(typeof(ControllerOperatingModeType)))
            {
                m_ctrlOpIDs.TryAdd(opmode.ToString(), (int)opmode);
            }

            foreach (ControllerPlanType planType in Enum.GetValues(typeof(ControllerPlanType)))
            {
                m_ctrlPlanTypeIDs.TryAdd(planType.ToString(), (int)planType);
            }
        }
        #endregion constructor/initialization

        #region instance methods

        /// <summary>
        /// The keys written here are the only objectName values GetStatusID and GetStatusString
        /// recognise. Six tables come from enums and three from database tables.
        /// </summary>
        private void InitializeStatusDictionary()
        {
            m_statusTypes.TryAdd("controller", GetStatusDictionary("controller"));
            m_statusTypes.TryAdd("detectionunit", GetStatusDictionary("detectionunit"));
            m_statusTypes.TryAdd("detector", GetStatusDictionary("detector"));
            m_statusTypes.TryAdd("lprunit", GetStatusDictionary("lprunit"));
            m_statusTypes.TryAdd("camera", GetStatusDictionary("camera"));
            m_statusTypes.TryAdd("vbidunit", GetStatusDictionary("vbidunit"));
            m_statusTypes.TryAdd("parkinghouse", GetStatusDictionary("parkinghouse"));
            m_statusTypes.TryAdd("environmentsensor", GetStatusDictionary("environmentsensor"));
            m_statusTypes.TryAdd("variablemessagesign", GetStatusDictionary("variablemessagesign"));
        }

        /// <summary>
        /// Any objectName not listed below falls through every branch and yields an empty
        /// dictionary.
        /// </summary>
        private Dictionary<string, int> GetStatusDictionary(string objectName)
        {
            Dictionary<string, int> dict = new Dictionary<string, int>();

            if ("controller".Equals(objectName))
            {
                // Enum-derived keys are stored as declared, but GetStatusID upper-cases its input
                // before the lookup, so a status is found only when its member name is upper case.
                foreach (ControllerStatusType status in Enum.GetValues(typeof(ControllerStatusType)))
                {
                    dict.Add(status.ToString(), (int)status);
                }
            }
            else if ("detectionunit".Equals(objectName))
            {
                foreach (DetectionUnitStatusType status in Enum.GetValues(typeof(DetectionUnitStatusType)))
                {
                    dict.Add(status.ToString(), (int)status);
                }
            }
            else if ("detector".Equals(objectName))
            {
                foreach (DetectorStatusType status in Enum.GetValues(typeof(DetectorStatusType)))
                {
                    dict.Add(status.ToString(), (int)status);
                }
            }
            else if ("lprunit".Equals(objectName))
            {
                foreach (LprUnitStatusType status in Enum.GetValues(typeof(LprUnitStatusType)))
                {
                    dict.Add(status.ToString(), (int)status);
                }
            }
            else if ("camera".Equals(objectName))
            {
                foreach (CameraStatusType status in Enum.GetValues(typeof(CameraStatusType)))
                {
                    dict.Add(status.ToString(), (int)status);
                }
            }
            else if ("vbidunit".Equals(objectName))
            {
                foreach (VbidUnitStatusType status in Enum.GetValues(typeof(VbidUnitStatusType)))
                {
                    dict.Add(status.ToString(), (int)status);
                }
            }
            else if ("parkinghouse".Equals(objectName))
            {
                dict = GetStatusFromDB(objectName);
            }
            else if ("environmentsensor".Equals(objectName))
            {
                dict = GetStatusFromDB(objectName);
            }
            else if ("variablemessagesign".Equals(objectName))
            {
                dict = GetStatusFromDB(objectName);
            }

            return dict;
        }

        /// <summary>
        /// Descriptions are upper-cased so that GetStatusID, which upper-cases its input, can match
        /// them. Rows with a null or empty description are skipped, and for duplicate descriptions
        /// the first row wins. There is no try/catch here, so a query or parse error propagates out
        /// of the constructor.
        /// </summary>
        private Dictionary<string, int> GetStatusFromDB(string objectName)
        {
            Dictionary<string, int> dict = new Dictionary<string, int>();

            OmniaDatabaseLink conn = new OmniaDatabaseLink();
            conn.CommandType = CommandType.Text;
            //e.g. select parkinghousestatusid, description from parkinghousestatuslist
            string sql = string.Format("SELECT {0}StatusID AS StatusID, Description FROM {0}StatusList", objectName);

            DataTable dt = conn.ExecuteQuery(sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    if (row["Description"] != DBNull.Value)
                    {
                        string desc = row["Description"].ToString();
                        if (!string.IsNullOrEmpty(desc))
                        {
                            desc = desc.ToUpperInvariant();
                            if (!dict.ContainsKey(desc))
                            {
                                // StatusID is parsed from its text form, so any integer column
                                // type works; a non-numeric value throws FormatException.
                                int val = int.Parse(row["StatusID"].ToString());
                                dict.Add(desc, val);
                            }
                        }
                    }
                }
            }
            return dict;
        }

        /// <summary>
        /// Returns the ID for equipment object defined by database GUID.
        /// </summary>
        public int GetEquipmentID(Guid guid, string objectName)
        {
            // The cache check comes before the alias, so a hit returns at once. On a miss,
            // "trafficlightcontroller" becomes "controller" and the table name gets an "s": the
            // query selects controllerID from controllers, limited to rows with Deleted = 0.
            // Variable message signs return their ExternalCode column instead, which must parse as
            // an integer. An error or an empty result gives -1 and caches nothing, so the next
            // call queries again.
            try
            {
                if (m_IDs.ContainsKey(guid))
                    return m_IDs[guid];

                if ("trafficlightcontroller".Equals(objectName))
                {
                    objectName = "controller";
                }

                OmniaDatabaseLink conn = new OmniaDatabaseLink();
                conn.CommandType = CommandType.Text;
                string sql = objectName == "variablemessagesign" ?
                    string.Format ("SELECT ExternalCode AS OID FROM variablemessagesigns WHERE GUID = '{0}' AND Deleted = 0", guid):
                    string.Format("SELECT {0}ID AS OID FROM {0}s WHERE GUID = '{1}' AND Deleted = 0", objectName, guid);

                DataTable dt = conn.ExecuteQuery(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    int val = int.Parse(dt.Rows[0]["OID"].ToString());
                    m_IDs.TryAdd(guid, val);
                    return val;
                }
            }
            catch
            {
            }
            return -1;
        }

        /// <summary>
        /// Resolves the owning subsystem through a nested query on the equipment table, using the
        /// same "s" suffix and controller alias as GetEquipmentID. A null ExternalCode, no match or
        /// any error returns "UNKNOWN" without caching, so m_subsystemNames holds only codes
        /// actually read.
        /// </summary>
        public string GetSubsystemExtCode(Guid guid, string objectName)
        {
            try
            {
                if (m_subsystemNames.ContainsKey(guid))
                    return m_subsystemNames[guid];

                if ("trafficlightcontroller".Equals(objectName))
                {
                    objectName = "controller";
                }

                OmniaDatabaseLink conn = new OmniaDatabaseLink();
                conn.CommandType = CommandType.Text;
                string sql = string.Format("SELECT ExternalCode FROM SubsyStems WHERE SubSystemID = (SELECT SubSystemID FROM {0}s WHERE GUID = '{1}')", objectName, guid);
                DataTable dt = conn.ExecuteQuery(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (dt.Rows[0]["ExternalCode"] != DBNull.Value)
                    {
                        string val = dt.Rows[0]["ExternalCode"].ToString();
                        m_subsystemNames.TryAdd(guid, val);
                        return val;
                    }
                }
            }
            catch
            {
            }
            return "UNKNOWN";
        }

        /// <summary>
        /// Same cache-then-query pattern as GetEquipmentID, reading the name-prefixed TypeID
        /// column, for example controllerTypeID from controllers.
        /// </summary>
        public int GetEquipmentTypeID(Guid guid, string objectName)
        {
            try
            {
                if (m_equipmentTypesIDs.ContainsKey(guid))
                    return m_equipmentTypesIDs[guid];

                if ("trafficlightcontroller".Equals(objectName))
                {
                    objectName = "controller";
                }

                OmniaDatabaseLink conn = new OmniaDatabaseLink();
                conn.CommandType = CommandType.Text;
                string sql = string.Format("SELECT {0}TypeID AS TID FROM {0}s WHERE GUID = '{1}'", objectName, guid);

                DataTable dt = conn.ExecuteQuery(sql);
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The value is unboxed directly, so the column must arrive as a 32-bit
                    // integer. Any other type throws InvalidCastException, which the catch turns
                    // into -1.
                    int val = (int)dt.Rows[0]["TID"];
                    m_equipmentTypesIDs.TryAdd(guid, val);
                    return val;
                }
            }
            catch
            {
            }
            return -1;
        }

        /// <summary>
        /// objectName must match a key from InitializeStatusDictionary exactly, in lower case and
        /// with no trafficlightcontroller alias. A null status or objectName throws inside the try
        /// and ends in -99, the same result as an unknown value.
        /// </summary>
        public int GetStatusID(string status, string objectName)
        {
            try
            {
                if (m_statusTypes.ContainsKey(objectName))
                {
                    if (m_statusTypes[objectName].ContainsKey(status.ToUpperInvariant()))
                    {
                        return m_statusTypes[objectName][status.ToUpperInvariant()];
                    }
                }
            }
            catch { }
            return -99;
        }

        /// <summary>
        /// Reverse lookup by scanning the table. When several names share a statusID, the first one
        /// enumerated is returned. Database-derived names come back upper-cased.
        /// </summary>
        public string GetStatusString(int statusID, string objectName)
        {
            try
            {
                if (m_statusTypes.ContainsKey(objectName))
                {
                    if (m_statusTypes[objectName].ContainsValue(statusID))
                    {
                        KeyValuePair<string, int> kvp = m_statusTypes[objectName].FirstOrDefault(x => x.Value == statusID);
                        return kvp.Key;
                    }
                }
            }
            catch { }
             return null;
        }

        /// <summary>
        /// An unknown name yields 0, the same result as an enum member whose value is 0 if one
        /// exists. A null status throws ArgumentNullException, since there is no try/catch here.
        /// </summary>
        public int GetSignalGroupStatusID(string status)
        {
            if (m_signalStatusIDs.ContainsKey(status))
                return m_signalStatusIDs[status];

            return 0;
        }

        public int GetControllerOpModeID(string mode)
        {
            if (m_ctrlOpIDs.ContainsKey(mode))
                return m_ctrlOpIDs[mode];

            return 0;
        }

        /// <summary>
        /// Scans every entry for the first one whose value matches; returns null when none does.
        /// </summary>
        public string GetControllerOpModeString(int opmodeID)
        {
            if (m_ctrlOpIDs.Values.Contains(opmodeID))
                return m_ctrlOpIDs.FirstOrDefault(x => x.Value == opmodeID).Key;

            return null;
        }

        public int GetControllerPlanTypeID(string planType)
        {
            if (m_ctrlPlanTypeIDs.ContainsKey(planType))
                return m_ctrlPlanTypeIDs[planType];

            return 0;
        }

        public string GetControllerPlanTypeString(int planTypeID)
        {
            if (m_ctrlPlanTypeIDs.Values.Contains(planTypeID))
                return m_ctrlPlanTypeIDs.FirstOrDefault(x => x.Value == planTypeID).Key;

            return null;
        }

        /// <summary>
        /// Only the exact upper-case string "OCCUPIED" maps to 1. Every other value, including
        /// "occupied", gives 0, and null throws NullReferenceException.
        /// </summary>
        public int GetDetectorActivityID(string activity)
        {
            if (activity.Equals("OCCUPIED"))
                return 1;
            else
                return 0;
        }
        #endregion instance methods
    }
}
