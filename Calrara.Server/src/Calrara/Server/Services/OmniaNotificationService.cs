/*
 * Runs a timer-driven cycle that turns open controller alarms into queued notifications and then
 * delivers pending notifications by email and SMS. StartService reads settings from the registry
 * under ServiceName and caches most of them in fields, looks up the email and SMS services, and
 * fires the first cycle at once. Each cycle runs FillNotifications and then
 * SendDeviceNotifications, and only afterwards arms a new one-shot timer, so timer-driven cycles
 * never overlap. The two phases share no in-memory state. They communicate through the
 * NS_Controller, NS_ControllerAlarm and NS_ControllerContact tables: the first phase inserts rows,
 * and the second reads the contact rows whose SentDate is still null and stamps them once handled.
 */
using Calrara.Server.Util;
using Calrara.Server.Util.MapProvider;
using OmniaServer.DataLayer;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Calrara.Server.Services
{
    /// <summary>
    /// Hosted as an OmniaWatchableService, whose lifecycle enters through the StartService and
    /// StopService overrides below.
    /// </summary>
    internal class OmniaNotificationService : OmniaWatchableService
    {
        #region Properties
        /// <summary>
        /// Assigned to DoActivity in StartService before the first ScheduleNextRun, because every
        /// Timer built by ScheduleNextRun takes this delegate as its callback.
        /// </summary>
        private TimerCallback GlobalTimerCallBack;
        /// <summary>
        /// Holds only the most recent one-shot timer, since each cycle replaces it with a new
        /// instance; StopService disposes whichever instance is stored here.
        /// </summary>
        private Timer GlobalTimer;
        /// <summary>
        /// Cached copy of VerboseLogging set by InitVars; it gates the debug logging of SQL text
        /// and per-contact reachability decisions, but not every debug line in the file.
        /// </summary>
        private bool verboseLogging = false;
        /// <summary>
        /// Resolved by InitService and stays null until then; SendDeviceNotificationMails calls
        /// Send on it for every recipient.
        /// </summary>
        private OmniaEmailService emailService = null;
        /// <summary>
        /// Resolved by InitService; SendDeviceNotificationSms calls Send on it once for each pair
        /// of phone number and message.
        /// </summary>
        private OmniaSMSService smsService = null;
        /// <summary>
        /// Each get and set goes straight to the registry under this service's name. InitVars
        /// treats a null value here as the sign that no defaults have been written yet.
        /// </summary>
        public string SenderEmail 
        {
            get { return (string)OmniaRegistry.Instance.GetKey(this.ServiceName, "SenderEmail"); }
            set { OmniaRegistry.Instance.WriteKey(this.ServiceName, "SenderEmail", value); }
        }
        public string SenderPhoneNumber
        {
            get { return (string)OmniaRegistry.Instance.GetKey(this.ServiceName, "SenderPhoneNumber"); }
            set { OmniaRegistry.Instance.WriteKey(this.ServiceName, "SenderPhoneNumber", value); }
        }
        public string NotificationSubject 
        {
            get { return (string)OmniaRegistry.Instance.GetKey(this.ServiceName, "NotificationSubject"); }
            set { OmniaRegistry.Instance.WriteKey(this.ServiceName, "NotificationSubject", value); }
        }
        public string SystemName
        {
            get { return (string)OmniaRegistry.Instance.GetKey(this.ServiceName, "SystemName"); }
            set { OmniaRegistry.Instance.WriteKey(this.ServiceName, "SystemName", value); }
        }
        /// <summary>
        /// Recomputed on every call from the entry assembly's location. The result always ends in
        /// "Templates/", so template and image names can be appended directly; for an executable in
        /// /srv/app it yields "/srv/app" plus the platform separator plus "Templates/".
        /// </summary>
        public string TemplatesDirectory
        {
            get
            {
                var path = Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                return path + Path.DirectorySeparatorChar + "Templates/";
            }            
        }
        /// <summary>
        /// Minutes between the end of one cycle and the start of the next, defaulting to 4.
        /// DoActivity uses the cached copy, so 4 becomes 4 * 1000 * 60 = 240000 ms.
        /// </summary>
        public int SchedulerInterval
        {
            get { return (int)OmniaRegistry.Instance.GetKey(this.ServiceName, "SchedulerInterval", 4); }
            set { OmniaRegistry.Instance.WriteKey(this.ServiceName, "SchedulerInterval", value); }
        }        
        public int SchedulerBehind
        {
            get { return (int)OmniaRegistry.Instance.GetKey(this.ServiceName, "SchedulerBehind", 24 * 60); }
            set { OmniaRegistry.Instance.WriteKey(this.ServiceName, "SchedulerBehind", value); }
        }
        /// <summary>
        /// Read-only switch stored as an integer. Only the value 1 enables verbose logging, and the
        /// direct (int) cast requires the stored value to be an int.
        /// </summary>
        public bool VerboseLogging
        {
            get { return (int)OmniaRegistry.Instance.GetKey(this.ServiceName, "VerboseLogging", 0) == 1; }
        }
        /// <summary>
        /// Minutes after which an elaborated but unacknowledged alarm counts as an escalation,
        /// defaulting to 60. It only matters when NeedEscalation is 1.
        /// </summary>
        public int AckRequiredAfter
        {
            get { return (int)OmniaRegistry.Instance.GetKey(this.ServiceName, "AckRequiredAfter", 60); }
            set { OmniaRegistry.Instance.WriteKey(this.ServiceName, "AckRequiredAfter", value); }
        }
        /// <summary>
        /// Escalation switch, bound as a SQL bit in FillNotifications. The default 0 turns off both
        /// the escalation branch of the alarm query and its IsEscalation flag.
        /// </summary>
        public int NeedEscalation
        {
            get { return (int)OmniaRegistry.Instance.GetKey(this.ServiceName, "NeedEscalation", 0); }
            set { OmniaRegistry.Instance.WriteKey(this.ServiceName, "NeedEscalation", value); }
        }
        /// <summary>
        /// Severity threshold at or above which a contact is notified even when not on duty.
        /// FillNotifications reads this property directly rather than the cached field, so a
        /// registry change applies from the next cycle without a restart. With the default 0, any
        /// matched alarm whose severity is 0 or more bypasses scheduling.
        /// </summary>
        public int SeverityLevelToByPassScheduling
        {
            get { return (int)OmniaRegistry.Instance.GetKey(this.ServiceName, "SeverityLevelToByPassScheduling", 0); }
            set { OmniaRegistry.Instance.WriteKey(this.ServiceName, "SeverityLevelToByPassScheduling", value); }
        }

        /// <summary>
        /// These fields hold -1 until InitVars copies the registry values into them. DoActivity and
        /// FillNotifications read the fields, so the settings must be cached before the first timer
        /// tick, and later registry edits to these keys have no effect until the next start.
        /// </summary>
        private int schedulerInterval = -1;
        private int schedulerBehind = -1;
        private int ackRequiredAfter = -1;
        private int needEscalation = -1;
        private int severityLevelByPassScheduling = -1;
        #endregion

        /// <summary>
        /// InitializeComponent sets ServiceName, which every registry-backed property uses as its
        /// key section, so it must run before any of those properties is read.
        /// </summary>
        public OmniaNotificationService()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters. InitVars seeds defaults and fills the cached fields, InitService
        /// finds the delivery services, and the callback is assigned. Only then does
        /// ScheduleNextRun(0) fire the first cycle immediately on a timer thread.
        /// </summary>
        protected override void StartService()
        {
            InitVars();
            InitService();

            GlobalTimerCallBack = DoActivity;
            ScheduleNextRun(0);
        }

        /// <summary>
        /// Reads the global downloads folder and writes "Downloads/" first if the key is absent. A
        /// trailing "/" is appended unless the value already ends in "/" or "\", so "D:\Files"
        /// becomes "D:\Files/" while "Downloads/" stays unchanged.
        /// </summary>
        public string DownloadsDirectory
        {
            get
            {
                if (OmniaRegistry.Instance.GetKey("Global Settings", "OMNIA_DOWNLOADS_DIRECTORY") == null)
                    OmniaRegistry.Instance.WriteKey("Global Settings", "OMNIA_DOWNLOADS_DIRECTORY", "Downloads/");

                var root = (string)OmniaRegistry.Instance.GetKey("Global Settings", "OMNIA_DOWNLOADS_DIRECTORY");
                root += ((root.EndsWith("\\") || root.EndsWith("/")) ? "" : "/");

                return root;
            }
        }

        /// <summary>
        /// Has no trailing separator, so SendDeviceNotificationMails inserts "/" between this path
        /// and each image file name.
        /// </summary>
        public string ImgPath => TemplatesDirectory + "img";

        /// <summary>
        /// Records the start time under LastStart, then seeds first-run defaults. Sender phone
        /// number and subject are written only when SenderEmail is null, so existing values are
        /// never overwritten. SystemName is defaulted on its own when it is null or empty.
        /// </summary>
        protected void InitVars()
        {
            OmniaRegistry.Instance.WriteKey(this.ServiceName, "LastStart", DateTime.Now);

            if (this.SenderEmail == null)
            {
                this.SenderEmail = "Omnia <omnia@notifications.example>";
                this.SenderPhoneNumber = "";
                this.NotificationSubject = this.ServiceName;
            }

            if (SystemName == null || SystemName == "")
            {
                SystemName = "Omnia";
            }

            // From here on, scheduling, look-back, escalation and logging use these snapshots.
            // SystemName and SeverityLevelToByPassScheduling are still read live from the registry
            // elsewhere.
            schedulerInterval = this.SchedulerInterval;
            schedulerBehind = this.SchedulerBehind;
            ackRequiredAfter = this.AckRequiredAfter;
            needEscalation = this.NeedEscalation;
            severityLevelByPassScheduling = this.SeverityLevelToByPassScheduling;
            verboseLogging = this.VerboseLogging;
        }

        /// <summary>
        /// Disposing the stored timer cancels its pending tick. GlobalTimer is first assigned by
        /// ScheduleNextRun in StartService.
        /// </summary>
        protected override void StopService()
        {
            this.GlobalTimer.Dispose();
        }

        #region Activities for timer
        /// <summary>
        /// Passing Timeout.Infinite as the period makes the timer fire exactly once after delay
        /// milliseconds. Repetition comes only from DoActivity calling this method again when a
        /// cycle ends.
        /// </summary>
        private void ScheduleNextRun(int delay)
        {
            this.GlobalTimer = new Timer(this.GlobalTimerCallBack, null, delay, Timeout.Infinite);
        }

        /// <summary>
        /// Fills the notification queue first and then delivers it, so notifications created in
        /// this cycle are sent in the same cycle. An exception from either step is logged and skips
        /// the rest of the cycle.
        /// </summary>
        protected void DoActivity(object data)
        {
            try
            {
                FillNotifications();
                SendDeviceNotifications();
            }
            catch(Exception ex)
            {
                Calrara.Server.Util.Logger.Instance.Error(ex.ToString());
            }
            // Rescheduling sits after the catch, so even a failed cycle arms the next one. The
            // delay counts from the end of this run, so cycles are spaced by the interval plus the
            // run time.
            ScheduleNextRun(this.schedulerInterval * 1000 * 60);
        }
        #endregion
      
        #region Private Methods

        /// <summary>
        /// Works in three phases against one database link. First it collects qualifying open
        /// alarms per controller. Next it builds the set of contact and group pairs from the weekly
        /// schedule, applies date-specific exceptions, and then adds every remaining enabled pair
        /// as unscheduled. Last, for each pair and controller, it keeps the alarms that the group's
        /// NS_Configuration covers and that have not already been notified, and writes one
        /// notification with its alarms and contact row. Every exception is logged and swallowed,
        /// so DoActivity still goes on to sending.
        /// </summary>
        private void FillNotifications()
        {
            try
            {
                OmniaDatabaseLink dbl = new OmniaDatabaseLink();
                dbl.CommandType = System.Data.CommandType.Text;
                string sqlQuery = "";

                // Captured once so that every time window, query parameter and ElaboratedTime
                // stamp in this run refers to the same instant.
                var referenceDate = DateTime.Now;

                // Maps ControllerID to a map whose "alarms" entry is a list of six-element arrays:
                // [ControllerAlarmID, severity, elaborated 0/1, ServiceLevelID, MaintenanceAreaID,
                // IsEscalation]. The later reads by index depend on this exact order.
                Dictionary<int, Dictionary<string, List<int[]>>> signalControllersWithListOfObjects = new Dictionary<int, Dictionary<string, List<int[]>>>();
                // Selects open, unblocked alarms that started no later than now and either started
                // inside the look-back window or, with escalation enabled, were elaborated but not
                // acknowledged at least AckRequiredAfter minutes ago. IsEscalation repeats that
                // second test so each row records which reason applied. For example, at 10:00 with
                // windows of 1440 and 60 minutes, an alarm that started yesterday at 11:00
                // qualifies as new. An older alarm elaborated at 08:30 and still unacknowledged
                // qualifies as an escalation, because 08:30 <= 09:00.
                sqlQuery = @"
                    select C.ControllerID, ControllerAlarmID, dbo.fnGetControllerAlarmSeverityID(ControllerAlarmID) as SelectedSeverityID, Elaborated, CE.ServiceLevelID, I.MaintenanceAreaID,
                    case when (@NeedEscalation = 1 and CA.Elaborated = 1 and CA.Acknowledged = 0 and CA.ElaboratedTime <= @AckRequiredAfter)
                    then
	                    1
                    else 
                        0 
                    end as IsEscalation
                    from D_ControllerAlarms CA
                    inner join Controllers C on C.ControllerID = CA.ControllerID
                    inner join Intersections I on I.ControllerID = C.ControllerID
                    inner join ControllerErrors CE on CE.ControllerErrorID = CA.ControllerErrorID
                    where 
                            CE.ServiceLevelID is not null and I.MaintenanceAreaID is not null and 
                            CA.AlarmTime <= @DateNow and
                            (CA.AlarmEndTime is null and CA.Blocked = 0 and ((CA.AlarmTime >= @ReferenceDate) OR (@NeedEscalation = 1 and CA.Elaborated = 1 and CA.Acknowledged = 0 and CA.ElaboratedTime <= @AckRequiredAfter)))
                ";

                // The look-back and acknowledgement limits are passed as absolute times, so the
                // SQL compares stored times directly against them.
                dbl.AddParameter("@ReferenceDate", referenceDate.AddMinutes(-schedulerBehind), SqlDbType.DateTime);
                dbl.AddParameter("@AckRequiredAfter", referenceDate.AddMinutes(-ackRequiredAfter), SqlDbType.DateTime);
                dbl.AddParameter("@NeedEscalation", needEscalation, SqlDbType.Bit, 0);
                dbl.AddParameter("@DateNow", referenceDate, SqlDbType.DateTime);

                var enabledAndNonNotifiedErrorsDT = dbl.ExecuteQuery(sqlQuery);
                if (enabledAndNonNotifiedErrorsDT != null)
                {

                    // These replacements only build a readable copy of the query for the debug
                    // log. The query itself has already run with bound parameters, and the dates
                    // are formatted invariantly as yyyy-MM-dd HH:mm:ss.
                    sqlQuery = sqlQuery.Replace("@ReferenceDate", "'" + referenceDate.AddMinutes(-schedulerBehind).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'");
                    sqlQuery = sqlQuery.Replace("@AckRequiredAfter", "'" + referenceDate.AddMinutes(-ackRequiredAfter).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'");
                    sqlQuery = sqlQuery.Replace("@DateNow", "'" + referenceDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'");
                    sqlQuery = sqlQuery.Replace("@NeedEscalation", needEscalation.ToString());
                    if (verboseLogging)
                    {
                        Calrara.Server.Util.Logger.Instance.Debug(sqlQuery);
                        Calrara.Server.Util.Logger.Instance.Debug("Alarms found " + enabledAndNonNotifiedErrorsDT.Rows.Count);
                    }

                    // Groups alarm rows by controller, creating the per-controller map and its
                    // "alarms" list the first time a controller appears.
                    foreach (DataRow errorRow in enabledAndNonNotifiedErrorsDT.Rows)
                    {
                        var controllerAlarmID = (int)errorRow["ControllerAlarmID"];

                        if (!signalControllersWithListOfObjects.ContainsKey((int)errorRow["ControllerID"]))
                            signalControllersWithListOfObjects[(int)errorRow["ControllerID"]] = new Dictionary<string, List<int[]>>();

                        if (!signalControllersWithListOfObjects[(int)errorRow["ControllerID"]].ContainsKey("alarms"))
                            signalControllersWithListOfObjects[(int)errorRow["ControllerID"]]["alarms"] = new List<int[]>();

                        // The where clause excludes null ServiceLevelID and MaintenanceAreaID,
                        // which keeps the direct int casts valid. Elaborated is converted from
                        // bool to 0 or 1 so that it fits the integer array.
                        var alarmData = new int[] { controllerAlarmID, (int)errorRow["SelectedSeverityID"], Convert.ToInt32((bool)errorRow["Elaborated"]), (int)errorRow["ServiceLevelID"], (int)errorRow["MaintenanceAreaID"], (int)errorRow["IsEscalation"] };
                        signalControllersWithListOfObjects[(int)errorRow["ControllerID"]]["alarms"].Add(alarmData);
                    }
                }

                // With no qualifying alarms, no contacts are loaded and nothing is written in this
                // cycle.
                if (signalControllersWithListOfObjects.Count > 0)
                {
                    /*
                     * Le chiavi presenti in groupThatMatchingTheRequestedCriterion hanno la seguente struttura: ContactID-GroupID
                     * */
                    Hashtable groupThatMatchingTheRequestedCriterion = new Hashtable();

                    // Loads weekly on-duty rows for day 7 and for today's index. DayOfWeek numbers
                    // Sunday as 0, and (d + 6) % 7 shifts that to Monday = 0 through Sunday = 6;
                    // on a Wednesday, d = 3 gives 2. Only contacts with email or SMS enabled and
                    // with at least one active window are returned.
                    sqlQuery = @"
                      select 
                            C.FirstName, C.LastName, C.ContactID, G.GroupID, S.*, isnull(C.FirstName, '') as Firstname, isnull(C.LastName,'') as Lastname, C.EmailEnabled, C.SmsEnabled, isnull(C.Email,'') as Email, isnull(C.Sms,'') as Sms 
                      from NS_Schedule S
                              inner join NS_ContactGroups CG ON S.ContactID = CG.ContactID
                              inner join NS_Groups G on CG.GroupID = G.GroupID
                              inner join NS_Contacts C on CG.ContactID = C.ContactID
                              where S.DayID in (7," + (((int)DateTime.Now.DayOfWeek + 6) % 7).ToString() + ") and (Active = 1 or Active2 = 1) and (C.EmailEnabled = 1 or C.SmsEnabled = 1)\r\n                    ";

                    var scheduledContacts = dbl.ExecuteQuery(sqlQuery);
                    if (verboseLogging)
                        Calrara.Server.Util.Logger.Instance.Debug(sqlQuery);
                    if (scheduledContacts != null)
                    {
                        foreach (DataRow contactRow in scheduledContacts.Rows)
                        {
                            string keyValue = ((int)contactRow["ContactID"]).ToString() + "-" + ((int)contactRow["GroupID"]).ToString();

                            if (!groupThatMatchingTheRequestedCriterion.ContainsKey(keyValue))
                            {
                                // A row carries two optional windows, F1 to T1 under Active and F2
                                // to T2 under Active2, and a match in either is enough.
                                var matched = false;

                                /* Altrimenti controllo se ricadono nella fascia di reperibilità del gruppo */
                                if ((Boolean)contactRow["Active"] == true && contactRow["F1"] != DBNull.Value && contactRow["T1"] != DBNull.Value)
                                {
                                    var F = (DateTime)contactRow["F1"];
                                    var T = (DateTime)contactRow["T1"];

                                    // Only the time of day of the stored bounds is used, placed on
                                    // the reference date. An end of exactly midnight is moved to
                                    // the next day, so for 18:00 to 00:00 at 21:30, T1 becomes
                                    // tomorrow 00:00 and the window matches. Any other end earlier
                                    // than its start leaves F1 after T1, so the window never
                                    // matches.
                                    var F1 = new DateTime(referenceDate.Year, referenceDate.Month, referenceDate.Day, F.Hour, F.Minute, F.Second);
                                    var T1 = new DateTime(referenceDate.Year, referenceDate.Month, referenceDate.Day, T.Hour, T.Minute, T.Second);
                                    if (T1.Hour == 0 && T.Minute == 0)
                                    {
                                        T1 = T1.AddDays(1);
                                    }

                                    // Both bounds are inclusive, so a contact is reachable at the
                                    // exact start and end times.
                                    if (F1 <= referenceDate && referenceDate <= T1)
                                    {
                                        matched = true;

                                        if (verboseLogging)
                                            Calrara.Server.Util.Logger.Instance.Debug("User " + contactRow["ContactID"].ToString() + ", Group " + contactRow["GroupID"].ToString() + " ir reachable from:" + F1.ToString("s") + " to:" + T1.ToString("s"));
                                    }
                                }

                                if ((Boolean)contactRow["Active2"] == true && contactRow["F2"] != DBNull.Value && contactRow["T2"] != DBNull.Value)
                                {
                                    var F = (DateTime)contactRow["F2"];
                                    var T = (DateTime)contactRow["T2"];

                                    // Same projection onto today and midnight handling as the
                                    // first window, applied to F2 and T2.
                                    var F1 = new DateTime(referenceDate.Year, referenceDate.Month, referenceDate.Day, F.Hour, F.Minute, F.Second);
                                    var T1 = new DateTime(referenceDate.Year, referenceDate.Month, referenceDate.Day, T.Hour, T.Minute, T.Second);
                                    if (T1.Hour == 0 && T.Minute == 0)
                                    {
                                        T1 = T1.AddDays(1);
                                    }

                                    if (F1 <= referenceDate && referenceDate <= T1)
                                    {
                                        matched = true;

                                        if (verboseLogging)
                                            Calrara.Server.Util.Logger.Instance.Debug("User " + contactRow["ContactID"].ToString() + ", Group " + contactRow["GroupID"].ToString() + " is reachable from:" + F1.ToString("s") + " to:" + T1.ToString("s"));
                                    }
                                }

                                // Only pairs that fall inside a window are added here, and they
                                // are marked Scheduled = true.
                                if (matched)
                                    groupThatMatchingTheRequestedCriterion.Add(keyValue, new { Scheduled = true, ContactID = (int)contactRow["ContactID"], GroupID = (int)contactRow["GroupID"], FirstName = contactRow["FirstName"], LastName = contactRow["LastName"], Email = contactRow["Email"], EmailEnabled = contactRow["EmailEnabled"], Sms = contactRow["Sms"], SmsEnabled = contactRow["SmsEnabled"] });
                            }
                        }
                    }

                    // Loads active date-range exceptions covering the reference time. DATEADD
                    // extends the end by one day, so an exception whose D2 is the 5th at midnight
                    // still applies until the 6th at midnight.
                    sqlQuery = @"
                        select C.FirstName, C.LastName, C.ContactID, G.GroupID, S.*, isnull(C.FirstName, '') as Firstname, isnull(C.LastName,'') as Lastname, C.EmailEnabled, C.SmsEnabled, isnull(C.Email,'') as Email, isnull(C.Sms,'') as Sms, S.OnDuty
                        from NS_ScheduleExt S
                        inner join NS_ContactGroups CG ON S.ContactID = CG.ContactID
                        inner join NS_Groups G on CG.GroupID = G.GroupID
                        inner join NS_Contacts C on CG.ContactID = C.ContactID
                        where Active = 1 and

                        D1 <= @ReferenceDate and @ReferenceDate <= DATEADD(day,1,D2)

                        and (C.EmailEnabled = 1 or C.SmsEnabled = 1)
                    ";

                    // Binds the current time here, not the look-back time used by the alarm query.
                    dbl.AddParameter("@ReferenceDate", referenceDate, SqlDbType.DateTime);
                    var scheduledExceptionContacts = dbl.ExecuteQuery(sqlQuery);
                    sqlQuery = sqlQuery.Replace("@ReferenceDate", "'" + referenceDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'");
                    if (verboseLogging)
                        Calrara.Server.Util.Logger.Instance.Debug(sqlQuery);
                    if (scheduledExceptionContacts != null)
                    {
                        foreach (DataRow contactRow in scheduledExceptionContacts.Rows)
                        {
                            string keyValue = ((int)contactRow["ContactID"]).ToString() + "-" + ((int)contactRow["GroupID"]).ToString();
                            // OnDuty decides whether a matching exception adds the pair to the
                            // on-duty set or takes it out.
                            bool OnDuty = (bool)contactRow["OnDuty"];
                            // Starts from the weekly result, so an exception that does not apply
                            // leaves the pair as the weekly schedule set it.
                            var matched = groupThatMatchingTheRequestedCriterion.ContainsKey(keyValue);

                            // With either time bound missing, the exception covers the whole day,
                            // and OnDuty alone forces inclusion or exclusion.
                            if (contactRow["T1"] == DBNull.Value || contactRow["T2"] == DBNull.Value)
                            {
                                if (OnDuty == true)
                                {
                                    matched = true;
                                }
                                else
                                {
                                    matched = false;
                                }
                            }
                            else
                            {
                                // In the exception table, T1 and T2 are the start and end times of
                                // the period. Unlike the weekly windows, no midnight adjustment is
                                // applied.
                                var F = (DateTime)contactRow["T1"];
                                var T = (DateTime)contactRow["T2"];

                                var F1 = new DateTime(referenceDate.Year, referenceDate.Month, referenceDate.Day, F.Hour, F.Minute, F.Second);
                                var T1 = new DateTime(referenceDate.Year, referenceDate.Month, referenceDate.Day, T.Hour, T.Minute, T.Second);

                                /* Se vi ricade dentro del periodo di reperibilità assegnatogli allora lo includo nell'elenco delle persone
                                  * che verranno notificate */
                                if (F1 <= referenceDate && referenceDate <= T1)
                                {
                                    if (OnDuty == true)
                                    {
                                        matched = true;

                                        if (verboseLogging)
                                            Calrara.Server.Util.Logger.Instance.Debug("User " + contactRow["ContactID"].ToString() + ", Group " + contactRow["GroupID"].ToString() + " is reachable from:" + F1.ToString("s") + " to:" + T1.ToString("s"));
                                    }
                                    else
                                    {
                                        matched = false;
                                        if (verboseLogging)
                                            Calrara.Server.Util.Logger.Instance.Debug("User " + contactRow["ContactID"].ToString() + ", Group " + contactRow["GroupID"].ToString() + " is NOT reachable from:" + F1.ToString("s") + " to:" + T1.ToString("s"));
                                    }
                                }
                                else
                                {
                                    // Outside the exception's time range, matched keeps the weekly
                                    // result unchanged.
                                    if (verboseLogging)
                                        Calrara.Server.Util.Logger.Instance.Debug("User " + contactRow["ContactID"].ToString() + ", Group " + contactRow["GroupID"].ToString() + ": configured rule does not affects the reachable period from:" + F1.ToString("s") + " to:" + T1.ToString("s"));
                                }
                            }

                            // Adds the pair only if absent, so an entry created from the weekly
                            // schedule keeps its data.
                            if (matched && !groupThatMatchingTheRequestedCriterion.ContainsKey(keyValue))
                                groupThatMatchingTheRequestedCriterion.Add(keyValue, new { Scheduled = true, ContactID = (int)contactRow["ContactID"], GroupID = (int)contactRow["GroupID"], FirstName = contactRow["FirstName"], LastName = contactRow["LastName"], Email = contactRow["Email"], EmailEnabled = contactRow["EmailEnabled"], Sms = contactRow["Sms"], SmsEnabled = contactRow["SmsEnabled"] });

                            // Also runs when the weekly schedule never added the pair.
                            // Hashtable.Remove on a missing key does nothing, and the log line
                            // below is written even when verbose logging is off.
                            if (matched == false) //Se non ricade nel periodo di reperibilità lo elimino effettivamente da qualsiasi eventuale programmazione precedente
                            {
                                groupThatMatchingTheRequestedCriterion.Remove(keyValue);
                                Calrara.Server.Util.Logger.Instance.Debug("User " + contactRow["ContactID"].ToString() + ", Group " + contactRow["GroupID"].ToString() + " removed from reachable period due to exception configured today");
                            }
                        }
                    }

                    /*
                     * Ciclo tutti i gruppi di contatti che hanno fatto richiesta di essere sempre informati sugli errori di un certo sistema
                     */
                    sqlQuery = @"
                        select C.FirstName, C.LastName, C.ContactID, G.GroupID, isnull(C.FirstName, '') as Firstname, isnull(C.LastName,'') as Lastname, C.EmailEnabled, C.SmsEnabled, isnull(C.Email,'') as Email, isnull(C.Sms,'') as Sms
                        from NS_Contacts C
                        inner join NS_ContactGroups CG ON C.ContactID = CG.ContactID
                        inner join NS_Groups G on CG.GroupID = G.GroupID
                        where (SmsEnabled = 1 or EmailEnabled = 1)
                    ";

                    var allContact = dbl.ExecuteQuery(sqlQuery);
                    if (allContact != null)
                    {
                        foreach (DataRow contactRow in allContact.Rows)
                        {
                            string keyValue = ((int)contactRow["ContactID"]).ToString() + "-" + ((int)contactRow["GroupID"]).ToString();

                            if (!groupThatMatchingTheRequestedCriterion.ContainsKey(keyValue))
                                groupThatMatchingTheRequestedCriterion.Add(keyValue, new { Scheduled = false, ContactID = (int)contactRow["ContactID"], GroupID = (int)contactRow["GroupID"], FirstName = contactRow["FirstName"], LastName = contactRow["LastName"], Email = contactRow["Email"], EmailEnabled = contactRow["EmailEnabled"], Sms = contactRow["Sms"], SmsEnabled = contactRow["SmsEnabled"] });
                        }
                    }

                    
                    // When the set is empty, no notification is created and only a verbose debug
                    // message is logged.
                    if (groupThatMatchingTheRequestedCriterion.Count > 0)
                    {
                        foreach (DictionaryEntry pair in groupThatMatchingTheRequestedCriterion)
                        {

                            var obj = pair.Value;
                            // The anonymous values are stored as object, so each property is
                            // fetched through reflection by name and cast to the type it was built
                            // with.
                            var groupID = (int)obj.GetType().GetProperty("GroupID").GetValue(obj);
                            var contactID = (int)obj.GetType().GetProperty("ContactID").GetValue(obj);
                            var email = (string)obj.GetType().GetProperty("Email").GetValue(obj);
                            var sms = (string)obj.GetType().GetProperty("Sms").GetValue(obj);
                            // These byte casts need the EmailEnabled and SmsEnabled columns to
                            // come back as tinyint, and 1 means enabled.
                            var emailEnabled = (byte)obj.GetType().GetProperty("EmailEnabled").GetValue(obj) == 1;
                            var smsEnabled = (byte)obj.GetType().GetProperty("SmsEnabled").GetValue(obj) == 1;
                            var firstName = Convert.ToString(obj.GetType().GetProperty("FirstName").GetValue(obj));
                            var lastName = Convert.ToString(obj.GetType().GetProperty("LastName").GetValue(obj));
                            var scheduled = (bool)obj.GetType().GetProperty("Scheduled").GetValue(obj);

                            // Every pair is checked against every controller that has alarms, so
                            // one cycle can create one notification for each pair and controller
                            // combination.
                            foreach (var controllerID in signalControllersWithListOfObjects.Keys)
                            {
                                var obj_type_data = signalControllersWithListOfObjects[controllerID];

                                if (obj_type_data.ContainsKey("alarms"))
                                {
                                    var obj_count = obj_type_data["alarms"].Count;

                                    if (obj_count > 0)
                                    {
                                        var objectToNotifyIntances = new List<int[]>();
                                        // Starts at -1 so the first matched alarm's severity
                                        // always replaces it. It stays -1 when no alarm matches
                                        // for this pair and controller.
                                        var highestSeverityInList = -1;

                                        foreach (var errDta in obj_type_data["alarms"])
                                        {
                                            var objectInstanceId = errDta[0];
                                            var severityID = errDta[1];
                                            var elaborated = errDta[2];
                                            var serviceLevelID = errDta[3];
                                            var selectedAreaID = errDta[4];
                                            var isEscalation = errDta[5];

                                            // Counts the NS_Configuration entries that link this
                                            // contact's group to the alarm's maintenance area and
                                            // service level, for a controller inside that area. A
                                            // nonzero count means the group asked to hear about
                                            // this kind of alarm.
                                            sqlQuery = @"
                                                select count(1) as Occured from NS_Configuration NSC
                                                inner join NS_Groups G on G.GroupID = NSC.GroupID
                                                inner join NS_ContactGroups CG on CG.GroupID = G.GroupID
                                                inner join NS_Contacts C on C.ContactID = CG.ContactID
                                                inner join Intersections I on I.MaintenanceAreaID = NSC.AreaID
                                                inner join Controllers CC on CC.ControllerID = I.ControllerID
                                                where C.ContactID = " + contactID.ToString() + " and NSC.AreaID = " + selectedAreaID.ToString() + " and CC.ControllerID = " + controllerID.ToString() + " and NSC.ServiceLevelID = " + serviceLevelID.ToString() + " and G.GroupID = " + groupID.ToString() + @"
                                            ";

                                            // For a non-escalation alarm, a match is discarded
                                            // when the alarm is already part of a notification for
                                            // this contact and group, so it is sent once per pair.
                                            // An escalation skips this check. Because notifying
                                            // resets ElaboratedTime to the run time, an alarm
                                            // elaborated at 09:00 with a 60-minute limit escalates
                                            // at 10:00 and then again from 11:00 while it stays
                                            // unacknowledged.
                                            if (isEscalation == 0)
                                            {
                                                sqlQuery = sqlQuery + @"    and NOT EXISTS (
                                                    select ContactID from NS_ControllerContact ACC inner join NS_Controller AC on AC.NotificationID = ACC.NotificationID inner join NS_ControllerAlarm ACA on ACC.NotificationID = ACA.NotificationID
                                                    where  ACA.ControllerAlarmID = " + objectInstanceId.ToString() + " and ACC.ContactID = " + contactID.ToString() + " and AC.GroupID =  " + groupID.ToString() + @"
                                                )
                                            ";
                                            }

                                            var valueOccurrenceDT = dbl.ExecuteQuery(sqlQuery);

                                            var occured = (int)valueOccurrenceDT.Rows[0]["Occured"];
                                            if (occured > 0)
                                            {
                                                objectToNotifyIntances.Add(errDta);

                                                if (severityID > highestSeverityInList)
                                                    highestSeverityInList = severityID;
                                            }
                                        }

                                        // An on-duty pair is always eligible. An unscheduled pair
                                        // becomes eligible when the highest matched severity
                                        // reaches the threshold. With threshold 3 and matched
                                        // severities 1 and 4, the maximum 4 passes, and both
                                        // alarms go into the notification.
                                        var sentNotification = scheduled;
                                        if (highestSeverityInList >= SeverityLevelToByPassScheduling)
                                        {
                                            if (verboseLogging)
                                                Calrara.Server.Util.Logger.Instance.Debug("User " + contactID.ToString() + ", Group " + groupID.ToString() + "  scheduled for notification for controller " + controllerID.ToString() + ",reason:  maxSeverity(" +
                                                    highestSeverityInList.ToString() + ") >= SeverityLevelToByPassScheduling(" + SeverityLevelToByPassScheduling.ToString() + ")");
                                            sentNotification = true; //forzo l'invio indipendentemente dalla possibilità di essere reperibile o meno
                                        }
                                        if (sentNotification && objectToNotifyIntances.Count > 0)
                                        {

                                            /*
                                             * Se l'oggetto ha delle notifiche provo a generare una notifica per il gruppo corrente
                                             */

                                            //Creo la notifica                                    

                                            sqlQuery = @"
                                            insert into NS_Controller (NotificationID, NotificationStatus,CreationDate,GroupID)
                                            select isnull(max(NotificationID), 1) + 1, 1, getdate(), " + groupID.ToString() + @" from NS_Controller
                                            ";

                                            dbl.ExecuteNonQuery(sqlQuery, true);

                                            //Recupero l'ultima notifica creata
                                            sqlQuery = "select max(NotificationID) as NotificationID from NS_Controller";
                                            var lastNotificationDT = dbl.ExecuteQuery(sqlQuery);

                                            // The id is read back as the table's maximum. When
                                            // that query returns no table, it falls back to -1 and
                                            // no alarms are linked.
                                            var NotificationID = (lastNotificationDT != null ? (int)lastNotificationDT.Rows[0]["NotificationID"] : -1);

                                            if (NotificationID >= 0)
                                            {
                                                /*
                                                 * Se la notifica è andata a buon fine provo ad aggiungere tutti gli errori che mi sono stati segnalati. 
                                                 */

                                                foreach (var objectInfo in objectToNotifyIntances)
                                                {
                                                    var severityID = objectInfo[1];
                                                    var elaborated = objectInfo[2];
                                                    var serviceLevelID = objectInfo[3];
                                                    var selectedAreaID = objectInfo[4];
                                                    var isEscalation = objectInfo[5];

                                                    var objectInstanceId = objectInfo[0];

                                                    //Aggiungo l'allarme alla notifica corrente
                                                    dbl.AddParameter("@ElaboratedTime", referenceDate, SqlDbType.DateTime);
                                                    dbl.ExecuteNonQuery("update D_ControllerAlarms set Elaborated = 1, ElaboratedTime = @ElaboratedTime  where ControllerAlarmID = " + objectInstanceId.ToString(), true);

                                                    sqlQuery = sqlQuery.Replace("@ElaboratedTime", referenceDate.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
                                                    if (verboseLogging)
                                                        Calrara.Server.Util.Logger.Instance.Debug(sqlQuery);

                                                    // The Escalation column stores the alarm's
                                                    // IsEscalation flag (0 or 1) with its link to this
                                                    // notification.
                                                    sqlQuery = "insert into NS_ControllerAlarm (NotificationID, ControllerAlarmID, Escalation) values (" + NotificationID.ToString() + ", " + objectInstanceId.ToString() + ", " + isEscalation.ToString() + ")";
                                                    dbl.ExecuteNonQuery(sqlQuery, true);
                                                }
                                            }

                                            if (obj_type_data.ContainsKey("status"))
                                            {
                                                foreach (var objectInfo in obj_type_data["status"])
                                                {
                                                    var objectStatusInstanceId = objectInfo[0];
                                                    var errorID = objectInfo[1];

                                                    sqlQuery = "insert into NS_ControllerStatus (NotificationID, ControllerStatusInstanceID) values (" + NotificationID.ToString() + ", " + objectStatusInstanceId.ToString() + ")";
                                                    dbl.ExecuteNonQuery(sqlQuery, true);
                                                }
                                            }

                                            /*
                                             * Aggiungo i riferimenti necessari per l'invio della notifica, relativi alle notifiche
                                             */
                                            if (emailEnabled)
                                                dbl.AddParameter("@Email", (email.Length > 0 ? email : null), System.Data.SqlDbType.VarChar, 255);
                                            else
                                                dbl.AddParameter("@Email", null, System.Data.SqlDbType.VarChar, 255);

                                            if (smsEnabled)
                                                dbl.AddParameter("@Sms", (sms.Length > 0 ? sms : null), System.Data.SqlDbType.VarChar, 255);
                                            else
                                                dbl.AddParameter("@Sms", null, System.Data.SqlDbType.VarChar, 255);

                                            dbl.AddParameter("@ReferenceDate", referenceDate, SqlDbType.DateTime);
                                            dbl.AddParameter("@FirstName", firstName, SqlDbType.NVarChar);
                                            dbl.AddParameter("@LastName", lastName, SqlDbType.NVarChar);

                                            // Stores a snapshot of the contact's name and
                                            // addresses with the notification, so delivery uses
                                            // the values as they were when the notification was
                                            // created.
                                            sqlQuery = @"insert into NS_ControllerContact (NotificationID, ContactID, FirstName, LastName, Email, Sms)
                                                values (" + NotificationID.ToString() + "," + contactID.ToString() + @",  @FirstName, @LastName, @Email, @Sms)
                                            ";

                                            dbl.ExecuteNonQuery(sqlQuery, true);

                                            // Builds a readable copy of the insert for the log,
                                            // which is written whether or not verbose logging is
                                            // on.
                                            sqlQuery = sqlQuery.Replace("@Email", "'" + email + "'");
                                            sqlQuery = sqlQuery.Replace("@Sms", "'" + sms + "'");
                                            Calrara.Server.Util.Logger.Instance.Debug(sqlQuery);
                                        }
                                    }
                                }
                                
                            }
                        }
                    }
                    else 
                    {
                        if(verboseLogging)
                            Calrara.Server.Util.Logger.Instance.Debug("No users found to be notified....");
                    }
                }

            }catch(Exception ex)
            {
                Calrara.Server.Util.Logger.Instance.Error(ex.Message + ex.StackTrace.ToString());
            }
        }

        /// <summary>
        /// Counts contact rows still waiting for delivery, not distinct notifications, and returns
        /// -1 when the query yields no table. Every matching row is fetched in order to count it.
        /// </summary>
        public int GetOpenedNotificationsCount()
        {
            OmniaDatabaseLink dbl = new OmniaDatabaseLink();
            dbl.CommandType = System.Data.CommandType.Text;

            var returnDT = dbl.ExecuteQuery("select 1 from NS_ControllerContact Where SentDate is null");

            if (returnDT == null)
                return -1;

            return returnDT.Rows.Count;
        }
        /// <summary>
        /// Counterpart that counts delivered contact rows, with the same -1 result when the query
        /// yields no table.
        /// </summary>
        public int GetClosedNotificationsCount()
        {
            OmniaDatabaseLink dbl = new OmniaDatabaseLink();
            dbl.CommandType = System.Data.CommandType.Text;

            var returnDT = dbl.ExecuteQuery("select 1 from NS_ControllerContact Where SentDate is not null");

            if (returnDT == null)
                return -1;

            return returnDT.Rows.Count;
        }

        private int dbObjectToInt(object dbo)
        {
            int result = 0;

            if (dbo != DBNull.Value)
            {
                result = Convert.ToInt32(dbo);
            }

            return result;
        }

        /// <summary>
        /// Walks pending contact rows sorted by NotificationID in runs of equal id. Each run is one
        /// notification: its content is built once from the run's first row, its recipients are
        /// collected, it is sent, and then it is marked sent. For ids 5, 5, 7, the first pass
        /// handles rows 0 to 1 and the second handles row 2.
        /// </summary>
        private void SendDeviceNotifications()
        {
            Calrara.Server.Util.Logger.Instance.Info(ServiceName + ". Start SendDeviceNotifications()");

            var sqlResult = GetDeviceNotificationContacts();

            if (sqlResult == null || sqlResult.Rows.Count == 0)
            {
                Calrara.Server.Util.Logger.Instance.Info(String.Format(ServiceName + ". No emails to send"));
            }
            else
            {
                int prevNotificationId = -1;
                int i = 0;

                Calrara.Server.Util.Logger.Instance.Info(String.Format(ServiceName + ". {0} emails to send", sqlResult.Rows.Count));

                // Only the inner for loop advances i, and it always consumes at least the run's
                // first row, so the outer loop always makes progress.
                while (i < sqlResult.Rows.Count)
                {
                    // Email
                    List<string> emailAddressToSend = new List<string>();

                    // SMS
                    List<string> smsPhoneNumberToSend = new List<string>();

                    DataRow firstRowInNotificationMessages = sqlResult.Rows[i];
                    prevNotificationId = int.Parse(firstRowInNotificationMessages["NotificationID"].ToString());

                    List<string> ImageToAttach = new List<string>();
                    string controller = string.Empty;
                    List<string> smsToSend = new List<string>();

                    // Content comes from the first row, because every row of one notification
                    // shares the group and therefore the template. When this returns "" early,
                    // smsToSend also stays empty, so the notification gets neither email nor SMS.
                    string htmlContent = MakeHtmlFromTemplate(firstRowInNotificationMessages, ref ImageToAttach, ref controller, ref smsToSend);

                    for (; i < sqlResult.Rows.Count && prevNotificationId == int.Parse(sqlResult.Rows[i]["NotificationID"].ToString()); i++)
                    {
                        DataRow crtRow = sqlResult.Rows[i];

                        // An email is queued only when HTML was produced and the stored address is
                        // non-null and passes IsValidEmail.
                        if(htmlContent != "" && crtRow["Email"] != DBNull.Value && this.IsValidEmail(crtRow["Email"].ToString()))
                        {
                            emailAddressToSend.Add(crtRow["Email"].ToString());
                        }

                        // A phone number is queued only when there is alarm text to send and the
                        // stored number is not NULL.
                        if(smsToSend != null && smsToSend.Count > 0 && crtRow["Sms"] != DBNull.Value)
                        {
                            smsPhoneNumberToSend.Add(crtRow["Sms"].ToString());
                        }
                    }

                    // The subject is the live SystemName, then ". ", then the controller
                    // description taken from the first alarm row.
                    SendDeviceNotificationMails(emailAddressToSend, htmlContent, SystemName + ". " + controller, ImageToAttach);
                    SendDeviceNotificationSms(smsPhoneNumberToSend, smsToSend);
                    // The notification is closed even when it had no valid recipients or no
                    // content, so it is not retried. An exception from email sending is not caught
                    // before this point and ends the cycle in DoActivity, which leaves this and
                    // later notifications pending for the next cycle.
                    SetNotificationSent(prevNotificationId);
                }
            }

            Calrara.Server.Util.Logger.Instance.Info(ServiceName + ". End SendDeviceNotifications()");
        }

        /// <summary>
        /// Returns the rendered HTML, or "" when the template or its alarms cannot be found or any
        /// step throws. Through its ref arguments it also returns the template's image names, the
        /// controller description and one SMS text per alarm.
        /// </summary>
        private string MakeHtmlFromTemplate(DataRow notification, ref List<string> ImageToAttach, ref string controller, ref List<string> smsToSend)
        {

            var content = string.Empty;

            try
            {

                var notificationID = int.Parse(notification["NotificationID"].ToString());

                if (notification["EmailTemplate"] == DBNull.Value && notification["EmailTemplate"].ToString() == "")
                {
                    Calrara.Server.Util.Logger.Instance.Error(ServiceName + ": Error in MakeFileFromTemplate()");
                    Calrara.Server.Util.Logger.Instance.Error(String.Format("Template name not defined. NotificationID={0}", notificationID));
                    return "";
                }

                // The template name comes from the group's EmailTemplate column and is resolved
                // under TemplatesDirectory.
                var templateName = notification["EmailTemplate"].ToString();
                var templatePath = TemplatesDirectory + templateName;

                if (!File.Exists(templatePath))
                {
                    Calrara.Server.Util.Logger.Instance.Error(ServiceName + ": Error in MakeFileFromTemplate()");
                    Calrara.Server.Util.Logger.Instance.Error(String.Format("Template not found: {0}. NotificationID={1}", templatePath, notificationID));
                    return "";
                }

                // Without alarm rows there is nothing to render, so the notification yields empty
                // content.
                var resultsAlarms = GetDeviceNotificationAlarms(notificationID);
                if (resultsAlarms == null || resultsAlarms.Rows.Count == 0)
                {
                    Calrara.Server.Util.Logger.Instance.Error(ServiceName + ": Error in MakeFileFromTemplate()");
                    Calrara.Server.Util.Logger.Instance.Error(String.Format("Missing instance alarms. NotificationID={0}", notificationID));
                    return "";
                }

                var resultsStatus = GetDeviceNotificationStatus(notificationID);

                // This SentDate value is the moment the content is rendered, not the SentDate
                // later stamped in the database.
                var sendDate = DateTime.Now; 

                Dictionary<string, object> parameters = new Dictionary<string, object>();
                
                parameters.Add("SystemName", SystemName);
                // A notification covers one controller, so the header fields are taken from the
                // first alarm row. When a manual alarm exists, GetDeviceNotificationAlarms puts it
                // first.
                parameters.Add("Intersection", resultsAlarms.Rows[0]["Intersection"]);
                parameters.Add("Latitude", resultsAlarms.Rows[0]["WGS84Latitude"]);
                parameters.Add("Longitude", resultsAlarms.Rows[0]["WGS84Longitude"]);
                // ObjectID holds the ControllerID, so Status shows the latest recorded status
                // description of that controller, or "" if it has none.
                parameters.Add("Status", GetLastStatus(int.Parse(resultsAlarms.Rows[0]["ObjectID"].ToString())));
                parameters.Add("ControllerType", resultsAlarms.Rows[0]["DeviceType"]);
                parameters.Add("SentDate", sendDate);
                parameters.Add("TabAlarms", resultsAlarms);
                parameters.Add("TabStatus", resultsStatus);

                var htmlTemplate = new OmniaHtmlTemplate(parameters, ImgPath, templatePath);                
                htmlTemplate.Generate();
                // The template supplies bare image file names, and SendDeviceNotificationMails
                // turns them into paths under ImgPath.
                ImageToAttach = htmlTemplate.ImagesToAttach;
                controller = resultsAlarms.Rows[0]["Controller"].ToString();
                
                // Email
                content = htmlTemplate.OutputHtml;

                // SMS
                foreach (DataRow objAlarmRow in resultsAlarms.Rows)
                {
                    var smsText = objAlarmRow["Intersection"].ToString() + " : " + objAlarmRow["AlarmDescription"].ToString();
                    smsToSend.Add(smsText);
                }

                Calrara.Server.Util.Logger.Instance.Info(String.Format(ServiceName + "Generated html content to send"));
            }
            catch (Exception ex)
            {
                Calrara.Server.Util.Logger.Instance.Error(ServiceName + ": Error in MakeFileFromTemplate()");
                Calrara.Server.Util.Logger.Instance.Error(ex.ToString());
            }

            return content;
        }

        /// <summary>
        /// Rewrites each image entry in place as a path under ImgPath, so "logo.png" becomes
        /// ImgPath + "/logo.png". Each recipient then gets a separate send with the same subject,
        /// body and attachments.
        /// </summary>
        private void SendDeviceNotificationMails(List<string> emailAddressToSend, string htmlContent, string subjectEmail, List<string> ImageToAttach)
        {
            for (var crtImage = 0; crtImage < ImageToAttach.Count; crtImage++)
            {
                ImageToAttach[crtImage] = ImgPath + "/" + ImageToAttach[crtImage];
            }

            foreach (var emailTo in emailAddressToSend)
            {                
                emailService.Send(emailTo, subjectEmail, htmlContent, ImageToAttach);
            }
        }

        /// <summary>
        /// Every number receives every text, so 2 numbers and 3 alarms produce 6 sends. A failed
        /// send is logged, and the remaining sends go ahead.
        /// </summary>
        private void SendDeviceNotificationSms(List<string> smsPhoneNumberToSend, List<string> smsToSend)
        {
            foreach(var smsTo in smsPhoneNumberToSend)
            {
                foreach(var sms in smsToSend)
                {
                    try
                    {
                        smsService.Send(smsTo, sms);                        
                    }
                    catch(Exception ex)
                    {
                        Calrara.Server.Util.Logger.Instance.Error(ServiceName + ": Error in sending SMS");
                        Calrara.Server.Util.Logger.Instance.Error(ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Closes the whole notification at once. It stamps SentDate on every contact row and moves
        /// NS_Controller from the creation status 1 to status 3.
        /// </summary>
        private void SetNotificationSent(int notificationID)
        {
            string sqlQuery = string.Format(@"
				UPDATE NS_ControllerContact
				SET SentDate = GETDATE()
				WHERE NotificationID = {0}
			", notificationID);

            OmniaDatabaseLink dbl = new OmniaDatabaseLink();
            dbl.CommandType = CommandType.Text;
            dbl.ExecuteNonQuery(sqlQuery, true);

            sqlQuery = string.Format(@"
				UPDATE NS_Controller
				SET NotificationStatus = 3
				WHERE NotificationID = {0}
			", notificationID);
            dbl.ExecuteNonQuery(sqlQuery, true);
        }

        /// <summary>
        /// Only rows with a null SentDate are returned. The ORDER BY on NotificationID is what lets
        /// SendDeviceNotifications treat consecutive rows as one notification.
        /// </summary>
        private DataTable GetDeviceNotificationContacts()
        {
            string sqlQuery = string.Format(@"
				SELECT 
					 NSCC.NotificationID
					,NSCC.ContactID
					,NSCC.FirstName
					,NSCC.LastName
					,NSCC.Email
					,NSCC.Sms
					,NSG.EmailTemplate
				FROM NS_ControllerContact NSCC
					 INNER JOIN
					 NS_Controller NSC ON NSCC.NotificationID = NSC.NotificationID
					 INNER JOIN
					 NS_Groups NSG ON NSC.GroupID = NSG.GroupID
				WHERE NSCC.SentDate IS NULL
				ORDER BY NSCC.NotificationID
			");

            OmniaDatabaseLink dbl = new OmniaDatabaseLink();
            dbl.CommandType = CommandType.Text;
            return dbl.ExecuteQuery(sqlQuery);
        }

        /// <summary>
        /// Reads the alarm details of one notification at read-uncommitted isolation. The base
        /// query ends in its WHERE clause so that an extra condition can be appended. Running it
        /// twice and merging the results puts manual alarms ahead of all the others in the returned
        /// table.
        /// </summary>
        private DataTable GetDeviceNotificationAlarms(int notificationID)
        {
            string sqlQuery = string.Format(@"
				SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED

				SELECT
					DDA.ControllerID AS ObjectID,
					DDA.ControllerAlarmID AS ObjectAlarmInstanceID,
                    LTRIM(RTRIM(IIF(D.ExternalCode IS NOT NULL, D.ExternalCode + ' ', '') + IIF(I.Description IS NOT NULL,  I.Description, ''))) AS Intersection,
					DT.Name AS DeviceType,
					D.ExternalCode,
					UI.WGS84Latitude,
					UI.WGS84Longitude,
					DDA.AlarmTime,
					DDA.AlarmEndTime,
					dbo.fnSOconvertsAlarmDescription(DA.[Description],DDA.InfoByte1,DDA.InfoByte2,null) AS [AlarmDescription],
					DDA.AlarmCount,
					DDA.ServerTime,
					DDA.Acknowledged,
					DA.ControllerErrorNumber,
					DA.ControllerErrorCode as AlarmCode,
					DAT.Description as AlarmTypeDescription,
					DAT.CodeDescription as AlarmTypeCode,
					ISNULL(I.AreaID, 0) AS [AreaID],
					NSSL.Description AS ServiceLevel,
					U.UserName,
					CASE WHEN U.UserName IS NULL THEN 'System' ELSE U.UserName END AS CreatedBy,
					ISNULL(D.ExternalCode, '') + ' ' + ISNULL(DT.Name, '') + ' ' + ISNULL(D.Description, '') + ' ' + ISNULL(I.Description, '') AS Controller,
					CASE
						WHEN AP.Details = '<br />' THEN DDA.Description
					ELSE 
						CASE
						WHEN DDA.Description = '' OR DDA.Description IS NULL THEN REPLACE(AP.Details, '<br /> ', '')
						ELSE REPLACE(DDA.Description + AP.Details, '<br />', CHAR(0x0D) + CHAR(0x0A))
						END
					END AS AlarmDetails
				FROM
					NS_ControllerAlarm NSCA
					INNER JOIN 
					D_ControllerAlarms DDA  ON NSCA.ControllerAlarmID = DDA.ControllerAlarmID
					INNER JOIN
					Controllers D ON DDA.ControllerID = D.ControllerID AND D.Deleted = 0
					INNER JOIN
					ControllerErrors DA ON DDA.ControllerErrorID = DA.ControllerErrorID
					LEFT JOIN
					Intersections I ON I.ControllerID = DDA.ControllerID
					LEFT JOIN
					UI_Intersections UI ON I.IntersectionID = UI.IntersectionID
					LEFT JOIN
					ControllerTypes DT ON DT.ControllerTypeID = D.ControllerTypeID
					LEFT JOIN
					ControllerErrorTypes DAT ON DA.ControllerErrorTypeID = DAT.ControllerErrorTypeID
					LEFT JOIN 
					NS_ServiceLevels NSSL ON DA.ServiceLevelID = NSSL.ServiceLevelID
					LEFT JOIN 
					Users U ON DDA.CreatedUserID = U.UserID
					LEFT JOIN 
					dbo.fnGetObjectAlarmParameters('CET') AP ON DDA.ControllerAlarmID = AP.AlarmInstanceId
				WHERE NSCA.NotificationID = {0}
			", notificationID);

            OmniaDatabaseLink dbl = new OmniaDatabaseLink();
            dbl.CommandType = CommandType.Text;
            var result = dbl.ExecuteQuery(sqlQuery + " AND   ISNULL(DAT.Description, '') = 'Manual'");
            var result2 = dbl.ExecuteQuery(sqlQuery + " AND   ISNULL(DAT.Description, '') <> 'Manual'");
            result.Merge(result2);

            return result;
        }

        /// <summary>
        /// Returns the status records linked to the notification through NS_ControllerStatus, with
        /// each status described from ControllerStatusList.
        /// </summary>
        private DataTable GetDeviceNotificationStatus(int notificationID)
        {
            string sqlQuery = string.Format(@"
				SELECT 
					DDS.ControllerID AS ObjectID,
					DDS.ControllerStatusInstanceID AS ObjectStatusInstanceID,
					DDS.ControllerStatusID AS ObjectStatusID,
					DSL.Description AS ObjectStatusDescription,
					DDS.StatusTime
				FROM
					NS_ControllerStatus NSCS
					INNER JOIN 
					D_ControllerStatus DDS ON NSCS.ControllerStatusInstanceID = DDS.ControllerStatusInstanceID
					INNER JOIN 
					ControllerStatusList DSL ON DDS.ControllerStatusID = DSL.ControllerStatusID
				WHERE NSCS.NotificationID = {0}
			", notificationID);

            OmniaDatabaseLink dbl = new OmniaDatabaseLink();
            dbl.CommandType = CommandType.Text;
            return dbl.ExecuteQuery(sqlQuery);
        }

        /// <summary>
        /// Takes the single newest status row by StatusTime and returns its description, or "" when
        /// there is no row or the description is NULL.
        /// </summary>
        private string GetLastStatus(int deviceID)
        {
            string sqlQuery = string.Format(@"
				SELECT TOP(1)
					DDS.ControllerStatusID AS ObjectStatusID,
					DSL.Description AS ObjectStatusDescription
				FROM 	
					D_ControllerStatus DDS
					INNER JOIN 
					ControllerStatusList DSL ON DDS.ControllerStatusID = DSL.ControllerStatusID
				WHERE DDS.ControllerID = {0}
				ORDER BY DDS.StatusTime DESC
				", deviceID);

            OmniaDatabaseLink dbl = new OmniaDatabaseLink();
            dbl.CommandType = CommandType.Text;
            var result = dbl.ExecuteQuery(sqlQuery);

            string retVal = "";
            if (result != null && result.Rows.Count > 0 && result.Rows[0]["ObjectStatusDescription"] != DBNull.Value)
            {
                retVal = result.Rows[0]["ObjectStatusDescription"].ToString();
            }
            
            return retVal;
        }

        private bool IsValidEmail(string email)
        {
            try {
                var addr = new System.Net.Mail.MailAddress(email);
                return addr.Address == email;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Looks up the sibling delivery services by type. The as casts leave a field null when no
        /// service of that type is found.
        /// </summary>
        private void InitService()
        {
            emailService = this.FindKnownService(typeof(OmniaEmailService)) as OmniaEmailService;
            smsService = this.FindKnownService(typeof(OmniaSMSService)) as OmniaSMSService;
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Container for designer components, released by Dispose when disposing is true.
        /// </summary>
        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets ServiceName, which names the registry section for every setting and prefixes the
        /// service's log lines.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // OmniaNotificationService
            // 
            this.ServiceName = "Omnia Notification Service";
        }
        #endregion
    }
}
