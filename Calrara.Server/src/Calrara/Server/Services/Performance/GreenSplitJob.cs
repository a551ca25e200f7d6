namespace Calrara.Server.Services.Performance
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.Threading;
    using SolvaNix.Util;
    using Calrara.Server.Util;

    /// <summary>
    /// Computes green and non-green splits per controller and progress for each interval, then road
    /// capacities from those splits. Progress is stored in GreenSplit.ini under Scheduling/LastRun.
    /// </summary>
    internal class GreenSplitJob : OmniaJob
    {
        private OmniaDatabaseLink _dbOmnia = new OmniaDatabaseLink();
        private int iInterval;
        private DateTime timeStart;  // evaluation timestamp
        private DateTime tBegin;     // start of evaluation interval
        private DateTime tEnd;       // end of evaluation interval
        private IniFile iniFile;

        public GreenSplitJob(int interval)
        {
            Name = "Green Split";
            iInterval = interval;
            // Integer half of the interval. For example, 300 gives 150.
            Timeout = iInterval / 2;
            Status = JobStatus.SCHEDULED;
        }

        private int Init()
        {
            try
            {
                _dbOmnia.CommandType = CommandType.Text;

                if (!_dbOmnia.VerifyConnection())
                {
                    return -1;
                }

                // The end is the current time floored to the interval, so only completed intervals
                // are processed.
                tEnd = timeStart.Floor(iInterval);
                tBegin = iniFile.ReadDateTime("Scheduling", "LastRun", DateTime.MinValue);
                if (tBegin == DateTime.MinValue)
                {
                    /* default: last full interval */
                    tBegin = tEnd.AddSeconds(-iInterval);
                }
                else
                    /* obviously tBegin is already floored */
                    tBegin = tBegin.Floor(iInterval);
            }
            catch (Exception ex)
            {
                AddEvent(Logger.EventType.Error, "Init Green Split Job: " + ex.Message);
                Logger.Instance.Error("Init Green Split Job: " + ex.Message);
            }

            return 0;
        }

        public override void Start(object stateInfo)
        {
            try
            {
                // for compatibility with other services we want to write floats with dots!!!
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;

                Status = JobStatus.RUNNING;
                timeStart = DateTime.Now;
                iniFile = new IniFile(OmniaService.GetWorkingFolder() + "GreenSplit.ini");
                Init();

                while (tBegin < tEnd)
                {
                    // ok here we select all the transitions (including non green ) from the last iInterval
                    // the select contains first all the transition which finished last
                    int ss_saved = OneStepGreenSplit(tBegin);
                    int cap_saved = OneStepCapacity(tBegin);

                    // next step
                    tBegin = tBegin.AddSeconds(iInterval);
                    // LastRun is saved after each interval, so a crash resumes at the first
                    // unsaved interval.
                    iniFile.WriteDateTime("Scheduling", "LastRun", tBegin);

                    string message = String.Format("Saved {0} signal splits and {1} road capacity at {2}",
                        ss_saved, cap_saved, tBegin.ToString("HH:mm"));
                    AddEvent(Logger.EventType.Info, message);
                    Logger.Instance.Info(message);
                }
            }
            catch (Exception ex)
            {
                AddEvent(Logger.EventType.Error, "Exception in Green Split Job: " + ex.Message);
                Logger.Instance.Error("Exception in Green Split Job: " + ex.Message);
            }

            // Signal job ended!
            ((AutoResetEvent)stateInfo).Set();
        }

        /// <summary>
        /// Assumes the colour code in StartGreen is 0 or 1 only, as it indexes two-element arrays.
        /// Any other value throws, which ends the whole run.
        /// </summary>
        private int OneStepGreenSplit(DateTime tBegin)
        {
            int ss_saved = 0;
            DateTime tEnd = tBegin.AddSeconds(iInterval);
            string sqlEnd = tEnd.ToSQL();

            string sql = "select ControllerID, ProgressID, StatusTime, StartGreen, Duration "
                       + "from TM_SignalGreenPeriods "
                       + "where " + tBegin.ToSQL() + " < StatusTime and "
                       + "DateAdd(ss, -Duration, StatusTime) < " + sqlEnd + " and Duration is not null "
                       + "order by ControllerID, ProgressID, StatusTime"; // so that we just have to flush the last transition
            DataTable t = _dbOmnia.ExecuteQuery(sql);
            
            if (t == null)
            {
                return 0;
            }
            
            // ok now we have lot's of records, but we have to compress them in order to sum their durations
            var data = new SignalSplitData();
            foreach (DataRow r in t.Rows)
            {
                int ContrId = CastSQL.SqlToInt(r[0]);
                int ProgrId = CastSQL.SqlToInt(r[1]);
                DateTime end = CastSQL.SqlToDateTime(r[2]);
                int col = CastSQL.SqlToInt(r[3]);
                float dur = CastSQL.SqlToFloat(r[4]);
                if (dur <= 0)
                    /* we discard null durations - probably lost records */
                    continue;
                DateTime start = end.AddSeconds(-dur);


                // do we start a new intersection?
                if (ContrId != data.ContrId || ProgrId != data.ProgrId)
                {
                    // Stores the previous group. On the first row, data holds ids 0 and no
                    // samples, so the save is rejected.
                    if (SaveSignalData(data, sqlEnd))
                        ss_saved++;

                    data.Reset();
                    data.ContrId = ContrId;
                    data.ProgrId = ProgrId;
                }

                if (start < tBegin)
                {
                    /* ok here we managed the first transition. it's the only one before tBegin hopefully, if not it's wrong */
                    float s = (float)((end > tEnd ? tEnd : end) - tBegin).TotalSeconds;
                    data.samples[col] += s / dur;
                    dur = s;
                }
                else if (end > tEnd)
                {
                    float s = (float)(tEnd - start).TotalSeconds;
                    data.samples[col] += s / dur;
                    dur = s;
                }
                else
                {
                    /* check if a new call phase in ADAM is started when the old one runs till the end */
                    if (data.lastColor != col || data.lastEnd.AddSeconds(10) < start)
                        data.samples[col]++;
                }

                /* for calculation of usage */
                data.avgLen[col] += dur;
                data.lastColor = col;
                data.lastEnd = end;
            }

            /* we have to flush our last calculation */
            if (SaveSignalData(data, sqlEnd))
                ss_saved++;

            return ss_saved;
        }

        private int OneStepCapacity(DateTime tBegin)
        {
            int cap_saved = 0;

            // Here we take the data from the intersection signals, measure stations, most parameters, this is our output!
            DateTime tEnd = tBegin.AddSeconds(iInterval);
            string sqlEnd = tEnd.ToSQL();
            // Dynamic saturation flows are looked up over the hour before the interval end.
            string sqlTimestampSatFlow = tEnd.AddSeconds(-3600).ToSQL();

            // in join we need the dynamic saturation flow, but also the max green and all red times
            string sql = "select r.DestinationID, m.MovementID, m.SaturationFlow, m.SignalGroupID, m.SecondSignalGroupID, "
                + "sgs.GreenDuration, sgs.NonGreenDuration, sgs.Accuracy, s.ControllerID, s.ProgressID "
                + "from SignalGroups s inner join Movements m on m.SignalGroupID = s.SignalGroupID or m.SecondSignalGroupID = s.SignalGroupID "
                + "inner join Roads r on r.RoadID=m.RoadID "
                + "inner join TM_SignalGreenSplits sgs on sgs.ControllerID = s.ControllerID and sgs.ProgressID = s.ProgressID "
                + "where sgs.Timestamp = " + sqlEnd + " "
                + "order by r.DestinationID, m.MovementID";
            DataTable t = _dbOmnia.ExecuteQuery(sql);
            
            if (t == null)
            {
                return 0;
            }

            var ofMovement = new Accumulator();
            var ofIntersection = new Accumulator();

            foreach (DataRow r in t.Rows)
            {
                int IntersID = CastSQL.SqlToInt(r[0]);
                int MovementID = CastSQL.SqlToInt(r[1]);
                float SatFlow = CastSQL.SqlToFloat(r[2]);
                int signalGroupId = CastSQL.SqlToInt(r[3]);
                int secondSignalGroupId = CastSQL.SqlToInt(r[4]);
                float x1 = CastSQL.SqlToFloat(r[5]);
                float x2 = CastSQL.SqlToFloat(r[6]);
                float x3 = CastSQL.SqlToFloat(r[7]);
                // The green share is x1/(x1+x2). For example, a green of 30 and non-green of 70
                // gives 0.3.
                float s = x1 + x2;
                if (s <= 0)
                    continue;
                s = x1 / s;
                // A movement with two signal groups appears on two adjacent rows. The first row is
                // kept, and the second adds its share and averages the accuracy.
                if (secondSignalGroupId != 0)
                {
                    if (ofMovement.id == 0)
                    {
                        ofMovement.id = MovementID;
                        ofMovement.value = s;
                        ofMovement.accur = x3;
                        continue;
                    }
                    else if (ofMovement.id == MovementID)
                    {
                        s = s + ofMovement.value;
                        x3 = (x3 + ofMovement.accur) / 2;
                    }
                }
                ofMovement.id = 0;
                if (s > 0)
                {
                    float v = DynSatFlow(MovementID, sqlEnd, sqlTimestampSatFlow);
                    if (v > 0)
                    {
                        // we have a valid value for the dynamic saturation flow, overwrite the max flow
                        SatFlow = v;
                    }
                }

                // Capacity equals the saturation flow times the green share. For example, 1800 ×
                // 0.3 = 540.
                x1 = SatFlow * s;

                // insert the movement capacity into DB
                sql = String.Format("insert into PE_Capacity (Timestamp, IntersectionID, MovementID, ObjectTypeID, Capacity, Accuracy) "
                    + "values ({0}, {1}, {2}, 6, {3}, {4})", sqlEnd, IntersID, MovementID, x1, x3);
                if (_dbOmnia.ExecuteNonQuery(sql, true))
                {
                    cap_saved++;
                }

                // do we change IntersID? store the old one if there is another road
                if (ofIntersection.id != IntersID && ofIntersection.id != 0 && ofIntersection.count != 0)
                {
                    sql = String.Format("insert into PE_Capacity (Timestamp, IntersectionID, MovementID, ObjectTypeID, Capacity, Accuracy) "
                        + "values ({0}, {1}, {2}, 4, {3}, {4})",
                        sqlEnd, ofIntersection.id, 0, ofIntersection.value, ofIntersection.accur / ofIntersection.count);
                    if (_dbOmnia.ExecuteNonQuery(sql, true))
                        cap_saved++;
                    ofIntersection.Reset();
                }

                // now flush the movement capacity
                ofIntersection.id = IntersID;
                ofIntersection.value += x1;
                ofIntersection.accur += x3;
                ofIntersection.count++;
            }

            /* again we have to flush the last intersection */
            if (ofIntersection.id != 0 && ofIntersection.count != 0)
            {
                /* insert the intersection capacity into DB */
                sql = String.Format("insert into PE_Capacity (Timestamp, IntersectionID, MovementID, ObjectTypeID, Capacity, Accuracy) "
                    + "values ({0}, {1}, {2}, 4, {3}, {4})",
                    sqlEnd, ofIntersection.id, 0, ofIntersection.value, ofIntersection.accur / ofIntersection.count);
                if (_dbOmnia.ExecuteNonQuery(sql, true))
                    cap_saved++;
            }

            return cap_saved;
        }

        // traffic data from static sensors, typically markers
        private float DynSatFlow(int movementID, string sqlTimestamp, string sqlTimeSatFlowFrom)
        {
            float v = 0f;

            // we use the latest dynamic SatFlow measured in the time range
            string sql = String.Format("select top 1 SatFlow from TM_SaturationFlows where MovementID={0} and "
                + "timestamp between {1} and {2} order by timestamp desc", movementID, sqlTimeSatFlowFrom, sqlTimestamp);
            DataTable t = _dbOmnia.ExecuteQuery(sql);
            if (t != null && t.Rows.Count > 0)
            {
                v = CastSQL.SqlToFloat(t.Rows[0][0]);
            }

            return v;
        }

        private bool SaveSignalData(SignalSplitData signaldata, string sqlTimestamp)
        {
            // A group with no samples of either colour is not written.
            if (signaldata.samples[0] + signaldata.samples[1] == 0)
            {
                return false; /* empty transmission error */
            }

            float accuracy = 0f;
            for (int i = 0; i < 2; ++i)
            {
                // Accuracy is the covered seconds as a percentage of the interval. For example,
                // 270 s out of 300 gives 90.
                accuracy += signaldata.avgLen[i];
                if (signaldata.samples[i] == 0)
                {
                    signaldata.avgLen[i] = 0;
                }
                else
                    signaldata.avgLen[i] /= signaldata.samples[i];
            }

            accuracy = 100 * accuracy / iInterval;

            // insert the signal split into DB
            string sql = String.Format("insert into TM_SignalGreenSplits (ControllerID, ProgressID, Timestamp, GreenDuration, NonGreenDuration, "
                + "Accuracy) values ({0}, {1}, {2}, {3}, {4}, {5})",
                signaldata.ContrId, signaldata.ProgrId, sqlTimestamp,
                signaldata.avgLen[0], signaldata.avgLen[1], accuracy
                );

            return _dbOmnia.ExecuteNonQuery(sql, true);
        }
    }

    /// <summary>
    /// Index 0 and index 1 hold the two colour codes. lastColor set to -1 makes the first whole
    /// period always count as a sample.
    /// </summary>
    public class SignalSplitData
    {
        public int ContrId;
        public int ProgrId;
        public int lastColor;
        public DateTime lastEnd;
        public float[] avgLen = new float[2];
        public float[] samples = new float[2];

        public SignalSplitData()
        {
            Reset();
        }

        public void Reset()
        {
            ContrId=0; ProgrId = 0;
            avgLen[0] = avgLen[1] = 0f;
            samples[0] = samples[1] = 0f;
            lastColor = -1;
            lastEnd = DateTime.MinValue;
        }
    }

    /// <summary>
    /// Accumulates a value and its accuracy for an id
    /// </summary>
    public class Accumulator
    {
        public int id;
        public float value;
        public float accur;
        public int count;

        public Accumulator()
        {
            Reset();
        }

        public void Reset()
        {
            id = 0;
            value = 0;
            accur = 0;
            count = 0;
        }
    }
}
