/*
 * Reads the stored measurements of one object over a local time range and returns a Measurement
 * with one Measure per distinct timestamp. GetMeasurement picks a base query by object name, then
 * appends a Guid or oid filter, an inclusive time range and, for movements, a GROUP BY, with all
 * values passed as parameters. The rows are then grouped by Timestamp. Detector-like objects fill
 * Measure.Sensors: by ProgressID when every row has class data, otherwise one sensor per row.
 * Environment sensors, movements and parking houses fill Measure.Data instead. A missing number is
 * written as "-1".
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;
using System.ServiceModel.Configuration;
using System.Data;
using Calrara.Server.Services;
using System.Globalization;

namespace Calrara.Server.Controllers.V1
{
    public static partial class Common
    {

        /// <summary>
        /// The object name picks both the query and the filter. Detector, movement and
        /// measurementstation are selected by guid, while controller, detectionunit,
        /// environmentsensor and parkinghouse need oid and ignore guid. The range runs from
        /// fromDate to toDate, with both ends included.
        /// </summary>
        public static Measurement GetMeasurement(Guid guid, string objectName, DateTime fromDate, DateTime toDate, int oid = -1)
        {
            // This alias makes traffic light controllers use the detector query, filtered by
            // ControllerID further down.
            if ("trafficlightcontroller".Equals(objectName))
            {
                // From here on only "controller" is tested, so both route names take every branch
                // below together.
                objectName = "controller";
            }

            // Only UTC values are converted, to local time. Local and Unspecified values are
            // passed to the query unchanged, and the timestamps are compared in local time.
            if(fromDate.Kind == DateTimeKind.Utc)
            {
                // For example, 12:00 UTC becomes 13:00 on a server running one hour ahead of UTC,
                // while a Local 12:00 stays 12:00.
                fromDate = fromDate.ToLocalTime();
            }

            if (toDate.Kind == DateTimeKind.Utc)
            {
                toDate = toDate.ToLocalTime();
            }

            // Every early return hands back this object with Measures still null. Callers must
            // handle a null list as well as an empty one.
            Measurement result = new Measurement();
            // A new link is made for each call. The command type is text because each query is a
            // SQL string with @ parameters, built up in stages below.
            OmniaDatabaseLink databaseLink = new OmniaDatabaseLink();
            databaseLink.CommandType = CommandType.Text;

            string query;
            if (objectName.Equals("environmentsensor"))
            {
                // These rows carry only Timestamp, Name and Measure, with no ProgressID or CPID
                // column. The output step keeps environment sensors away from the Sensor code,
                // which reads those columns.
                query = @"SELECT TM.MeasureTime AS Timestamp, M.Name, TM.Measure FROM TM_EnvironmentMeasurements TM
				INNER JOIN EnvironmentMeasurements M ON TM.EnvironmentMeasurementID = M.EnvironmentMeasurementID";
            }
            else if (objectName.Equals("measurementstation"))
            {
                // This converts the count per measuring interval into an hourly rate. For example,
                // 25 vehicles in a 300 s interval give 25 * 3600 / 300 = 300 vehicles per hour.
                // The constant ProgressID of 1 means a station always yields a single sensor group
                // per timestamp.
                query = @"SELECT 1 AS ProgressID, TMSM.Timestamp, TMSM.Vehicles * 3600 / P.TimeResolution AS Volume, TMSM.Speed, TMSM.Occupancy, TMSM.Accuracy, Gap, Headway, TMAVC.Length,
				DCD.ProgressID AS CPID, CS.Counts * 3600 / P.TimeResolution AS CVolume, CS.Speed AS CSpeed, CS.Length AS CLength  
				FROM MeasurementStations MS
				LEFT JOIN TM_StationParameters P ON P.MeasurementStationID = MS.MeasurementStationID
				LEFT JOIN TM_StationMeasures TMSM ON TMSM.MeasurementStationID = MS.MeasurementStationID
				LEFT JOIN TM_StationAVCMeasures TMAVC ON TMAVC.MeasurementStationID = MS.MeasurementStationID AND TMSM.Timestamp = TMAVC.Timestamp
				LEFT JOIN CD_StationMeasures CS ON CS.MeasurementStationID = MS.MeasurementStationID AND CS.Timestamp = TMSM.Timestamp
				LEFT JOIN CD_Classes DCD ON DCD.ClassID = CS.ClassID";
            }
            else if(objectName.Equals("movement"))
            {
                // The green split is a whole-number percentage of the total cycle time. For
                // example, 30 s of green and 60 s of non-green give 100 * 30 / (60 + 30) = 33. If
                // the summed columns are integers, SQL truncates the result.
                query = @"
                    SELECT 
	                    TMDM.Timestamp,
	                    (100 * SUM(TMDM.GreenDuration)) / (SUM(TMDM.NonGreenDuration) + SUM(TMDM.GreenDuration)) AS GreenSplit,
	                    A.Capacity
                    FROM TM_SignalGreenSplits TMDM
                    INNER JOIN SignalGroups SG 
	                    ON TMDM.ControllerID = SG.ControllerID 
	                    AND TMDM.ProgressID = SG.ProgressID
                    RIGHT JOIN Movements D
	                    ON (D.SignalGroupID = SG.SignalGroupID
	                    OR D.SecondSignalGroupID = SG.SignalGroupID) 
	                    AND (D.SignalGroupID IS NOT NULL OR D.SecondSignalGroupID IS NOT NULL) 
                    INNER JOIN (
	                    SELECT 
		                    M.MovementID,
		                    PEC.Timestamp,
		                    PEC.Capacity
	                    from PE_Capacity PEC 
	                    INNER JOIN Movements M ON PEC.MovementID = M.MovementID
                    ) A ON (D.MovementID = A.MovementID AND TMDM.Timestamp = A.Timestamp) 
                ";
            }
            else if (objectName.Equals("parkinghouse"))
            {
                // This query has the same Timestamp, Name and Measure shape as the environment
                // query, so both share one output pattern. The inner join to ParkingHouses also
                // drops measures whose parking house row is missing.
                query = @"SELECT TM.MeasureTime AS Timestamp, M.Name, TM.Measure
					FROM TM_ParkingHouseMeasurements TM
					INNER JOIN ParkingHouses O ON TM.ParkingHouseID = O.ParkingHouseID
					INNER JOIN ParkingHouseMeasurements M ON M.ParkingHouseMeasurementID = TM.ParkingHouseMeasurementID";
            }
            else
            {
                // Class rows from CD_DetectorMeasures repeat the base detector values once per
                // class. The output code emits the base values only once per ProgressID for this
                // reason.
                query = @"SELECT D.ProgressID, TMDM.Timestamp, Vehicles * 3600 / P.TimeResolution AS Volume, TMDM.Speed, Occupancy, Accuracy, Gap, Headway, TMAVC.Length, 
				DCD.ProgressID AS CPID, CD.Counts * 3600 / P.TimeResolution AS CVolume, CD.Speed AS CSpeed, CD.Length AS CLength  
				FROM Detectors D
				LEFT JOIN TM_DetectorParameters P ON P.DetectorID = D.DetectorID
				LEFT JOIN TM_DetectorMeasures TMDM ON TMDM.DetectorID = D.DetectorID
				LEFT JOIN TM_DetectorAVCMeasures TMAVC ON TMAVC.DetectorID = D.DetectorID AND TMDM.Timestamp = TMAVC.Timestamp
				LEFT JOIN CD_DetectorMeasures CD ON CD.DetectorID = D.DetectorID AND CD.Timestamp = TMDM.Timestamp
				LEFT JOIN CD_Classes DCD ON DCD.ClassID = CD.ClassID";
            }

            // Both date parameters are always used, because every path appends a BETWEEN clause
            // below.
            databaseLink.AddParameter("@FromDate", fromDate);
            databaseLink.AddParameter("@ToDate", toDate);

            // For the oid-based types, -1 means that no object ID was supplied. The method then
            // returns an empty result without querying.
            if (objectName.Equals("controller"))
            {
                if (-1 != oid)
                {
                    databaseLink.AddParameter("@OID", oid);
                    // Every detector wired to the controller is included, and each appears as its
                    // own sensor keyed by its ProgressID. Detectors with no measures in range drop
                    // out at the BETWEEN test, because their joined timestamp is NULL.
                    query += " WHERE D.DetectorID IN (SELECT DetectorID FROM Detectors WHERE ControllerID = @OID)";
                }
                else
                {
                    return result;
                }
            }
            else if (objectName.Equals("detectionunit"))
            {
                if (-1 != oid)
                {
                    databaseLink.AddParameter("@OID", oid);
                    // This works as for controllers, but through the detectors' DetectionUnitID.
                    query += " WHERE D.DetectorID IN (SELECT DetectorID FROM Detectors WHERE DetectionUnitID = @OID)";
                }
                else
                {
                    return result;
                }
            }
            else if (objectName.Equals("detector") || objectName.Equals("movement"))
            {
                // D is the Detectors table in the default query and the Movements table in the
                // movement query. Either way, the filter is on that table's Guid.
                databaseLink.AddParameter("@Guid", guid);
                query += " WHERE D.Guid = @Guid";
            }
            else if(objectName.Equals("environmentsensor"))
            {
                if(-1 != oid)
                {
                    databaseLink.AddParameter("@OID", oid);
                    // The filter uses the measure table's EnvironmentSensorID directly; the sensor
                    // table itself is not joined.
                    query += " WHERE TM.EnvironmentSensorID = @OID";
                }
                else
                {
                    return result;
                }
            }
            else if (objectName.Equals("measurementstation"))
            {                    
                // Stations are selected by Guid, not by oid, so the oid argument is ignored here.
                databaseLink.AddParameter("@Guid", guid);
                query += " WHERE MS.Guid = @Guid";
            }
            else if (objectName.Equals("parkinghouse"))
            {
                if (-1 != oid)
                {
                    databaseLink.AddParameter("@OID", oid);
                    query += " WHERE TM.ParkingHouseID = @OID";
                }
                else
                {
                    return result;
                }
            }

            // The AND clauses below extend the WHERE that the filter step above appended. They
            // therefore have to stay after that step.
            if (objectName.Equals("environmentsensor"))
            {
                // BETWEEN includes both ends of the range. Rows whose left-joined timestamp is
                // NULL fail this test, so every row that reaches the grouping below has a
                // Timestamp value.
                query += " AND TM.MeasureTime BETWEEN @FromDate AND @ToDate";
            }
            else if (objectName.Equals("measurementstation"))
            {
                // Class rows and AVC rows are joined on the station measure's timestamp, so this
                // one range bounds them too.
                query += " AND TMSM.Timestamp BETWEEN @FromDate AND @ToDate";
            }
            else if (objectName.Equals("parkinghouse"))
            {
                query += " AND TM.MeasureTime BETWEEN @FromDate AND @ToDate";
            }
            else
            {
                // TMDM is TM_DetectorMeasures in the detector query and TM_SignalGreenSplits in
                // the movement query, so this one clause serves both.
                query += " AND TMDM.Timestamp BETWEEN @FromDate AND @ToDate";
            }

            // The SUMs in the movement query need this GROUP BY. It has to be appended after the
            // WHERE and BETWEEN clauses for the SQL to be valid.
            if(objectName.Equals("movement"))
            {
                // Summing over the group combines both signal groups of a movement. For example,
                // 30 s green with 60 s non-green on one group and 20 s with 70 s on the other give
                // 100 * 50 / 180, which is 27.8, or 27 with integer sums. Capacity is grouped on
                // because it is not aggregated.
                query += @" GROUP BY D.MovementID, TMDM.Timestamp, A.Capacity
                             ORDER BY D.MovementID, TMDM.Timestamp";
            }

            // The using block disposes the table once the Measures are built. A null table from
            // ExecuteQuery leaves Measures null, just as the early returns do.
            using (DataTable dataTable = databaseLink.ExecuteQuery(query))
            {
                if (dataTable != null)
                {
                    //Extract all of the unique date timestamps within the dataset.
                    var unique_dates = dataTable.AsEnumerable().GroupBy<DataRow, DateTime>(x => x.Field<DateTime>("Timestamp")).Select(g => g);

                    if (unique_dates != null)
                    {
                        result.Measures = new List<Measure>();

                        // Enumerable.GroupBy yields groups in the order their first row appears,
                        // so the Measures follow the database's row order. Only the movement query
                        // sorts its rows.
                        foreach (var unique_date in unique_dates)
                        {
                            Measure m = new Measure();
                            // Timestamps are read in local time and converted to a UTC string for
                            // the response.
                            m.MeasureTimeUTC = ConvertDateTimeToUTCString(unique_date.Key);

                            // This stays false for environment sensors, movements and parking
                            // houses, which sends them to the flat Data branches below.
                            bool has_progress = false;

                            // Only detector-type objects produce Sensors. Environment sensors,
                            // movements and car parks fill m.Data instead, so exactly one of the
                            // two lists is set.
                            if (!objectName.Equals("environmentsensor") && !objectName.Equals("movement") && !objectName.Equals("parkinghouse"))
                            {
                                // A worked case for the test that follows: take two detectors at
                                // one timestamp, one with class rows for classes 1 and 2 and one
                                // whose CPID is NULL from the left join. The timestamp goes to the
                                // flat path, which emits three sensors that hold base values only.
                                m.Sensors = new List<Sensor>();
                                // Class data is used only when every row at this timestamp has a
                                // class ProgressID. If a single row lacks one, the timestamp falls
                                // through to the flat per-row output, and no class values appear.
                                has_progress = unique_date.All(x => x.Field<int?>("CPID") != null);
                            }

                            //If the given date has multiple signal groups, loop through them.
                            if (has_progress)
                            {
                                // Rows are ordered before grouping so that the sensors appear in
                                // ascending ProgressID order for each timestamp.
                                var unique_progresses = unique_date.OrderBy(x => x.Field<int?>("ProgressID")).GroupBy<DataRow, int?>(x => x.Field<int?>("ProgressID")).Select(g => g);

                                if (unique_progresses != null)
                                {
                                    // One Sensor is built per ProgressID. The ProgressID itself is
                                    // not stored on the sensor here; the OrderBy above fixes each
                                    // sensor's position instead.
                                    foreach (var unique_progress in unique_progresses)
                                    {
                                        Sensor sensor = new Sensor();
                                        // The list is created before the row loop, so the base
                                        // datums come first and the class datums follow in row
                                        // order.
                                        sensor.Data = new List<Datum>();

                                        // Counts the rows of this ProgressID; only the first row,
                                        // at 0, writes the base values.
                                        int loopcounter = 0;

                                        foreach (var item in unique_progress)
                                        {
                                            // The joins repeat the base measures on every class
                                            // row, so they are written only from the first row of
                                            // each ProgressID group. Every row after that adds
                                            // only its class values.
                                            if (loopcounter == 0)
                                            {
                                                Datum volume = new Datum();
                                                volume.Key = "VOLUME";

                                                // Volume is NULL when Vehicles or TimeResolution is
                                                // NULL, for example for a detector without a
                                                // TM_DetectorParameters row, and it then becomes -1.
                                                // Field<int?> requires the computed column to arrive
                                                // as an int.
                                                if (item.Field<int?>("Volume") != null)
                                                {
                                                    volume.Value = item.Field<int?>("Volume").ToString();
                                                }
                                                else
                                                {
                                                    // -1 marks a missing value in every numeric datum of
                                                    // this response.
                                                    volume.Value = "-1";
                                                }

                                                sensor.Data.Add(volume);

                                                Datum speed = new Datum();
                                                speed.Key = "SPEED";

                                                // Speed, occupancy and accuracy have no fallback
                                                // read, so their columns must arrive as double (SQL
                                                // float). Field<double?> throws InvalidCastException
                                                // on any other type.
                                                if (item.Field<double?>("Speed") != null)
                                                {
                                                    // InvariantCulture keeps the decimal separator as a
                                                    // point, whatever the server locale is.
                                                    speed.Value = item.Field<double?>("Speed").Value.ToString(CultureInfo.InvariantCulture);
                                                }
                                                else
                                                {
                                                    speed.Value = "-1";
                                                }

                                                sensor.Data.Add(speed);

                                                Datum occupancy = new Datum();
                                                occupancy.Key = "OCCUPANCY";

                                                if (item.Field<double?>("Occupancy") != null)
                                                {
                                                    occupancy.Value = item.Field<double?>("Occupancy").Value.ToString(CultureInfo.InvariantCulture);
                                                }
                                                else
                                                {
                                                    occupancy.Value = "-1";
                                                }

                                                sensor.Data.Add(occupancy);

                                                Datum accuracy = new Datum();
                                                accuracy.Key = "ACCURACY";

                                                if (item.Field<double?>("Accuracy") != null)
                                                {
                                                    accuracy.Value = item.Field<double?>("Accuracy").Value.ToString(CultureInfo.InvariantCulture);
                                                }
                                                else
                                                {
                                                    accuracy.Value = "-1";
                                                }

                                                sensor.Data.Add(accuracy);

                                                Datum gap = new Datum();
                                                gap.Key = "GAP";
                                                // The column may arrive as real or as float
                                                // depending on the table. Field<float?> throws
                                                // InvalidCastException on a double column, so the
                                                // double read is tried next. If both reads fail, the
                                                // datum keeps whatever Value it has by default.
                                                try
                                                {
                                                    if (item.Field<float?>("Gap") != null)
                                                    {
                                                        gap.Value = item.Field<float?>("Gap").Value.ToString(CultureInfo.InvariantCulture);
                                                    }
                                                }
                                                catch
                                                {
                                                    try
                                                    {
                                                        if (item.Field<double?>("Gap") != null)
                                                        {
                                                            gap.Value = item.Field<double?>("Gap").Value.ToString(CultureInfo.InvariantCulture);
                                                        }
                                                    }
                                                    catch
                                                    {

                                                    }
                                                }
                                                sensor.Data.Add(gap);

                                                Datum headway = new Datum();
                                                headway.Key = "HEADWAY";
                                                try
                                                {
                                                    if (item.Field<float?>("Headway") != null)
                                                    {
                                                        headway.Value = item.Field<float?>("Headway").Value.ToString(CultureInfo.InvariantCulture);
                                                    }
                                                }
                                                catch
                                                {
                                                    try
                                                    {
                                                        if (item.Field<double?>("Headway") != null)
                                                        {
                                                            headway.Value = item.Field<double?>("Headway").Value.ToString(CultureInfo.InvariantCulture);
                                                        }
                                                    }
                                                    catch
                                                    {

                                                    }
                                                }
                                                sensor.Data.Add(headway);

                                                Datum length = new Datum();
                                                length.Key = "LENGTH";
                                                try
                                                {
                                                    if (item.Field<float?>("Length") != null)
                                                    {
                                                        length.Value = item.Field<float?>("Length").Value.ToString(CultureInfo.InvariantCulture);
                                                    }
                                                }
                                                catch
                                                {
                                                    try
                                                    {
                                                        if (item.Field<double?>("Length") != null)
                                                        {
                                                            length.Value = item.Field<double?>("Length").Value.ToString(CultureInfo.InvariantCulture);
                                                        }
                                                    }
                                                    catch
                                                    {

                                                    }
                                                }
                                                sensor.Data.Add(length);
                                            }

                                            // has_progress guarantees that CPID is non-null here.
                                            // The class ID is used as the Group, which sets these
                                            // class-level VOLUME, SPEED and LENGTH entries apart
                                            // from the base ones.
                                            string cpid = item.Field<int?>("CPID").ToString();

                                            // Worked case: a class row with CPID 2 and CVolume 120
                                            // adds VOLUME "120" with Group "2". It sits next to
                                            // the base VOLUME, whose Group is left unset.
                                            Datum cvolume = new Datum();
                                            cvolume.Key = "VOLUME";
                                            cvolume.Group = cpid;

                                            // CVolume is NULL when the row has no class counts or
                                            // the detector has no TimeResolution, and it is then
                                            // written as -1.
                                            if (item.Field<int?>("CVolume") != null)
                                            {
                                                cvolume.Value = item.Field<int?>("CVolume").ToString();
                                            }
                                            else
                                            {
                                                cvolume.Value = "-1";
                                            }

                                            sensor.Data.Add(cvolume);

                                            Datum cspeed = new Datum();
                                            cspeed.Key = "SPEED";
                                            cspeed.Group = cpid;

                                            // Class speed and length are read only as float?,
                                            // without the double fallback used for the base
                                            // columns.
                                            if (item.Field<float?>("CSpeed") != null)
                                            {
                                                cspeed.Value = item.Field<float?>("CSpeed").Value.ToString(CultureInfo.InvariantCulture);
                                            }
                                            else
                                            {
                                                cspeed.Value = "-1";
                                            }

                                            sensor.Data.Add(cspeed);

                                            Datum clength = new Datum();
                                            clength.Key = "LENGTH";
                                            clength.Group = cpid;

                                            if (item.Field<float?>("CLength") != null)
                                            {
                                                clength.Value = item.Field<float?>("CLength").Value.ToString(CultureInfo.InvariantCulture);
                                            }
                                            else
                                            {
                                                clength.Value = "-1";
                                            }

                                            sensor.Data.Add(clength);

                                            loopcounter++;
                                        }

                                        // The sensor is complete once all its class rows are read.
                                        // A ProgressID with classes 1 and 2 yields the seven base
                                        // datums plus three per class, 13 in all.
                                        m.Sensors.Add(sensor);
                                    }
                                }
                            }
                            else
                            {
                                if (objectName.Equals("environmentsensor"))
                                {
                                    // Each row at this timestamp becomes one datum, in row order.
                                    m.Data = new List<Datum>();

                                    foreach (DataRow item in unique_date)
                                    {
                                        Datum environmentsensor = new Datum();
                                        // Environment measurement names are passed through as keys
                                        // in upper case. Duplicate names at the same timestamp
                                        // produce duplicate keys.
                                        environmentsensor.Key = item["Name"].ToString().ToUpperInvariant();
                                        // ToString formats the measure with the current culture,
                                        // so on some server locales a decimal may carry a comma,
                                        // unlike the invariant detector values.
                                        environmentsensor.Value = item["Measure"].ToString();
                                        m.Data.Add(environmentsensor);
                                    }
                                }
                                else if (objectName.Equals("movement"))
                                {
                                    // Each grouped row adds a GREEN_SPLIT datum and a CAPACITY
                                    // datum. For a single movement, that is one pair per distinct
                                    // Capacity at the timestamp.
                                    m.Data = new List<Datum>();

                                    foreach (DataRow item in unique_date)
                                    {
                                        Datum green_split = new Datum();
                                        // Group is set to null explicitly, which marks these as
                                        // plain values with no class.
                                        green_split.Group = null;
                                        green_split.Key = "GREEN_SPLIT";

                                        // GreenSplit must arrive as a double for Field<double?>. A
                                        // result of another type makes the read throw
                                        // InvalidCastException.
                                        if (item.Field<double?>("GreenSplit") != null)
                                        {
                                            // GreenSplit and Capacity are formatted with the
                                            // current culture, unlike the detector values above.
                                            green_split.Value = item.Field<double?>("GreenSplit").ToString();
                                        }
                                        else
                                        {
                                            green_split.Value = "-1";
                                        }

                                        m.Data.Add(green_split);

                                        Datum capacity = new Datum();
                                        capacity.Group = null;
                                        capacity.Key = "CAPACITY";

                                        // Capacity is read as float?, so the column must be a SQL
                                        // real. A float(53) column arrives as double, and
                                        // Field<float?> then throws.
                                        if (item.Field<float?>("Capacity") != null)
                                        {
                                            capacity.Value = item.Field<float?>("Capacity").ToString();
                                        }
                                        else
                                        {
                                            capacity.Value = "-1";
                                        }

                                        m.Data.Add(capacity);
                                    }
                                }
                                else if (objectName.Equals("parkinghouse"))
                                {
                                    m.Data = new List<Datum>();

                                    foreach (DataRow item in unique_date)
                                    {
                                        Datum parkinghousedata = new Datum();
                                        // Names are upper-cased the same way as environment
                                        // measures, e.g. "free" becomes the key "FREE".
                                        parkinghousedata.Key = item["Name"].ToString().ToUpperInvariant();
                                        parkinghousedata.Value = item["Measure"].ToString();
                                        m.Data.Add(parkinghousedata);
                                    }
                                }
                                else
                                {
                                    // In this path each row becomes its own sensor. For the
                                    // measurementstation query, that means one sensor per joined
                                    // row at this timestamp.
                                    foreach (DataRow item in unique_date)
                                    {
                                        // CPID, CVolume, CSpeed and CLength are ignored here, even
                                        // on rows that carry them, so each sensor holds only the
                                        // seven base datums.
                                        Sensor sensor = new Sensor();
                                        sensor.Data = new List<Datum>();

                                        Datum volume = new Datum();
                                        volume.Key = "VOLUME";

                                        if (item.Field<int?>("Volume") != null)
                                        {
                                            volume.Value = item.Field<int?>("Volume").ToString();
                                        }
                                        else
                                        {
                                            volume.Value = "-1";
                                        }

                                        sensor.Data.Add(volume);

                                        Datum speed = new Datum();
                                        speed.Key = "SPEED";

                                        if (item.Field<double?>("Speed") != null)
                                        {
                                            speed.Value = item.Field<double?>("Speed").Value.ToString(CultureInfo.InvariantCulture);
                                        }
                                        else
                                        {
                                            speed.Value = "-1";
                                        }

                                        sensor.Data.Add(speed);

                                        Datum occupancy = new Datum();
                                        occupancy.Key = "OCCUPANCY";

                                        if (item.Field<double?>("Occupancy") != null)
                                        {
                                            occupancy.Value = item.Field<double?>("Occupancy").Value.ToString(CultureInfo.InvariantCulture);
                                        }
                                        else
                                        {
                                            occupancy.Value = "-1";
                                        }

                                        sensor.Data.Add(occupancy);

                                        Datum accuracy = new Datum();
                                        accuracy.Key = "ACCURACY";

                                        if (item.Field<double?>("Accuracy") != null)
                                        {
                                            accuracy.Value = item.Field<double?>("Accuracy").Value.ToString(CultureInfo.InvariantCulture);
                                        }
                                        else
                                        {
                                            accuracy.Value = "-1";
                                        }

                                        sensor.Data.Add(accuracy);

                                        Datum gap = new Datum();
                                        gap.Key = "GAP";
                                        // Missing or unreadable gap, headway and length values
                                        // default to -1 before the read is attempted, so a failed
                                        // cast still leaves -1.
                                        gap.Value = "-1";
                                        try
                                        {
                                            if (item.Field<float?>("Gap") != null)
                                            {
                                                gap.Value = item.Field<float?>("Gap").Value.ToString(CultureInfo.InvariantCulture);
                                            }
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                if (item.Field<double?>("Gap") != null)
                                                {
                                                    gap.Value = item.Field<double?>("Gap").Value.ToString(CultureInfo.InvariantCulture);
                                                }
                                            }
                                            catch
                                            {

                                            }
                                        }
                                        sensor.Data.Add(gap);

                                        Datum headway = new Datum();
                                        headway.Key = "HEADWAY";
                                        headway.Value = "-1";
                                        try
                                        {
                                            if (item.Field<float?>("Headway") != null)
                                            {
                                                headway.Value = item.Field<float?>("Headway").Value.ToString(CultureInfo.InvariantCulture);
                                            }
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                if (item.Field<double?>("Headway") != null)
                                                {
                                                    headway.Value = item.Field<double?>("Headway").Value.ToString(CultureInfo.InvariantCulture);
                                                }
                                            }
                                            catch
                                            {

                                            }
                                        }
                                        sensor.Data.Add(headway);

                                        Datum length = new Datum();
                                        length.Key = "LENGTH";
                                        length.Value = "-1";
                                        try
                                        {
                                            if (item.Field<float?>("Length") != null)
                                            {
                                                length.Value = item.Field<float?>("Length").Value.ToString(CultureInfo.InvariantCulture);
                                            }
                                        }
                                        catch
                                        {
                                            try
                                            {
                                                if (item.Field<double?>("Length") != null)
                                                {
                                                    length.Value = item.Field<double?>("Length").Value.ToString(CultureInfo.InvariantCulture);
                                                }
                                            }
                                            catch
                                            {

                                            }
                                        }
                                        sensor.Data.Add(length);

                                        // m.Sensors is non-null here, because the list was created
                                        // before the has_progress test for every name that reaches
                                        // this branch.
                                        m.Sensors.Add(sensor);
                                    }
                                }
                            }

                            // Exactly one Measure is added per timestamp group, whichever branch
                            // filled it.
                            result.Measures.Add(m);
                        }
                    }
                }
            }
            // The result holds one Measure per distinct timestamp in the range. If the query
            // returns no rows, Measures is an empty list.
            return result;
        }
    }
}
