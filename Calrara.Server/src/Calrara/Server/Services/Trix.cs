/*
 * Computes per-movement and per-intersection traffic performance indexes for one scheduled
 * interval. Init loads static data: movements grouped under their destination intersections, plus
 * per-intersection BPR curve parameters. Run aligns tSched to the interval, sums the queue-cycle
 * records of the window ending at tSched into each movement, and rolls movements up into
 * intersections. It then derives delay, occupancy, congestion and control indexes and writes them
 * to PE_Indexes and to two binary export files. The movement and intersection lists are walked as
 * sorted sequences, so the merges in Init and LoadCycleData depend on the orderings Init sets up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using Calrara.Server.Util;
using SolvaNix.Util;
using System.Data;

namespace Calrara.Server.Services
{
    /// <summary>
    /// Compute network performance indexes
    /// </summary>
    public class Trix : OmniaJob
    {
        /// <summary>
        /// Interval length in seconds, used both to align tSched and as the width of the cycle-data
        /// window.
        /// </summary>
        private int iInterval;
        /// <summary>
        /// A single connection object serves every query in Init and Run; Init sets its CommandType
        /// to Text.
        /// </summary>
        private OmniaDatabaseLink _dbOmnia = new OmniaDatabaseLink();

        /// <summary>
        /// Scheduled start
        /// </summary>
        public DateTime tSched;

        /// <summary>
        /// List of movements
        /// </summary>
        private ArrayList _listMov;

        /// <summary>
        /// List of destinations
        /// </summary>
        private ArrayList _listDst;

        /// <summary>
        /// Localization culture to save decimals in an internationally acceptable format
        /// </summary>
        private System.Globalization.CultureInfo neutral = System.Globalization.CultureInfo.InvariantCulture;

        /// <summary>
        /// Initializes an instance of the class.
        /// </summary>
        /// <param name="interval">the interval of running.</param>
        public Trix(int interval)
        {
            iInterval = interval;
        }

        /// <summary>
        /// Start the job
        /// </summary>
        /// <param name="stateInfo">the stateInfo.</param>
        public override void Start(Object stateInfo)
        {
            // stateInfo must be an AutoResetEvent; it is signalled after the try, so the waiter is
            // released both on success and after a caught failure. Init runs on every Start, so
            // static data is reloaded each time.
            try
            {
                Status = JobStatus.RUNNING;
                Init();
                Run();
            }
            catch (Exception e)
            {
                AddEvent(Logger.EventType.Error, e.Message);
            }
            ((System.Threading.AutoResetEvent)stateInfo).Set();
        }

        public int Init()
        {
            // Default BPR curve values. They are replaced by the row for IntersectionID 0 when
            // present, and they then serve every intersection that has no row of its own.
            float too = 20.0f;
            float gamma = 60.0f;
            float beta = 2.0f;

            _listMov = new ArrayList();
            _listDst = new ArrayList();
            _dbOmnia.CommandType = CommandType.Text;

            // Returns -1 before loading anything, leaving both lists empty.
            if (!_dbOmnia.VerifyConnection())
            {
                return -1;
            }

            System.Data.DataTable tblCurveBPR = _dbOmnia.ExecuteQuery("select IntersectionID, Too, Gamma, Beta from pe_RefCharacteristicFunction where IntersectionID = 0");

            if (tblCurveBPR.Rows.Count > 0)
            {
                too = Convert.ToSingle(tblCurveBPR.Rows[0][1]);
                gamma = Convert.ToSingle(tblCurveBPR.Rows[0][2]);
                beta = Convert.ToSingle(tblCurveBPR.Rows[0][3]);
            }
            // load static data
            System.Data.DataTable tblLink = _dbOmnia.ExecuteQuery("select mv.MovementID, mv.RoadID, rd.DestinationID, mv.ExternalCode from movements as mv, roads as rd where mv.RoadID=rd.roadID order by DestinationID, mv.RoadID");

            // Rows arrive ordered by DestinationID, so each destination's movements are contiguous
            // and one Intersection is appended per run of equal IDs. iIxDest is its position in
            // _listDst, stored on each movement for Aggregate and SaveIndexes. Rows without a
            // DestinationID are skipped.
            int k, iCurDest = 0, iIxDest = 0;
            for (k = 0; k < tblLink.Rows.Count; k++)
            {
                if (tblLink.Rows[k][2] != DBNull.Value)
                {
                    int iIdMov = Convert.ToInt32(tblLink.Rows[k][0]);
                    int iIdRoad = Convert.ToInt32(tblLink.Rows[k][1]);
                    int iDest = Convert.ToInt32(tblLink.Rows[k][2]);
                    UtoId utoid = new UtoId(Convert.ToString(tblLink.Rows[k][3]));
                    if (iCurDest != iDest)
                    {
                        iCurDest = iDest;
                        // The intersection's UtoId destination part is taken from the first
                        // movement seen for that destination.
                        iIxDest = _listDst.Add(new Intersection(iDest, utoid.dest, too, gamma, beta));
                    }
                    _listMov.Add(new Movement(iIdMov, iIdRoad, iDest, iIxDest, utoid));
                }
            }
            // LoadCycleData's merge walks this list expecting ascending movement ID. Sorting does
            // not disturb iPosDest, which indexes _listDst, not _listMov.
            _listMov.Sort();

            // Both this table and _listDst are ascending by intersection ID, so one forward
            // pointer, iIx, matches every row without restarting. Rows with no matching
            // intersection are ignored.
            System.Data.DataTable tblBPR = _dbOmnia.ExecuteQuery("select IntersectionID, Too, Gamma, Beta from pe_RefCharacteristicFunction order by IntersectionID");

            int iIx = 0;
            for (k = 0; k < tblBPR.Rows.Count; k++)
            {
                int idIntsec = Convert.ToInt32(tblBPR.Rows[k][0]);
                Intersection intsec = null;
                for (; iIx < _listDst.Count; iIx++)
                {
                    intsec = (Intersection)_listDst[iIx];
                    if (idIntsec <= intsec.idIntsec)
                    {
                        break;
                    }
                }
                // The equality test is needed because the inner loop stops at the first ID not
                // below the row's, or runs off the end with the last intersection still in intsec.
                if (intsec != null && idIntsec == intsec.idIntsec)
                {
                    intsec.fBPRtoo = Convert.ToSingle(tblBPR.Rows[k][1]);
                    intsec.fBPRgamma = Convert.ToSingle(tblBPR.Rows[k][2]);
                    intsec.fBPRbeta = Convert.ToSingle(tblBPR.Rows[k][3]);
                }
            }
            // Returns the number of BPR rows read, not the number matched.
            return k;
        }

        public float BPR(float fNormFlow, float too, float gamma, float beta)
        {
            // Example with the defaults: a normalised flow of 0.5 gives 20 + 60 × 0.5² = 35.
            return too + gamma * (float)Math.Pow(fNormFlow, beta);
        }

        public int Run()
        {
            if (!_dbOmnia.VerifyConnection())
            {
                return -1;
            }

            // Rounds tSched down to a multiple of iInterval seconds within the hour. With
            // iInterval 300, 10:07:42 gives (7×60 + 42) % 300 = 162 and becomes 10:05:00.
            int roundTiming = (tSched.Minute * 60 + tSched.Second) % iInterval;
            tSched = tSched.AddSeconds(-roundTiming);

            // These steps must run in this order, because each one reads fields the previous one
            // fills on the shared Movement and Intersection objects.
            LoadCycleData();
            Aggregate();
            SaveIndexes();
            ExportIndexes();
            Status = JobStatus.FINISHED;
            return 0;
        }

        /// <summary>
        /// Load cycle data from database
        /// </summary>
        /// <returns>Number of cycle records loaded</returns>
        private int LoadCycleData()
        {
            int nCycleTot = 0;
            for (int k = 0; k < _listMov.Count; k++)
            {
                Movement mov = (Movement)_listMov[k];
                // Totals are zeroed so that values from an earlier Run on the same objects are not
                // added in again.
                mov.fQTime = 0.0f;
                mov.fVeh = 0.0f;
                mov.fCycle = 0.0f;
                mov.fQueue = 0.0f;
                mov.fRefQ = 0.0f;
                mov.fTCong = 0.0f;
                mov.fRefQ = 0.0f;
                mov.nCycles = 0;
            }

            // Selects records in the half-open window [tSched − iInterval, tSched), with times in
            // sortable ISO form. They are ordered by MovementID so the merge below only moves
            // forward.
            System.Data.DataTable tblQ = _dbOmnia.ExecuteQuery
                ("select [Timestamp], MovementID, CycleLen, TotalQueueTime, [Queue], nVehicles, CongestionTime, AcceptableQueue " +
                 " from TM_MovementCycleQueue " +
                 "where '" + tSched.AddSeconds(-iInterval).ToString("s") + "' <= [Timestamp] and [Timestamp] < '" + tSched.ToString("s") + "' " +
                 "order by MovementID, [Timestamp]"
                );

            // pos is never reset, so each movement is passed at most once. A record whose ID falls
            // between known movements or beyond the last one is reported as an unknown movement.
            int pos = 0;
            for (int k = 0; k < tblQ.Rows.Count; k++)
            {
                int idMov = Convert.ToInt32(tblQ.Rows[k][1]);
                Movement mov = null;
                for (; pos < _listMov.Count; pos++)
                {
                    mov = (Movement)_listMov[pos];
                    if (idMov <= mov.idMov)
                    {
                        break;
                    }
                }
                if (mov == null || mov.idMov != idMov)
                {
                    AddEvent(Logger.EventType.Warning, "Unknown movement " + idMov.ToString());
                }
                else
                {
                    // sum all totals
                    mov.fQTime += Convert.ToSingle(tblQ.Rows[k][3]);
                    // Each matched record adds to the movement's totals and cycle count; the
                    // totals become indexes only in Aggregate.
                    mov.fVeh += Convert.ToSingle(tblQ.Rows[k][5]);
                    mov.fCycle += Convert.ToSingle(tblQ.Rows[k][2]);
                    mov.fQueue += Convert.ToSingle(tblQ.Rows[k][4]);
                    mov.fRefQ += Convert.ToSingle(tblQ.Rows[k][7]);
                    mov.fTCong += Convert.ToSingle(tblQ.Rows[k][6]);
                    mov.nCycles ++;
                    nCycleTot ++;
                }
            }
            AddEvent(Logger.EventType.Debug, String.Format("Loaded {0} cycle records ", nCycleTot));
            return nCycleTot;
        }

        /// <summary>
        /// Aggregate movements into junctions
        /// </summary>
        /// <returns>Error code</returns>
        private int Aggregate()
        {
            int idRoad;
            for (int k = 0; k < _listDst.Count; k++)
            {
                Intersection intsec = (Intersection)_listDst[k];
                intsec.fQTime = 0.0f;
                intsec.fVeh = 0.0f;
                intsec.fCycle = 0.0f;
                intsec.fQueue = 0.0f;
                intsec.fRefQ = 0.0f;
                intsec.fTCong = 0.0f;
                intsec.fCapacity = 0.0f;
                intsec.nCycles = 0;
            }

            // idRoad holds the last road that contributed cycle data. A road's cycle values are
            // therefore taken when the road ID changes, from the first following movement with
            // fCycle above 0.
            idRoad = 0;
            for (int k = 0; k < _listMov.Count; k++)
            {
                Movement mov = (Movement)_listMov[k];
                Intersection intsec = (Intersection)_listDst[mov.iPosDest];

                intsec.fQTime += mov.fQTime;
                intsec.fVeh += mov.fVeh;
                intsec.fQueue += mov.fQueue;
                intsec.fRefQ += mov.fRefQ;
                // Congestion time is weighted by each movement's reference queue here and divided
                // by the summed fRefQ later, which gives a reference-queue-weighted average.
                intsec.fTCong += mov.fTCong * mov.fRefQ;
                if (idRoad != mov.idRoad && mov.fCycle > 0.0f)
                {
                    // fCycle and nCycles are overwritten, not summed, so the intersection keeps
                    // the values of the last road that qualified.
                    intsec.fCycle = mov.fCycle;
                    intsec.nCycles = mov.nCycles;
                    idRoad = mov.idRoad;
                    // Capacity grows by 0.222222 per qualifying road; three such roads give about
                    // 0.667.
                    intsec.fCapacity += 0.222222f;
                }
            }

            for (int k = 0; k < _listMov.Count; k++)
            {
                Movement mov = (Movement)_listMov[k];
                if (mov.fCycle > 0.0f && mov.fVeh > 0.0f)
                {
                    // Example: 600 s of queue time over 5 cycles, with 40 vehicles and 450 s of
                    // cycle time, gives 600 × 5 / 40 / 450 ≈ 0.167.
                    mov.fIxDelay = mov.fQTime * mov.nCycles / mov.fVeh / mov.fCycle;
                }
                else
                {
                    mov.fIxDelay = 0.0f;
                }
                if (mov.fRefQ > 0.0f)
                {
                    mov.fIxOccup = mov.fQueue / mov.fRefQ;
                }
                else
                {
                    mov.fIxOccup = 0.0f;
                }
                if (mov.fCycle > 0.0f)
                {
                    mov.fIxCong = mov.fTCong / mov.fCycle;
                }
                else
                {
                    mov.fIxCong = 0.0f;
                }
                mov.fIxContr = 0.0f;    // control performance not available at mov level
            }
            for (int k = 0; k < _listDst.Count; k++)
            {
                Intersection intsec = (Intersection)_listDst[k];
                if (intsec.fCycle > 0.0f && intsec.fVeh > 0.0f)
                {
                    intsec.fIxDelay = intsec.fQTime * intsec.nCycles / intsec.fVeh / intsec.fCycle;
                }
                else
                {
                    intsec.fIxDelay = 0.0f;
                }
                if (intsec.fRefQ > 0.0f)
                {
                    intsec.fIxOccup = intsec.fQueue / intsec.fRefQ;
                }
                else
                {
                    intsec.fIxOccup = 0.0f;
                }
                if (intsec.fCycle > 0.0f && intsec.fRefQ > 0.0f)
                {
                    // Divides out the fRefQ weighting. Two movements with TCong 30 and 10 and RefQ
                    // 4 and 1 give (120 + 10) / 5 = 26 before the division by fCycle.
                    intsec.fIxCong = intsec.fTCong / intsec.fRefQ / intsec.fCycle;
                }
                else
                {
                    intsec.fIxCong = 0.0f;
                }
                if (intsec.fCapacity > 0.0f && intsec.fVeh > 0.0f && intsec.fCycle > 0.0f)
                {
                    // Example: 40 vehicles over 450 s with capacity 0.222222 give a normFlow of
                    // 0.4. The default curve then yields 20 + 60 × 0.16 = 29.6, so 600 s of queue
                    // time gives 600 / 40 / 29.6 ≈ 0.507.
                    float normFlow = intsec.fVeh / intsec.fCycle / intsec.fCapacity;
                    float minTraff = BPR(normFlow, intsec.fBPRtoo, intsec.fBPRgamma, intsec.fBPRbeta);
                    intsec.fIxContr = intsec.fQTime / intsec.fVeh / minTraff;
                }
                else
                {
                    intsec.fIxContr = 0.0f;
                }
            }
            return 0;
        }

        /// <summary>
        /// Save indexes into database
        /// </summary>
        /// <returns>Number of index records saved</returns>
        private int SaveIndexes()
        {
            int msgTot = 0;
            // Values are formatted with the invariant culture, so floats get a '.' decimal
            // separator in the SQL text.
            string sTemplate = "insert into PE_Indexes ([timestamp], ScaleType, MovementID, IntersectionID, DelayIndex, OccupancyIndex, CongestionIndex, ControlPerformanceIndex) values ('{0}', {1}, {2}, {3}, {4}, {5}, {6}, {7}) ";
            string strNow = tSched.ToString("s");

            for (int k = 0; k < _listMov.Count; k++)
            {
                Movement mov = (Movement)_listMov[k];
                // Only movements with cycle data in the window are saved. ScaleType 6 marks
                // movement rows and 4 marks intersection rows, which carry MovementID 0.
                if (mov.fCycle > 0.0f)
                {
                    Intersection intsec = (Intersection)_listDst[mov.iPosDest];
                    object[] oarr = { strNow, 6, mov.idMov, intsec.idIntsec, mov.fIxDelay, mov.fIxOccup, mov.fIxCong, mov.fIxContr };
                    string queryStr = String.Format(this.neutral, sTemplate, oarr);
                    // A failed insert is logged with its SQL and added as a warning event, and the
                    // loop continues; the return value counts only successful inserts.
                    try
                    {
                        _dbOmnia.ExecuteNonQuery(queryStr, true);
                        msgTot++;
                    }
                    catch (Exception exc)
                    {
                        Logger.Instance.Warning(queryStr);
                        Logger.Instance.Warning("Exception: " + exc.ToString());
                        AddEvent(Logger.EventType.Warning, "Insertion failed movement " + mov.idMov.ToString());
                    }
                }
            }
            for (int k = 0; k < _listDst.Count; k++)
            {
                Intersection intsec = (Intersection)_listDst[k];
                if (intsec.fCycle > 0.0f)
                {
                    object[] oarr = { strNow, 4, 0, intsec.idIntsec, intsec.fIxDelay, intsec.fIxOccup, intsec.fIxCong, intsec.fIxContr };
                    string queryStr = String.Format(this.neutral, sTemplate, oarr);
                    try
                    {
                        _dbOmnia.ExecuteNonQuery(queryStr, true);
                        msgTot++;
                    }
                    catch (Exception exc)
                    {
                        Logger.Instance.Warning(queryStr);
                        Logger.Instance.Warning("Exception: " + exc.ToString());
                        AddEvent(Logger.EventType.Warning, "Insertion failed intersection " + intsec.idIntsec.ToString());
                    }
                }
            }
            AddEvent(Logger.EventType.Debug, String.Format("Saved {0} index records ", msgTot));
            return msgTot;
        }

        /// <summary>
        /// Export indexes into binary files
        /// </summary>
        /// <returns>Number of records exported</returns>
        private int ExportIndexes()
        {
            int msgTot = 0;
            // Files go to the folder named by the export environment variable; if it is unset,
            // nothing is exported and 0 is returned.
            string expDirName = Environment.GetEnvironmentVariable("export");
            if (expDirName == null)
            {
                AddEvent(Logger.EventType.Error, "Environment %export% not defined");
                return 0;
            }
            // Both files begin with this 4-byte Unix time of tSched, which BinaryWriter writes
            // little-endian.
            int tstamp = (int)tSched.ToUnixTime();
            try {
                // FileMode.Create overwrites any existing file of the same name.
                System.IO.FileStream fStream = new System.IO.FileStream(expDirName + @"\linkperf.dat", System.IO.FileMode.Create);
                System.IO.BinaryWriter binWriter = new System.IO.BinaryWriter(fStream);
                binWriter.Write(tstamp);
                for (int k = 0; k < _listMov.Count; k++)
                {
                    Movement mov = (Movement)_listMov[k];
                    // Movements whose UtoId orig is 0 are left out. Each written record is the
                    // first 6 bytes of ToCompact followed by four 4-byte ints, 22 bytes in all.
                    if (mov.utoid.orig != 0)
                    {
                        binWriter.Write(mov.utoid.ToCompact(), 0, 6);
                        if (mov.fCycle > 0.0f)
                        {
                            // Indexes are scaled by 1000 and rounded half up, so 0.167 becomes
                            // 167. -1 in all four fields marks a movement with no cycle data.
                            binWriter.Write((int)(mov.fIxDelay * 1000.0f + 0.5f));
                            binWriter.Write((int)(mov.fIxOccup * 1000.0f + 0.5f));
                            binWriter.Write((int)(mov.fIxCong * 1000.0f + 0.5f));
                            binWriter.Write((int)(mov.fIxContr * 1000.0f + 0.5f));
                        }
                        else
                        {
                            binWriter.Write(-1);
                            binWriter.Write(-1);
                            binWriter.Write(-1);
                            binWriter.Write(-1);
                        }
                        msgTot++;
                    }
                }
                binWriter.Close();
            }
            catch (Exception exc)
            {
                AddEvent(Logger.EventType.Error, "Error exporting link indexes: " + exc.ToString());
            }
            try
            {
                System.IO.FileStream fStream = new System.IO.FileStream(expDirName + @"\intxperf.dat", System.IO.FileMode.Create);
                System.IO.BinaryWriter binWriter = new System.IO.BinaryWriter(fStream);
                binWriter.Write(tstamp);
                for (int k = 0; k < _listDst.Count; k++)
                {
                    Intersection intsec = (Intersection)_listDst[k];
                    if (intsec.utoid.orig != 0)
                    {
                        // Intersection records keep only the first 2 bytes of ToCompact, making 18
                        // bytes per record.
                        binWriter.Write(intsec.utoid.ToCompact(), 0, 2);
                        if (intsec.fCycle > 0.0f)
                        {
                            binWriter.Write((int)(intsec.fIxDelay * 1000.0f + 0.5f));
                            binWriter.Write((int)(intsec.fIxOccup * 1000.0f + 0.5f));
                            binWriter.Write((int)(intsec.fIxCong * 1000.0f + 0.5f));
                            binWriter.Write((int)(intsec.fIxContr * 1000.0f + 0.5f));
                        }
                        else
                        {
                            binWriter.Write(-1);
                            binWriter.Write(-1);
                            binWriter.Write(-1);
                            binWriter.Write(-1);
                        }
                        msgTot++;
                    }
                }
                binWriter.Close();
            }
            catch (Exception exc)
            {
                AddEvent(Logger.EventType.Error, "Error exporting intersection indexes: " + exc.ToString());
            }
            // The count covers the records written to both files together.
            return msgTot;
        }
    }
}
