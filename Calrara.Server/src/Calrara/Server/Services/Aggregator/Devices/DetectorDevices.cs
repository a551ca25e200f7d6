/*
 * Loads traffic detectors from the database into a dictionary keyed by detector ID, optionally
 * links each one to its measurement station, and then reads their raw measures for a time window.
 * ImportDevices must run before ImportMeasures: measure rows are kept only for detector IDs
 * already in the dictionary and, for classified rows, only for classes registered by the second
 * device query. Each stored measure marks its timestamp in the linked stations' to-be-aggregated
 * maps, which is how stations learn which intervals need aggregating. The station collection is
 * shared by reference, so linking and class registration change the station objects in place.
 */
using Calrara.Server.Database;
using Calrara.Server.Services.Aggregator.Measures;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Calrara.Server.Services.Aggregator.Devices
{
    /// <summary>
    /// Class that holds a collection of detectors.
    /// </summary>
    class DetectorDevices : GenericDevices
    {
        /// <summary>
        /// Pointer to the collection of measuring stations of aggregated detectors. Could be null.
        /// </summary>
        public MeasurementStationDevices MeasurementStations { get; private set; }
        /// <summary>
        /// True only when a station collection was given and holds at least one station; when
        /// false, ImportDevices adds every detector without making any station link, and
        /// ImportMeasures then has no linked station to flag.
        /// </summary>
        public bool HasMeasurementStations => MeasurementStations != null && MeasurementStations.Count > 0;

        /// <summary>
        /// Registers Traffic and TrafficAVC as plain measures and TrafficClassified as a per-class
        /// measure. The station collection is optional; passing null or an empty collection turns
        /// off all linking.
        /// </summary>
        public DetectorDevices(MeasurementStationDevices measurementStations = null)
        {
            // Store supported measures.
            SupportedMeasures.Add(GenericMeasure.Types.Traffic);
            SupportedMeasures.Add(GenericMeasure.Types.TrafficAVC);

            SupportedClassfiedMeasures.Add(GenericMeasure.Types.TrafficClassified);

            MeasurementStations = measurementStations;
        }

        /// <summary>
        /// Only drops the reference to the station collection; the station objects are not touched
        /// here. The base Dispose calls this after disposing and clearing the detectors.
        /// </summary>
        public override void DisposeData()
        {
            MeasurementStations = null;
        }

        /// <summary>
        /// Builds the detector dictionary in two passes: first the detectors with their time
        /// resolution and station, then the vehicle classes each detector reports.
        /// </summary>
        public override void ImportDevices()
        {
            OmniaDatabaseLink dbLink = new OmniaDatabaseLink();

            dbLink.CommandType = CommandType.Text;
            dbLink.CommandTimeout = Performance.AggregatorJob.DBCommandTimeout;
            // If the connection check fails, the method returns with no detectors loaded and no
            // error raised.
            if (!dbLink.VerifyConnection())
            {
                return;
            }
            // Import detectors.
            string sql = @" 
SELECT D.DetectorId, P.TimeResolution, M.MeasurementStationID
FROM Detectors D, TM_DetectorParameters P, MeasurementStations M
WHERE D.DetectorId = P.DetectorId AND D.MeasurementStationID = M.MeasurementStationID";
            // Inner join of the three tables, so detectors lacking a parameter row or a matching
            // station row are never returned.
            using (DataTable dTable = dbLink.ExecuteQuery(sql))
            {
                // A null table is treated like an empty result.
                if (dTable != null)
                {
                    // For each row create a DetectorDevice.
                    for (int index = 0; index < dTable.Rows.Count; index++)
                    {
                        DataRow row = dTable.Rows[index];
                        int deviceID = Convert.ToInt32(row[0]);
                        // Integer division by 60 into the minutes unit DetectorDevice documents:
                        // 300 gives 5, 90 gives 1, and anything under 60 gives 0.
                        int timeResolution = Convert.ToInt32(row[1]) / 60;
                        int measurementStationID = Convert.ToInt32(row[2]);
                        
                        // A second row for the same detector is logged and ignored, so the first
                        // row's resolution and station win.
                        if (ContainsKey(deviceID))
                        {
                            Util.Logger.Instance.Warning($"Detector {deviceID} duplicated");
                        }
                        else
                        {
                            DetectorDevice device = new DetectorDevice(deviceID, timeResolution);

                            if (HasMeasurementStations)
                            {
                                // A detector whose station is not in the collection is not added
                                // at all, so its class and measure rows are ignored later too.
                                if (!MeasurementStations.ContainsKey(measurementStationID))
                                {
                                    Util.Logger.Instance.Warning($"MeasurementStation {measurementStationID} associated to detector {deviceID} not found");
                                    continue;
                                }

                                MeasurementStationDevice measurementStationDevice = MeasurementStations[measurementStationID] as MeasurementStationDevice;

                                // Guards the station's map, which is keyed by detector ID; Add
                                // would throw on a repeated key.
                                if (measurementStationDevice.AssociatedDevices.ContainsKey(deviceID))
                                {
                                    Util.Logger.Instance.Warning($"Detector {deviceID} already associated to measurementStation {measurementStationID}");
                                    continue;
                                }

                                // Detector and station must share a time resolution; on mismatch
                                // the detector is dropped entirely rather than added unlinked.
                                // Example: a raw 300 gives 5, so against a station with resolution
                                // 15 the detector is skipped.
                                if (device.TimeResolution != measurementStationDevice.TimeResolution)
                                {
                                    Util.Logger.Instance.Warning($"Detector {deviceID} associated to measurementStation {measurementStationID} has different timeResolution");
                                    continue;
                                }
                                else
                                {
                                    // Links both ways: the detector's map is keyed by station ID
                                    // and the station's by detector ID. Each detector gets at most
                                    // one station here, because a detector ID is accepted only
                                    // once.
                                    device.AssociatedDevices.Add(measurementStationID, measurementStationDevice);
                                    measurementStationDevice.AssociatedDevices.Add(deviceID, device);
                                }
                            }

                            // Reached either after a successful link or when there are no stations
                            // at all.
                            Add(deviceID, device);
                        }
                    }
                }
            }


            // Second pass: classes come from the detector's parameter set, sorted by detector ID.
            sql = @"SELECT D.DetectorID, C.ClassID
FROM CD_Detectors D, CD_Classes C
WHERE D.ParameterID = C.ParameterID
ORDER BY D.DetectorID";
            using (DataTable dTable = dbLink.ExecuteQuery(sql))
            {
                if (dTable != null)
                {
                    // For each row add the class to the detector.
                    for (int index = 0; index < dTable.Rows.Count; index++)
                    {
                        DataRow row = dTable.Rows[index];
                        int deviceID = Convert.ToInt32(row[0]);
                        int classID = Convert.ToInt32(row[1]);

                        // Class rows for detectors not loaded in the first pass, including those
                        // skipped for station problems, are ignored.
                        if (ContainsKey(deviceID))
                        {
                            var device = this[deviceID] as DetectorDevice;

                            // A repeated class is logged and not added twice.
                            if (device.Classes.Contains(classID))
                            {
                                Util.Logger.Instance.Warning($"Detector {deviceID} already contains class {classID}");
                            }
                            else
                            {
                                device.Classes.Add(classID);

                                // Each new class is also merged into every linked station, so a
                                // station's class set is the union of its detectors' classes; the
                                // Contains check keeps repeats out when several detectors share a
                                // class.
                                if (HasMeasurementStations)
                                {
                                    foreach (MeasurementStationDevice measurementStation in device.AssociatedDevices.Values)
                                    {
                                        if (!measurementStation.Classes.Contains(classID))
                                        {
                                            measurementStation.Classes.Add(classID);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads three measure tables for the window (timeLower, timeUpper]: a row at exactly
        /// timeLower is excluded, one at timeUpper included. Only detectors with a station ID in
        /// the Detectors table are queried, and only those already loaded here are used.
        /// </summary>
        public override void ImportMeasures(DateTime timeLower, DateTime timeUpper)
        {
            OmniaDatabaseLink dbLink = new OmniaDatabaseLink();

            dbLink.CommandType = CommandType.Text;
            dbLink.CommandTimeout = Performance.AggregatorJob.DBCommandTimeout;
            // As in ImportDevices, a failed connection check returns silently with nothing read.
            if (!dbLink.VerifyConnection())
            {
                return;
            }
            // Total traffic sql
            string sql = @" 
SELECT M.DetectorId, M.Timestamp, M.Vehicles, M.Speed, M.Occupancy, M.Accuracy
FROM TM_DetectorMeasures M
WHERE M.DetectorID in (SELECT DetectorID FROM Detectors WHERE MeasurementStationID IS NOT NULL) AND 
      M.Timestamp <= " + OmniaDatabase.TimeToSQL(timeUpper) + @" AND M.Timestamp > " + OmniaDatabase.TimeToSQL(timeLower) + @"
ORDER BY M.Timestamp";
            // Rows are ordered by time, and for one detector the first stored measure at a
            // timestamp blocks any later row with that timestamp through the ContainsKey check.
            using (DataTable dTable = dbLink.ExecuteQuery(sql))
            {
                if (dTable != null)
                {
                    // For each row create a TrafficMeasure.
                    for (int index = 0; index < dTable.Rows.Count; index++)
                    {
                        DataRow row = dTable.Rows[index];
                        int dvId = Convert.ToInt32(row[0]);
                        DateTime timestamp = Convert.ToDateTime(row[1]);

                        if (ContainsKey(dvId))
                        {
                            var detector = this[dvId] as DetectorDevice;

                            // The Traffic entry is created before the row is checked, so a
                            // detector can end up with an empty Traffic dictionary if none of its
                            // rows hold values.
                            if (!detector.Measures.ContainsKey(GenericMeasure.Types.Traffic))
                            {
                                detector.Measures.Add(GenericMeasure.Types.Traffic, new Dictionary<DateTime, GenericMeasure>());
                            }

                            if (!detector.Measures[GenericMeasure.Types.Traffic].ContainsKey(timestamp))
                            {
                                // Database NULL becomes NaN, which the measure treats as not
                                // measured; accuracy uses -1 instead, which the negative check
                                // below also turns into NaN.
                                float vehicles = row.IsNull(2) ? float.NaN : Convert.ToSingle(row[2]);
                                float speed = row.IsNull(3) ? float.NaN : Convert.ToSingle(row[3]);
                                float occupancy = row.IsNull(4) ? float.NaN : Convert.ToSingle(row[4]);
                                float accuracy = row.IsNull(5) ? -1.0f : Convert.ToSingle(row[5]);

                                var measure = new TrafficMeasure(timestamp);

                                // Negative readings count as missing: a speed of -1 becomes NaN. A
                                // NaN passes through unchanged, because NaN < 0 is false.
                                measure.Vehicles = vehicles < 0 ? float.NaN : vehicles;
                                measure.Speed = speed < 0 ? float.NaN : speed;
                                measure.Occupancy = occupancy < 0 ? float.NaN : occupancy;
                                measure.Accuracy = accuracy < 0 ? float.NaN : accuracy;

                                // A row whose values are all missing is not stored and flags
                                // nothing; since only stored measures block a timestamp, a later
                                // row with the same timestamp can still be kept.
                                if (measure.HasMeasure)
                                {
                                    detector.Measures[GenericMeasure.Types.Traffic].Add(timestamp, measure);

                                    // Each linked station records the timestamp once in its
                                    // Traffic to-be-aggregated map; the value is always true, so
                                    // the map works as a set of timestamps.
                                    foreach (MeasurementStationDevice measurementStation in detector.AssociatedDevices.Values)
                                    {
                                        if (!measurementStation.ToBeAggregated.ContainsKey(GenericMeasure.Types.Traffic))
                                        {
                                            measurementStation.ToBeAggregated.Add(GenericMeasure.Types.Traffic, new Dictionary<DateTime, bool>());
                                        }

                                        if (!measurementStation.ToBeAggregated[GenericMeasure.Types.Traffic].ContainsKey(timestamp))
                                        {
                                            measurementStation.ToBeAggregated[GenericMeasure.Types.Traffic][timestamp] = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


            sql = @"
SELECT M.DetectorId, M.ClassId, M.Timestamp, M.Counts, M.Speed, M.Length, M.Weight
FROM CD_DetectorMeasures M
WHERE M.DetectorID in (SELECT DetectorID FROM Detectors WHERE MeasurementStationID IS NOT NULL) AND 
      M.Timestamp <= " + OmniaDatabase.TimeToSQL(timeUpper) + @" AND M.Timestamp > " + OmniaDatabase.TimeToSQL(timeLower) + @"
ORDER BY M.Timestamp";
            // Classified measures follow the same steps per class, stored in nested maps of class
            // ID, then measure type, then timestamp.
            using (DataTable dTable = dbLink.ExecuteQuery(sql))
            {
                if (dTable != null)
                {
                    for (int index = 0; index < dTable.Rows.Count; index++)
                    {
                        DataRow row = dTable.Rows[index];
                        int dvId = Convert.ToInt32(row[0]);
                        int classId = Convert.ToInt32(row[1]);
                        DateTime timestamp = Convert.ToDateTime(row[2]);

                        if (ContainsKey(dvId))
                        {
                            var detector = this[dvId] as DetectorDevice;

                            // Only classes registered for this detector in ImportDevices are
                            // accepted; other class IDs are dropped without a warning.
                            if (detector.Classes.Contains(classId))
                            {
                                if (!detector.ClassifiedMeasures.ContainsKey(classId))
                                {
                                    detector.ClassifiedMeasures.Add(classId, new Dictionary<GenericMeasure.Types, Dictionary<DateTime, GenericMeasure>>());
                                }

                                if (!detector.ClassifiedMeasures[classId].ContainsKey(GenericMeasure.Types.TrafficClassified))
                                {
                                    detector.ClassifiedMeasures[classId].Add(GenericMeasure.Types.TrafficClassified, new Dictionary<DateTime, GenericMeasure>());
                                }

                                if (!detector.ClassifiedMeasures[classId][GenericMeasure.Types.TrafficClassified].ContainsKey(timestamp))
                                {
                                    // Same NULL-to-NaN and negative-to-NaN cleaning; these rows
                                    // carry no accuracy, so the measure keeps the -1 default set
                                    // by GenericMeasure.
                                    float counts = row.IsNull(3) ? float.NaN : Convert.ToSingle(row[3]);
                                    float speed = row.IsNull(4) ? float.NaN : Convert.ToSingle(row[4]);
                                    float length = row.IsNull(5) ? float.NaN : Convert.ToSingle(row[5]);
                                    float weight = row.IsNull(6) ? float.NaN : Convert.ToSingle(row[6]);

                                    var measure = new TrafficClassifiedMeasure(timestamp);

                                    measure.Counts = counts < 0 ? float.NaN : counts;
                                    measure.Speed = speed < 0 ? float.NaN : speed;
                                    measure.Length = length < 0 ? float.NaN : length;
                                    measure.Weight = weight < 0 ? float.NaN : weight;

                                    if (measure.HasMeasure)
                                    {
                                        detector.ClassifiedMeasures[classId][GenericMeasure.Types.TrafficClassified].Add(timestamp, measure);

                                        // Stations are flagged per class and type, so each class's
                                        // timestamps are tracked separately.
                                        foreach (MeasurementStationDevice measurementStation in detector.AssociatedDevices.Values)
                                        {
                                            if (!measurementStation.ClassifiedToBeAggregated.ContainsKey(classId))
                                            {
                                                measurementStation.ClassifiedToBeAggregated.Add(classId, new Dictionary<GenericMeasure.Types, Dictionary<DateTime, bool>>());
                                            }

                                            if (!measurementStation.ClassifiedToBeAggregated[classId].ContainsKey(GenericMeasure.Types.TrafficClassified))
                                            {
                                                measurementStation.ClassifiedToBeAggregated[classId].Add(GenericMeasure.Types.TrafficClassified, new Dictionary<DateTime, bool>());
                                            }

                                            if (!measurementStation.ClassifiedToBeAggregated[classId][GenericMeasure.Types.TrafficClassified].ContainsKey(timestamp))
                                            {
                                                measurementStation.ClassifiedToBeAggregated[classId][GenericMeasure.Types.TrafficClassified][timestamp] = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }


            sql = @"
SELECT M.DetectorId, M.Timestamp, M.Gap, M.Headway, M.Length, D.Vehicles, D.Accuracy
FROM TM_DetectorAVCMeasures M 
LEFT JOIN TM_DetectorMeasures D ON D.DetectorID = M.DetectorID AND D.Timestamp = M.Timestamp
WHERE M.DetectorID in (SELECT DetectorID FROM Detectors WHERE MeasurementStationID IS NOT NULL) AND 
      M.Timestamp <= " + OmniaDatabase.TimeToSQL(timeUpper) + @" AND M.Timestamp > " + OmniaDatabase.TimeToSQL(timeLower) + @"
ORDER BY M.Timestamp";
            // The left join pulls Vehicles and Accuracy from the traffic row with the same
            // detector and timestamp; without such a row both come back NULL and end up NaN.
            using (DataTable dTable = dbLink.ExecuteQuery(sql))
            {
                if (dTable != null)
                {
                    // For each row create a TrafficAVCMeasure.
                    for (int index = 0; index < dTable.Rows.Count; index++)
                    {
                        DataRow row = dTable.Rows[index];

                        // Column position counter used for the first two columns only; the
                        // remaining columns are read by fixed index 2 to 6, matching the query's
                        // column order.
                        int nextIndex = 0;
                        int dvId = Convert.ToInt32(row[nextIndex++]);
                        DateTime timestamp = Convert.ToDateTime(row[nextIndex++]);

                        if (ContainsKey(dvId))
                        {
                            var detector = this[dvId] as DetectorDevice;

                            if (!detector.Measures.ContainsKey(GenericMeasure.Types.TrafficAVC))
                            {
                                detector.Measures.Add(GenericMeasure.Types.TrafficAVC, new Dictionary<DateTime, GenericMeasure>());
                            }

                            if (!detector.Measures[GenericMeasure.Types.TrafficAVC].ContainsKey(timestamp))
                            {
                                float gap = row.IsNull(2) ? float.NaN : Convert.ToSingle(row[2]);
                                float headway = row.IsNull(3) ? float.NaN : Convert.ToSingle(row[3]);
                                float length = row.IsNull(4) ? float.NaN : Convert.ToSingle(row[4]);
                                float vehicles = row.IsNull(5) ? float.NaN : Convert.ToSingle(row[5]);
                                float accuracy = row.IsNull(6) ? -1.0f : Convert.ToSingle(row[6]);

                                var measure = new TrafficAVCMeasure(timestamp);

                                measure.Vehicles = vehicles < 0 ? float.NaN : vehicles;
                                measure.Gap = gap < 0 ? float.NaN : gap;
                                measure.Headway = headway < 0 ? float.NaN : headway;
                                measure.Length = length < 0 ? float.NaN : length;
                                measure.Accuracy = accuracy < 0 ? float.NaN : accuracy;

                                // As for traffic, an AVC row is kept if any of vehicles, gap,
                                // headway or length is present, and only then flags the stations'
                                // TrafficAVC map.
                                if (measure.HasMeasure)
                                {
                                    detector.Measures[GenericMeasure.Types.TrafficAVC].Add(timestamp, measure);

                                    foreach (MeasurementStationDevice measurementStation in detector.AssociatedDevices.Values)
                                    {
                                        if (!measurementStation.ToBeAggregated.ContainsKey(GenericMeasure.Types.TrafficAVC))
                                        {
                                            measurementStation.ToBeAggregated.Add(GenericMeasure.Types.TrafficAVC, new Dictionary<DateTime, bool>());
                                        }

                                        if (!measurementStation.ToBeAggregated[GenericMeasure.Types.TrafficAVC].ContainsKey(timestamp))
                                        {
                                            measurementStation.ToBeAggregated[GenericMeasure.Types.TrafficAVC][timestamp] = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public override bool ExportMeasures()
        {
            return false;
        }
    }
}
