/*
 * Loads traffic measurement stations and their data from the database into in-memory per-station
 * containers, and writes computed profiles and predictions back. ImportDevices must run before the
 * other imports, because each of them ignores rows or skips work for station ids not already in
 * the collection. The import methods fill each station's Measures, Previsions, OldProfiles and
 * Filters entries for the Traffic type, and the two export methods read results back out of the
 * Traffic filter. Every method opens its own OmniaDatabaseLink and sets query parameters again for
 * each station before each query. Throughout, negative stored values are treated as missing (NaN),
 * and vehicle counts read from raw measures are scaled by 60 / TimeResolution to an hourly rate.
 */
using Calrara.Server.Database;
using Calrara.Server.Services.Performance;
using Calrara.Server.Services.Profiler.Filters;
using Calrara.Server.Services.Profiler.Measures;
using Calrara.Server.Services.Profiler.Profiles;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Calrara.Server.Services.Profiler.Devices
{
    /// <summary>
    /// Collection of MeasurementStation devices keyed by station id, filled by ImportDevices and
    /// walked through Values by every other import and export. All entries are cast back with "as
    /// MeasurementStation", so only that type is added here.
    /// </summary>
    class MeasurementStations : GenericDevices
    {
        /// <summary>
        /// Registers Traffic in MeasuresSupported once, before the class is first used, so Traffic
        /// is the measure type every method below reads and writes.
        /// </summary>
        static MeasurementStations()
        {
            MeasuresSupported.Add(GenericMeasure.Types.Traffic);
        }

        //---------------------------------------------------------------------------------
        //                                     Imports
        //---------------------------------------------------------------------------------
        public override void ImportDevices(int profilerInterval)
        {
            // read database
            OmniaDatabaseLink odb = new OmniaDatabaseLink();
            // Queries are plain SQL text; values that come from arguments or time conversions are
            // concatenated, and per-station values go in as named parameters.
            odb.CommandType = CommandType.Text;
            // The join in the WHERE clause returns only stations that also have a row in
            // TM_StationParameters, so a station without parameters is never imported.
            string command = " SELECT D.MeasurementStationId, P.TimeResolution "
                           + " FROM MeasurementStations D, TM_StationParameters P "
                           + " WHERE D.MeasurementStationId = P.MeasurementStationId";
            // ExecuteQuery may return null, which the check below turns into a no-op.
            using (DataTable dt = odb.ExecuteQuery(command))
            {
                if(dt != null)
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        int id = Convert.ToInt32(dt.Rows[i][0]);
                        // TimeResolution is stored in seconds; integer division gives whole
                        // minutes, so 900 becomes 15, 90 becomes 1, and anything under 60 becomes
                        // 0.
                        int timeResolution = Convert.ToInt32(dt.Rows[i][1]) / 60; //convert to minutes
                        // Ids already present are skipped, so calling this again only adds new
                        // stations and never changes the resolution of existing ones.
                        if (!ContainsKey(id))
                        {//add device
                            // The resolution is raised to at least profilerInterval: a 5-minute
                            // station with a 15-minute interval gets 15, and a 0 from the division
                            // above also becomes the interval.
                            timeResolution = timeResolution < profilerInterval ? profilerInterval : timeResolution;
                            // The station receives this collection as its owner; Initialize is
                            // called only after Add, once the station is reachable by its id.
                            GenericDevice md = new MeasurementStation(id, timeResolution, this);
                            Add(id, md);
                            md.Initialize();
                        }
                    }
            }
        }
        /// <summary>
        /// Reads raw traffic measures in the half-open window (timeLower, timeUpper], ordered by
        /// station and then by time, and appends one TrafficMeasure per usable row to each
        /// station's Traffic measures.
        /// </summary>
        public override void ImportMeasures(DateTime timeLower, DateTime timeUpper)
        {
            // read database
            OmniaDatabaseLink odb = new OmniaDatabaseLink();
            odb.CommandType = CommandType.Text;
            // read database
            string command = " SELECT M.MeasurementStationId, M.Timestamp, M.Vehicles, M.Speed, M.Occupancy "
                           + " FROM TM_StationMeasures M "
                           + " WHERE  M.Timestamp <= " + OmniaDatabase.TimeToSQL(timeUpper)
                           + " AND M.Timestamp > " + OmniaDatabase.TimeToSQL(timeLower)
                           + " ORDER BY M.MeasurementStationId, M.Timestamp";
            // Same null guard as ImportDevices: a null table imports nothing.
            using (DataTable dt = odb.ExecuteQuery(command))
            {
                if (dt != null)
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow row = dt.Rows[i];
                        int id = Convert.ToInt32(row[0]);
                        DateTime timestamp = Convert.ToDateTime(row[1]);
                        // Rows for stations that ImportDevices did not register are ignored.
                        if(ContainsKey(id))
                        {
                            MeasurementStation ms = this[id] as MeasurementStation;
                            // A station without a Traffic measures container gets no rows.
                            if (ms.Measures.ContainsKey(GenericMeasure.Types.Traffic))
                            {
                                TrafficMeasures measures = ms.Measures[GenericMeasure.Types.Traffic] as TrafficMeasures;
                                // NULL columns become NaN so that missing values stay
                                // distinguishable from zero.
                                float vehicles = row.IsNull(2) ? float.NaN : Convert.ToSingle(row[2]);
                                float speed = row.IsNull(3) ? float.NaN : Convert.ToSingle(row[3]);
                                float occupancy = row.IsNull(4) ? float.NaN : Convert.ToSingle(row[4]);
                                // A row with all three columns NULL creates no measure.
                                if (Double.IsNaN(vehicles) && Double.IsNaN(speed) && Double.IsNaN(occupancy))
                                    continue;
                                TrafficMeasure ttm = new TrafficMeasure(timestamp);
                                // Negative values become NaN; otherwise the count per interval is
                                // scaled to an hourly rate using the station resolution in
                                // minutes, e.g. 25 vehicles at a 15-minute resolution gives 25 *
                                // 60 / 15 = 100. A NaN input fails the < 0 test and stays NaN
                                // through the arithmetic.
                                ttm.Vehicles = vehicles < 0 ? float.NaN : vehicles * 60 / Convert.ToSingle(ms.TimeResolution);
                                ttm.Speed = speed < 0 ? float.NaN : speed;
                                ttm.Occupancy = occupancy < 0 ? float.NaN : occupancy;
                                if (!Double.IsNaN(vehicles) || !Double.IsNaN(speed) || !Double.IsNaN(occupancy))
                                    measures.Add(ttm);
                            }
                        }
                    }
            }
        }
        /// <summary>
        /// Reloads stored prediction coefficients (Alpha, Beta and a 2x2 matrix) for rows in
        /// (timeLower, timeUpper] that have Alpha set. ExportPrevisions writes Alpha only on the
        /// first prediction slot, so those are the only rows that come back here.
        /// </summary>
        public override void ImportPrevisions(DateTime timeLower, DateTime timeUpper)
        {
            OmniaDatabaseLink odb = new OmniaDatabaseLink();
            odb.CommandType = CommandType.Text;
            // read database
            string command = " SELECT M.MeasurementStationID, M.ProfileId, M.Measure, M.Alpha, M.Beta, M.P11, M.P22, M.P12, M.P21 "
                           + " FROM TM_StationProfilePredictions M "
                           + " WHERE Alpha IS NOT NULL "
                           + " AND M.Timestamp <= " + OmniaDatabase.TimeToSQL(timeUpper)
                           + " AND M.Timestamp > " + OmniaDatabase.TimeToSQL(timeLower)
                           + " ORDER BY M.MeasurementStationID, M.Timestamp";
            using (DataTable dt = odb.ExecuteQuery(command))
            {
                // This method does not check the table for null, unlike the imports above.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    int id = Convert.ToInt32(dt.Rows[i][0]);
                    if (ContainsKey(id))
                    {
                        MeasurementStation ms = this[id] as MeasurementStation;
                        // Only stations with a Traffic previsions container are updated.
                        if (ms.Previsions.ContainsKey(GenericMeasure.Types.Traffic))
                        {
                            // ProfileId selects which of the three measures the row belongs to;
                            // values other than Vehicles, Speed or Occupancy match no case below
                            // and change nothing.
                            ProfilerParameters.ParameterTypes profileId = (ProfilerParameters.ParameterTypes)Convert.ToInt32(dt.Rows[i][1]);
                            // Alpha is non-NULL because of the query, but Beta and the P columns
                            // are converted directly, so a NULL in any of them makes
                            // Convert.ToSingle throw InvalidCastException.
                            float alpha = Convert.ToSingle(dt.Rows[i][3]);
                            float beta = Convert.ToSingle(dt.Rows[i][4]);
                            float[,] deviation = new float[2, 2];
                            // Column mapping P11 to [0,0], P22 to [1,1], P12 to [0,1] and P21 to
                            // [1,0] matches how ExportPrevisions writes P, so the matrix comes
                            // back in the same orientation.
                            deviation[0, 0] = Convert.ToSingle(dt.Rows[i][5]);
                            deviation[1, 1] = Convert.ToSingle(dt.Rows[i][6]);
                            deviation[0, 1] = Convert.ToSingle(dt.Rows[i][7]);
                            deviation[1, 0] = Convert.ToSingle(dt.Rows[i][8]);
                            TrafficPrevision tp = ms.Previsions[GenericMeasure.Types.Traffic] as TrafficPrevision;
                            // Each case replaces the whole PrevisionParameters object. With
                            // several rows for the same station and profile in the window, rows
                            // are ordered by timestamp, so the latest one wins.
                            switch (profileId)
                            {
                                case ProfilerParameters.ParameterTypes.Vehicles:
                                    tp.VehiclesPrevision = new Profiles.PrevisionParameters();
                                    tp.VehiclesPrevision.Alpha = alpha;
                                    tp.VehiclesPrevision.Beta = beta;
                                    tp.VehiclesPrevision.Deviation[0, 0] = deviation[0, 0];
                                    tp.VehiclesPrevision.Deviation[1, 0] = deviation[1, 0];
                                    tp.VehiclesPrevision.Deviation[0, 1] = deviation[0, 1];
                                    tp.VehiclesPrevision.Deviation[1, 1] = deviation[1, 1];
                                    break;
                                case ProfilerParameters.ParameterTypes.Speed:
                                    tp.SpeedPrevision = new Profiles.PrevisionParameters();
                                    tp.SpeedPrevision.Alpha = alpha;
                                    tp.SpeedPrevision.Beta = beta;
                                    tp.SpeedPrevision.Deviation[0, 0] = deviation[0, 0];
                                    tp.SpeedPrevision.Deviation[1, 0] = deviation[1, 0];
                                    tp.SpeedPrevision.Deviation[0, 1] = deviation[0, 1];
                                    tp.SpeedPrevision.Deviation[1, 1] = deviation[1, 1];
                                    break;
                                case ProfilerParameters.ParameterTypes.Occupancy:
                                    tp.OccupancyPrevision = new Profiles.PrevisionParameters();
                                    tp.OccupancyPrevision.Alpha = alpha;
                                    tp.OccupancyPrevision.Beta = beta;
                                    tp.OccupancyPrevision.Deviation[0, 0] = deviation[0, 0];
                                    tp.OccupancyPrevision.Deviation[1, 0] = deviation[1, 0];
                                    tp.OccupancyPrevision.Deviation[0, 1] = deviation[0, 1];
                                    tp.OccupancyPrevision.Deviation[1, 1] = deviation[1, 1];
                                    break;
                            }
                            // Recomputed after every row, so the final flags reflect all rows read
                            // for the station. If only a Vehicles row was found,
                            // IsVehiclesFirstTime ends false while the speed and occupancy flags
                            // end true.
                            if (tp.HasPrevision)
                            {
                                tp.IsVehiclesFirstTime = !tp.HasVehiclesPrevision;
                                tp.IsSpeedFirstTime = !tp.HasSpeedPrevision;
                                tp.IsOccupancyFirstTime = !tp.HasOccupancyPrevision;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// For each station with Traffic data, loads the stored profile for the interval ending at
        /// timeUpper and the given day type. Where that profile is missing or incomplete, it also
        /// loads the last NumAverageMeasures raw measures. All of these are appended to the
        /// station's TrafficOldProfiles, with the stored profile first when one exists.
        /// </summary>
        public override void ImportOldProfiles(DateTime timeUpper, int dayTypeId)
        {
            OmniaDatabaseLink odb = new OmniaDatabaseLink();
            odb.CommandType = CommandType.Text;

            //get oldprofile
            string command1 = " SELECT M.Vehicles, M.Speed, M.Occupancy, M.nDays "
                            + " FROM TM_StationProfiles M "
                            + " WHERE M.DayTypeID = " + dayTypeId
                            + " AND M.step_code = @stepCode "
                            + " AND M.MeasurementStationID = @id ";
            //get all old measures since last tratic profile, mean of KalmanFilter.NumAverageMeasures
            string command2 = " SELECT M.Vehicles, M.Speed, M.Occupancy "
                            + "\tFROM TM_StationMeasures M "
                            + " WHERE M.Timestamp <= " + OmniaDatabase.TimeToSQL(timeUpper)
                            + " AND M.Timestamp > @timeOldMeasure " // average
                            + " AND M.MeasurementStationID = @id " // same measurement
                            + " ORDER BY Timestamp ";
            // The same OmniaDatabaseLink is reused for every station, with parameters set again
            // before each query.
            foreach (MeasurementStation ms in Values)
            {
                // Only stations with neither a Traffic measures nor a Traffic previsions container
                // are skipped here.
                if(!ms.Measures.ContainsKey(GenericMeasure.Types.Traffic) && !ms.Previsions.ContainsKey(GenericMeasure.Types.Traffic))
                    continue;
                // A station with no profile measure and no prevision has nothing to update, so no
                // profile is loaded for it.
                if(!ms.Measures[GenericMeasure.Types.Traffic].HasProfileMeasure && !ms.Previsions[GenericMeasure.Types.Traffic].HasPrevision)
                    continue;
                if(!ms.OldProfiles.ContainsKey(GenericMeasure.Types.Traffic))
                    continue;
                // Stations without a Traffic old-profiles container were skipped just above, so
                // this lookup always finds its entry.
                TrafficOldProfiles tops = ms.OldProfiles[GenericMeasure.Types.Traffic] as TrafficOldProfiles;
                
                //get step_code
                int step_code = Convert.ToInt32(timeUpper.AddMinutes(-1 * ms.TimeResolution).TimeOfDay.TotalMinutes);
                odb.AddParameter("@stepCode", step_code, ParameterDirection.Input);
                odb.AddParameter("@id", ms.Id, ParameterDirection.Input);
                //get stored profile
                using (DataTable dt = odb.ExecuteQuery(command1))
                {
                    // Only the first matching stored row is used; when there is none, nothing is
                    // added and the raw-measure query below runs.
                    if(dt.Rows.Count > 0)
                    {
                        DataRow row = dt.Rows[0];
                        float vehicles = row.IsNull(0) ? float.NaN : Convert.ToSingle(row[0]);
                        float speed = row.IsNull(1) ? float.NaN : Convert.ToSingle(row[1]);
                        float occupancy = row.IsNull(2) ? float.NaN : Convert.ToSingle(row[2]);
                        // A NULL day count is read as 0.
                        int nDays = row.IsNull(3) ? 0 : Convert.ToInt32(row[3]);
                        TrafficOldProfile top = new TrafficOldProfile();
                        // Stored profile values are taken as read, without the 60 / TimeResolution
                        // scaling that raw measures get below; negatives become NaN as elsewhere.
                        top.VehiclesOldProfile = vehicles < 0 ? float.NaN : vehicles;
                        top.SpeedOldProfile = speed < 0 ? float.NaN : speed;
                        top.OccupancyOldProfile = occupancy < 0 ? float.NaN : occupancy;
                        top.NumberOfDays = nDays;
                        tops.Add(top);
                    }
                }
                // When a stored profile was added and HasCompleteOldProfile holds, the raw-measure
                // query is skipped for this station.
                if (tops.HasOldProfiles)
                {
                    TrafficOldProfile top = tops.First() as TrafficOldProfile;
                    if(top.HasCompleteOldProfile)
                        continue;
                    else
                    {//to check which fields need to be aggregated
                        // Marks which fields must be filled from raw measures, e.g. a stored row
                        // with Speed NULL sets only SpeedToAggregate. When no stored profile
                        // exists, these flags are not touched and the raw measures are still
                        // loaded.
                        top.VehiclesToAggregate = !top.HasVehiclesOldProfile;
                        top.SpeedToAggregate = !top.HasSpeedOldProfile;
                        top.OccupancyToAggregate = !top.HasOccupancyOldProfile;
                    }
                }

                //find measures recorded since last time profile
                DateTime time = timeUpper.AddMinutes(-1 * KalmanFilter.NumAverageMeasures * ms.TimeResolution); // time of oldest measure
                // Raw measures are taken from the last NumAverageMeasures intervals: with 4
                // intervals of 15 minutes and timeUpper 09:00, the window is (08:00, 09:00].
                odb.AddParameter("@timeOldMeasure", time, ParameterDirection.Input);
                // @id is set again together with the new time parameter before the second query.
                odb.AddParameter("@id", ms.Id, ParameterDirection.Input);
                using (DataTable dt = odb.ExecuteQuery(command2))
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow row = dt.Rows[i];
                        float vehicles = row.IsNull(0) ? float.NaN : Convert.ToSingle(row[0]);
                        float speed = row.IsNull(1) ? float.NaN : Convert.ToSingle(row[1]);
                        float occupancy = row.IsNull(2) ? float.NaN : Convert.ToSingle(row[2]);
                        TrafficOldProfile top = new TrafficOldProfile();
                        // Raw vehicle counts are scaled to an hourly rate exactly as in
                        // ImportMeasures, e.g. 30 vehicles at 15 minutes gives 120.
                        top.VehiclesOldProfile = vehicles < 0 ? float.NaN : vehicles * 60 / Convert.ToSingle(ms.TimeResolution);
                        top.SpeedOldProfile = speed < 0 ? float.NaN : speed;
                        top.OccupancyOldProfile = occupancy < 0 ? float.NaN : occupancy;
                        // Rows whose fields are all NULL or negative are not appended, so every
                        // added entry carries at least one value.
                        if (top.HasVehiclesOldProfile || top.HasSpeedOldProfile || top.HasOccupancyOldProfile)//at least one measures must be read
                            tops.Add(top);
                    }
                }
            }
        }
        /// <summary>
        /// Hands each Traffic filter the stored profile values for the steps after timeLower, up to
        /// NumFuturePrevisions intervals ahead, as future predictions.
        /// </summary>
        public override void ImportFuturePrevisionOldProfiles(DateTime timeLower, int dayTypeId)
        {
            // With no future predictions requested, returns before any database work.
            if (KalmanFilter.NumFuturePrevisions <= 0)
                return;
            OmniaDatabaseLink odb = new OmniaDatabaseLink();
            odb.CommandType = CommandType.Text;
            // The step range is (minute of timeLower, minute of timeFuture], ordered by step. For
            // timeLower 08:00, a 15-minute resolution and 4 future steps, this is (480, 540],
            // which with 15-minute steps yields 495, 510, 525 and 540. The minute values restart
            // at midnight: 23:30 plus 60 minutes gives 30, so the range (1410, 30] returns no
            // rows.
            string command = " SELECT M.Vehicles, M.Speed, M.Occupancy"
                           + " FROM TM_StationProfiles M "
                           + " WHERE DayTypeID = " + dayTypeId
                           + " AND M.step_code <= @timeFuture " 
                           + " AND M.step_code > " + Convert.ToInt32(timeLower.TimeOfDay.TotalMinutes) 
                           + " AND M.MeasurementStationID = @id "
                           + " ORDER BY M.step_code"; 
            foreach (MeasurementStation ms in Values)
            {
                // Only stations whose Traffic filter reports HasFilter receive future values.
                if (!ms.Filters.ContainsKey(GenericMeasure.Types.Traffic) || !ms.Filters[GenericMeasure.Types.Traffic].HasFilter)
                    continue;
                // The range end depends on each station's own resolution, so it is set per
                // station.
                DateTime timeFuture = timeLower.AddMinutes(KalmanFilter.NumFuturePrevisions * ms.TimeResolution);
                odb.AddParameter("@timeFuture", Convert.ToInt32(timeFuture.TimeOfDay.TotalMinutes), ParameterDirection.Input);
                odb.AddParameter("@id", ms.Id, ParameterDirection.Input);
                List<float> vehicles = new List<float>();
                List<float> speed = new List<float>();
                List<float> occupancy = new List<float>();
                using (DataTable dt = odb.ExecuteQuery(command))
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        DataRow row = dt.Rows[i];
                        float vehiclesj = row.IsNull(0) ? float.NaN : Convert.ToSingle(row[0]);
                        float speedj = row.IsNull(1) ? float.NaN : Convert.ToSingle(row[1]);
                        float occupancyj = row.IsNull(2) ? float.NaN : Convert.ToSingle(row[2]);
                        // NULL and negative values are dropped rather than stored as NaN, so each
                        // list can be shorter than the row count and the three lists can differ in
                        // length.
                        if (!float.IsNaN(vehiclesj) && vehiclesj >= 0)
                            vehicles.Add(vehiclesj);
                        if (!float.IsNaN(speedj) && speedj >= 0)
                            speed.Add(speedj);
                        if (!float.IsNaN(occupancyj) && occupancyj >= 0)
                            occupancy.Add(occupancyj);
                    }
                }
                // When no valid value was found for any field, the filter is left untouched.
                if(vehicles.Count != 0 || speed.Count != 0 || occupancy.Count != 0)
                {
                    TrafficFilter tm = ms.Filters[GenericMeasure.Types.Traffic] as TrafficFilter;
                    // Each sub-filter receives its own list only when it exists and the list is
                    // non-empty; the count passed equals the array length.
                    if (tm.HasVehiclesFilter && vehicles.Count > 0)
                    {
                        tm.VehiclesFilter.SetFuturePredictions(vehicles.Count, vehicles.ToArray());
                    }
                    if (tm.HasSpeedFilter && speed.Count > 0)
                    {
                        tm.SpeedFilter.SetFuturePredictions(speed.Count, speed.ToArray());
                    }
                    if (tm.HasOccupancyFilter && occupancy.Count > 0)
                    {
                        tm.OccupancyFilter.SetFuturePredictions(occupancy.Count, occupancy.ToArray());
                    }
                }
            }
        }
        //---------------------------------------------------------------------------------
        //                                     Exports
        //---------------------------------------------------------------------------------

        public override int ExportProfile(DateTime timeUpper, int dayTypeId)
        {
            // N counts the stations whose profile row was written successfully and is the return
            // value.
            int N = 0;
            OmniaDatabaseLink odb = new OmniaDatabaseLink();
            // Writes each station's new profile as an upsert: a SELECT checks whether a row exists
            // for the station, day type and step, then either UPDATE or INSERT runs. The row's
            // Timestamp is set to timeUpper in both cases.
            odb.CommandType = CommandType.Text;

            //exists record
            string command1 = " SELECT TOP 1 M.MeasurementStationID "
                            + " FROM TM_StationProfiles M "
                            + " WHERE M.MeasurementStationID = @id "
                            + " AND DayTypeID = " + dayTypeId
                            + " AND step_code = @stepCode";
            //insert
            string command2 = " INSERT INTO TM_StationProfiles(MeasurementStationID, Timestamp, DayTypeID, step_code, Vehicles, Speed, Occupancy, nDays) "
                            + " VALUES (@id, " + OmniaDatabase.TimeToSQL(timeUpper) + ", "
                            + dayTypeId + ", @stepCode, @vehicles, @speed, @occupancy, @nDays)";
            //update
            string command3 = " UPDATE TM_StationProfiles SET "
                            + " Vehicles = @vehicles, "
                            + " Speed = @speed, "
                            + " Occupancy = @occupancy, "
                            + " nDays = @nDays, "
                            + " Timestamp = " + OmniaDatabase.TimeToSQL(timeUpper) 
                            + " WHERE MeasurementStationID = @id "
                            + " AND DayTypeID = " + dayTypeId
                            + " AND step_code = @stepCode";

            // Stations without a Traffic filter, or whose filter reports no HasFilter, write
            // nothing and do not count toward N.
            foreach (MeasurementStation ms in Values)
            {
                if (!ms.Filters.ContainsKey(GenericMeasure.Types.Traffic))
                    continue;
                TrafficFilter tf = ms.Filters[GenericMeasure.Types.Traffic] as TrafficFilter;
                if (!tf.HasFilter)
                    continue;
                //step_code at new profile timeUpper
                int step_code = Convert.ToInt32(timeUpper.AddMinutes(-1 * ms.TimeResolution).TimeOfDay.TotalMinutes);
                // step_code uses the same formula as ImportOldProfiles, so a profile written for
                // timeUpper 08:15 at 15 minutes lands on step 480, the row that ImportOldProfiles
                // reads for that step.
                odb.AddParameter("@id", ms.Id, ParameterDirection.Input);
                odb.AddParameter("@stepCode", step_code, ParameterDirection.Input);
                
                //verifies if record already exists, inset or update
                bool exists = false;
                // exists decides between UPDATE and INSERT below.
                using (DataTable dt = odb.ExecuteQuery(command1))
                {
                    exists = dt.Rows.Count > 0;
                }

                // A missing sub-filter yields NaN, which is written as NULL below.
                float vehicles = tf.HasVehiclesFilter ? tf.VehiclesFilter.NewProfile : float.NaN;
                float speed = tf.HasSpeedFilter ? tf.SpeedFilter.NewProfile : float.NaN;
                float occupancy = tf.HasOccupancyFilter ? tf.OccupancyFilter.NewProfile : float.NaN;
                //parameters common to update and insert
                odb.AddParameter("@id", ms.Id, ParameterDirection.Input);
                // Parameters are set again after the SELECT so the write query gets them.
                odb.AddParameter("@stepCode", step_code, ParameterDirection.Input);
                // The filter's NumberOfDays is stored as nDays, which ImportOldProfiles reads back
                // into NumberOfDays.
                odb.AddParameter("@nDays", tf.NumberOfDays, ParameterDirection.Input);
                // NaN or negative values are stored as a typed Real NULL; ImportOldProfiles turns
                // NULL back into NaN.
                if (Double.IsNaN(vehicles) || vehicles < 0)
                    odb.AddParameter("@vehicles", null, SqlDbType.Real);
                else
                    odb.AddParameter("@vehicles", vehicles, ParameterDirection.Input);
                if (Double.IsNaN(speed) || speed < 0)
                    odb.AddParameter("@speed", null, SqlDbType.Real);
                else
                    odb.AddParameter("@speed", speed, ParameterDirection.Input);
                if (Double.IsNaN(occupancy) || occupancy < 0)
                    odb.AddParameter("@occupancy", null, SqlDbType.Real);
                else
                    odb.AddParameter("@occupancy", occupancy, ParameterDirection.Input);
                bool res = false;
                if (exists)
                    res = odb.ExecuteNonQuery(command3, true);
                else
                    res = odb.ExecuteNonQuery(command2, true);
                // ExecuteNonQuery reports success as a bool; only successful writes are counted.
                if(res)
                    N++;
            }
            return N;
        }
        /// <summary>
        /// For each Traffic sub-filter, writes the PredictionList to TM_StationProfilePredictions
        /// with slot k at timeUpper + TimeResolution * (k + 1). Existing rows in (timeUpper,
        /// timeFuture] are counted first; that many slots are updated and the rest inserted. Only
        /// slot 0 carries Alpha, Beta and P, so ImportPrevisions, which needs Alpha, reloads just
        /// those coefficients. The vehicles, speed and occupancy blocks repeat the same steps with
        /// their own filter and ProfileId.
        /// </summary>
        public override void ExportPrevisions(DateTime timeUpper)
        {//at this moment prevision coefficients were already updated
            OmniaDatabaseLink odb = new OmniaDatabaseLink();
            odb.CommandType = CommandType.Text;

            //verifies previously computed future previsions
            string command1 = " SELECT M.MeasurementStationID, M.Timestamp "
                            + " FROM TM_StationProfilePredictions M "
                            + " WHERE M.MeasurementStationID = @id "
                            + " AND Timestamp > " + OmniaDatabase.TimeToSQL(timeUpper)
                            + " AND Timestamp <= @timeFuture "
                            + " AND ProfileId = @profileId";

            //insert a new prevision
            string command2 = " INSERT INTO TM_StationProfilePredictions(MeasurementStationID, Timestamp, Measure, Alpha, Beta, P11, P22, P12, P21, ProfileId) "
                            + " VALUES ( @id, @timePrevision, @measure, @alpha, @beta, @P11, @P22, @P12, @P21, @profileId)";

            //update an old prevision
            string command3 = " UPDATE TM_StationProfilePredictions SET "
                            + " Measure = @measure, "
                            + " Alpha = @alpha, "
                            + " Beta = @beta, "
                            + " P11 = @P11, "
                            + " P22 = @P22, "
                            + " P12 = @P12, "
                            + " P21 = @P21"
                            + " WHERE "
                            + " MeasurementStationID = @id "
                            + " AND Timestamp = @timePrevision"
                            + " AND ProfileId = @profileId";

            // Stations without a Traffic filter, or whose filter reports no HasFilter, write
            // nothing.
            foreach (MeasurementStation ms in Values)
            {
                if (!ms.Filters.ContainsKey(GenericMeasure.Types.Traffic))
                    continue;
                TrafficFilter tm = ms.Filters[GenericMeasure.Types.Traffic] as TrafficFilter;

                if (!tm.HasFilter)
                    continue;

                // Counting window end: with timeUpper 08:00, a 15-minute resolution and 4 future
                // steps, existing rows in (08:00, 09:00] are counted.
                DateTime timeFuture = timeUpper.AddMinutes(KalmanFilter.NumFuturePrevisions * ms.TimeResolution); //max old previsions time

                // Vehicles block: count the stored rows, update that many slots, then insert the
                // rest.
                if(tm.HasVehiclesFilter)
                {//verifies previously computed future previsions
                    odb.AddParameter("@id", ms.Id, ParameterDirection.Input);
                    odb.AddParameter("@timeFuture", timeFuture, ParameterDirection.Input);
                    // ProfileId is stored as the integer value of ParameterTypes, which
                    // ImportPrevisions casts back.
                    odb.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Vehicles);
                    int previsionsSaved = 0;//to verify if the new previsions are new or to update old previsions
                    using (DataTable dt = odb.ExecuteQuery(command1))
                    {
                        // The number of rows already stored decides how many slots are updated
                        // instead of inserted.
                        previsionsSaved = dt.Rows.Count;
                    }

                    int step = 0;
                    //treats previsions as a buffer, starting with measures and adding future previsionss
                    if (tm.VehiclesFilter.PredictionList != null && tm.VehiclesFilter.PredictionList.Count > 0)
                    {//there are real predictions
                        // previsions refers to the filter's own list; it is only read here.
                        List<float> previsions = tm.VehiclesFilter.PredictionList;
                        //first adds old measures, at most previsonsSaved measures
                        while (step < previsionsSaved)//existing predictions count
                        {
                            // Stops once the list is exhausted, even if more rows were stored than
                            // there are predictions.
                            if (step >= previsions.Count)//no more previsions
                                break;
                            //in the past the prevision time is the measure time
                            DateTime timePrevision = timeUpper.AddMinutes(ms.TimeResolution * (step + 1));
                            odb.AddParameter("@id", ms.Id, ParameterDirection.Input);
                            odb.AddParameter("@timePrevision", timePrevision, ParameterDirection.Input);
                            odb.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Vehicles);
                            odb.AddParameter("@measure", previsions[step], ParameterDirection.Input);
                            // Only the first slot gets the filter coefficients; later slots store
                            // NULL in every coefficient column.
                            if (step == 0)
                            {
                                odb.AddParameter("@alpha", tm.VehiclesFilter.Alpha);
                                odb.AddParameter("@beta", tm.VehiclesFilter.Beta);
                                odb.AddParameter("@P11", tm.VehiclesFilter.P[0, 0]);
                                odb.AddParameter("@P22", tm.VehiclesFilter.P[1, 1]);
                                odb.AddParameter("@P12", tm.VehiclesFilter.P[0, 1]);
                                odb.AddParameter("@P21", tm.VehiclesFilter.P[1, 0]);
                            }
                            else
                            {
                                odb.AddParameter("@alpha", null, SqlDbType.Real);
                                odb.AddParameter("@beta", null, SqlDbType.Real);
                                odb.AddParameter("@P11", null, SqlDbType.Real);
                                odb.AddParameter("@P22", null, SqlDbType.Real);
                                odb.AddParameter("@P12", null, SqlDbType.Real);
                                odb.AddParameter("@P21", null, SqlDbType.Real);
                            }
                            // The UPDATE matches on station, exact timestamp and ProfileId, so a
                            // stored row at a different timestamp in the window is counted but not
                            // changed.
                            odb.ExecuteNonQuery(command3, true);
                            step++;
                            if (step >= previsions.Count)//no more previsions
                                break;
                        }
                        //adds future previsions
                        while (step < previsions.Count)
                        {
                            // Remaining slots are inserted: with 2 rows stored and 5 predictions,
                            // slots 0 and 1 are updated and slots 2 to 4 are inserted.
                            DateTime timePrevision = timeUpper.AddMinutes(ms.TimeResolution * (step + 1));
                            odb.AddParameter("@id", ms.Id, ParameterDirection.Input);
                            odb.AddParameter("@timePrevision", timePrevision, ParameterDirection.Input);
                            odb.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Vehicles);
                            odb.AddParameter("@measure", previsions[step], ParameterDirection.Input);
                            // Step 0 reaches this loop only when no rows were stored, so the first
                            // inserted row then carries the coefficients.
                            if (step == 0)
                            {
                                odb.AddParameter("@alpha", tm.VehiclesFilter.Alpha);
                                odb.AddParameter("@beta", tm.VehiclesFilter.Beta);
                                odb.AddParameter("@P11", tm.VehiclesFilter.P[0, 0]);
                                odb.AddParameter("@P22", tm.VehiclesFilter.P[1, 1]);
                                odb.AddParameter("@P12", tm.VehiclesFilter.P[0, 1]);
                                odb.AddParameter("@P21", tm.VehiclesFilter.P[1, 0]);
                            }
                            else
                            {
                                odb.AddParameter("@alpha", null, SqlDbType.Real);
                                odb.AddParameter("@beta", null, SqlDbType.Real);
                                odb.AddParameter("@P11", null, SqlDbType.Real);
                                odb.AddParameter("@P22", null, SqlDbType.Real);
                                odb.AddParameter("@P12", null, SqlDbType.Real);
                                odb.AddParameter("@P21", null, SqlDbType.Real);
                            }
                            odb.ExecuteNonQuery(command2, true);
                            step++;
                        }
                    }
                    else
                    {//all measures are NaN, filter only contains old profile (no prediction)
                        // Without predictions, a single row at timeUpper plus one resolution step
                        // keeps the coefficients with a NULL measure, so ImportPrevisions can
                        // still reload them.
                        DateTime timePrevision = timeUpper.AddMinutes(ms.TimeResolution);
                        odb.AddParameter("@id", ms.Id, ParameterDirection.Input);
                        odb.AddParameter("@timePrevision", timePrevision, ParameterDirection.Input);
                        odb.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Vehicles);
                        odb.AddParameter("@measure", null, SqlDbType.Real);
                        odb.AddParameter("@alpha", tm.VehiclesFilter.Alpha);
                        odb.AddParameter("@beta", tm.VehiclesFilter.Beta);
                        odb.AddParameter("@P11", tm.VehiclesFilter.P[0, 0]);
                        odb.AddParameter("@P22", tm.VehiclesFilter.P[1, 1]);
                        odb.AddParameter("@P12", tm.VehiclesFilter.P[0, 1]);
                        odb.AddParameter("@P21", tm.VehiclesFilter.P[1, 0]);
                        // With no stored rows in the window the row is inserted; otherwise the
                        // UPDATE targets the row at that exact timestamp.
                        if (previsionsSaved == 0)
                            odb.ExecuteNonQuery(command2, true);
                        else
                            odb.ExecuteNonQuery(command3, true);
                    }
                }

                // Speed block: same steps as the vehicles block, using SpeedFilter and the Speed
                // ProfileId.
                if (tm.HasSpeedFilter)
                {//verifies previously computed future previsions
                    odb.AddParameter("@id", ms.Id, ParameterDirection.Input);
                    odb.AddParameter("@timeFuture", timeFuture, ParameterDirection.Input);
                    odb.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Speed);
                    int previsionsSaved = 0;//to verify if the new previsions are new or to update old previsions
                    using (DataTable dt = odb.ExecuteQuery(command1))
                    {
                        // The count is taken only over Speed rows because @profileId was set to
                        // Speed before the query.
                        previsionsSaved = dt.Rows.Count;
                    }

                    int step = 0;
                    //treats previsions as a buffer, starting with measures and adding future previsionss
                    if (tm.SpeedFilter.PredictionList != null && tm.SpeedFilter.PredictionList.Count > 0)
                    {//there are real predictions
                        List<float> previsions = tm.SpeedFilter.PredictionList;
                        //first adds old measures, at most previsonsSaved measures
                        while (step < previsionsSaved)//existing predictions count
                        {
                            if (step >= previsions.Count)//no more previsions
                                break;
                            //in the past the prevision time is the measure time
                            DateTime timePrevision = timeUpper.AddMinutes(ms.TimeResolution * (step + 1));
                            odb.AddParameter("@id", ms.Id, ParameterDirection.Input);
                            odb.AddParameter("@timePrevision", timePrevision, ParameterDirection.Input);
                            odb.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Speed);
                            odb.AddParameter("@measure", previsions[step], ParameterDirection.Input);
                            if (step == 0)
                            {
                                odb.AddParameter("@alpha", tm.SpeedFilter.Alpha);
                                odb.AddParameter("@beta", tm.SpeedFilter.Beta);
                                odb.AddParameter("@P11", tm.SpeedFilter.P[0, 0]);
                                odb.AddParameter("@P22", tm.SpeedFilter.P[1, 1]);
                                odb.AddParameter("@P12", tm.SpeedFilter.P[0, 1]);
                                odb.AddParameter("@P21", tm.SpeedFilter.P[1, 0]);
                            }
                            else
                            {
                                odb.AddParameter("@alpha", null, SqlDbType.Real);
                                odb.AddParameter("@beta", null, SqlDbType.Real);
                                odb.AddParameter("@P11", null, SqlDbType.Real);
                                odb.AddParameter("@P22", null, SqlDbType.Real);
                                odb.AddParameter("@P12", null, SqlDbType.Real);
                                odb.AddParameter("@P21", null, SqlDbType.Real);
                            }
                            // Existing Speed slots are updated in place, coefficients only on slot
                            // 0.
                            odb.ExecuteNonQuery(command3, true);
                            step++;
                            if (step >= previsions.Count)//no more previsions
                                break;
                        }
                        //adds future previsions
                        while (step < previsions.Count)
                        {
                            DateTime timePrevision = timeUpper.AddMinutes(ms.TimeResolution * (step + 1));
                            odb.AddParameter("@id", ms.Id, ParameterDirection.Input);
                            odb.AddParameter("@timePrevision", timePrevision, ParameterDirection.Input);
                            odb.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Speed);
                            odb.AddParameter("@measure", previsions[step], ParameterDirection.Input);
                            if (step == 0)
                            {
                                odb.AddParameter("@alpha", tm.SpeedFilter.Alpha);
                                odb.AddParameter("@beta", tm.SpeedFilter.Beta);
                                odb.AddParameter("@P11", tm.SpeedFilter.P[0, 0]);
                                odb.AddParameter("@P22", tm.SpeedFilter.P[1, 1]);
                                odb.AddParameter("@P12", tm.SpeedFilter.P[0, 1]);
                                odb.AddParameter("@P21", tm.SpeedFilter.P[1, 0]);
                            }
                            else
                            {
                                odb.AddParameter("@alpha", null, SqlDbType.Real);
                                odb.AddParameter("@beta", null, SqlDbType.Real);
                                odb.AddParameter("@P11", null, SqlDbType.Real);
                                odb.AddParameter("@P22", null, SqlDbType.Real);
                                odb.AddParameter("@P12", null, SqlDbType.Real);
                                odb.AddParameter("@P21", null, SqlDbType.Real);
                            }
                            // Remaining Speed slots are inserted.
                            odb.ExecuteNonQuery(command2, true);
                            step++;
                        }
                    }
                    else
                    {//all measures are NaN, filter only contains old profile (no prediction)
                        // Without speed predictions, only the coefficients are kept, in a single
                        // row one step after timeUpper.
                        DateTime timePrevision = timeUpper.AddMinutes(ms.TimeResolution);
                        odb.AddParameter("@id", ms.Id, ParameterDirection.Input);
                        odb.AddParameter("@timePrevision", timePrevision, ParameterDirection.Input);
                        odb.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Speed);
                        odb.AddParameter("@measure", null, SqlDbType.Real);
                        odb.AddParameter("@alpha", tm.SpeedFilter.Alpha);
                        odb.AddParameter("@beta", tm.SpeedFilter.Beta);
                        odb.AddParameter("@P11", tm.SpeedFilter.P[0, 0]);
                        odb.AddParameter("@P22", tm.SpeedFilter.P[1, 1]);
                        odb.AddParameter("@P12", tm.SpeedFilter.P[0, 1]);
                        odb.AddParameter("@P21", tm.SpeedFilter.P[1, 0]);
                        if (previsionsSaved == 0)
                            odb.ExecuteNonQuery(command2, true);
                        else
                            odb.ExecuteNonQuery(command3, true);
                    }
                }

                // Occupancy block: same steps again, using OccupancyFilter and the Occupancy
                // ProfileId.
                if (tm.HasOccupancyFilter)
                {//verifies previously computed future previsions
                    odb.AddParameter("@id", ms.Id, ParameterDirection.Input);
                    odb.AddParameter("@timeFuture", timeFuture, ParameterDirection.Input);
                    odb.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Occupancy);
                    int previsionsSaved = 0;//to verify if the new previsions are new or to update old previsions
                    using (DataTable dt = odb.ExecuteQuery(command1))
                    {
                        // Counts only Occupancy rows in the window, because @profileId was set to
                        // Occupancy.
                        previsionsSaved = dt.Rows.Count;
                    }

                    int step = 0;
                    //treats previsions as a buffer, starting with measures and adding future previsionss
                    if (tm.OccupancyFilter.PredictionList != null && tm.OccupancyFilter.PredictionList.Count > 0)
                    {//there are real predictions
                        List<float> previsions = tm.OccupancyFilter.PredictionList;
                        //first adds old measures, at most previsonsSaved measures
                        while (step < previsionsSaved)//existing predictions count
                        {
                            if (step >= previsions.Count)//no more previsions
                                break;
                            //in the past the prevision time is the measure time
                            DateTime timePrevision = timeUpper.AddMinutes(ms.TimeResolution * (step + 1));
                            odb.AddParameter("@id", ms.Id, ParameterDirection.Input);
                            odb.AddParameter("@timePrevision", timePrevision, ParameterDirection.Input);
                            odb.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Occupancy);
                            odb.AddParameter("@measure", previsions[step], ParameterDirection.Input);
                            if (step == 0)
                            {
                                odb.AddParameter("@alpha", tm.OccupancyFilter.Alpha);
                                odb.AddParameter("@beta", tm.OccupancyFilter.Beta);
                                odb.AddParameter("@P11", tm.OccupancyFilter.P[0, 0]);
                                odb.AddParameter("@P22", tm.OccupancyFilter.P[1, 1]);
                                odb.AddParameter("@P12", tm.OccupancyFilter.P[0, 1]);
                                odb.AddParameter("@P21", tm.OccupancyFilter.P[1, 0]);
                            }
                            else
                            {
                                odb.AddParameter("@alpha", null, SqlDbType.Real);
                                odb.AddParameter("@beta", null, SqlDbType.Real);
                                odb.AddParameter("@P11", null, SqlDbType.Real);
                                odb.AddParameter("@P22", null, SqlDbType.Real);
                                odb.AddParameter("@P12", null, SqlDbType.Real);
                                odb.AddParameter("@P21", null, SqlDbType.Real);
                            }
                            // Existing Occupancy slots are updated in place, coefficients only on
                            // slot 0.
                            odb.ExecuteNonQuery(command3, true);
                            step++;
                            if (step >= previsions.Count)//no more previsions
                                break;
                        }
                        //adds future previsions
                        while (step < previsions.Count)
                        {
                            DateTime timePrevision = timeUpper.AddMinutes(ms.TimeResolution * (step + 1));
                            odb.AddParameter("@id", ms.Id, ParameterDirection.Input);
                            odb.AddParameter("@timePrevision", timePrevision, ParameterDirection.Input);
                            odb.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Occupancy);
                            odb.AddParameter("@measure", previsions[step], ParameterDirection.Input);
                            if (step == 0)
                            {
                                odb.AddParameter("@alpha", tm.OccupancyFilter.Alpha);
                                odb.AddParameter("@beta", tm.OccupancyFilter.Beta);
                                odb.AddParameter("@P11", tm.OccupancyFilter.P[0, 0]);
                                odb.AddParameter("@P22", tm.OccupancyFilter.P[1, 1]);
                                odb.AddParameter("@P12", tm.OccupancyFilter.P[0, 1]);
                                odb.AddParameter("@P21", tm.OccupancyFilter.P[1, 0]);
                            }
                            else
                            {
                                odb.AddParameter("@alpha", null, SqlDbType.Real);
                                odb.AddParameter("@beta", null, SqlDbType.Real);
                                odb.AddParameter("@P11", null, SqlDbType.Real);
                                odb.AddParameter("@P22", null, SqlDbType.Real);
                                odb.AddParameter("@P12", null, SqlDbType.Real);
                                odb.AddParameter("@P21", null, SqlDbType.Real);
                            }
                            // Remaining Occupancy slots are inserted after the updated ones.
                            odb.ExecuteNonQuery(command2, true);
                            step++;
                        }
                    }
                    else
                    {//all measures are NaN, filter only contains old profile (no prediction)
                        DateTime timePrevision = timeUpper.AddMinutes(ms.TimeResolution);
                        odb.AddParameter("@id", ms.Id, ParameterDirection.Input);
                        odb.AddParameter("@timePrevision", timePrevision, ParameterDirection.Input);
                        odb.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Occupancy);
                        odb.AddParameter("@measure", null, SqlDbType.Real);
                        odb.AddParameter("@alpha", tm.OccupancyFilter.Alpha);
                        odb.AddParameter("@beta", tm.OccupancyFilter.Beta);
                        odb.AddParameter("@P11", tm.OccupancyFilter.P[0, 0]);
                        odb.AddParameter("@P22", tm.OccupancyFilter.P[1, 1]);
                        odb.AddParameter("@P12", tm.OccupancyFilter.P[0, 1]);
                        odb.AddParameter("@P21", tm.OccupancyFilter.P[1, 0]);
                        // Insert or update of the single coefficient row, chosen by whether any
                        // Occupancy rows were found in the window.
                        if (previsionsSaved == 0)
                            odb.ExecuteNonQuery(command2, true);
                        else
                            odb.ExecuteNonQuery(command3, true);
                    }
                }
            }
        }
    }
}
