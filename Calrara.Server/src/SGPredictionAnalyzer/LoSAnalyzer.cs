/*
 * Scores signal timing predictions for one controller's signal groups against the colour changes
 * the signals actually made, and turns the result into one level-of-service row per group.
 * CalculateLoS fixes the time window and runs four steps in order: observed colour changes go into
 * dtFeedBacks, predicted transitions parsed from SPAT text go into dtSPATSimple, each change is
 * matched against predictions delivered up to 90 seconds before it to fill dtStats and per-group
 * state counters, and FillLOS condenses those into dtLOS. ComputeStats and
 * FillSignalPredictionError read dtStats, so they only have meaning after CalculateLoS. Distance
 * bars, accepted errors and error bars are static arrays shared by all instances; the constructor
 * reloads them from the database and creates and seeds their tables when a query returns null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;

namespace SGPredictionAnalyzer
{
    public class LoSAnalyzer
    {
        /// <summary>
        /// Input for one CalculateLoS run; its values are copied into the analyzer's fields at the
        /// start of the run.
        /// </summary>
        public class Setting
        {
            public int iControllerId;
            public List<int> lGroupsId = new List<int>();
            /// <summary>
            /// Which colour changes to keep: with both entries (the default) every change is kept;
            /// ColorFilter shows how the strings are matched.
            /// </summary>
            public List<string> lColors = new List<string>{ "Green -> Red", "Red -> Green" };
            /// <summary>
            /// Window end, by default the current time floored to the whole hour, e.g. 14:37:20
            /// becomes 14:00:00; the window starts iDuration seconds earlier.
            /// </summary>
            public DateTime dtStop = DateTime.Now.Truncate(TimeSpan.FromHours(1).TotalSeconds);
            public int iDuration = 3600;//in sec
            public int iMinCycle = 60;// in sec
            /// <summary>
            /// Share of the final Accuracy taken from the state check in FillLOS; the rest comes
            /// from the distance-weighted error score, so 0.5 averages the two.
            /// </summary>
            public float fStateWeight = 0.5f;
            /// <summary>
            /// Decay constant for weighting a sample by how long before the change its prediction
            /// arrived: weight exp(-distance/15), so 15 s counts about 0.37 and 30 s about 0.14.
            /// </summary>
            public float fDistConst = 15f; //in sec
        }

        // Distance bar limit to calculate accuracy
        public static bool bThereIsSignalFeedback = true;
        /// <summary>
        /// Lookup from raw signal group colour ID to a simplified colour; this analyzer treats 1 as
        /// green and 3 as red. Filled lazily by LoadColors on the first SimplifyColor call.
        /// </summary>
        static int[] vSimpleColors = null;
        /// <summary>
        /// Upper limits in seconds of each distance bar, paired index by index with
        /// arAcceptedError; LoadBars replaces both from the database, and because they are static
        /// the replacement affects every instance.
        /// </summary>
        static int[] arDistanceBars = new int[] { 5, 10, 20, 30, 60, 90 };
        /// <summary>
        /// Largest absolute error in seconds a sample may have to count towards confidence at the
        /// matching distance bar, e.g. up to 1 s for predictions delivered within 5 s of the
        /// change.
        /// </summary>
        static int[] arAcceptedError = new int[] { 1, 2, 3, 5, 5, 5 };

        // Error bar limit to calculate confidence
        public static int[] arErrorBar = new int[] { 1, 2, 3, 5, 10, 20 };

        int m_iControllerId;
        List<int> m_lGroupsId = new List<int>();
        List<string> m_lColors = new List<string>();
        /// <summary>
        /// Name of the SPAT table read by GetSqlSPAT; it is pasted into the SQL text as is.
        /// </summary>
        public string tableNameSPAT = "SignalPredictionSPATS"; 

        /// <summary>
        /// Row counts of the four stage tables, set at the end of CalculateLoS.
        /// </summary>
        public int nFeedbackRecs, nSpatRecs, nCheckRecs, nLosRecs;

        DateTime m_dtStart;
        int m_iDuration;
        /// <summary>
        /// GetSqlSPAT reads from this many seconds before the window start, here 120.
        /// </summary>
        int m_iExtraInterval = 120; // This field is added on Analyzer to allow prediction data to accumulate

        float m_fStateWeight;
        float m_fDistConst;

        /// <summary>
        /// Observed colour changes, one row per change of simplified colour, grouped by group and
        /// in time order within a group; CheckPredictions depends on that order.
        /// </summary>
        public DataTable dtFeedBacks = new DataTable();
        public DataTable dtFeedBacksRaw = new DataTable();
        public DataTable dtPredictions = new DataTable();
        /// <summary>
        /// Raw SPAT rows; dtSPATSimple holds one parsed row per group for each SPAT row that
        /// mentions the group.
        /// </summary>
        public DataTable dtSPAT = new DataTable();
        public DataTable dtSPATSimple = new DataTable();
        /// <summary>
        /// One row per prediction compared against an observed change: SPATError is observed minus
        /// predicted time in seconds, SPATDistance is how many seconds before the change the
        /// prediction was delivered.
        /// </summary>
        public DataTable dtStats = new DataTable();
        /// <summary>
        /// Histogram of dtStats by distance bar (rows) and error bucket (columns), built by
        /// ComputeStats.
        /// </summary>
        public DataTable dtAvg = new DataTable();
        /// <summary>
        /// Result of CalculateLoS, one row per group; the same instance is cleared and refilled on
        /// each call, so a caller keeping the returned table sees it change.
        /// </summary>
        public DataTable dtLOS = new DataTable();

        /// <summary>
        /// Per-group counts of passed state checks and of all state checks, indexed directly by
        /// group ProgressID; groups with an ID of 100 or more are not counted and get no
        /// StateAccur.
        /// </summary>
        int[] m_vnStateGood = new int[100];
        int[] m_vnStateAll = new int[100];

        /// <summary>
        /// An empty string keeps the default SPAT table name. The constructor queries the database:
        /// it loads the bars first, because dtAvg's columns and rows come from the loaded arrays,
        /// then probes the signal status table to pick the feedback source.
        /// </summary>
        public LoSAnalyzer(string tableSpat)
        {
            if (tableSpat != "")
            {
                tableNameSPAT = tableSpat;
            }
            // Default one-hour window ending now, used only until CalculateLoS sets the window
            // from its Setting.
            m_iDuration = 3600;
            m_dtStart = DateTime.Now.AddSeconds(-m_iDuration);

            dtSPATSimple.Columns.Add("ControllerId");
            dtSPATSimple.Columns.Add("ProgressID");
            dtSPATSimple.Columns.Add("StatusTime", System.Type.GetType("System.DateTime"));
            dtSPATSimple.Columns.Add("Content");
            dtSPATSimple.Columns.Add("Result");
            dtSPATSimple.Columns.Add("Color");
            // Room for the first four predicted transitions of a SPAT message: the text, the time,
            // and the colour switched to.
            for (int i = 1; i <= 4; i++)
            {
                dtSPATSimple.Columns.Add("Transition" + i);
                dtSPATSimple.Columns.Add("dtTransition" + i, System.Type.GetType("System.DateTime"));
                dtSPATSimple.Columns.Add("colTransition" + i);
            }
            // Set by CheckPredictions for predictions delivered between two observed changes.
            dtSPATSimple.Columns.Add("StateOK");

            dtFeedBacks.Columns.Add("ControllerId");
            dtFeedBacks.Columns.Add("ProgressID");
            dtFeedBacks.Columns.Add("SignalGroupColorID", System.Type.GetType("System.Int32"));
            dtFeedBacks.Columns.Add("StatusTime", System.Type.GetType("System.DateTime"));
            dtFeedBacks.Columns.Add("SaveTime", System.Type.GetType("System.DateTime"));

            dtLOS.Columns.Add("ControllerId", System.Type.GetType("System.Int32"));
            dtLOS.Columns.Add("ProgressID", System.Type.GetType("System.Int32"));
            dtLOS.Columns.Add("StartTime", System.Type.GetType("System.DateTime"));
            dtLOS.Columns.Add("EndTime", System.Type.GetType("System.DateTime"));
            dtLOS.Columns.Add("Confidence", System.Type.GetType("System.Single"));
            dtLOS.Columns.Add("Samples", System.Type.GetType("System.Int32"));
            dtLOS.Columns.Add("StateAccur", System.Type.GetType("System.Single"));
            dtLOS.Columns.Add("Accuracy", System.Type.GetType("System.Single"));
            dtLOS.Columns.Add("AvgError", System.Type.GetType("System.Single"));

            dtStats.Columns.Add("ControllerId");
            dtStats.Columns.Add("ProgressID");
            dtStats.Columns.Add("StatusTime", System.Type.GetType("System.DateTime"));
            dtStats.Columns.Add("SignalGroupColorID", System.Type.GetType("System.Int32"));
            dtStats.Columns.Add("SPATDeliveryTime", System.Type.GetType("System.DateTime"));
            dtStats.Columns.Add("SPATEstimate", System.Type.GetType("System.DateTime"));
            dtStats.Columns.Add("SPATError", System.Type.GetType("System.Int32"));
            dtStats.Columns.Add("SPATDistance", System.Type.GetType("System.Int32"));

            // Must run before dtAvg is built, since arErrorBar and arDistanceBars may be replaced
            // here.
            LoadBars();
            dtAvg.Columns.Add("Distance", System.Type.GetType("System.Int32"));
            // Column pair 0 is the bucket for errors beyond the last error bar; pairs 1..N follow
            // the bars, matching ErrorToBar.
            for (int i = 0; i < arErrorBar.Length + 1; i++)
            {
                dtAvg.Columns.Add("F" + i, System.Type.GetType("System.Int32"));
                dtAvg.Columns.Add("Val" + i, System.Type.GetType("System.Int32"));
            }
            dtAvg.Columns.Add("Tot", System.Type.GetType("System.Int32"));
            dtAvg.Columns.Add("Confidence", System.Type.GetType("System.Int32"));
            foreach (int iDistance in arDistanceBars)
            {
                DataRow dr = dtAvg.NewRow();
                dr["Distance"] = iDistance;
                dtAvg.Rows.Add(dr);
            }
            // Any row in TM_SignalGroupStatus selects it as the feedback source; otherwise
            // GetSqlFeedback uses SignalPrediction. The flag is static, so the most recently
            // constructed analyzer decides for all.
            DataTable dt = OmniaDB.ExecuteQuery("select top 1 1 from TM_SignalGroupStatus ");
            bThereIsSignalFeedback = (dt != null && dt.Rows.Count > 0);
        }


        /// <summary>
        /// Loads distance bars with their accepted errors, and the error bars, from two tables in
        /// ascending order, which DistanceToErrorBar and ErrorToBar rely on. A null result is
        /// treated as a missing table, which is created and then seeded from the current arrays, as
        /// is an empty table. Values are cast straight to int, so the columns must hold integers.
        /// </summary>
        void LoadBars()
        {
            string strQuery = "select Distance, AcceptedError from SignalPredAccurDistanceBars order by distance";
            DataTable dt = OmniaDB.ExecuteQuery(strQuery, false);
            if(dt == null)
            {
                string strSql = "create table SignalPredAccurDistanceBars(Distance int not null, AcceptedError int not null)";
                OmniaDB.ExecuteNonQuery(strSql);
            }
            if (dt == null || dt.Rows.Count == 0)
            {
                for (int i = 0; i < arDistanceBars.Length; i++)
                {
                    string strSql = "insert into SignalPredAccurDistanceBars (Distance, AcceptedError) values ("
                        + arDistanceBars[i].ToString() + ", " + arAcceptedError[i].ToString() + ")";
                    OmniaDB.ExecuteNonQuery(strSql);
                }
            }
            else
            {
                // Both arrays are resized to the row count so they stay the same length and
                // index-aligned.
                arDistanceBars = new int[dt.Rows.Count];
                arAcceptedError = new int[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    arDistanceBars[i] = (int)dt.Rows[i][0];
                    arAcceptedError[i] = (int)dt.Rows[i][1];
                }
            }

            strQuery = "select Error from SignalPredAccurErrorBars order by Error";
            dt = OmniaDB.ExecuteQuery(strQuery, false);
            if (dt == null)
            {
                string strSql = "create table SignalPredAccurErrorBars(Error int)";
                OmniaDB.ExecuteNonQuery(strSql);
            }
            if (dt == null || dt.Rows.Count == 0)
            {
                foreach (int iError in arErrorBar)
                {
                    string strSql = "insert into SignalPredAccurErrorBars (Error) values (" + iError.ToString() + ")";
                    OmniaDB.ExecuteNonQuery(strSql);
                }
            }
            else
            {
                arErrorBar = new int[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    arErrorBar[i] = (int)dt.Rows[i][0];
                }
            }
        }



        /// <summary>
        /// Runs the whole analysis for one controller over the window ending at set.dtStop. The
        /// order matters: CheckPredictions needs both feedback and parsed SPAT rows, and FillLOS
        /// needs dtStats and the state counters that CheckPredictions fills. Returns dtLOS itself,
        /// not a copy.
        /// </summary>
        public DataTable CalculateLoS(Setting set)
        {
            m_iControllerId = set.iControllerId;
            // The group list is shared with the Setting, not copied; its order sets the row order
            // of dtFeedBacks and dtLOS and the histogram index in FillSignalPredictionError.
            m_lGroupsId = set.lGroupsId;
            m_lColors = set.lColors;
            m_iDuration = set.iDuration;
            // E.g. stop 14:00 with duration 3600 gives a window from 13:00 to 14:00.
            m_dtStart = set.dtStop.AddSeconds(-m_iDuration);
            m_fStateWeight = set.fStateWeight;
            m_fDistConst = set.fDistConst;

            LoadFeedbackData();
            LoadSPATData();
            CheckPredictions();

            FillLOS();

            nFeedbackRecs = dtFeedBacks.Rows.Count;
            nSpatRecs = dtSPATSimple.Rows.Count;
            nCheckRecs = dtStats.Rows.Count;
            nLosRecs = dtLOS.Rows.Count;
            return dtLOS;
        }
        /// <summary>
        /// Builds the SQL for observed colour states of the chosen groups. With the signal status
        /// table, rows start 60 s before the window so LoadFeedbackData knows the colour in force
        /// at the window start; without it, SignalPrediction rows are used and StartGreen maps to
        /// colour 1 when set and 3 when clear (3-2*1=1, 3-2*0=3). Both forms select the column
        /// names LoadFeedbackData reads.
        /// </summary>
        string GetSqlFeedback()
        {
            string strGroups = "";
            // Comma-separated group IDs for the IN list, e.g. 1,2,5.
            foreach (int iGroup in m_lGroupsId)
            {
                if (strGroups != "")
                    strGroups += ",";
                strGroups += iGroup;
            }
            string strSql;
            if (bThereIsSignalFeedback)
            {
                strSql = string.Format(
                    @"declare @start as datetime
set @start = '{0}'
select datediff(ss, @start, sgs.statusTime) sec_fromstart, sg.controllerid,sg.progressid, sgs.statustime,
	sgs.SignalGroupColorID, sgs.SaveTime, datediff(ss, sgs.statustime, sgs.savetime) as status_delay
from 
(select * from SignalGroups where controllerid={2} and ProgressID in ({3})) SG inner join 
(select * from TM_SignalGroupStatus where StatusTime between dateadd(ss, -60, @start) and dateadd(ss, {1}, @start)) sgs
	on sgs.SignalGroupID = sg.SignalGroupID
order by ProgressID, statustime",
                    m_dtStart.ToString("s"), m_iDuration, m_iControllerId, strGroups);
            }
            else
            {
                strSql = string.Format(
                    @"declare @start as datetime
set @start = '{0}'
select datediff(ss, @start, sgs.statusTime) sec_fromstart, sgs.controllerid, sgs.progressid, sgs.statustime,
	sgs.SignalGroupColorID, sgs.SaveTime, datediff(ss, sgs.statustime, sgs.savetime) as status_delay
from 
(select ControllerID, ProgressID, StatusTime, SaveTime, 3-2*StartGreen as SignalGroupColorID from SignalPrediction
	where controllerid={2} and ProgressID in ({3})
	and StatusTime between @start and dateadd(ss, {1}, @start)) sgs
order by ProgressID, statustime",
                    m_dtStart.ToString("s"), m_iDuration, m_iControllerId, strGroups);
            }
            return strSql;
        }
        /// <summary>
        /// Reduces the raw states to colour changes per group. Each colour is simplified first, so
        /// two raw colours with the same simplified value count as no change. A row becomes a
        /// change only if it lies inside the window and differs from the previous row; rows from
        /// the 60 s lead-in only set the previous colour. Example: lead-in red, then red at start+5
        /// and green at start+30 yields one change, green at start+30.
        /// </summary>
        void LoadFeedbackData()
        {
            int color_filter = ColorFilter();

            dtFeedBacks.Clear();
            dtFeedBacksRaw.Clear();
            dtFeedBacksRaw = OmniaDB.ExecuteQuery(GetSqlFeedback());
            // The group order of this loop sets the row order of dtFeedBacks, which
            // CheckPredictions relies on when it resets its SPAT view at each group boundary.
            foreach (int iGroup in m_lGroupsId)
            {
                // Eliminate repetitions

                dtFeedBacksRaw.DefaultView.Sort = "StatusTime asc";
                // Sort and filter on the shared DefaultView select one group's rows in time order;
                // the filter is cleared after the loop.
                dtFeedBacksRaw.DefaultView.RowFilter = string.Format(" ProgressId = {0}", iGroup);

                int time_to_start_pred_test = -1000000;
                // Value no simplified colour equals, so the first row of a group always counts as
                // different.
                int last_color = -1000000;
                foreach (DataRowView drow in dtFeedBacksRaw.DefaultView)
                {
                    DateTime StatusTime = Convert.ToDateTime(drow["StatusTime"]);
                    int sec_fromstart = Convert.ToInt32(drow["sec_fromstart"]);
                    int iSignalColor = SimplifyColor(Convert.ToInt32(drow["SignalGroupColorID"]));
                    if (StatusTime >= m_dtStart && iSignalColor != last_color)
                    {
                        // The colour filter applies after the change test, so a dropped change
                        // still updates last_color and the next change is measured against it.
                        if (color_filter == -1 || color_filter == iSignalColor)
                        {
                            DataRow drFeedback = dtFeedBacks.NewRow();
                            drFeedback["ControllerId"] = drow["ControllerId"];
                            drFeedback["ProgressID"] = drow["ProgressId"];
                            drFeedback["StatusTime"] = drow["StatusTime"];
                            drFeedback["SaveTime"] = drow["SaveTime"];
                            drFeedback["SignalGroupColorID"] = iSignalColor;
                            dtFeedBacks.Rows.Add(drFeedback);
                        }
                    }
                    time_to_start_pred_test = sec_fromstart;
                    last_color = iSignalColor;
                }
            }
            dtFeedBacksRaw.DefaultView.RowFilter = "";
        }
        /// <summary>
        /// SQL for the controller's SPAT messages from m_iExtraInterval seconds before the window
        /// start to its end, oldest first; placeholder 4 takes the table name.
        /// </summary>
        string GetSqlSPAT()
        {
            string strSql = string.Format(
            @"declare @start as datetime
set @start = '{0}'
select  datediff(ss, @start, statusTime) sec_fromstart, ControllerId, StatusTime, Content, Result  
from {4}
where controllerId = {2} and StatusTime between dateadd(ss, -{3}, @start) and dateadd(ss, {1}, @start) 
order by statustime",
                        m_dtStart.ToString("s"), m_iDuration, m_iControllerId, m_iExtraInterval, tableNameSPAT);
            return strSql;
        }
        /// <summary>
        /// Parses each SPAT message into one dtSPATSimple row per group it mentions. The group's
        /// block starts after the text S:&lt;group&gt;, and ends at the next line beginning with
        /// S:; its fields are separated by '|'. The first field holds the current colour after a
        /// ':', R meaning red; each later field holds a transition time before the text con and a
        /// phase number after an 'f'. Any parse error skips that message for that group without a
        /// trace.
        /// </summary>
        void LoadSPATData()
        {
            dtSPAT.Clear();
            dtSPATSimple.Clear();
            dtSPAT = OmniaDB.ExecuteQuery(GetSqlSPAT());
            DateTime dtTransition;
            DateTime dtStatus = DateTime.MinValue;
            string strController = "0";
            // The whole SPAT result is scanned once per group, so dtSPATSimple ends up grouped by
            // group; CheckPredictions still filters and sorts it.
            foreach (int iGroup in m_lGroupsId)
            {
                // Loading Predictions
                foreach (DataRow drSPAT in dtSPAT.Rows)
                {
                    try
                    {
                        dtStatus = Convert.ToDateTime(drSPAT["statustime"]);
                        // Milliseconds are dropped so delivery times compare at whole-second
                        // precision.
                        dtStatus = dtStatus.AddMilliseconds(-dtStatus.Millisecond);
                        string strContent = drSPAT["content"].ToString();
                        int iPos = strContent.IndexOf(string.Format("S:{0},", iGroup));
                        if (iPos > 0)
                        {
                            iPos += 4;
                            string strInfo = strContent.Substring(iPos);
                            // Cuts the block at the next group's header, if any; the last block
                            // runs to the end of the content.
                            iPos = strInfo.IndexOf("\r\nS:");
                            if (iPos >= 0)
                            {
                                strInfo = strInfo.Substring(0, iPos);
                            }
                            string str;
                            int color, iPhase;

                            // Field 0 is the current state; fields 1 onward are the predicted
                            // transitions in time order.
                            string[] arInfo = strInfo.Split('|');

                            DataRow drSPATSimple = dtSPATSimple.NewRow();
                            drSPATSimple["StatusTime"] = dtStatus;
                            strController = drSPAT["controllerID"].ToString();
                            drSPATSimple["ControllerId"] = drSPAT["controllerID"];
                            drSPATSimple["ProgressID"] = iGroup;
                            drSPATSimple["Content"] = strInfo;
                            drSPATSimple["Result"] = drSPAT["result"];
                            if (arInfo.Length > 0)
                            {
                                // color holds the colour in force before the next transition: 3
                                // for red, 1 otherwise. A first field without ':' throws here and
                                // the catch skips the message for this group.
                                string[] arFirstState = arInfo[0].Split(':');
                                if (arFirstState[1] == "R")
                                {
                                    color = 3;
                                }

                                else
                                {
                                    color = 1;
                                }
                                drSPATSimple["Color"] = arFirstState[1];
                                for (int i = 1; i < arInfo.Length; i++)
                                {
                                    // A field without an 'f' ends the transition list.
                                    string[] arData = arInfo[i].Split('f');
                                    if (arData.Length <= 1)
                                        break;
                                    // Printed two-digit in the Transition text, e.g. C07.
                                    iPhase = Convert.ToInt32(arData[1]);

                                    str = arData[0].Substring(0, arData[0].IndexOf("con"));
                                    // The time is written with dots; with colons instead it parses
                                    // as a time of day on the current date.
                                    str = str.Replace('.', ':');
                                    dtTransition = Convert.ToDateTime(str);
                                    // Shifts the parsed time by the whole days between it and the
                                    // delivery time, then the loop below moves it back a day at a
                                    // time while it lies more than 600 s after delivery. Example:
                                    // delivered 00:00:05, text 23:59:58 parsed onto the same date
                                    // lands 86393 s ahead and is moved back one day, to 7 s before
                                    // delivery.
                                    dtTransition = dtTransition.AddDays((dtStatus - dtTransition).Days);
                                    // pieza para resolver los cambios en el día o problema con los dias
                                    while ((dtTransition - dtStatus).TotalSeconds > 600)
                                    {
                                        dtTransition = dtTransition.AddDays(-1);
                                    }
                                    if (i <= 4)
                                    {
                                        string spatData = string.Format("{0} - {1} - C{2}"
                                        , arData[0].Substring(0, arData[0].IndexOf("con"))
                                        , color == 3 ? "G" : "R"
                                        , iPhase.ToString("D2")
                                        );
                                        drSPATSimple["Transition" + i] = spatData;
                                        drSPATSimple["dtTransition" + i] = dtTransition;
                                        // Each transition switches to the other colour: G when the
                                        // colour before it was red, R otherwise, so the stored
                                        // colours alternate from the current state.
                                        drSPATSimple["colTransition" + i] = color == 3 ? "G" : "R";
                                    }
                                    if (color == 1)
                                        color = 3;
                                    else
                                        color = 1;
                                }
                                dtSPATSimple.Rows.Add(drSPATSimple);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Works out the colour the prediction showed at its own delivery time: starting from the
        /// current colour, it applies each stored transition whose time is not after delivery and
        /// stops at the first empty or later one. Returns true when that colour differs from
        /// strDesColor; CheckPredictions passes the colour the group changed to, so true means the
        /// prediction still showed the colour before the change. Example: current R, transition 1
        /// to G at delivery minus 2 s, desired G gives false.
        /// </summary>
        bool CheckSignalStatus(DataRowView drSPAT, string strDesColor)
        {
            string currentColor = (string)drSPAT["Color"];
            DateTime StatusTime = Convert.ToDateTime(drSPAT["StatusTime"]);
            for (int i = 1; i < 5; i++)
            {
                string strColTransField, strDateField;

                strDateField = "dtTransition" + i;
                if (drSPAT[strDateField] == System.DBNull.Value)
                {
                    break;
                }
                DateTime nextTransition = Convert.ToDateTime(drSPAT[strDateField]);
                if (nextTransition > StatusTime) {
                    break;
                }

                strColTransField = "colTransition" + i;
                currentColor = drSPAT[strColTransField].ToString();
            }
            return currentColor != strDesColor;
        }
        /// <summary>
        /// Walks the observed changes in dtFeedBacks order and, for each, scans that group's
        /// predictions in time order. Predictions delivered strictly between the previous change
        /// and this one, with 1 s margins, get a state check counted in the per-group counters.
        /// Predictions delivered from 90 s before the change up to the change each add a dtStats
        /// row scored against the closest predicted transition to the observed colour. Any
        /// exception ends the pass with only a debug line.
        /// </summary>
        void CheckPredictions()
        {
            try
            {
                dtStats.Clear();

                // clear lost
                for (var i = 0; i < m_vnStateGood.Length; i++)
                {
                    // Counters are reset on each run, since FillLOS reads them after this pass.
                    m_vnStateGood[i] = 0;
                    m_vnStateAll[i] = 0;
                }

                int lastGroup = -1;
                int iRowGroup = 0;
                DataView dvSPAT = null;

                // One hour past the window end, so the first change's state window, from the
                // previous change to this one, contains no predictions.
                DateTime endT = m_dtStart.AddSeconds(m_iDuration + 3600); // One hour after
                foreach (DataRow drFeedBack in dtFeedBacks.Rows)
                {
                    // oldTime is the previous change's time, carried over from the previous group
                    // when the group changes.
                    var oldTime = endT;
                    endT = Convert.ToDateTime(drFeedBack["StatusTime"]);
                    // Only predictions delivered within 90 s before the change are scored, which
                    // keeps SPATDistance at about 90 or less.
                    var startT = endT.AddSeconds(-90);

                    int iOldGroup = lastGroup;
                    lastGroup = Convert.ToInt32(drFeedBack["ProgressId"]);
                    if (iOldGroup != lastGroup)
                    {
                        // The view is the shared DefaultView; it is refiltered per group and
                        // scanning restarts at row 0, and its filter is cleared after the loop.
                        dvSPAT = dtSPATSimple.DefaultView;
                        dvSPAT.RowFilter = string.Format("ProgressId = {0} ", lastGroup);
                        dvSPAT.Sort = "StatusTime asc";
                        iRowGroup = 0;
                    }

                    int iSignalColor = Convert.ToInt32(drFeedBack["SignalGroupColorID"]);
                    // DesiredColor of the group to 'G' or 'R'
                    string strFBColor = (iSignalColor == 1) ? "G" : "R";
                    // Starts at iRowGroup: since a group's changes come in time order, predictions
                    // already older than an earlier change's 90 s window are also before every
                    // later window.
                    for (int i = iRowGroup; i < dvSPAT.Count; i++)
                    {
                        DataRowView drSPAT = dvSPAT[i];
                        DateTime dtPrediction = Convert.ToDateTime(drSPAT["StatusTime"]);
                        // State check window, e.g. previous change at 10:00:00 and this one at
                        // 10:00:40: predictions from 10:00:02 to 10:00:38 are checked.
                        if (oldTime.AddSeconds(1) < dtPrediction && dtPrediction < endT.AddSeconds(-1))
                        {
                            var stateOK = CheckSignalStatus(drSPAT, strFBColor);
                            drSPAT.BeginEdit();
                            drSPAT["StateOK"] = stateOK;
                            drSPAT.EndEdit();

                            // Groups outside the counter arrays are checked but not counted.
                            if (m_vnStateAll.HasValue(lastGroup))
                            {
                                m_vnStateAll[lastGroup]++;
                                if (stateOK)
                                    m_vnStateGood[lastGroup]++;
                            }
                        }

                        if (dtPrediction < startT)
                        {
                            // Remembers the last too-old prediction so the next change of this
                            // group resumes scanning there.
                            iRowGroup = i;
                            continue;
                        }
                        else if (dtPrediction > endT)
                        {
                            // Predictions are sorted, so none after this one can fall in the
                            // window.
                            break;
                        }

                        DataRow newRow = dtStats.NewRow();
                        newRow["ControllerId"] = drFeedBack["controllerid"];
                        newRow["ProgressID"] = drFeedBack["progressid"];
                        newRow["StatusTime"] = endT;
                        newRow["SignalGroupColorID"] = drFeedBack["SignalGroupColorID"];
                        newRow["SPATDeliveryTime"] = dtPrediction;
                        // 1000 s stands for no match yet: a matching transition less than 1000 s
                        // off replaces it; if nothing sets an error, SPATError stays null and
                        // later steps skip the row.
                        double dError = 1000;
                        for (int i2 = 1; i2 < 5; i2++)
                        {
                            string strTransition;
                            DateTime dtPredict;

                            strTransition = "dtTransition" + i2;
                            if (drSPAT[strTransition] != System.DBNull.Value)
                            {
                                dtPredict = Convert.ToDateTime(drSPAT[strTransition]);
                                strTransition = "colTransition" + i2;
                                string strColor = drSPAT[strTransition].ToString();
                                // When the first predicted transition goes to the other colour,
                                // the baseline error is the delivery-to-change time. Example:
                                // delivery 12:00:00, change to G at 12:00:40, transitions R at
                                // 12:00:10 and G at 12:00:45: baseline 40, then the G transition
                                // gives 40-45 = -5, which wins.
                                if (i2 == 1 && strColor != strFBColor)
                                {
                                    dError = (endT - dtPrediction).TotalSeconds;
                                    newRow["SPATEstimate"] = dtPrediction;
                                    newRow["SPATError"] = dError;
                                    newRow["SPATDistance"] = dError;
                                }
                                if (strColor == strFBColor)
                                {
                                    // Keeps the matching transition closest to the observed
                                    // change; the error is positive when the change came later
                                    // than predicted, and SPATDistance is then the delivery lead
                                    // time.
                                    if (Math.Abs((endT - dtPredict).TotalSeconds) < Math.Abs(dError))
                                    {
                                        dError = (endT - dtPredict).TotalSeconds;
                                        newRow["SPATEstimate"] = dtPredict;
                                        newRow["SPATError"] = dError;
                                        newRow["SPATDistance"] = (endT - dtPrediction).TotalSeconds;
                                    }
                                }
                            }
                        }
                        dtStats.Rows.Add(newRow);
                    }
                }
                // Clears the group filter so other readers of the default view see all rows.
                dtSPATSimple.DefaultView.RowFilter = "";
            }
            catch (Exception)
            {
                Debug.WriteLine("Error");
            }
        }
        /// <summary>
        /// Fills dtAvg: for each distance bar it counts, per error bucket, the dtStats rows whose
        /// distance falls in that bar, turns the counts into whole percentages, and sums into
        /// Confidence the percentages of the buckets whose bar limit the distance bar's accepted
        /// error allows. Rows with a null distance or error are ignored. Each distance row rescans
        /// all of dtStats.
        /// </summary>
        public void ComputeStats()
        {
            try
            {
                int iDistance;
                // distance sorting
                int iRow = -1;
                foreach (DataRow dRow in dtAvg.Rows)
                {
                    iRow++;
                    int iTot = 0;
                    iDistance = Convert.ToInt32(dRow["Distance"]);
                    for (int i = 0; i < arErrorBar.Length + 1; i++)
                    {
                        string strCol = "F" + i;
                        // Counts and percentages are reset, so repeated calls do not accumulate.
                        dRow[strCol] = 0;
                        strCol = "Val" + i;
                        dRow[strCol] = 0;
                    }
                    dRow["Tot"] = dRow["Confidence"] = 0;
                    // error sorting
                    foreach (DataRow dRowStat in dtStats.Rows)
                    {
                        if (dRowStat["SPATDistance"] != DBNull.Value && dRowStat["SPATError"] != DBNull.Value)
                        {
                            // The dtAvg row index equals the distance bar index, since the
                            // constructor added the rows in arDistanceBars order.
                            int iDist = DistanceToErrorBar(Convert.ToInt32(dRowStat["SPATDistance"]));
                            if (iRow == iDist)
                            {
                                int iError = ErrorToBar(Convert.ToInt32(dRowStat["SPATError"]));
                                string strCol = "Val" + iError;
                                try
                                {
                                    if (dRow[strCol] != null)
                                    {
                                        iTot++;
                                        dRow[strCol] = (int)dRow[strCol] + 1;
                                    }
                                }
                                catch (Exception)
                                {
                                    Debug.WriteLine("Error");
                                }

                            }

                        }
                    }
                    dRow["Tot"] = iTot;
                    if (iTot > 0)
                    {
                        for (int i = 0; i < arErrorBar.Length + 1; i++)
                        {
                            int iValue = (int)dRow["Val" + i];
                            // Integer percentage rounded half up: 1 of 3 gives (100+1)/3 = 33, 2
                            // of 3 gives (200+1)/3 = 67.
                            float fValue = (100 * iValue + (iTot / 2)) / iTot;
                            dRow["F" + i] = fValue;
                            // Bucket 0, errors past the last bar, never counts. With the default
                            // bars the first distance bar (up to 5 s, accepted 1 s) counts only
                            // bucket 1, while the 30 s bar (accepted 5 s) counts buckets 1 to 4.
                            if (i > 0 && IsForConfidence(iRow, arErrorBar[i - 1]))
                            {
                                dRow["Confidence"] = fValue + (int)dRow["Confidence"];
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                Debug.WriteLine("Error");
            }
        }
        /// <summary>
        /// Creates the error histogram table when probing it returns null, and registers it in
        /// CleanTables under its Timestamp column; the if not exists guard keeps the registration
        /// from being added twice.
        /// </summary>
        void CreateSignalPredictionError()
        {
            DataTable dt = OmniaDB.ExecuteQuery("select top 1 1 from SignalPredictionError", false);
            if (dt == null)
            {
                string strSql = @"create table SignalPredictionError (
					ControllerID int not null,
					ProgressID int not null,
					Timestamp SmallDateTime not null,
					StartGreen bit not null,
					Advance int not null,
					Error int not null,
					Counts int not null,
					constraint [PK_SignalPredictionError] primary key clustered 
						(ControllerID, ProgressID, Timestamp, StartGreen, Advance, Error)
					)";
                OmniaDB.ExecuteNonQuery(strSql);

                strSql = @"if not exists (select 1 from CleanTables where TableName='signalPredictionError')
					insert into CleanTables (TableName, TimeField, MaintenanceFamily)
					values ('signalPredictionError', 'Timestamp', 'temp')";
                OmniaDB.ExecuteNonQuery(strSql);
            }
        }
        /// <summary>
        /// Writes the dtStats histogram to SignalPredictionError, one row per group, colour,
        /// distance bar and error bucket with a non-zero count, all stamped with the window end.
        /// Call it after CalculateLoS. Those columns form the primary key, so writing the same
        /// window again repeats keys.
        /// </summary>
        public void FillSignalPredictionError()
        {
            CreateSignalPredictionError();
            try
            {
                // Cells: group position in m_lGroupsId, feedback colour (1 for colour ID 1, else
                // 0), distance bar, error bucket.
                int[, , ,] aHistogram = new int[m_lGroupsId.Count, 2, arDistanceBars.Length, arErrorBar.Length + 1];
                Array.Clear(aHistogram, 0, aHistogram.Length);
                foreach (DataRow dRowStat in dtStats.Rows)
                {
                    if (dRowStat["SPATDistance"] != DBNull.Value && dRowStat["SPATError"] != DBNull.Value)
                    {
                        int idG = Convert.ToInt32(dRowStat["ProgressID"]);
                        int iP = 0;
                        // Position of the row's group in m_lGroupsId; dtStats only holds groups
                        // from that list, as the feedback query filters on it.
                        for (; iP < m_lGroupsId.Count; iP++)
                        {
                            if (m_lGroupsId[iP] == idG)
                                break;
                        }
                        int iDist = DistanceToErrorBar(Convert.ToInt32(dRowStat["SPATDistance"]));
                        int iError = ErrorToBar(Convert.ToInt32(dRowStat["SPATError"]));
                        int iColor = Convert.ToInt32(dRowStat["SignalGroupColorID"]);
                        if (iColor != 1)
                            iColor = 0;

                        aHistogram[iP, iColor, iDist, iError]++;
                    }
                }
                string strTime = "'" + m_dtStart.AddSeconds(m_iDuration).ToString("s") + "'";
                for (int iP = 0; iP < m_lGroupsId.Count; iP++)
                {
                    int iG = m_lGroupsId[iP];
                    for (int iColor = 0; iColor < 2; iColor++)
                    {
                        for (int iDist = 0; iDist < arDistanceBars.Length; iDist++)
                        {
                            int dist = arDistanceBars[iDist];
                            for (int iError = 0; iError < arErrorBar.Length + 1; iError++)
                            {
                                // Bucket 0 has no bar limit and is stored with Error 255; other
                                // buckets store their bar limit, e.g. bucket 4 stores 5 with the
                                // default bars.
                                int error = 255;
                                if (iError > 0)
                                    error = arErrorBar[iError - 1];
                                int counts = aHistogram[iP, iColor, iDist, iError];
                                if (counts > 0)
                                {
                                    // StartGreen holds the colour index, Advance the distance
                                    // bar's upper limit.
                                    string strSql = "insert into SignalPredictionError (ControllerID, ProgressID, Timestamp, StartGreen, Advance, Error, Counts) "
                                        + "Values (" + m_iControllerId.ToString() + ", " + iG.ToString() + ", " + strTime + ", "
                                        + iColor.ToString() + ", " + dist.ToString() + ", " + error.ToString() + ", " + counts.ToString() + ")";
                                    OmniaDB.ExecuteNonQuery(strSql);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                Debug.WriteLine("Error");
            }
        }
        /// <summary>
        /// Builds one dtLOS row per group from dtStats and the state counters. Confidence is the
        /// plain share of samples within the accepted error for their distance bar; Accuracy
        /// weights each sample by exp(-distance/fDistConst) and, when state checks exist, blends in
        /// StateAccur by fStateWeight; AvgError is the weighted mean absolute error capped at the
        /// last error bar. -1 marks a value with no data.
        /// </summary>
        void FillLOS()
        {
            try
            {
                // Cap for AvgError, 20 s with the default bars; a sample 45 s off counts as 20.
                int maxError = arErrorBar[arErrorBar.Length - 1];
                dtLOS.Clear();
                foreach (int iGroup in m_lGroupsId)
                {
                    DataRow drNew = dtLOS.NewRow();
                    drNew["ControllerId"] = m_iControllerId;
                    drNew["ProgressID"] = iGroup;
                    drNew["StartTime"] = m_dtStart;
                    drNew["EndTime"] = m_dtStart.AddSeconds(m_iDuration);
                    drNew["Confidence"] = -1;
                    drNew["Samples"] = 0;
                    drNew["StateAccur"] = -1;
                    drNew["Accuracy"] = -1;
                    drNew["AvgError"] = -1;

                    int iCountCheck = 0;
                    int iCountConfidence = 0;
                    float fAccuracy = -1;
                    float fAccurByDist = 0;
                    float fTot = 0;
                    float fAvgError = 0;
                    // The shared DefaultView filter selects one group; it is cleared after the try
                    // block even when an exception cut the loop short.
                    dtStats.DefaultView.RowFilter = string.Format(" ProgressId = {0}", iGroup);
                    foreach (DataRowView drRow in dtStats.DefaultView)
                    {
                        if (drRow["SPATDistance"] != DBNull.Value && drRow["SPATError"] != DBNull.Value)
                        {
                            int distance = Convert.ToInt32(drRow["SPATDistance"]);
                            int iBar = DistanceToErrorBar(distance);
                            int error = Convert.ToInt32(drRow["SPATError"]);
                            iCountCheck++;

                            // The int -distance is divided by a float, so the division is real:
                            // distance 0 gives 1, 15 gives about 0.37 with the default constant.
                            float weight = (float)Math.Exp(-distance / m_fDistConst);
                            fTot += weight;
                            // Confidence uses the raw signed error, since IsForConfidence takes
                            // its magnitude itself, before the capping below.
                            if (IsForConfidence(iBar, error))
                            {
                                iCountConfidence++;
                                fAccurByDist += weight;
                            }
                            // Absolute value and cap apply only to AvgError.
                            if (error < 0)
                                error = 0 - error;
                            if (error > maxError)
                                error = maxError;
                            fAvgError += Math.Abs(error) * weight; ;
                        }
                    }
                    if (iCountCheck > 0)
                    {
                        // calculate the confidence level;
                        drNew["Confidence"] = (iCountConfidence * 100F / iCountCheck);
                        drNew["Samples"] = iCountCheck;
                    }

                    var fStateAccur = -1.0F;
                    // Percent of state checks passed, e.g. 45 of 60 gives 75; stays -1 when the
                    // group had none or its ID is outside the counter arrays.
                    if (m_vnStateAll.HasValue(iGroup) && m_vnStateAll[iGroup] > 0)
                    {
                        fStateAccur = (m_vnStateGood[iGroup] * 100.0f) / m_vnStateAll[iGroup];
                        drNew["StateAccur"] = fStateAccur;
                    }

                    // Without weighted samples Accuracy falls back to StateAccur, possibly -1, and
                    // AvgError is written as 0 rather than -1.
                    if (fTot <= 0f)
                    {
                        fAccuracy = fStateAccur;
                    }
                    else
                    {
                        // calculate accuracy level
                        fAccuracy = (fAccurByDist * 100) / fTot;
                        if (fStateAccur >= 0)
                        {
                            // Example with weight 0.5: state 80 and distance score 60 give 70.
                            fAccuracy = m_fStateWeight * fStateAccur + (1 - m_fStateWeight) * fAccuracy;
                        }

                        fAvgError /= fTot;
                    }

                    drNew["Accuracy"] = fAccuracy;
                    drNew["AvgError"] = fAvgError;

                    dtLOS.Rows.Add(drNew);
                }
            }
            catch (Exception)
            {
                Debug.WriteLine("Error");
            }
            dtStats.DefaultView.RowFilter = "";
        }
        /// <summary>
        /// True when the error's magnitude is within the accepted error of the given distance bar
        /// index; an index outside the bars gives false.
        /// </summary>
        public bool IsForConfidence(int iDistance, int iError)
        {
            if (iDistance < 0 || arAcceptedError.Length <= iDistance)
                return false;

            return Math.Abs(iError) <= arAcceptedError[iDistance];
        }
        /// <summary>
        /// Turns the colour list into the simplified colour to keep: an entry containing Green
        /// -&gt; adds 3, one containing Red -&gt; adds 1. Both entries give 4, mapped to -1 for no
        /// filter; only Green -&gt; Red gives 3, keeping changes to red; only Red -&gt; Green gives
        /// 1, keeping changes to green. An empty list gives 0, which keeps only colour 0.
        /// </summary>
        int ColorFilter()
        {
            int color_filter = 0;
            foreach (string color in m_lColors)
            {
                if (color.Contains("Green ->"))
                    color_filter += 3;
                if (color.Contains("Red ->"))
                    color_filter++;
            }

            if (color_filter == 4)
                color_filter = -1;
            return color_filter;
        }
        /// <summary>
        /// Maps an error in seconds to a bucket: 1..N for the first error bar whose limit is at
        /// least the error, 0 when it exceeds every bar. With non-negative bars the sign is dropped
        /// first. Default bars 1,2,3,5,10,20: 0 gives 1, 4 gives 4, -7 gives 5, 25 gives 0.
        /// </summary>
        int ErrorToBar(int iError)
        {
            if (iError < 0 && arErrorBar[0] >= 0)
                iError = 0 - iError;
            int iBar;
            // Only reached when the bars start below zero; the result is then the first bar above
            // the error, capped at the last index, without the shift by one.
            if (iError < 0)
            {
                for (iBar = 0; iBar < arErrorBar.Length - 1; iBar++)
                {
                    if (iError < arErrorBar[iBar])
                        break;
                }
            }
            else
            {
                for (iBar = 0; iBar < arErrorBar.Length; iBar++)
                {
                    if (iError <= arErrorBar[iBar])
                        break;
                }
                if (iBar == arErrorBar.Length)
                    iBar = 0;
                else
                    iBar++;
            }
            return iBar;
        }
        /// <summary>
        /// Returns the index of the first distance bar whose limit is at least the distance;
        /// anything past the second-to-last limit lands in the last bar. Defaults 5,10,20,30,60,90:
        /// 12 gives 2, 200 gives 5, -3 gives 0.
        /// </summary>
        int DistanceToErrorBar(int iDistance)
        {
            int iBar;
            for (iBar = 0; iBar < arDistanceBars.Length - 1; iBar++)
            {
                if (iDistance <= arDistanceBars[iBar])
                    break;
            }
            return iBar;
        }
        /// <summary>
        /// Builds vSimpleColors from the parent mapping table. Rows come in descending ID order so
        /// row 0 holds the largest ID, which sizes the array to at least 37 entries; each entry
        /// starts as its own index, mapped IDs are overwritten, and a few IDs are then forced to 1
        /// or 3 whatever the table says. With no rows a built-in 36-entry table is used.
        /// </summary>
        static void LoadColors()
        {
            string strQuery;
            strQuery = "select SignalGroupColorID, SignalGroupsParentColorID from SignalGroupParentMappings order by SignalGroupColorID desc";
            DataTable dt = OmniaDB.ExecuteQuery(strQuery);
            if (dt != null && dt.Rows.Count > 0)
            {
                vSimpleColors = new int[Math.Max(36, (int)dt.Rows[0][0]) + 1];
                for (int i = 0; i <= Math.Max(36, (int)dt.Rows[0][0]); i++)
                {
                    vSimpleColors[i] = i;
                }
                foreach (DataRow dr in dt.Rows)
                {
                    int iFrom = (int)dr[0];
                    vSimpleColors[iFrom] = (int)dr[1];
                }
                vSimpleColors[6] = 1;
                vSimpleColors[2] = vSimpleColors[8] = vSimpleColors[10] = vSimpleColors[35] = 3;
            }
            else
            {
                vSimpleColors = new int[] {0, 1, 3, 3, 4, 1, 1, 1, 3, 9, 3, 1, 1, 1, 1, 3, 3, 3, 3, 3, 3, 21, 22, 23, 24, 25, 26, 27, 28, 3, 3, 3, 1, 1, 1, 3};
                Debug.Write("Colors 'SignalGroupParentMappings' Not loaded");
            }
        }

        /// <summary>
        /// Maps a raw colour ID through vSimpleColors, loading it on first use; IDs outside the
        /// table give 0. The static table is loaded once and not refreshed.
        /// </summary>
        public static int SimplifyColor(int iColor)
        {
            if (vSimpleColors == null)
                LoadColors();
            if (0 <= iColor && iColor < vSimpleColors.Length)
            {
                return vSimpleColors[iColor];
            }
            return 0;
        }
    }
    public static class GenericUtils
    {
        /// <summary>
        /// True when the array exists and index is within its bounds; guards the fixed-size
        /// per-group counters.
        /// </summary>
        public static bool HasValue(this Array ar, int index)
        {
            return ar != null && 0 <= index && index < ar.Length;
        }

        /// <summary>
        /// Floors a time to a multiple of resolution seconds counted from tick zero, keeping Kind;
        /// e.g. resolution 3600 turns 10:47:12 into 10:00:00. A resolution under one tick returns
        /// the time unchanged.
        /// </summary>
        public static DateTime Truncate(this DateTime date, double resolution)
        {
            Int64 interval = (Int64)(resolution * TimeSpan.TicksPerSecond);
            if (interval == 0)
            {
                return date;
            }
            return new DateTime(date.Ticks - (date.Ticks % interval), date.Kind);
        }
    }
}
