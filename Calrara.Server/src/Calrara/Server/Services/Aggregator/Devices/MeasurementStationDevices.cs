/*
 * Loads measurement stations and their time resolution from the database, records which timestamps
 * in a time window already have stored traffic, classified and AVC rows, and writes aggregated
 * results back through bulk copies. The calls need an order: ImportDevices fills the set keyed by
 * station id, ImportMeasures then marks slots only for stations already in the set, and
 * ExportMeasures reads each station's aggregated dictionaries to build one DataTable per target
 * table. The per-device dictionaries are the shared state: ToBeAggregated is keyed by measure type
 * then timestamp, and ClassifiedToBeAggregated by class, type, then timestamp. Each method opens
 * its own database link and stops early when the connection check fails.
 */
using Calrara.Server.Database;
using Calrara.Server.Services.Aggregator.Devices;
using Calrara.Server.Services.Aggregator.Measures;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Calrara.Server.Services.Aggregator.Devices
{
    /// <summary>
    /// Set of measurement stations keyed by station id, able to load them, mark their slots for
    /// aggregation and bulk-write the results.
    /// </summary>
    internal class MeasurementStationDevices : GenericDevices
    {
        /// <summary>
        /// Fills the two supported-type lists that the set exposes; classified types go in their
        /// own list because their slots are keyed by class before type.
        /// </summary>
        public MeasurementStationDevices() : base()
        {
            // Unclassified types this set aggregates: traffic and AVC gap/headway.
            SupportedMeasures.Add(GenericMeasure.Types.Traffic);
            SupportedMeasures.Add(GenericMeasure.Types.TrafficAVC);

            // TrafficClassified is the only classified type registered, and it is the only
            // classified type that ImportMeasures and ExportMeasures touch.
            SupportedClassfiedMeasures.Add(GenericMeasure.Types.TrafficClassified);
        }

        public override void DisposeData() { }

        /// <summary>
        /// Loads every station that has a parameter row; stations without one never enter the set.
        /// </summary>
        public override void ImportDevices()
        {
            // All three methods set up the link the same way: plain SQL text, with the timeout
            // taken from the aggregator job settings.
            OmniaDatabaseLink datalink = new OmniaDatabaseLink();
            datalink.CommandType = CommandType.Text;
            datalink.CommandTimeout = Performance.AggregatorJob.DBCommandTimeout;

            // An unreachable database leaves the set empty without reporting an error to the
            // caller.
            if (!datalink.VerifyConnection()) return;

            // The comma join with the WHERE equality acts as an inner join, and the two selected
            // columns are read by position below, so their order must stay as written.
            string strSql = " SELECT D.MeasurementStationId, P.TimeResolution " +
                            " FROM MeasurementStations D, TM_StationParameters P " +
                            " WHERE D.MeasurementStationId = P.MeasurementStationId ";

            using (DataTable dt = datalink.ExecuteQuery(strSql))
            {
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow dr = dt.Rows[i];

                        // Column 0 is the station id and column 1 the stored resolution;
                        // Convert.ToInt32 throws on a DBNull value.
                        int id = Convert.ToInt32(dr[0]);
                        // Stored resolution is divided by 60 with integer division, so 300 becomes
                        // 5 and anything below 60 becomes 0.
                        int timeresolution = Convert.ToInt32(dr[1]) / 60;

                        // A station returned twice (for instance with several parameter rows)
                        // keeps its first resolution; later rows only log a warning.
                        if (this.ContainsKey(id))
                        {
                            Util.Logger.Instance.Warning($"MeasurementStation {id} duplicated", null);
                            continue;
                        }
                        
                        // The device keeps the resolution after the division, so a stored 900
                        // gives a station with resolution 15.
                        this.Add(id, new MeasurementStationDevice(id, timeresolution));                        
                    }
                }
            }
        }

        /// <summary>
        /// Registers as slots, each flagged false, the timestamps already present in the station
        /// tables within the window, lower bound excluded and upper bound included.
        /// </summary>
        public override void ImportMeasures(DateTime timeLower, DateTime timeUpper)
        {
            OmniaDatabaseLink datalink = new OmniaDatabaseLink();
            datalink.CommandType = CommandType.Text;
            datalink.CommandTimeout = Performance.AggregatorJob.DBCommandTimeout;

            if (!datalink.VerifyConnection()) return;

            string strSql;
            DataRow dr;
            // These locals are shared by the three regions below; each region reassigns them
            // before use.
            int i, id;

            #region Traffic Measures
            // Existing stored station rows mark their slot false so it is not aggregated again.
            strSql = " SELECT M.MeasurementStationID, M.Timestamp" +
                     " FROM TM_StationMeasures M " +
                     " WHERE M.Timestamp <= " + OmniaDatabase.TimeToSQL(timeUpper) + 
                     " AND M.Timestamp > " + OmniaDatabase.TimeToSQL(timeLower) + 
                     " ORDER BY M.MeasurementStationID, M.Timestamp ";

            using (DataTable dt = datalink.ExecuteQuery(strSql))
            {
                if (dt != null)
                {
                    for (i = 0; i < dt.Rows.Count; i++)
                    {
                        dr = dt.Rows[i];

                        // With an empty set, for instance when ImportDevices has not run or found
                        // no database, every row fails the lookup below and nothing is marked.
                        id = Convert.ToInt32(dr[0]);
                        DateTime time = Convert.ToDateTime(dr[1]);

                        // Rows for stations not loaded by ImportDevices are ignored.
                        if (ContainsKey(id))
                        {
                            MeasurementStationDevice msd = this[id] as MeasurementStationDevice;
                            // The per-type dictionary is created on first use, so a station with
                            // no stored rows in the window has no Traffic key at all rather than
                            // an empty one. Example: station 7 with rows at 10:05 and 10:10 ends
                            // with ToBeAggregated[Traffic] holding {10:05: false, 10:10: false}.
                            if (!msd.ToBeAggregated.ContainsKey(GenericMeasure.Types.Traffic))
                                msd.ToBeAggregated.Add(GenericMeasure.Types.Traffic, new Dictionary<DateTime, bool>());
                            // The indexer assignment tolerates duplicate timestamps where Add
                            // would throw.
                            msd.ToBeAggregated[GenericMeasure.Types.Traffic][time] = false;
                        }
                    }
                }
            }
            #endregion

            #region Classified Traffic Measures
            // One row per station, class and timestamp; the ORDER BY leaves classes unsorted
            // within a timestamp, which does not matter because the results go into dictionaries.
            strSql = " SELECT M.MeasurementStationID, M.ClassID, M.Timestamp" +
                     " FROM CD_StationMeasures M " +
                     " WHERE M.Timestamp <= " + OmniaDatabase.TimeToSQL(timeUpper) +
                     " AND M.Timestamp > " + OmniaDatabase.TimeToSQL(timeLower) +
                     " ORDER BY M.MeasurementStationID, M.Timestamp ";

            using (DataTable dt = datalink.ExecuteQuery(strSql))
            {
                if (dt != null)
                {
                    for (i = 0; i < dt.Rows.Count; i++)
                    {
                        dr = dt.Rows[i];

                        // The running index reads columns in SELECT order: station id, class id,
                        // timestamp.
                        int j = 0;
                        id = Convert.ToInt32(dr[j++]);
                        int cl = Convert.ToInt32(dr[j++]);
                        DateTime time = Convert.ToDateTime(dr[j++]);

                        if (ContainsKey(id))
                        {
                            MeasurementStationDevice msd = this[id] as MeasurementStationDevice;
                            // Both levels are created on demand. Example: a row for station 3,
                            // class 2 at 10:05 creates
                            // ClassifiedToBeAggregated[2][TrafficClassified] if needed and sets
                            // its 10:05 entry to false.
                            if (!msd.ClassifiedToBeAggregated.ContainsKey(cl))
                                msd.ClassifiedToBeAggregated.Add(cl, new Dictionary<GenericMeasure.Types, Dictionary<DateTime, bool>>());
                            if (!msd.ClassifiedToBeAggregated[cl].ContainsKey(GenericMeasure.Types.TrafficClassified))
                                msd.ClassifiedToBeAggregated[cl].Add(GenericMeasure.Types.TrafficClassified, new Dictionary<DateTime, bool>());
                            msd.ClassifiedToBeAggregated[cl][GenericMeasure.Types.TrafficClassified][time] = false;
                        }
                    }
                }
            }
            #endregion

            #region AVC Traffic Measures
            // The left join adds no columns or filtering, so every AVC row in the window is taken.
            strSql = " SELECT M.MeasurementStationID, M.Timestamp" +
                     " FROM TM_StationAVCMeasures M " +
                     " LEFT JOIN TM_StationMeasures D" + 
                     " ON D.MeasurementStationID = M.MeasurementStationID AND D.Timestamp = M.Timestamp " +
                     " WHERE M.Timestamp <= " + OmniaDatabase.TimeToSQL(timeUpper) +
                     " AND M.Timestamp > " + OmniaDatabase.TimeToSQL(timeLower) +
                     " ORDER BY M.MeasurementStationID, M.Timestamp ";

            using (DataTable dt = datalink.ExecuteQuery(strSql))
            {
                if (dt != null)
                {
                    for (i = 0; i < dt.Rows.Count; i++)
                    {
                        dr = dt.Rows[i];

                        id = Convert.ToInt32(dr[0]);
                        DateTime time = Convert.ToDateTime(dr[1]);

                        if (ContainsKey(id))
                        {
                            MeasurementStationDevice msd = this[id] as MeasurementStationDevice;
                            // AVC slots live beside Traffic in the same ToBeAggregated dictionary
                            // under their own key, so a timestamp can be marked for one type and
                            // absent for the other.
                            if (!msd.ToBeAggregated.ContainsKey(GenericMeasure.Types.TrafficAVC))
                                msd.ToBeAggregated.Add(GenericMeasure.Types.TrafficAVC, new Dictionary<DateTime, bool>());
                            msd.ToBeAggregated[GenericMeasure.Types.TrafficAVC][time] = false;
                        }
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Writes aggregated traffic, classified and AVC measures through three bulk copies;
        /// returns false if the connection fails or any copy fails.
        /// </summary>
        public override bool ExportMeasures()
        {
            OmniaDatabaseLink datalink = new OmniaDatabaseLink();
            datalink.CommandType = CommandType.Text;
            datalink.CommandTimeout = Performance.AggregatorJob.DBCommandTimeout;

            if (!datalink.VerifyConnection()) return false;

            // Starts true so that each bulk copy below can only turn it false.
            bool response = true;

            //*** Traffic Measures
            using(DataTable dt = OmniaDatabase.MakeDataTable(
                "TM_StationMeasures(" +
                    "int MeasurementStationID, " +
                    "DateTime Timestamp, " +
                    "double Vehicles, " +
                    "double Speed, " +
                    "double Occupancy, " +
                    "double Accuracy" +
                ")"))
            {
                // A station is exported only when some slot is still flagged true and it has
                // aggregated results.
                foreach (MeasurementStationDevice msd in this.Values.Where(ms => ms.HasToBeAggregated && ms.HasAggregatedMeasure))
                    if (msd.AggregatedMeasures.ContainsKey(GenericMeasure.Types.Traffic))
                        foreach (TrafficMeasure measure in msd.AggregatedMeasures[GenericMeasure.Types.Traffic].Values)
                        {
                            // The running index must match the MakeDataTable column list: id,
                            // timestamp, vehicles, speed, occupancy, accuracy. Accuracy is always
                            // written as is, with no -1 substitute.
                            int j = 0;
                            DataRow dr = dt.NewRow();
                            dr[j++] = msd.Id;
                            dr[j++] = measure.Timestamp;
                            // Absent quantities are written as -1 so the row can still be
                            // inserted.
                            dr[j++] = (measure.HasVehiclesMeasure) ? measure.Vehicles : (float)-1.0;
                            dr[j++] = (measure.HasSpeedMeasure) ? measure.Speed : (float)-1.0;
                            dr[j++] = (measure.HasOccupancyMeasure) ? measure.Occupancy : (float)-1.0;
                            dr[j++] = measure.Accuracy;
                            dt.Rows.Add(dr);
                        }

                // Short-circuit: once a copy has failed, the later copies in this method are
                // skipped and their rows not written.
                response = response && datalink.BulkCopy(dt);
            }


            //*** Classified Measures
            using (DataTable dt = OmniaDatabase.MakeDataTable(
                "CD_StationMeasures(" +
                    "int MeasurementStationID, " +
                    "int ClassID, DateTime " +
                    "Timestamp, " +
                    "int Counts, " +
                    "real Speed, " +
                    "real Accuracy, " +
                    "real Length, " +
                    "real Weight" +
                ")"))
            {
                // Classified export uses its own pair of flags, separate from those of the traffic
                // and AVC tables.
                foreach (MeasurementStationDevice msd in this.Values.Where(ms => ms.HasClassifiedToBeAggregated && ms.HasAggregatedClassifiedMeasure))
                    foreach (int cl in msd.Classes)
                    {
                        // Both levels are checked because a class entry may exist without a
                        // TrafficClassified dictionary under it.
                        if (msd.AggregatedClassifiedMeasures.ContainsKey(cl) &&
                            msd.AggregatedClassifiedMeasures[cl].ContainsKey(GenericMeasure.Types.TrafficClassified))
                        {
                            foreach (TrafficClassifiedMeasure measure in msd.AggregatedClassifiedMeasures[cl][GenericMeasure.Types.TrafficClassified].Values)
                            {
                                int j = 0;
                                DataRow dr = dt.NewRow();
                                dr[j++] = msd.Id;
                                dr[j++] = cl;
                                dr[j++] = measure.Timestamp;
                                // A missing count is written as -1, like the other optional
                                // values, so the row still fills every column.
                                dr[j++] = (measure.HasCountsMeasure) ? measure.Counts : (float)-1.0;
                                dr[j++] = (measure.HasSpeedMeasure) ? measure.Speed : (float)-1.0;
                                // Column order must follow the MakeDataTable layout above, where
                                // Accuracy comes before Length and Weight.
                                dr[j++] = measure.Accuracy;
                                dr[j++] = (measure.HasLengthMeasure) ? measure.Length : (float)-1.0;
                                dr[j++] = (measure.HasWeightMeasure) ? measure.Weight : (float)-1.0;
                                dt.Rows.Add(dr);
                            }
                        }
                    }

                response = response && datalink.BulkCopy(dt);
            }

            //*** Traffic AVC Measures
            using (DataTable dt = OmniaDatabase.MakeDataTable(
                "TM_StationAVCMeasures(" +
                    "int MeasurementStationID, " +
                    "DateTime Timestamp, " +
                    "double Gap, " +
                    "double Headway, " +
                    "double Accuracy, " +
                    "double Length" +
                ")"))
            {
                // Only the TrafficAVC key of AggregatedMeasures differs from the traffic export;
                // the station selection is identical.
                foreach (MeasurementStationDevice msd in this.Values.Where(ms => ms.HasToBeAggregated && ms.HasAggregatedMeasure))
                    if (msd.AggregatedMeasures.ContainsKey(GenericMeasure.Types.TrafficAVC))
                        foreach (TrafficAVCMeasure measure in msd.AggregatedMeasures[GenericMeasure.Types.TrafficAVC].Values)
                        {
                            int j = 0;
                            DataRow dr = dt.NewRow();
                            dr[j++] = msd.Id;
                            dr[j++] = measure.Timestamp;
                            // Gap, headway and length fall back to -1 when absent, and accuracy is
                            // written unconditionally, as in the traffic table.
                            dr[j++] = (measure.HasGapMeasure) ? measure.Gap : (float)-1.0;
                            dr[j++] = (measure.HasHeadwayMeasure) ? measure.Headway : (float)-1.0;
                            dr[j++] = measure.Accuracy;
                            dr[j++] = (measure.HasLengthMeasure) ? measure.Length : (float)-1.0;
                            dt.Rows.Add(dr);
                        }

                response = response && datalink.BulkCopy(dt);
            }

            // True only when the connection check passed and all three bulk copies returned true.
            return response;
        }
    }
}
