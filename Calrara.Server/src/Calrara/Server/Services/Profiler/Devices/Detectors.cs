/*
 * Loads traffic detectors and their data from the database into this keyed collection, and writes
 * the profiler's results back. ImportDevices fills the collection with Detector objects keyed by
 * id. Every other method either checks an id against the collection or iterates its values, so it
 * reads or writes nothing for detectors that were never imported. The import methods attach raw
 * measures, saved filter state, day-type profile inputs and future profile values to each device's
 * traffic entries. The export methods update or insert profile and prediction rows, using the same
 * step code and timestamp formulas the imports use to find them again on later runs.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;

using Calrara.Server.Services.Performance;
using Calrara.Server.Services.Profiler.Filters;
using Calrara.Server.Services.Profiler.Measures;
using Calrara.Server.Services.Profiler.Profiles;
using Calrara.Server.Database;

namespace Calrara.Server.Services.Profiler.Devices
{
    /// <summary>
    /// The detector collection. It imports detectors, traffic measures, stored filter state and
    /// day-type profiles, and writes updated profiles and per-step predictions back.
    /// </summary>
    internal class Detectors : GenericDevices
    {
        /// <summary>
        /// The static constructor runs before the first instance is created. The traffic type is
        /// therefore registered before ImportDevices can build any Detector.
        /// </summary>
        static Detectors()
        {
            // Registered once per type, so every detector collection handles traffic measures.
            MeasuresSupported.Add(GenericMeasure.Types.Traffic);
        }

        /// <summary>
        /// Builds the collection from every detector that has a parameter row. The join in the
        /// WHERE clause drops detectors with no TM_DetectorParameters row. Ids already in the
        /// collection are left untouched, so a repeated call only adds newly seen detectors and
        /// never changes the resolution of existing ones. profilerInterval, in minutes, is the
        /// lowest resolution a detector may get. No parameters are bound on the link, because the
        /// query has no variable parts.
        /// </summary>
        public override void ImportDevices(int profilerInterval)
        {
            OmniaDatabaseLink link = new OmniaDatabaseLink();
            link.CommandType = CommandType.Text;

            string query = " SELECT D.DetectorId, P.TimeResolution"
                         + " FROM Detectors D, TM_DetectorParameters P"
                         + " WHERE D.DetectorId = P.DetectorId";

            // The table lives only for this block. Each Detector keeps just the two converted
            // integers taken from its row.
            using (DataTable dbTable = link.ExecuteQuery(query))
            {
                // When ExecuteQuery returns null, the collection stays as it was and no exception
                // is raised here.
                if (dbTable != null)
                {
                    for (int i = 0; i < dbTable.Rows.Count; i++)
                    {
                        // Convert.ToInt32 throws on a DBNull id or resolution, which ends the
                        // import at that row. Detectors added before that row stay in the
                        // collection.
                        int id = Convert.ToInt32(dbTable.Rows[i][0]);
                        // The stored resolution is divided by 60, so it is treated as seconds and
                        // converted to whole minutes by integer division; 300 gives 5 and 90 gives
                        // 1.
                        int timeResolution = Convert.ToInt32(dbTable.Rows[i][1]) / 60;
                        // A duplicate id in the result, such as a detector with two parameter
                        // rows, keeps the first row's resolution, and later rows are ignored. With
                        // profilerInterval 15, a stored 300 becomes 5 and is raised to 15, while
                        // 1800 becomes 30 and stays 30.
                        if (!ContainsKey(id))
                        {
                            // NOTA: O resolution minimo dos Detectores é igual ao perfilador
                            timeResolution = (timeResolution < profilerInterval ? profilerInterval : timeResolution);
                            // The device is added to the collection before Initialize runs, so
                            // initialisation can already find it through this collection.
                            Detector device = new Detector(id, timeResolution, this);
                            Add(id, device);
                            device.Initialize();
                        }
                    }
                }
            }
        }//end

        /// <summary>
        /// Appends raw traffic measures from the half-open window (timeLower, timeUpper] to each
        /// imported detector's TrafficMeasures. A row stamped exactly at timeLower belongs to the
        /// previous window, so calls with adjacent windows never read the same row twice. Nothing
        /// here clears the measures already in the collection, so repeated calls over the same
        /// window add the rows again.
        /// </summary>
        public override void ImportMeasures(DateTime timeLower, DateTime timeUpper)
        {
            // Measures..............................................................

            OmniaDatabaseLink linkMeasure = new OmniaDatabaseLink();
            linkMeasure.CommandType = System.Data.CommandType.Text;

            // Both time bounds are built into the SQL text by OmniaDatabase.TimeToSQL rather than
            // bound as parameters. The query therefore needs no AddParameter calls.
            string queryMeasure = " SELECT M.DetectorId, M.Timestamp, M.Vehicles, M.Speed, M.Occupancy "
                                + " FROM TM_DetectorMeasures M "
                                + " WHERE  M.Timestamp <= " + OmniaDatabase.TimeToSQL(timeUpper)
                                + " AND M.Timestamp > " + OmniaDatabase.TimeToSQL(timeLower)
                                + " ORDER BY M.DetectorId, M.Timestamp";

            using (DataTable dbTableMeasure = linkMeasure.ExecuteQuery(queryMeasure))
            {
                if (dbTableMeasure != null)
                {
                    // Rows are processed one by one in the order returned. A row for an unknown
                    // detector, or for one without a traffic entry, is skipped without affecting
                    // the rows after it.
                    for (int i = 0; i < dbTableMeasure.Rows.Count; i++)
                    {
                        DataRow row = dbTableMeasure.Rows[i];
                        int id = Convert.ToInt32(row[0]);
                        // Convert.ToDateTime throws on a DBNull timestamp, so every measure row
                        // needs a time.
                        DateTime time = Convert.ToDateTime(row[1]);
                        // Measures for detectors that were not imported are ignored. The ORDER BY
                        // keeps each detector's measures in time order.
                        if (ContainsKey(id))
                        {
                            // ImportDevices in this class adds only Detector instances, so the as
                            // cast finds the Detector created there.
                            Detector device = (this[id] as Detector);
                            // A detector whose Measures has no Traffic entry ignores all its rows
                            // silently.
                            if (device.Measures.ContainsKey(GenericMeasure.Types.Traffic))
                            {
                                TrafficMeasures measures = (device.Measures[GenericMeasure.Types.Traffic] as TrafficMeasures);

                                // A NULL column becomes NaN, which the checks below and later
                                // consumers treat as a missing value rather than zero.
                                float vehicles = row.IsNull(2) ? float.NaN : Convert.ToSingle(row[2]);
                                float speed = row.IsNull(3) ? float.NaN : Convert.ToSingle(row[3]);
                                float occupancy = row.IsNull(4) ? float.NaN : Convert.ToSingle(row[4]);
                                // Rows where all three values are NULL are dropped. A row with
                                // only negative values passes, because negatives are turned into
                                // NaN afterwards.
                                if (!float.IsNaN(vehicles) || !float.IsNaN(speed) || !float.IsNaN(occupancy))
                                {
                                    // Each accepted row gets its own TrafficMeasure stamped with
                                    // the row's time. The three values are assigned after
                                    // construction.
                                    TrafficMeasure measure = new TrafficMeasure(time);
                                    // Vehicle counts are normalised to vehicles per hour for the
                                    // detector's interval: 25 vehicles in a 5-minute interval give
                                    // 25 * 60 / 5 = 300. A negative raw value becomes NaN instead
                                    // of being scaled.
                                    measure.Vehicles = (vehicles < 0 ? float.NaN : (vehicles * 60.0f) / Convert.ToSingle(device.TimeResolution));
                                    // Speed and occupancy keep their stored units. Only negative
                                    // values are blanked, and no rescaling by interval is applied
                                    // to them.
                                    measure.Speed = (speed < 0 ? float.NaN : speed);
                                    measure.Occupancy = (occupancy < 0 ? float.NaN : occupancy);

                                    // This test reads the same raw values as the outer one, so
                                    // every row that reaches it is added. That includes a row
                                    // whose three fields all became NaN after negatives were
                                    // cleared.
                                    if (!float.IsNaN(vehicles) || !float.IsNaN(speed) || !float.IsNaN(occupancy))
                                    {
                                        // Within one call, additions follow the query's ORDER BY,
                                        // so a detector's entries grow in timestamp order after
                                        // whatever the collection already held.
                                        measures.Add(measure);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }//end

        /// <summary>
        /// Restores saved filter state for each imported detector from rows that ExportPrevisions
        /// wrote on an earlier run, limited to the window (timeLower, timeUpper]. Each row fills
        /// the variable named by its ProfileId with a new PrevisionParameters holding alpha, beta
        /// and the 2x2 covariance. The first-time flags are then recomputed from which variables
        /// now hold parameters.
        /// </summary>
        public override void ImportPrevisions(DateTime timeLower, DateTime timeUpper)
        {
            OmniaDatabaseLink linkProfile = new OmniaDatabaseLink();
            linkProfile.CommandType = System.Data.CommandType.Text;

            string queryProfile = " SELECT M.DetectorID, M.ProfileId, M.Measure, "
                                + " M.Alpha, M.Beta, M.P11, M.P22, M.P12, M.P21 "
                                + " FROM TM_DetectorProfilePredictions M "
                                + " WHERE Alpha IS NOT NULL "
                                + " AND M.Timestamp <= " + OmniaDatabase.TimeToSQL(timeUpper)
                                + " AND M.Timestamp > " + OmniaDatabase.TimeToSQL(timeLower)
                                + " ORDER BY M.DetectorID, M.Timestamp";

            using (DataTable dbTableProfile = linkProfile.ExecuteQuery(queryProfile))
            {
                // The result table is used without a null check, unlike ImportDevices and
                // ImportMeasures.
                for (int i = 0; i < dbTableProfile.Rows.Count; i++)
                {
                    // Rows for detector ids missing from the collection are skipped.
                    // Convert.ToInt32 still throws if the id column is NULL.
                    int id = Convert.ToInt32(dbTableProfile.Rows[i][0]);
                    if (ContainsKey(id))
                    {
                        Detector device = (this[id] as Detector);
                        // A detector without a Traffic entry in Previsions ignores its rows.
                        if (device.Previsions.ContainsKey(GenericMeasure.Types.Traffic))
                        {
                            TrafficPrevision prevision = (device.Previsions[GenericMeasure.Types.Traffic] as TrafficPrevision);
                            // The ProfileId column maps to ParameterTypes. ExportPrevisions writes
                            // 1, 2 and 3 for vehicles, speed and occupancy, so the enum values
                            // have to keep those numbers.
                            ProfilerParameters.ParameterTypes parameter = (ProfilerParameters.ParameterTypes)Convert.ToInt32(dbTableProfile.Rows[i][1]);
                            // Column 2 (Measure) is skipped. Only the filter state (alpha, beta,
                            // covariance) is restored. The query keeps only rows with Alpha set,
                            // and ExportPrevisions sets alpha only on the first step.
                            float prediction = Convert.ToSingle(dbTableProfile.Rows[i][3]);
                            // Convert.ToSingle throws on NULL, so Beta and all four P columns need
                            // values whenever Alpha has one. ExportPrevisions writes all six
                            // together on the same row.
                            float trend = Convert.ToSingle(dbTableProfile.Rows[i][4]);
                            // The four values are gathered into a local matrix first, so each
                            // switch case copies the same elements into its own
                            // PrevisionParameters.
                            float[,] deviation = new float[2, 2];
                            // P11/P22 are the diagonal and P12/P21 the off-diagonal terms. The
                            // column order is 11, 22, 12, 21, not row-major.
                            deviation[0, 0] = Convert.ToSingle(dbTableProfile.Rows[i][5]);
                            deviation[1, 1] = Convert.ToSingle(dbTableProfile.Rows[i][6]);
                            deviation[0, 1] = Convert.ToSingle(dbTableProfile.Rows[i][7]);
                            deviation[1, 0] = Convert.ToSingle(dbTableProfile.Rows[i][8]);

                            // The rows are ordered by timestamp, so when several rows for one
                            // variable fall in the window, the latest one overwrites the earlier
                            // ones.
                            switch (parameter)
                            {
                                // Each case replaces the variable's parameters with a new object,
                                // discarding any set by an earlier row in this call. A ProfileId
                                // outside the three handled values matches no case, so that row
                                // leaves all parameters as they were and only the flag update
                                // below runs.
                                case ProfilerParameters.ParameterTypes.Vehicles:
                                    prevision.VehiclesPrevision = new PrevisionParameters();
                                    prevision.VehiclesPrevision.Alpha = prediction;
                                    prevision.VehiclesPrevision.Beta = trend;
                                    prevision.VehiclesPrevision.Deviation[0, 0] = deviation[0, 0];
                                    prevision.VehiclesPrevision.Deviation[1, 0] = deviation[1, 0];
                                    prevision.VehiclesPrevision.Deviation[0, 1] = deviation[0, 1];
                                    prevision.VehiclesPrevision.Deviation[1, 1] = deviation[1, 1];
                                    break;

                                // Speed receives the same copy as vehicles, into SpeedPrevision,
                                // with the same element mapping.
                                case ProfilerParameters.ParameterTypes.Speed:
                                    prevision.SpeedPrevision = new PrevisionParameters();
                                    prevision.SpeedPrevision.Alpha = prediction;
                                    prevision.SpeedPrevision.Beta = trend;
                                    prevision.SpeedPrevision.Deviation[0, 0] = deviation[0, 0];
                                    prevision.SpeedPrevision.Deviation[1, 0] = deviation[1, 0];
                                    prevision.SpeedPrevision.Deviation[0, 1] = deviation[0, 1];
                                    prevision.SpeedPrevision.Deviation[1, 1] = deviation[1, 1];
                                    break;

                                // Occupancy receives the same copy into OccupancyPrevision.
                                case ProfilerParameters.ParameterTypes.Occupancy:
                                    prevision.OccupancyPrevision = new PrevisionParameters();
                                    prevision.OccupancyPrevision.Alpha = prediction;
                                    prevision.OccupancyPrevision.Beta = trend;
                                    prevision.OccupancyPrevision.Deviation[0, 0] = deviation[0, 0];
                                    prevision.OccupancyPrevision.Deviation[1, 0] = deviation[1, 0];
                                    prevision.OccupancyPrevision.Deviation[0, 1] = deviation[0, 1];
                                    prevision.OccupancyPrevision.Deviation[1, 1] = deviation[1, 1];
                                    break;
                            }

                            // The first-time flags are set only when some variable has a
                            // prevision. A variable without one is flagged as first time so that
                            // its filter can start fresh while the others continue.
                            if (prevision.HasPrevision)
                            {
                                // The flags are recomputed after every row, so after the last row
                                // they reflect every variable restored so far. For example, with
                                // only a vehicles row, speed and occupancy are marked first time
                                // and vehicles is not.
                                prevision.IsVehiclesFirstTime = !prevision.HasVehiclesPrevision;
                                prevision.IsSpeedFirstTime = !prevision.HasSpeedPrevision;
                                prevision.IsOccupancyFirstTime = !prevision.HasOccupancyPrevision;
                            }
                        }
                    }
                }
            }
        }//end

        /// <summary>
        /// For each detector with traffic data or a restored prevision, gathers the inputs for the
        /// day-type profile of the interval ending at timeUpper. It first reads the stored profile
        /// row for that interval's step code. Unless that row is complete, it then reads the
        /// detector's recent raw measures. Both go into the same TrafficOldProfiles collection,
        /// with the stored row first. The enabled test reads the Measures and Previsions entries,
        /// so the outcome depends on what the earlier import calls put there.
        /// </summary>
        public override void ImportOldProfiles(DateTime timeUpper, int dayTypeId)
        {

            // One link serves both queries for every device. Each parameter is added again right
            // before the query that uses it.
            OmniaDatabaseLink linkOldProfile = new OmniaDatabaseLink();
            linkOldProfile.CommandType = System.Data.CommandType.Text;

            // dayTypeId is written into the SQL as an integer literal, while the step code and
            // detector id are bound parameters set per device.
            string queryOldProfile = " SELECT M.Vehicles, M.Speed, M.Occupancy, M.nDays "
                                   + " FROM TM_DetectorProfiles M "
                                   + " WHERE M.DayTypeID = " + dayTypeId
                                   + " AND M.step_code = @stepCode "
                                   + " AND M.DetectorID = @id ";

            // The upper time bound is fixed for all devices. The lower bound, @timeOldMeasure,
            // depends on each device's resolution and is set inside the loop.
            string queryOldMeasures = " SELECT M.Vehicles, M.Speed, M.Occupancy "
                                    + " FROM TM_DetectorMeasures M "
                                    + " WHERE M.Timestamp <= " + OmniaDatabase.TimeToSQL(timeUpper)
                                    + " AND M.Timestamp > @timeOldMeasure "
                                    + " AND M.DetectorID = @id "
                                    + " ORDER BY Timestamp ";

            // The foreach casts each value to Detector, which holds for the collection
            // ImportDevices builds.
            foreach (Detector device in this.Values)
            {
                if (device.Measures.ContainsKey(GenericMeasure.Types.Traffic) || device.Previsions.ContainsKey(GenericMeasure.Types.Traffic))
                {
                    // Both dictionaries are indexed directly although the guard needs only one of
                    // them to hold the key. A device with only one of the two entries throws
                    // KeyNotFoundException here.
                    bool enabled = device.Measures[GenericMeasure.Types.Traffic].HasProfileMeasure || device.Previsions[GenericMeasure.Types.Traffic].HasPrevision;
                    // A device with neither a profile measure nor a prevision gets no old
                    // profiles, so no queries run for it.
                    if (enabled)
                    {
                        if (device.OldProfiles.ContainsKey(GenericMeasure.Types.Traffic))
                        {
                            TrafficOldProfiles oldProfiles = (device.OldProfiles[GenericMeasure.Types.Traffic] as TrafficOldProfiles);

                            // The step code is the minute of the day at which the last interval
                            // starts. With timeUpper at 08:15 and a 15-minute resolution it is 480
                            // (08:00). ExportProfile uses the same formula, so reads and writes
                            // hit the same row.
                            int step_code = Convert.ToInt32(timeUpper.AddMinutes(-1 * device.TimeResolution).TimeOfDay.TotalMinutes);

                            // @stepCode and @id serve the profile query. @id is added again, with
                            // @timeOldMeasure, before the measures query below.
                            linkOldProfile.AddParameter("@stepCode", step_code, ParameterDirection.Input);
                            linkOldProfile.AddParameter("@id", device.Id, ParameterDirection.Input);

                            using (DataTable dbOldProfileTable = linkOldProfile.ExecuteQuery(queryOldProfile))
                            {
                                // Only the first profile row is used. When no row matches, nothing
                                // is added and any aggregation relies on the old measures alone.
                                if (dbOldProfileTable.Rows.Count > 0)
                                {
                                    // Columns are read by position in the SELECT order: vehicles,
                                    // speed, occupancy, then nDays.
                                    DataRow row = dbOldProfileTable.Rows[0];
                                    float vehicles = row.IsNull(0) ? float.NaN : Convert.ToSingle(row[0]);
                                    float speed = row.IsNull(1) ? float.NaN : Convert.ToSingle(row[1]);
                                    float occupancy = row.IsNull(2) ? float.NaN : Convert.ToSingle(row[2]);
                                    // A NULL day count is read as 0.
                                    int numberOfDays = row.IsNull(3) ? 0 : Convert.ToInt32(row[3]);

                                    TrafficOldProfile newOldProfile = new TrafficOldProfile();
                                    // Profile rows are stored already in per-hour units
                                    // (ExportProfile writes filter output), so unlike the raw
                                    // measures they are not rescaled here.
                                    newOldProfile.VehiclesOldProfile = vehicles < 0 ? float.NaN : vehicles;
                                    newOldProfile.SpeedOldProfile = speed < 0 ? float.NaN : speed;
                                    newOldProfile.OccupancyOldProfile = occupancy < 0 ? float.NaN : occupancy;
                                    // The day count travels with the stored row. It is the value
                                    // ExportProfile writes from the filter's NumberOfDays.
                                    newOldProfile.NumberOfDays = numberOfDays;
                                    oldProfiles.Add(newOldProfile);
                                }
                            }

                            // This runs after the optional add. When the collection is still
                            // empty, no aggregate flags are set and the old measures are read all
                            // the same.
                            if (oldProfiles.HasOldProfiles)
                            {
                                // Only the first entry is checked, which is the stored profile row
                                // when one was found. When no profile row was found, the first
                                // entry may instead be a measure added on an earlier run, if the
                                // collection was not emptied.
                                TrafficOldProfile oldProfile = (Enumerable.First<GenericOldProfile>(oldProfiles) as TrafficOldProfile);
                                // A complete stored profile needs no averaging, so the old
                                // measures query is skipped for this device.
                                if (oldProfile.HasCompleteOldProfile)
                                    continue;

                                // Each variable missing from the stored profile is flagged so that
                                // it gets filled from the recent measures read below.
                                oldProfile.VehiclesToAggregate = !oldProfile.HasVehiclesOldProfile;
                                oldProfile.SpeedToAggregate = !oldProfile.HasSpeedOldProfile;
                                oldProfile.OccupancyToAggregate = !oldProfile.HasOccupancyOldProfile;
                            }

                            // OldMeasures...............................................................

                            DateTime timeOldMeasure = timeUpper.AddMinutes(-1 * (KalmanFilter.NumAverageMeasures * device.TimeResolution));

                            // The window reaches NumAverageMeasures intervals back from timeUpper.
                            // With NumAverageMeasures 4, a 15-minute resolution and timeUpper
                            // 08:15, it covers (07:15, 08:15], which holds four 15-minute slots.
                            linkOldProfile.AddParameter("@timeOldMeasure", timeOldMeasure, ParameterDirection.Input);
                            linkOldProfile.AddParameter("@id", device.Id, ParameterDirection.Input);

                            // Unlike the profile result, this one is read in full, in timestamp
                            // order.
                            using (DataTable dbOldMeasureTable = linkOldProfile.ExecuteQuery(queryOldMeasures))
                            {
                                for (int j = 0; j < dbOldMeasureTable.Rows.Count; j++)
                                {
                                    DataRow row = dbOldMeasureTable.Rows[j];
                                    float vehicles = row.IsNull(0) ? float.NaN : Convert.ToSingle(row[0]);
                                    float speed = row.IsNull(1) ? float.NaN : Convert.ToSingle(row[1]);
                                    float occupancy = row.IsNull(2) ? float.NaN : Convert.ToSingle(row[2]);

                                    TrafficOldProfile newOldProfile = new TrafficOldProfile();
                                    // The same per-hour scaling as in ImportMeasures is applied
                                    // here, so old measures and live measures share one unit; 10
                                    // vehicles over 15 minutes give 40.
                                    newOldProfile.VehiclesOldProfile = vehicles < 0 ? float.NaN : (vehicles * 60.0f) / Convert.ToSingle(device.TimeResolution);
                                    newOldProfile.SpeedOldProfile = speed < 0 ? float.NaN : speed;
                                    newOldProfile.OccupancyOldProfile = occupancy < 0 ? float.NaN : occupancy;

                                    // A row is kept only if at least one field survives the NULL
                                    // and negative checks, so rows with all values NULL or
                                    // negative are dropped here.
                                    if (newOldProfile.HasVehiclesOldProfile || newOldProfile.HasSpeedOldProfile || newOldProfile.HasOccupancyOldProfile)
                                    {
                                        // Measures are appended after the stored profile row, so
                                        // that row, when present, stays first for the First call
                                        // on the next run.
                                        oldProfiles.Add(newOldProfile);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }//end

        /// <summary>
        /// Loads stored day-type profile values for the steps after timeLower and gives them to
        /// each traffic filter as its future predictions. Nothing runs unless NumFuturePrevisions
        /// is positive. Only devices whose traffic filter reports HasFilter are queried, so the
        /// filters need to be set up before this is called.
        /// </summary>
        public override void ImportFuturePrevisionOldProfiles(DateTime timeLower, int dayTypeId)
        {
            // Por enquanto só o Kalman pode prever o futuro
            if (KalmanFilter.NumFuturePrevisions <= 0)
                return;

            // One link serves all devices. Its two parameters are set again on each pass.
            OmniaDatabaseLink linkOldProfileFuturePrevision = new OmniaDatabaseLink();
            linkOldProfileFuturePrevision.CommandType = System.Data.CommandType.Text;

            // The lower step bound uses timeLower's minute of day and is the same for every
            // device. Only the upper bound, @timeFuture, depends on each device's resolution.
            string queryOldProfileFuturePrevision = " SELECT M.Vehicles, M.Speed, M.Occupancy "
                                                  + " FROM TM_DetectorProfiles M "
                                                  + " WHERE DayTypeID = " + dayTypeId
                                                  + " AND M.step_code <= @timeFuture "
                                                  + " AND M.step_code > " + Convert.ToInt32(timeLower.TimeOfDay.TotalMinutes).ToString()
                                                  + " AND M.DetectorID = @id "
                                                  + " ORDER BY M.step_code";

            // The loop iterates as GenericDevice, since only Id, TimeResolution and Filters are
            // used.
            foreach (GenericDevice device in this.Values)
            {
                // The && short-circuits, so HasFilter is read only when a traffic filter exists.
                if (device.Filters.ContainsKey(GenericMeasure.Types.Traffic) && device.Filters[GenericMeasure.Types.Traffic].HasFilter)
                {
                    // The upper bound reaches NumFuturePrevisions intervals ahead of timeLower.
                    // With 3 previsions, a 15-minute resolution and timeLower at 08:00, the query
                    // takes step codes in (480, 525]. The bounds come from the time of day only,
                    // so a window that crosses midnight wraps to a small step code.
                    DateTime timeFuture = timeLower.AddMinutes(KalmanFilter.NumFuturePrevisions * device.TimeResolution);

                    // The link is reused for every device, so the parameters are set again for
                    // each iteration before the query runs.
                    linkOldProfileFuturePrevision.AddParameter("@timeFuture", Convert.ToInt32(timeFuture.TimeOfDay.TotalMinutes), ParameterDirection.Input);
                    linkOldProfileFuturePrevision.AddParameter("@id", device.Id, ParameterDirection.Input);

                    // Each variable has its own list because NULL or negative entries are dropped
                    // per variable, not per row.
                    List<float> vehiclesPrevision = new List<float>();
                    List<float> speedPrevision = new List<float>();
                    List<float> occupancyPrevision = new List<float>();

                    using (DataTable dbOldProfileFuturePrevisionTable = linkOldProfileFuturePrevision.ExecuteQuery(queryOldProfileFuturePrevision))
                    {
                        // Rows arrive in step_code order, so each list holds values in
                        // chronological step order.
                        for (int i = 0; i < dbOldProfileFuturePrevisionTable.Rows.Count; i++)
                        {
                            DataRow row = dbOldProfileFuturePrevisionTable.Rows[i];
                            float vehicles = (row.IsNull(0) ? float.NaN : Convert.ToSingle(row[0]));
                            float speed = (row.IsNull(1) ? float.NaN : Convert.ToSingle(row[1]));
                            float occupancy = (row.IsNull(2) ? float.NaN : Convert.ToSingle(row[2]));

                            // Negative and NULL profile values are left out, so each list may be
                            // shorter than the step range and the three lists may differ in
                            // length. SetFuturePredictions gets the actual count.
                            if (!float.IsNaN(vehicles) && vehicles >= 0)
                            {
                                vehiclesPrevision.Add(vehicles);
                            }
                            if (!float.IsNaN(speed) && speed >= 0)
                            {
                                speedPrevision.Add(speed);
                            }
                            if (!float.IsNaN(occupancy) && occupancy >= 0)
                            {
                                occupancyPrevision.Add(occupancy);
                            }
                        }
                    }

                    // Each filter gets values only for its own variable. Empty lists leave that
                    // filter's future predictions unchanged.
                    if (vehiclesPrevision.Count > 0 || speedPrevision.Count > 0 || occupancyPrevision.Count > 0)
                    {
                        // The filter is looked up only when at least one list has values. A device
                        // whose profile rows are all NULL or negative gets no call.
                        TrafficFilter filter = (device.Filters[GenericMeasure.Types.Traffic] as TrafficFilter);

                        // Vai simplesmente copiando as predições...
                        if (filter.HasVehiclesFilter && vehiclesPrevision.Count > 0)
                        {
                            // The count and the array come from the same list, so they always
                            // agree. For example, step rows 495, 510 and 525 with vehicles NULL at
                            // 510 pass two values, 495 and 525, with nothing marking the gap.
                            filter.VehiclesFilter.SetFuturePredictions(vehiclesPrevision.Count, vehiclesPrevision.ToArray());
                        }
                        if (filter.HasSpeedFilter && speedPrevision.Count > 0)
                        {
                            // Speed values go only to the speed filter, even when vehicles or
                            // occupancy had none.
                            filter.SpeedFilter.SetFuturePredictions(speedPrevision.Count, speedPrevision.ToArray());
                        }
                        if (filter.HasOccupancyFilter && occupancyPrevision.Count > 0)
                        {
                            // The occupancy filter likewise receives only its own column's values.
                            filter.OccupancyFilter.SetFuturePredictions(occupancyPrevision.Count, occupancyPrevision.ToArray());
                        }
                    }
                }
            }
        }//end

        /// <summary>
        /// Writes each filtered detector's new profile values into TM_DetectorProfiles for
        /// dayTypeId and the step code of the interval ending at timeUpper. An existing row is
        /// updated and a missing one inserted. The Timestamp column gets timeUpper in both cases.
        /// Returns how many writes reported success, so 0 means no device had a traffic filter or
        /// every write failed.
        /// </summary>
        public override int ExportProfile(DateTime timeUpper, int dayTypeId)
        {
            int numProfiles = 0;

            OmniaDatabaseLink link = new OmniaDatabaseLink();
            link.CommandType = System.Data.CommandType.Text;

            // Only whether a row exists is used, so a single row is enough.
            string queryCheck = " SELECT TOP 1 M.DetectorID"
                              + " FROM TM_DetectorProfiles M "
                              + " WHERE M.DetectorID = @id "
                              + " AND DayTypeID = " + dayTypeId
                              + " AND step_code = @stepCode";

            // The inserted row uses the same detector, day type and step code that the check and
            // update queries match on, so a later run finds and updates it.
            string queryInsert = " INSERT INTO TM_DetectorProfiles(DetectorID, Timestamp, DayTypeID, step_code, Vehicles, Speed, Occupancy, nDays) "
                               + " VALUES (@id, " + OmniaDatabase.TimeToSQL(timeUpper) + ", "
                               + " " + dayTypeId + ", @stepCode, @vehicles, @speed, @occupancy, @nDays)";

            // The update overwrites all three values and nDays. A NULL written for one variable
            // therefore replaces whatever was stored for it.
            string queryUpdate = " UPDATE TM_DetectorProfiles SET "
                               + " Vehicles = @vehicles, "
                               + " Speed = @speed, "
                               + " Occupancy = @occupancy, "
                               + " nDays = @nDays, "
                               + " Timestamp = " + OmniaDatabase.TimeToSQL(timeUpper)
                               + " WHERE DetectorID = @id "
                               + " AND DayTypeID = " + dayTypeId
                               + " AND step_code = @stepCode";

            foreach (GenericDevice device in Values)
            {
                // Devices without a traffic filter are skipped and not counted.
                if (device.Filters.ContainsKey(GenericMeasure.Types.Traffic))
                {
                    TrafficFilter filter = (device.Filters[GenericMeasure.Types.Traffic] as TrafficFilter);
                    if (filter.HasFilter)
                    {
                        // Must match the step code formula in ImportOldProfiles, or profiles would
                        // be written to a slot that is never read back.
                        int step_code = Convert.ToInt32(timeUpper.AddMinutes(-1 * device.TimeResolution).TimeOfDay.TotalMinutes);

                        // These two are bound for the check query and bound again below, together
                        // with the value parameters, before the write.
                        link.AddParameter("@id", device.Id, ParameterDirection.Input);
                        link.AddParameter("@stepCode", step_code, ParameterDirection.Input);

                        // Verificar se já existe este registo...
                        bool exists = false;
                        // Existence decides between UPDATE and INSERT. Two writers running at the
                        // same time could both see no row and both insert.
                        using (DataTable dbTable = link.ExecuteQuery(queryCheck.ToString()))
                        {
                            // Any row found counts as existing, whatever its values.
                            exists = dbTable.Rows.Count > 0;
                        }

                        // "Parse" dos resultados
                        float newProfile_vehicles = (filter.HasVehiclesFilter ? filter.VehiclesFilter.NewProfile : float.NaN);
                        float newProfile_speed = (filter.HasSpeedFilter ? filter.SpeedFilter.NewProfile : float.NaN);
                        float newProfile_occupancy = (filter.HasOccupancyFilter ? filter.OccupancyFilter.NewProfile : float.NaN);

                        // Parametros comuns...
                        link.AddParameter("@id", device.Id, ParameterDirection.Input);
                        link.AddParameter("@stepCode", step_code, ParameterDirection.Input);
                        // nDays comes from the traffic filter as a whole, not from a single
                        // variable. ImportOldProfiles reads it back as NumberOfDays.
                        link.AddParameter("@nDays", filter.NumberOfDays, ParameterDirection.Input);

                        // NaN, meaning no filter or no result, and negative results are stored as
                        // NULL, which the import methods read back as NaN.
                        if (float.IsNaN(newProfile_vehicles) || newProfile_vehicles < 0)
                            link.AddParameter("@vehicles", null, SqlDbType.Real, null);
                        else
                            link.AddParameter("@vehicles", newProfile_vehicles, ParameterDirection.Input);

                        if (float.IsNaN(newProfile_speed) || newProfile_speed < 0)
                            link.AddParameter("@speed", null, SqlDbType.Real, null);
                        else
                            link.AddParameter("@speed", newProfile_speed, ParameterDirection.Input);

                        if (float.IsNaN(newProfile_occupancy) || newProfile_occupancy < 0)
                            link.AddParameter("@occupancy", null, SqlDbType.Real, null);
                        else
                            link.AddParameter("@occupancy", newProfile_occupancy, ParameterDirection.Input);

                        bool ret = false;

                        // Update/Insert
                        if (exists)
                        {
                            ret = link.ExecuteNonQuery(queryUpdate, true);
                        }
                        else
                        {
                            // For example, the first run for a detector, day type and step code
                            // inserts. A later run for the same day type at the same time of day
                            // finds the row and updates it.
                            ret = link.ExecuteNonQuery(queryInsert, true);
                        }

                        // Only successful writes are counted, so the return value can be lower
                        // than the number of filtered devices.
                        if (ret)
                        {
                            // Only writes whose ExecuteNonQuery result is true are counted.
                            numProfiles++;
                        }
                    }
                }
            }

            return numProfiles;
        }//end

        /// <summary>
        /// For each filtered detector and each traffic variable that has a filter, writes the
        /// prediction list as rows at timeUpper plus one, two and more intervals under that
        /// variable's ProfileId, with the filter state on the first row only. Steps already present
        /// in the future window are updated and the rest inserted. When a variable has no
        /// predictions, a single row with a NULL measure carries its state. The three variable
        /// blocks share one link and differ only in the filter read and the ProfileId.
        /// </summary>
        public override void ExportPrevisions(DateTime timeUpper)
        {
            // Previsão das variáveis................................................
            OmniaDatabaseLink linkProfileCheck = new OmniaDatabaseLink();
            linkProfileCheck.CommandType = System.Data.CommandType.Text;

            // Only the row count of this result is used. The returned timestamps are not compared
            // with the step times written below.
            string queryProfileCheck = " SELECT M.DetectorID, M.Timestamp"
                                     + " FROM TM_DetectorProfilePredictions M "
                                     + " WHERE M.DetectorID = @id "
                                     + " AND Timestamp > " + OmniaDatabase.TimeToSQL(timeUpper)
                                     + " AND Timestamp <= @timeFuture "
                                     + " AND ProfileId = @profileId";

            // The insert fills every column, including ProfileId, which ImportPrevisions later
            // casts back to ParameterTypes.
            string queryProfileInsert = " INSERT INTO TM_DetectorProfilePredictions(DetectorID, Timestamp, Measure, "
                                      + " Alpha, Beta, P11, P22, P12, P21, ProfileId) "
                                      + " VALUES ( @id, @timePrevision, @measure, "
                                      + " @alpha, @beta, @P11, @P22, @P12, @P21, @profileId)";

            // The update leaves Timestamp and ProfileId unchanged because they, with DetectorID,
            // pick the row to change.
            string queryProfileUpdate = " UPDATE TM_DetectorProfilePredictions SET "
                                      + " Measure = @measure, "
                                      + " Alpha = @alpha, "
                                      + " Beta = @beta, "
                                      + " P11 = @P11, "
                                      + " P22 = @P22, "
                                      + " P12 = @P12, "
                                      + " P21 = @P21 "
                                      + " WHERE "
                                      + " DetectorID = @id "
                                      + " AND Timestamp = @timePrevision "
                                      + " AND ProfileId = @profileId";

            foreach (GenericDevice device in Values)
            {
                // Devices without a traffic filter get no prediction rows.
                if (device.Filters.ContainsKey(GenericMeasure.Types.Traffic))
                {
                    TrafficFilter filter = (device.Filters[GenericMeasure.Types.Traffic] as TrafficFilter);
                    if (filter.HasFilter)
                    {
                        // The check window covers the same NumFuturePrevisions intervals after
                        // timeUpper that the prediction timestamps below fall into.
                        DateTime timeFuture = timeUpper.AddMinutes(KalmanFilter.NumFuturePrevisions * device.TimeResolution);

                        // Each variable block runs only when that variable has its own filter, so
                        // a detector may store predictions for some variables and not others.
                        if (filter.HasVehiclesFilter)
                        {
                            linkProfileCheck.AddParameter("@id", device.Id, ParameterDirection.Input);
                            linkProfileCheck.AddParameter("@timeFuture", timeFuture, ParameterDirection.Input);
                            // ProfileId 1 marks vehicles, 2 speed and 3 occupancy.
                            // ImportPrevisions casts this value back to ParameterTypes.
                            linkProfileCheck.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Vehicles);

                            // numPrevisions is 0 when no rows exist in the window, which sends
                            // every step to the insert loop.
                            int numPrevisions = 0;
                            using (DataTable dbProfile = linkProfileCheck.ExecuteQuery(queryProfileCheck))
                            {
                                // The number of existing rows in the window is taken as the number
                                // of leading steps that can be updated. The rows are assumed to
                                // occupy the first steps in order.
                                numPrevisions = dbProfile.Rows.Count;
                            }

                            // counter is both the step index and the number of steps written so
                            // far. For example, 3 predictions with 1 existing row update step 0
                            // and insert steps 1 and 2. 3 predictions with 5 rows update all 3,
                            // and the insert loop does nothing.
                            int counter = 0;
                            // A null or empty list goes to the state-only branch instead of the
                            // two loops.
                            if (filter.VehiclesFilter.PredictionList != null && filter.VehiclesFilter.PredictionList.Count > 0)
                            {
                                List<float> predictionList = filter.VehiclesFilter.PredictionList;
                                // The first numPrevisions steps update existing rows. The loop at
                                // the next stage inserts the rest, so both loops share counter and
                                // together cover the whole prediction list exactly once.
                                while (counter < numPrevisions && counter < predictionList.Count)
                                {
                                    // Step k lands at timeUpper plus (k+1) intervals. With a
                                    // 15-minute resolution, index 0 is timeUpper+15 and index 2 is
                                    // timeUpper+45.
                                    DateTime timePrevision = timeUpper.AddMinutes(device.TimeResolution * (1 + counter));
                                    linkProfileCheck.AddParameter("@id", device.Id, ParameterDirection.Input);
                                    linkProfileCheck.AddParameter("@timePrevision", timePrevision, ParameterDirection.Input);
                                    linkProfileCheck.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Vehicles);
                                    linkProfileCheck.AddParameter("@measure", predictionList[counter], ParameterDirection.Input);
                                    // Only the first step carries the filter state. Later steps
                                    // store NULL state, so ImportPrevisions, which filters on
                                    // Alpha IS NOT NULL, restores the state from the first step
                                    // only.
                                    if (counter == 0)
                                    {
                                        // P[0, 1] is stored as P12 and P[1, 0] as P21, matching
                                        // how ImportPrevisions fills Deviation.
                                        linkProfileCheck.AddParameter("@alpha", filter.VehiclesFilter.Alpha);
                                        linkProfileCheck.AddParameter("@beta", filter.VehiclesFilter.Beta);
                                        linkProfileCheck.AddParameter("@P11", filter.VehiclesFilter.P[0, 0]);
                                        linkProfileCheck.AddParameter("@P22", filter.VehiclesFilter.P[1, 1]);
                                        linkProfileCheck.AddParameter("@P12", filter.VehiclesFilter.P[0, 1]);
                                        linkProfileCheck.AddParameter("@P21", filter.VehiclesFilter.P[1, 0]);
                                    }
                                    else
                                    {
                                        // Each NULL is passed with SqlDbType.Real so the column
                                        // receives a typed SQL NULL.
                                        linkProfileCheck.AddParameter("@alpha", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@beta", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P11", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P22", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P12", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P21", null, SqlDbType.Real, null);
                                    }
                                    // The update's result is not checked, so one failed write does
                                    // not stop the later steps.
                                    linkProfileCheck.ExecuteNonQuery(queryProfileUpdate, true);
                                    counter++;
                                }
                                // Steps beyond the rows already stored are inserted. Predictions
                                // removed from the list leave their old rows unchanged.
                                while (counter < predictionList.Count)
                                {
                                    // This uses the same timestamp formula as the update loop, so
                                    // inserted steps continue right after the updated ones.
                                    DateTime timePrevision = timeUpper.AddMinutes(device.TimeResolution * (1 + counter));
                                    linkProfileCheck.AddParameter("@id", device.Id, ParameterDirection.Input);
                                    linkProfileCheck.AddParameter("@timePrevision", timePrevision, ParameterDirection.Input);
                                    linkProfileCheck.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Vehicles);
                                    linkProfileCheck.AddParameter("@measure", predictionList[counter], ParameterDirection.Input);
                                    // counter is 0 here only when no row existed in the window. In
                                    // that case the first inserted row carries the filter state.
                                    if (counter == 0)
                                    {
                                        linkProfileCheck.AddParameter("@alpha", filter.VehiclesFilter.Alpha);
                                        linkProfileCheck.AddParameter("@beta", filter.VehiclesFilter.Beta);
                                        linkProfileCheck.AddParameter("@P11", filter.VehiclesFilter.P[0, 0]);
                                        linkProfileCheck.AddParameter("@P22", filter.VehiclesFilter.P[1, 1]);
                                        linkProfileCheck.AddParameter("@P12", filter.VehiclesFilter.P[0, 1]);
                                        linkProfileCheck.AddParameter("@P21", filter.VehiclesFilter.P[1, 0]);
                                    }
                                    else
                                    {
                                        linkProfileCheck.AddParameter("@alpha", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@beta", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P11", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P22", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P12", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P21", null, SqlDbType.Real, null);
                                    }
                                    // Insert results are not checked either, and the loop always
                                    // reaches the end of the list.
                                    linkProfileCheck.ExecuteNonQuery(queryProfileInsert, true);
                                    counter++;
                                }
                            }
                            else
                            {
                                // With no prediction list, a single row with NULL measure still
                                // keeps the filter state for the next run at the first future
                                // step.
                                DateTime timePrevision = timeUpper.AddMinutes(device.TimeResolution);
                                linkProfileCheck.AddParameter("@id", device.Id, ParameterDirection.Input);
                                linkProfileCheck.AddParameter("@timePrevision", timePrevision, ParameterDirection.Input);
                                linkProfileCheck.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Vehicles);
                                // The measure is NULL because there is no predicted value. Alpha,
                                // beta and the covariance still come from the filter, so the state
                                // survives to the next run.
                                linkProfileCheck.AddParameter("@measure", null, SqlDbType.Real, null);
                                linkProfileCheck.AddParameter("@alpha", filter.VehiclesFilter.Alpha);
                                linkProfileCheck.AddParameter("@beta", filter.VehiclesFilter.Beta);
                                linkProfileCheck.AddParameter("@P11", filter.VehiclesFilter.P[0, 0]);
                                linkProfileCheck.AddParameter("@P22", filter.VehiclesFilter.P[1, 1]);
                                linkProfileCheck.AddParameter("@P12", filter.VehiclesFilter.P[0, 1]);
                                linkProfileCheck.AddParameter("@P21", filter.VehiclesFilter.P[1, 0]);
                                // The update targets timePrevision exactly, so a row found
                                // elsewhere in the window leaves this step unwritten.
                                if (numPrevisions == 0)
                                {
                                    // With numPrevisions 0, the state row is inserted at timeUpper
                                    // plus one interval, the same step that holds state when
                                    // predictions exist.
                                    linkProfileCheck.ExecuteNonQuery(queryProfileInsert, true);
                                }
                                else
                                {
                                    linkProfileCheck.ExecuteNonQuery(queryProfileUpdate, true);
                                }
                            }
                        }

                        // The speed block repeats the vehicles logic with ProfileId 2.
                        if (filter.HasSpeedFilter)
                        {
                            // The check parameters are set again with the speed ProfileId, so the
                            // count covers only speed rows for this detector.
                            linkProfileCheck.AddParameter("@id", device.Id, ParameterDirection.Input);
                            linkProfileCheck.AddParameter("@timeFuture", timeFuture, ParameterDirection.Input);
                            linkProfileCheck.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Speed);

                            // Speed keeps its own count, so its split between updates and inserts
                            // can differ from vehicles.
                            int numPrevisions = 0;
                            using (DataTable dbProfile = linkProfileCheck.ExecuteQuery(queryProfileCheck))
                            {
                                numPrevisions = dbProfile.Rows.Count;
                            }

                            int counter = 0;
                            // The same null-or-empty test chooses between the two loops and the
                            // state-only row for speed.
                            if (filter.SpeedFilter.PredictionList != null && filter.SpeedFilter.PredictionList.Count > 0)
                            {
                                List<float> predictionList = filter.SpeedFilter.PredictionList;
                                while (counter < numPrevisions && counter < predictionList.Count)
                                {
                                    DateTime timePrevision = timeUpper.AddMinutes(device.TimeResolution * (1 + counter));
                                    linkProfileCheck.AddParameter("@id", device.Id, ParameterDirection.Input);
                                    // Speed steps use the same timestamps as vehicles, timeUpper
                                    // plus one or more intervals, and are told apart only by
                                    // ProfileId.
                                    linkProfileCheck.AddParameter("@timePrevision", timePrevision, ParameterDirection.Input);
                                    linkProfileCheck.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Speed);
                                    linkProfileCheck.AddParameter("@measure", predictionList[counter], ParameterDirection.Input);
                                    if (counter == 0)
                                    {
                                        // Speed state on its first step is stored the same way as
                                        // for vehicles, so ImportPrevisions restores it into
                                        // SpeedPrevision.
                                        linkProfileCheck.AddParameter("@alpha", filter.SpeedFilter.Alpha);
                                        linkProfileCheck.AddParameter("@beta", filter.SpeedFilter.Beta);
                                        linkProfileCheck.AddParameter("@P11", filter.SpeedFilter.P[0, 0]);
                                        linkProfileCheck.AddParameter("@P22", filter.SpeedFilter.P[1, 1]);
                                        linkProfileCheck.AddParameter("@P12", filter.SpeedFilter.P[0, 1]);
                                        linkProfileCheck.AddParameter("@P21", filter.SpeedFilter.P[1, 0]);
                                    }
                                    else
                                    {
                                        linkProfileCheck.AddParameter("@alpha", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@beta", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P11", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P22", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P12", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P21", null, SqlDbType.Real, null);
                                    }
                                    linkProfileCheck.ExecuteNonQuery(queryProfileUpdate, true);
                                    counter++;
                                }
                                while (counter < predictionList.Count)
                                {
                                    // Inserted speed steps continue from the last updated index,
                                    // exactly as in the vehicles block.
                                    DateTime timePrevision = timeUpper.AddMinutes(device.TimeResolution * (1 + counter));
                                    linkProfileCheck.AddParameter("@id", device.Id, ParameterDirection.Input);
                                    linkProfileCheck.AddParameter("@timePrevision", timePrevision, ParameterDirection.Input);
                                    linkProfileCheck.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Speed);
                                    linkProfileCheck.AddParameter("@measure", predictionList[counter], ParameterDirection.Input);
                                    if (counter == 0)
                                    {
                                        linkProfileCheck.AddParameter("@alpha", filter.SpeedFilter.Alpha);
                                        linkProfileCheck.AddParameter("@beta", filter.SpeedFilter.Beta);
                                        linkProfileCheck.AddParameter("@P11", filter.SpeedFilter.P[0, 0]);
                                        linkProfileCheck.AddParameter("@P22", filter.SpeedFilter.P[1, 1]);
                                        linkProfileCheck.AddParameter("@P12", filter.SpeedFilter.P[0, 1]);
                                        linkProfileCheck.AddParameter("@P21", filter.SpeedFilter.P[1, 0]);
                                    }
                                    else
                                    {
                                        linkProfileCheck.AddParameter("@alpha", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@beta", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P11", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P22", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P12", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P21", null, SqlDbType.Real, null);
                                    }
                                    linkProfileCheck.ExecuteNonQuery(queryProfileInsert, true);
                                    counter++;
                                }
                            }
                            else
                            {
                                // A speed filter without predictions stores only its state, at the
                                // first future step.
                                DateTime timePrevision = timeUpper.AddMinutes(device.TimeResolution);
                                linkProfileCheck.AddParameter("@id", device.Id, ParameterDirection.Input);
                                linkProfileCheck.AddParameter("@timePrevision", timePrevision, ParameterDirection.Input);
                                linkProfileCheck.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Speed);
                                linkProfileCheck.AddParameter("@measure", null, SqlDbType.Real, null);
                                linkProfileCheck.AddParameter("@alpha", filter.SpeedFilter.Alpha);
                                linkProfileCheck.AddParameter("@beta", filter.SpeedFilter.Beta);
                                linkProfileCheck.AddParameter("@P11", filter.SpeedFilter.P[0, 0]);
                                linkProfileCheck.AddParameter("@P22", filter.SpeedFilter.P[1, 1]);
                                linkProfileCheck.AddParameter("@P12", filter.SpeedFilter.P[0, 1]);
                                linkProfileCheck.AddParameter("@P21", filter.SpeedFilter.P[1, 0]);
                                // The insert-or-update choice uses the speed count alone,
                                // independent of the vehicles rows.
                                if (numPrevisions == 0)
                                {
                                    linkProfileCheck.ExecuteNonQuery(queryProfileInsert, true);
                                }
                                else
                                {
                                    linkProfileCheck.ExecuteNonQuery(queryProfileUpdate, true);
                                }
                            }
                        }

                        // The occupancy block repeats the vehicles logic with ProfileId 3.
                        if (filter.HasOccupancyFilter)
                        {
                            // The occupancy ProfileId limits the count to this detector's
                            // occupancy rows.
                            linkProfileCheck.AddParameter("@id", device.Id, ParameterDirection.Input);
                            linkProfileCheck.AddParameter("@timeFuture", timeFuture, ParameterDirection.Input);
                            linkProfileCheck.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Occupancy);

                            int numPrevisions = 0;
                            using (DataTable dbProfile = linkProfileCheck.ExecuteQuery(queryProfileCheck))
                            {
                                numPrevisions = dbProfile.Rows.Count;
                            }

                            int counter = 0;
                            // Occupancy rows are independent of the other variables, so a detector
                            // can hold occupancy predictions while its vehicles list is empty.
                            if (filter.OccupancyFilter.PredictionList != null && filter.OccupancyFilter.PredictionList.Count > 0)
                            {
                                List<float> predictionList = filter.OccupancyFilter.PredictionList;
                                while (counter < numPrevisions && counter < predictionList.Count)
                                {
                                    DateTime timePrevision = timeUpper.AddMinutes(device.TimeResolution * (1 + counter));
                                    linkProfileCheck.AddParameter("@id", device.Id, ParameterDirection.Input);
                                    linkProfileCheck.AddParameter("@timePrevision", timePrevision, ParameterDirection.Input);
                                    linkProfileCheck.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Occupancy);
                                    linkProfileCheck.AddParameter("@measure", predictionList[counter], ParameterDirection.Input);
                                    if (counter == 0)
                                    {
                                        // Occupancy state is stored on its first step only, as for
                                        // the other two variables.
                                        linkProfileCheck.AddParameter("@alpha", filter.OccupancyFilter.Alpha);
                                        linkProfileCheck.AddParameter("@beta", filter.OccupancyFilter.Beta);
                                        linkProfileCheck.AddParameter("@P11", filter.OccupancyFilter.P[0, 0]);
                                        linkProfileCheck.AddParameter("@P22", filter.OccupancyFilter.P[1, 1]);
                                        linkProfileCheck.AddParameter("@P12", filter.OccupancyFilter.P[0, 1]);
                                        linkProfileCheck.AddParameter("@P21", filter.OccupancyFilter.P[1, 0]);
                                    }
                                    else
                                    {
                                        linkProfileCheck.AddParameter("@alpha", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@beta", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P11", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P22", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P12", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P21", null, SqlDbType.Real, null);
                                    }
                                    linkProfileCheck.ExecuteNonQuery(queryProfileUpdate, true);
                                    counter++;
                                }
                                while (counter < predictionList.Count)
                                {
                                    // Inserted occupancy steps continue right after the last
                                    // updated index.
                                    DateTime timePrevision = timeUpper.AddMinutes(device.TimeResolution * (1 + counter));
                                    linkProfileCheck.AddParameter("@id", device.Id, ParameterDirection.Input);
                                    linkProfileCheck.AddParameter("@timePrevision", timePrevision, ParameterDirection.Input);
                                    linkProfileCheck.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Occupancy);
                                    linkProfileCheck.AddParameter("@measure", predictionList[counter], ParameterDirection.Input);
                                    if (counter == 0)
                                    {
                                        linkProfileCheck.AddParameter("@alpha", filter.OccupancyFilter.Alpha);
                                        linkProfileCheck.AddParameter("@beta", filter.OccupancyFilter.Beta);
                                        linkProfileCheck.AddParameter("@P11", filter.OccupancyFilter.P[0, 0]);
                                        linkProfileCheck.AddParameter("@P22", filter.OccupancyFilter.P[1, 1]);
                                        linkProfileCheck.AddParameter("@P12", filter.OccupancyFilter.P[0, 1]);
                                        linkProfileCheck.AddParameter("@P21", filter.OccupancyFilter.P[1, 0]);
                                    }
                                    else
                                    {
                                        linkProfileCheck.AddParameter("@alpha", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@beta", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P11", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P22", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P12", null, SqlDbType.Real, null);
                                        linkProfileCheck.AddParameter("@P21", null, SqlDbType.Real, null);
                                    }
                                    linkProfileCheck.ExecuteNonQuery(queryProfileInsert, true);
                                    counter++;
                                }
                            }
                            else
                            {
                                // With no occupancy predictions, one state row is written at
                                // timeUpper plus one interval.
                                DateTime timePrevision = timeUpper.AddMinutes(device.TimeResolution);
                                linkProfileCheck.AddParameter("@id", device.Id, ParameterDirection.Input);
                                linkProfileCheck.AddParameter("@timePrevision", timePrevision, ParameterDirection.Input);
                                linkProfileCheck.AddParameter("@profileId", (int)ProfilerParameters.ParameterTypes.Occupancy);
                                linkProfileCheck.AddParameter("@measure", null, SqlDbType.Real, null);
                                linkProfileCheck.AddParameter("@alpha", filter.OccupancyFilter.Alpha);
                                linkProfileCheck.AddParameter("@beta", filter.OccupancyFilter.Beta);
                                linkProfileCheck.AddParameter("@P11", filter.OccupancyFilter.P[0, 0]);
                                linkProfileCheck.AddParameter("@P22", filter.OccupancyFilter.P[1, 1]);
                                linkProfileCheck.AddParameter("@P12", filter.OccupancyFilter.P[0, 1]);
                                linkProfileCheck.AddParameter("@P21", filter.OccupancyFilter.P[1, 0]);

                                // The same count rule decides between insert and update for the
                                // occupancy state row.
                                if (numPrevisions == 0)
                                {
                                    linkProfileCheck.ExecuteNonQuery(queryProfileInsert, true);
                                }
                                else
                                {
                                    linkProfileCheck.ExecuteNonQuery(queryProfileUpdate, true);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
