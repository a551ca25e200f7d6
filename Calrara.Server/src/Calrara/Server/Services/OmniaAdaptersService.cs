/*
 * Tracks message adapters for a service: StartService reads settings from the registry, rebuilds a
 * name-keyed adapter table from the Adapters and D_AdapterStatus tables, and then starts a
 * background Manager thread. Other code queues messages through AppendToInbox into a capped FIFO
 * mailbox guarded by m_lockMail. Manager drains that mailbox, passing register and unregister
 * messages to OnRegister and OnUnRegister, which write status rows and update the table under
 * m_lockAdaptersList. Once per expiration period, Manager also sets status 0 on adapters that have
 * not reported within that period, both in memory and in the database. StopService ends the loop
 * and empties the table, and the log helpers count warnings and errors and keep a short list of
 * recent events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Threading;

using Calrara.Server.OmniaIP;
using Calrara.Server.Util;
using SolvaNix.Util;
using Calrara.Communication.Interop.Data;


namespace Calrara.Server.Services
{
    /// <summary>
    /// Adapter entries are keyed by Identity.Name, so two adapters with the same name share one
    /// entry and the later one replaces the earlier.
    /// </summary>
    internal class OmniaAdaptersService : Calrara.Server.Services.OmniaWatchableService
    {
        /// <summary>
        /// FIFO queue of incoming messages. It is created in StartService, so AppendToInbox and
        /// ReadInbox rely on StartService having run first.
        /// </summary>
        private List<OmniaMsgHeader> m_mailbox;
        /// <summary>
        /// Counts every accepted message, including ones already read; UpdateMailCounter wraps it
        /// to 0 after Int32.MaxValue.
        /// </summary>
        private int m_MailCounter;
        private int m_ErrorsCounter;
        private int m_WarningsCounter;

        public int MailReceived
        {
            get
            {
                return m_MailCounter;
            }
        }

        public int MailUnread
        {
            get
            {
                // Before StartService creates the mailbox this reports 0 instead of failing.
                if (m_mailbox == null)
                    return 0;
                return m_mailbox.Count;
            }
        }

        public int WarningsCounter { get { return m_WarningsCounter; } }

        public int ErrorsCounter { get { return m_ErrorsCounter; } }

        /// <summary>
        /// Wraps to 0 instead of overflowing, so after Int32.MaxValue messages the count starts
        /// again from 0.
        /// </summary>
        private void UpdateMailCounter()
        {
            if (m_MailCounter != Int32.MaxValue)
                m_MailCounter++;
            else
                m_MailCounter = 0;
        }

        private Dictionary<string, OmniaMsgAdapter> m_adaptersList;
        /// <summary>
        /// Hands out the live dictionary itself. The lock covers only the read of the reference,
        /// not the caller's later use, and Manager replaces the reference on each expiry pass, so a
        /// reference held by a caller can go stale.
        /// </summary>
        public Dictionary<string, OmniaMsgAdapter> AdaptersList
        {
            get
            {
                lock (m_lockAdaptersList)
                {
                    return m_adaptersList;
                }
            }
        }

        private Thread m_Manager;
        private bool m_Started;
        /// <summary>
        /// Starts 30 minutes in the past and advances by one expiration period per check. With a
        /// 1-minute period, the first loop passes after startup each run a check until m_LastCheck
        /// catches up with the current floored time.
        /// </summary>
        private DateTime m_LastCheck = DateTime.UtcNow.AddMinutes(-30);

        /// <summary>
        /// Replaced in StartService by the EXPIRATION_PERIOD registry value. It sets both how often
        /// the expiry pass runs and how old StatusTime must be for an adapter to count as expired.
        /// </summary>
        private int m_ExpirationPeriod = 1; // in minutes
        private int m_HidePeriod = 2880; // in minutes 2880 -> 48 hours
        private readonly object m_lockMail = new object();
        private readonly object m_lockAdaptersList = new object();

        /// <summary>
        /// Upper bound on m_Events, enforced after each log call by ClearUnwantendEvents.
        /// </summary>
        private const int maxEventsInQueue = 100;
        private List<OmniaEvent> m_Events = new List<OmniaEvent>();

        #region EventProperties

        /// <summary>
        /// The setter lets callers swap the list, and the log helpers then append to the new list.
        /// </summary>
        public List<OmniaEvent> Events { get { return m_Events; } set { m_Events = value; } }

        /// <summary>
        /// Keeps only the newest maxEventsInQueue entries by dropping from the front. Example: with
        /// 103 events it removes the first 3. At exactly 100 it removes nothing.
        /// </summary>
        private void ClearUnwantendEvents()
        {
            if (m_Events.Count >= maxEventsInQueue)
            {
                m_Events.RemoveRange(0, m_Events.Count - maxEventsInQueue);
            }
        }

        #endregion

        /// <summary>
        /// InitializeComponent sets ServiceName, which StartService uses as the registry section
        /// name and the log helpers use as the message prefix.
        /// </summary>
        public OmniaAdaptersService()
        {
            InitializeComponent();

            m_adaptersList = new Dictionary<string, OmniaMsgAdapter>();
        }

        #region Service methods

        /// <summary>
        /// Any exception here, including a bad AdapterID value or a failed query, is logged through
        /// Error, and the Manager thread is then never started.
        /// </summary>
        protected override void StartService()
        {
            try
            {
                Util.OmniaRegistry registry = Util.OmniaRegistry.Instance;
                //
                // Reading values from registry
                //
                object _section = registry.GetSection(ServiceName);
                // On first run the section is created with the current field defaults, so the
                // reads below find values.
                if (_section == null)
                {
                    registry.WriteSection(ServiceName);

                    registry.WriteKey(ServiceName, "EXPIRATION_PERIOD", m_ExpirationPeriod);
                    registry.WriteKey(ServiceName, "HIDE_PERIOD", m_HidePeriod);
                }
                // If either key is missing or is not an int, the failed cast is swallowed. Fields
                // already assigned keep their new values and the rest keep their defaults.
                try
                {
                    m_ExpirationPeriod = (int)registry.GetKey(ServiceName, "EXPIRATION_PERIOD");
                    m_HidePeriod = (int)registry.GetKey(ServiceName, "HIDE_PERIOD");
                }
                catch { }

                //
                // Restoring Adapters list from database if exists
                //
                var dbLink = new OmniaDatabaseLink();
                dbLink.CommandType = CommandType.Text;

                // Joins each visible, non-deleted adapter to its most recent status row. The LEFT
                // JOIN keeps adapters with no status row and gives them null status columns, which
                // the loop below handles separately.
                string sqlQuery = @"
                    SELECT
                    A.AdapterID,
                    A.EndPoint,
                    A.Name,
                    A.Version,
                    A.AdapterType,
                    S.AdapterStatusID,
                    S.StatusTime,
                    S.LastUpdateTime
                    FROM Adapters A
                    LEFT JOIN
                    D_AdapterStatus S ON S.AdapterID = A.AdapterID AND S.StatusTime = (SELECT TOP 1 StatusTime FROM D_AdapterStatus WHERE AdapterID = A.AdapterID ORDER BY StatusTime DESC)
                    WHERE A.Visible = 1 AND A.Deleted = 0
                ";
                // A null table skips the rebuild entirely, but the mailbox and Manager thread
                // below are still set up.
                DataTable table = dbLink.ExecuteQuery(sqlQuery);
                if (table != null)
                {
                    lock (m_adaptersList)
                    {
                        DateTime _now = DateTime.Now;
                        // Cut-off for hiding. With the default 2880 minutes, anything last seen
                        // more than 48 hours before startup counts as old.
                        DateTime _now_hide = _now.AddMinutes(-1 * m_HidePeriod);
                        for (int i = 0; i < table.Rows.Count; i++)
                        {
                            OmniaMsgAdapter _adapter = null;

                            DataRow _row = table.Rows[i];
                            AdapterIdentity _id = new AdapterIdentity();

                            string _endpoint = _row["EndPoint"].ToString();
                            int _adapterId = int.Parse(_row["AdapterID"].ToString());
                            int? _adapterstatus = null;
                            if (_row["AdapterStatusID"] != DBNull.Value)
                                _adapterstatus = int.Parse(_row["AdapterStatusID"].ToString());

                            DateTime? _LastUpdateTime = null;
                            if (_row["StatusTime"] != DBNull.Value)
                                _LastUpdateTime = (DateTime?)_row["StatusTime"];

                            DateTime? _LastAdapterUpdate = null;
                            if (_row["LastUpdateTime"] != DBNull.Value)
                                _LastAdapterUpdate = (DateTime?)_row["LastUpdateTime"];

                            if (_row["Name"] != DBNull.Value)
                                _id.Name = _row["Name"].ToString();

                            if (_row["Version"] != DBNull.Value)
                                _id.Version = _row["Version"].ToString();

                            if (_row["AdapterType"] != DBNull.Value)
                                _id.Type = _row["AdapterType"].ToString();

                            // Name is the dictionary key. Rows are applied in query order, so for
                            // duplicate names the last row wins through the overwrite branches
                            // below.
                            string _key = _id.Name;
                            // Adapters with a status row take one of the branches below. Adapters
                            // without one get a fresh status-0 row in the else branch.
                            if (_LastUpdateTime != null)
                            {
                                // The status row is older than the hide cut-off. Visibility then
                                // depends on LastUpdateTime, which can be newer than StatusTime
                                // because later reports only update that column.
                                if (_LastUpdateTime < _now_hide)
                                {
                                    if (_LastAdapterUpdate != null)
                                    {
                                        // Both times are older than the cut-off, so the adapter is
                                        // loaded but hidden.
                                        if (_LastAdapterUpdate < _now_hide)
                                        {
                                            _adapter = new OmniaMsgAdapter();
                                            _adapter.AdapterID = _adapterId;
                                            _adapter.RemoteAddress = _endpoint;
                                            _adapter.Status = _adapterstatus != null ? _adapterstatus.Value : 0;
                                            _adapter.StatusTime = _LastAdapterUpdate.Value;
                                            _adapter.Identity = _id;
                                            _adapter.Visible = false;

                                            if (!m_adaptersList.ContainsKey(_key))
                                                m_adaptersList.Add(_key, _adapter);
                                            else
                                                m_adaptersList[_key] = _adapter;
                                        }
                                        else
                                        {
                                            // The status began before the cut-off but was
                                            // refreshed after it. Example: status set 3 days ago,
                                            // last update 1 hour ago with a 48-hour window, so the
                                            // adapter is visible.
                                            _adapter = new OmniaMsgAdapter();
                                            _adapter.AdapterID = _adapterId;
                                            _adapter.RemoteAddress = _endpoint;
                                            _adapter.Status = _adapterstatus != null ? _adapterstatus.Value : 0;
                                            _adapter.StatusTime = _LastAdapterUpdate.Value;
                                            _adapter.Identity = _id;
                                            _adapter.Visible = true;

                                            if (!m_adaptersList.ContainsKey(_key))
                                                m_adaptersList.Add(_key, _adapter);
                                            else
                                                m_adaptersList[_key] = _adapter;
                                        }
                                    }
                                    else
                                    {
                                        // No LastUpdateTime to rescue it, so it is hidden and
                                        // StatusTime falls back to the status row's own time.
                                        _adapter = new OmniaMsgAdapter();
                                        _adapter.AdapterID = _adapterId;
                                        _adapter.RemoteAddress = _endpoint;
                                        _adapter.Status = _adapterstatus != null ? _adapterstatus.Value : 0;
                                        _adapter.StatusTime = _LastUpdateTime.Value;
                                        _adapter.Identity = _id;
                                        _adapter.Visible = false;

                                        if (!m_adaptersList.ContainsKey(_key))
                                            m_adaptersList.Add(_key, _adapter);
                                        else
                                            m_adaptersList[_key] = _adapter;
                                    }
                                }
                                else
                                {
                                    // A recent status row always makes the adapter visible.
                                    _adapter = new OmniaMsgAdapter();
                                    _adapter.AdapterID = _adapterId;
                                    _adapter.RemoteAddress = _endpoint;
                                    _adapter.Status = _adapterstatus != null ? _adapterstatus.Value : 0;
                                    _adapter.Identity = _id;
                                    // Prefers the refresh time over the status start time so that
                                    // the expiry check in Manager measures from the most recent
                                    // report.
                                    _adapter.StatusTime = _LastAdapterUpdate != null ? _LastAdapterUpdate.Value : _LastUpdateTime.Value;
                                    _adapter.Visible = true;

                                    if (!m_adaptersList.ContainsKey(_key))
                                        m_adaptersList.Add(_key, _adapter);
                                    else
                                        m_adaptersList[_key] = _adapter;
                                }

                            }
                            else // Inserisce il record in Adapter Status
                            {
                                // Gives an adapter that has no status history a status-0 row
                                // stamped now. The in-memory entry uses the same time and stays
                                // hidden.
                                string adts = _now.GetDatetimeToString();
                                string sqlStatus = @"
                                    INSERT INTO [D_AdapterStatus]
                                               ([AdapterID]
                                               ,[StatusTime]
                                               ,[AdapterStatusID]
                                               ,[LastUpdateTime])
                                         VALUES
                                               (" + _adapterId.ToString() + @"
                                               ," + adts + @"
                                               ,0
                                               ," + adts + ")";

                                dbLink.ExecuteNonQuery(sqlStatus, true);

                                _adapter = new OmniaMsgAdapter();
                                _adapter.AdapterID = _adapterId;
                                _adapter.RemoteAddress = _endpoint;
                                _adapter.Status = 0;
                                _adapter.Identity = _id;
                                _adapter.StatusTime = _now;
                                _adapter.Visible = false;

                                if (!m_adaptersList.ContainsKey(_key))
                                    m_adaptersList.Add(_key, _adapter);
                                else
                                    m_adaptersList[_key] = _adapter;
                            }
                        }
                    }
                }

                // The mailbox survives a stop and restart, so queued messages are kept rather than
                // dropped.
                if (m_mailbox == null)
                {
                    m_mailbox = new List<OmniaMsgHeader>();
                }
                // Set before the thread starts because Manager's loop exits as soon as it reads
                // false.
                m_Started = true;
                m_Manager = new Thread(Manager);
                m_Manager.Start();
            }
            catch (Exception ex)
            {
                Error("Exception on StartService, ex: " + ex.Message);
            }
            return;
        }

        /// <summary>
        /// Runs until StopService clears m_Started. Each pass first drains the whole mailbox, then
        /// runs at most one expiry check, then sleeps one second.
        /// </summary>
        private void Manager()
        {
            while (m_Started)
            {
                OmniaMsgHeader o = null;
                // Empties the queue fully before the expiry check, so registrations that are
                // already queued refresh StatusTime before adapters are tested for expiry.
                while ((o = ReadInbox()) != null)
                {
                    // Dispatch uses the class and type fields, and the message is then cast to the
                    // matching subclass. Every other combination is logged as a warning and
                    // dropped.
                    if (o.bClass == OmniaMsgClasses.MSG_ADAPTER && o.bType == OmniaAdapterMessageTypes.MSG_ADAPTER_REGISTER)
                        OnRegister((OmniaMsgAdapterRegister)o);
                    else if (o.bClass == OmniaMsgClasses.MSG_ADAPTER && o.bType == OmniaAdapterMessageTypes.MSG_ADAPTER_UNREGISTER)
                        OnUnRegister((OmniaMsgAdapterUnRegister)o);
                    else Warning("Unexpected msg type " + o.bClass.ToString() + "." + o.bType.ToString());
                }

                //
                // Eccitiamo periodicamente se ci sono connessioni scadute
                //
                DateTime _now = DateTime.Now;
                // The gate uses UTC and the Floor extension, while the age tests below compare
                // StatusTime against local time in _now.
                DateTime _now_floor = DateTime.UtcNow.Floor(m_ExpirationPeriod);
                if (_now_floor > m_LastCheck)
                {
                    lock (m_lockAdaptersList)
                    {
                        // The loop enumerates this copy so that entries can be reassigned without
                        // breaking enumeration. The copy then becomes the live dictionary at the
                        // end of the pass.
                        Dictionary<string, OmniaMsgAdapter> d = new Dictionary<string, OmniaMsgAdapter>(m_adaptersList);
                        foreach (KeyValuePair<string, OmniaMsgAdapter> p in d)
                        {
                            OmniaMsgAdapter adapter = p.Value;
                            // An adapter whose last report is older than one expiration period is
                            // treated as expired. Example: with a 1-minute period, StatusTime at
                            // 10:00 is expired at any check after 10:01.
                            if (adapter.StatusTime < _now.AddMinutes(-1 * m_ExpirationPeriod))
                            {
                                // Segnaliamo adapter expire nel database + memoria
                                // Aggiorna m_adaptersList

                                if (adapter.Status != 0)
                                {
                                    // Inserisce il record in Adapter Status
                                    var dbLink = new OmniaDatabaseLink();
                                    dbLink.CommandType = CommandType.Text;
                                    // For an adapter that was not yet at status 0, a new status-0
                                    // history row starting now is added, and the in-memory
                                    // StatusTime is reset to now. That keeps the adapter from
                                    // matching again until another period passes.
                                    string adts = _now.GetDatetimeToString();
                                    string sqlStatus = @"
                                    INSERT INTO [D_AdapterStatus]
                                               ([AdapterID]
                                               ,[StatusTime]
                                               ,[AdapterStatusID]
                                               ,[LastUpdateTime])
                                         VALUES
                                               (" + adapter.AdapterID.ToString() + @"
                                               ," + adts + @"
                                               ,0
                                               ," + adts + ")";

                                    dbLink.ExecuteNonQuery(sqlStatus, true);
                                    adapter.Status = 0;
                                    adapter.StatusTime = _now;
                                    adapter.Visible = true;
                                    m_adaptersList[p.Key] = adapter;
                                }
                                else
                                {
                                    var dbLink = new OmniaDatabaseLink();
                                    dbLink.CommandType = CommandType.Text;
                                    // For an adapter already at status 0, the existing row is
                                    // found by its StatusTime. Nothing here changes StatusTime, so
                                    // the same row is updated again on every later pass.
                                    string prevAdts = adapter.StatusTime.GetDatetimeToString();

                                    // Aggiorniamo adapter status record
                                    string sqlStatusUpdate = @"
                                        UPDATE [D_AdapterStatus]
                                            SET [AdapterStatusID] = 0,
                                                [LastUpdateTime] = " + adapter.StatusTime.GetDatetimeToString() + @"
                                            WHERE [AdapterID] = " + adapter.AdapterID.ToString() + " AND [StatusTime] = " + prevAdts;
                                    dbLink.ExecuteNonQuery(sqlStatusUpdate, true);
                                    // Visibility can only be turned off here. It becomes false
                                    // once StatusTime is older than the hide period.
                                    adapter.Visible = adapter.Visible && adapter.StatusTime >= _now.AddMinutes(-1 * m_HidePeriod);
                                    m_adaptersList[p.Key] = adapter;
                                }
                            }
                        }

                        // Makes the copy the live table. The adapter objects are reference types,
                        // so the changes made through adapter are already present in d.
                        m_adaptersList = d;
                    }

                    // Advances by one step rather than jumping to the current time, so missed
                    // periods are made up one per loop pass.
                    m_LastCheck = m_LastCheck.AddMinutes(m_ExpirationPeriod);
                }
                // Bounds how often the mailbox is polled. It also means the thread may take up to
                // a second to notice that m_Started has been cleared.
                Thread.Sleep(1000); // Va bene anche con 1 sleepino.
            }
        }

        protected override void StopService()
        {
            try
            {
                // Lets the Manager loop finish its current pass and exit. The thread is not joined
                // here.
                m_Started = false;

                lock (m_lockAdaptersList)
                {
                    // Empties the in-memory table only. The database rows and the mailbox are left
                    // as they are.
                    m_adaptersList.Clear();
                }
            }
            catch (Exception ex)
            {
                Warning("Exception on StopService(), ex: " + ex.Message);
            }
            Info("StopService Done");
            return;
        }

        /// <summary>
        /// Called from other threads. It takes m_lockMail so that Manager's ReadInbox never sees a
        /// half-updated list.
        /// </summary>
        public void AppendToInbox(Calrara.Server.OmniaIP.OmniaMsgHeader o)
        {
            lock (m_lockMail)
            {
                // Caps the queue at 1000 messages. Extra messages are logged as an error and
                // discarded, and they are not counted as received.
                if (m_mailbox.Count >= 1000)
                {
                    Error("Mailbox full");
                    return;
                }
                m_mailbox.Add(o);
                UpdateMailCounter();
            }
        }

        /// <summary>
        /// Returns the oldest message, or null when the queue is empty, which ends Manager's drain
        /// loop.
        /// </summary>
        private OmniaMsgHeader ReadInbox()
        {
            OmniaMsgHeader ret = null;
            lock (m_lockMail)
            {
                if (m_mailbox.Count > 0)
                {
                    ret = m_mailbox[0];
                    m_mailbox.RemoveAt(0);
                }
            }
            return ret;
        }
        #endregion

        #region Register/Un-register message Handler
        /// <summary>
        /// Runs on the Manager thread while holding the adapter lock, so expiry checks and
        /// registrations never interleave.
        /// </summary>
        private void OnRegister(OmniaMsgAdapterRegister om)
        {
            lock (m_lockAdaptersList)
            {
                // A null name maps to the empty string, so all unnamed adapters share one entry.
                string _key = om.Adapter.Identity.Name ?? string.Empty;
                if (!m_adaptersList.ContainsKey(_key))
                {
                    //
                    // Aggiunge un record adapter nel database
                    // Aggiunge un adapter status nel database
                    // Aggiorna m_adaptersList
                    //
                    var dbLink = new OmniaDatabaseLink();
                    dbLink.CommandType = CommandType.Text;
                    // Assigns the next id as the current maximum plus one, or 1 when the table is
                    // empty. This is computed in its own query before the insert below.
                    string query_adaptersMax = "SELECT isnull(max(AdapterID),0)+1 as AdapterID FROM Adapters";

                    DataTable table = dbLink.ExecuteQuery(query_adaptersMax);
                    // If the id query returns nothing, the adapter is neither stored nor added to
                    // memory, and the message is dropped silently.
                    if (table != null && table.Rows.Count > 0)
                    {
                        DataRow row = table.Rows[0];
                        int _adapterId = int.Parse(row["AdapterID"].ToString());

                        // Insert Adapter information
                        string aname = "''", aversion = "''", atype = "''";
                        // Single quotes are doubled inside SQL literals, so a'b is written as
                        // 'a''b'. Empty or null fields become an empty literal.
                        if (!string.IsNullOrEmpty(om.Adapter.Identity.Name))
                            aname = "'" + om.Adapter.Identity.Name.Replace("'", "''") + "'";
                        if (!string.IsNullOrEmpty(om.Adapter.Identity.Version))
                            aversion = "'" + om.Adapter.Identity.Version.Replace("'", "''") + "'";
                        if (!string.IsNullOrEmpty(om.Adapter.Identity.Type))
                            atype = "'" + om.Adapter.Identity.Type.Replace("'", "''") + "'";

                        string query_adapters = @"
                            INSERT INTO [Adapters]
                                    ([AdapterID]
                                    ,[Name]
                                    ,[Version]
                                    ,[AdapterType]
                                    ,[EndPoint]
                                    ,[Visible]
                                    ,[Deleted])
                                VALUES
                                    (" + _adapterId.ToString() + @"
                                    ," + aname + @"
                                    ," + aversion + @"
                                    ," + atype + @"
                                    ,'" + (om.Adapter.RemoteAddress ?? string.Empty).Replace("'", "''") + @"'
                                    ,1
                                    ,0)
                        ";

                        // Inserisce il record adapter nel database
                        dbLink.ExecuteNonQuery(query_adapters, true);

                        // Inserisce il record in Adapter Status

                        string adts = om.Adapter.StatusTime.GetDatetimeToString();
                        // The first status row takes the status and time reported in the message
                        // itself.
                        string sqlStatus = @"
                        INSERT INTO [D_AdapterStatus]
                                   ([AdapterID]
                                   ,[StatusTime]
                                   ,[AdapterStatusID]
                                   ,[LastUpdateTime])
                             VALUES
                                   (" + _adapterId.ToString() + @"
                                   ," + adts + @"
                                   ," + om.Adapter.Status.ToString() + @"
                                   ," + adts + ")";

                        dbLink.ExecuteNonQuery(sqlStatus, true);

                        // The message's own adapter object becomes the table entry after it
                        // receives its database id.
                        om.Adapter.AdapterID = _adapterId;
                        om.Adapter.Visible = true;
                        // Resolves the adapter's user id from its credentials. It falls back to 1
                        // if the credentials are missing or unknown.
                        om.Adapter.OmniaID = GetAdapterOmniaID(om.Adapter.Identity.Credential);
                        m_adaptersList.Add(_key, om.Adapter);
                    }
                }
                else //// Esiste gia' un record per questo adapter
                {
                    //
                    // Inserisce un adapter status nel database
                    // Aggiorna m_adaptersList
                    //
                    var dbLink = new OmniaDatabaseLink();
                    dbLink.CommandType = CommandType.Text;

                    // Updates the stored entry, so the AdapterID loaded from the database is kept.
                    OmniaMsgAdapter a = m_adaptersList[_key];
                    string adts = om.Adapter.StatusTime.GetDatetimeToString();

                    // Any change into status 1 starts a new history row. A repeat registration
                    // while already at status 1 only refreshes LastUpdateTime on the newest row.
                    if (a.Status != 1) // Inserimento nuovo evento in D_AdapterStatus
                    {
                        string sqlStatus = @"
                        INSERT INTO [D_AdapterStatus]
                                   ([AdapterID]
                                   ,[StatusTime]
                                   ,[AdapterStatusID]
                                   ,[LastUpdateTime])
                             VALUES
                                   (" + a.AdapterID.ToString() + @"
                                   ," + adts + @"
                                   ,1
                                   ," + adts + ")";

                        dbLink.ExecuteNonQuery(sqlStatus, true);

                        a.Status = 1;
                        a.Visible = true;
                        a.StatusTime = om.Adapter.StatusTime;
                        a.RemoteAddress = om.Adapter.RemoteAddress;
                        a.Identity = om.Adapter.Identity; // nuove notizie?
                        a.OmniaID = GetAdapterOmniaID(a.Identity.Credential);
                        m_adaptersList[_key] = a;
                    }
                    else // update dell'ultimo evento
                    {
                        
                        // Targets the adapter's most recent status row through the same TOP 1
                        // ordering that StartService uses when it loads.
                        string sqlStatus = @"
                        UPDATE [D_AdapterStatus]
                        SET
                            LastUpdateTime = "+ adts + @",
                            AdapterStatusID = 1
                        WHERE
                            AdapterID = " + a.AdapterID.ToString() + @"
                            AND
                            StatusTime = (SELECT TOP 1 StatusTime FROM D_AdapterStatus D WHERE " + a.AdapterID.ToString() + @" = D.AdapterID ORDER BY StatusTime DESC)";

                        dbLink.ExecuteNonQuery(sqlStatus, true);

                        // Refreshing StatusTime here is what keeps a regularly re-registering
                        // adapter from being expired by Manager.
                        a.Status = 1;
                        a.Visible = true;
                        a.StatusTime = om.Adapter.StatusTime;
                        a.RemoteAddress = om.Adapter.RemoteAddress;
                        a.Identity = om.Adapter.Identity;
                        a.OmniaID = GetAdapterOmniaID(a.Identity.Credential);
                        m_adaptersList[_key] = a;

                    }
                }
            }
        }

        /// <summary>
        /// Unregister messages for names that are not in the table are ignored and write nothing.
        /// </summary>
        private void OnUnRegister(OmniaMsgAdapterUnRegister om)
        {
            lock (m_lockAdaptersList)
            {
                // Uses the same null-to-empty key rule as OnRegister so that both paths find the
                // same entry.
                string _key = om.Adapter.Identity.Name ?? string.Empty;
                if (m_adaptersList.ContainsKey(_key))
                {
                    //
                    // Crea un nuovo record adapter status nel database
                    //
                    // Aggiorna m_adaptersList
                    //
                    OmniaMsgAdapter adapter = m_adaptersList[_key];
                    
                    string adts = om.Adapter.StatusTime.GetDatetimeToString();
                    string sqlStatus = @"
                        INSERT INTO [D_AdapterStatus]
                                   ([AdapterID]
                                   ,[StatusTime]
                                   ,[AdapterStatusID]
                                   ,[LastUpdateTime])
                             VALUES
                                   (" + adapter.AdapterID.ToString() + @"
                                   ," + adts + @"
                                   ,2
                                   ," + adts + ")";

                    var dbLink = new OmniaDatabaseLink();
                    dbLink.CommandType = CommandType.Text;
                    dbLink.ExecuteNonQuery(sqlStatus, true);

                    // Status 2 does not equal 0, so once a period has passed, the expiry pass in
                    // Manager adds a status-0 row for this adapter.
                    adapter.Status = 2;
                    adapter.StatusTime = om.Adapter.StatusTime;
                    m_adaptersList[_key] = adapter;
                }
            }
        }

        /// <summary>
        /// Maps adapter credentials to a user id through the GetUserID stored procedure. It returns
        /// 1 whenever the credentials are incomplete or the looked-up id is not positive.
        /// </summary>
        private int GetAdapterOmniaID(AdapterCredential cred)
        {
            if (cred == null)
                return 1; // defalt adapter omnia id;
            if (string.IsNullOrEmpty(cred.UserName))
                return 1; // defalt adapter omnia id;
            if (string.IsNullOrEmpty(cred.Password))
                return 1; // defalt adapter omnia id;

            var dbLink = new OmniaDatabaseLink();
            dbLink.CommandType = CommandType.StoredProcedure;
            int _userid = 1;
            dbLink.AddParameter("@username", cred.UserName);
            dbLink.AddParameter("@password", cred.Password);
            dbLink.AddParameter("@domain", null);
            // _userid starts at 1 and is passed by reference, so it stays 1 unless the call writes
            // a new value into it.
            dbLink.ExecuteScalar("GetUserID", ref _userid, 0);
            if (_userid <= 0)
                return 1;
            return _userid;
        }
        #endregion

        #region Event Managing and Logging

        /// <summary>
        /// Each helper prefixes the service name, writes to the shared Logger, and adds to Events
        /// only when the logger reports success. It then trims the list.
        /// </summary>
        private void Info(string what)
        {
            string message = ServiceName + " - " + what;

            // The Logger's return value decides whether the message also enters Events.
            if (Logger.Instance.Info(message, null))
            {
                Events.Add(new OmniaEvent(Calrara.Server.Util.Logger.EventType.Info, message));
            }
            // Trimming runs even when nothing was added.
            ClearUnwantendEvents();

            return;
        }

        private void Debug(string what)
        {
            string message = ServiceName + " - " + what;

            if (Logger.Instance.Debug(message, null))
            {
                Events.Add(new OmniaEvent(Calrara.Server.Util.Logger.EventType.Debug, message));
            }
            ClearUnwantendEvents();
            return;
        }

        /// <summary>
        /// Counts every call. At Int32.MaxValue the counter resets to 0 and one extra warning is
        /// logged, and that warning is counted as 1.
        /// </summary>
        private void Warning(string what)
        {
            if (m_WarningsCounter != Int32.MaxValue)
                m_WarningsCounter++;
            else
            {
                m_WarningsCounter = 0;
                // The recursion stops after one level because the counter has just been reset and
                // is far from the limit.
                Warning("Too many warnings: restarted counter");
            }

            string message = ServiceName + " - " + what;

            if (Logger.Instance.Warning(message, null))
            {
                Events.Add(new OmniaEvent(Calrara.Server.Util.Logger.EventType.Warning, message));
            }
            ClearUnwantendEvents();

            return;
        }

        /// <summary>
        /// Counts errors with the same wrap rule as Warning. The reset notice goes through Warning,
        /// so it also raises the warning count.
        /// </summary>
        private void Error(string what)
        {
            if (m_ErrorsCounter != Int32.MaxValue)
                m_ErrorsCounter++;
            else
            {
                m_ErrorsCounter = 0;
                Warning("Too many errors: restarted counter");
            }

            string message = ServiceName + " - " + what;

            if (Logger.Instance.Error(message, null))
            {
                Events.Add(new OmniaEvent(Calrara.Server.Util.Logger.EventType.Error, message));
            }
            ClearUnwantendEvents();

            return;
        }
        #endregion

        /// <summary>
        /// Created in InitializeComponent and released in Dispose.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Releases the component container only when disposing is true, then always calls the base
        /// Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the container and the ServiceName used for registry and log names; the
        /// constructor calls it before building the adapter table.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "Omnia Adapters Service";
        }
    }
}
