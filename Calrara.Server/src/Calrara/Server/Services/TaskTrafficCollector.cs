/*
 * Drains the task inbox and writes each supported message to the database: per-detector measures,
 * per-class counts and speeds, and measurement-station rows. Detector handlers map sensor index i
 * to progress id i+1 and resolve it through GetDetectorId, skipping sensors with no match. Class
 * handlers then map class index j to progress j+1 within the detector's class parameter set.
 * Negative values mark missing readings throughout, and iStored counts successful saves for
 * AdditionalInfo.
 */
using System;
using System.Data;

using Calrara.Server.OmniaIP;
using Calrara.Server.Database;

namespace Calrara.Server.Services
{
    /// <summary>
    /// Traffic collector (OmniaCoreService.taskTrafColl): stores the detector (and station) measurements posted by
    /// the adapters, the REST API and the classification centre. Sensor i of a message is the detector
    /// with ProgressID i+1 of the sender (a controller, sender type 3, or a detection unit, 12).
    /// </summary>
    public class TaskTrafficCollector : OmniaCoreTask
    {
        /// <summary>
        /// Incremented once per saved detector measure, class measure or station row; the station
        /// length insert is not counted, and nothing here resets it.
        /// </summary>
        public int iStored = 0;

        public TaskTrafficCollector(OmniaCoreService ocs) : base(ocs, 0, 0, 0)
        {
        }

        public override string TaskName { get { return "Traffic Collector"; } }

        public override string AdditionalInfo { get { return iStored + " measures stored"; } }

        public override void Work()
        {
            OmniaMsgHeader msg;
            // A null from ReadInbox ends this pass, so each call to Work handles every message
            // queued so far.
            while ((msg = ReadInbox()) != null)
            {
                // Each message has its own try, so one failure is logged and the loop carries on
                // with the next message.
                try
                {
                    if (msg is OmniaMsgMeasurements)
                        StoreMeasurements((OmniaMsgMeasurements)msg);
                    else if (msg is OmniaMsgClassification)
                        StoreClassification((OmniaMsgClassification)msg);
                    else if (msg is OmniaMsgClassifiedTrafficData)
                        StoreClassifiedData((OmniaMsgClassifiedTrafficData)msg);
                    else if (msg is OmniaMsgStationData)
                        StoreStationData((OmniaMsgStationData)msg);
                    else
                        Warning("Unexpected msg type " + msg.bClass + "." + msg.bType);
                }
                catch (Exception ex)
                {
                    Error("unable to store msg " + msg.bClass + "." + msg.bType, ex);
                }
            }
        }

        /// <summary>Detector of the sender with the given progress id, -1 if unknown.</summary>
        public int GetDetectorId(OmniaMsgHeader msg, int progressId)
        {
            // No table relates detectors to a parking house (its measures are TM_ParkingHouseMeasurements): it has none.
            if (msg.bSenderType == OmniaMsgHeader.eObjectTypeParkHouse)
                return -1;
            OmniaDatabaseLink link = new OmniaDatabaseLink();
            link.CommandType = CommandType.Text;
            link.AddParameter("@SenderID", msg.idSender);
            link.AddParameter("@ProgressID", progressId);
            // A detection-unit sender is matched on DetectionUnitID; every other sender type,
            // controllers included, is matched on ControllerID.
            string owner = msg.bSenderType == OmniaMsgHeader.eObjectTypeDet1 ? "DetectionUnitID" : "ControllerID";
            // Starts at -1, the same value passed as the fallback, which callers read as no
            // detector.
            int id = -1;
            link.ExecuteScalar("SELECT DetectorID FROM Detectors WHERE Deleted = 0 AND " + owner + " = @SenderID AND ProgressID = @ProgressID", ref id, -1);
            return id;
        }

        /// <summary>
        /// Gives -1 for a missing reading: with a two-element vsSpeed, sensor 3 (i = 2) gets -1,
        /// and so does every sensor when the array is null.
        /// </summary>
        private static float At(float[] v, int i) { return v != null && i < v.Length ? v[i] : -1; }

        private void StoreMeasurements(OmniaMsgMeasurements msg)
        {
            for (int i = 0; i < msg.bNSensors; i++)
            {
                // With bNSensors = 3 and no detector at progress 2, sensor 2 is warned about and
                // skipped while sensors 1 and 3 are still saved.
                int detectorId = GetDetectorId(msg, i + 1);
                if (detectorId < 0)
                {
                    Warning("no detector " + (i + 1) + " for sender " + msg.idSender + " (" + OmniaMsgHeader.ObjectTypeName(msg.bSenderType) + ")");
                    continue;
                }
                // Same rule as At, kept inline because counts are short rather than float.
                short count = msg.vsCount != null && i < msg.vsCount.Length ? msg.vsCount[i] : (short)-1;
                if (OmniaDatabase.Instance.SaveMeasure(detectorId, msg.timestamp, count, At(msg.vsOccup, i), At(msg.vsSpeed, i),
                        At(msg.vsAccur, i), At(msg.vsGap, i), At(msg.vsHeadway, i), At(msg.vsVehicleLength, i)))
                    iStored++;
            }
        }

        /// <summary>Class j (0-based) is the detector's class with progress j+1 of its class parameter set.</summary>
        private void StoreClass(OmniaMsgHeader msg, int detectorId, int classProgressId, int count, float speed)
        {
            // A class id of 0 means no class with this progress in the detector's parameter set,
            // and the class is dropped without a warning.
            int classId = OmniaDatabase.Instance.GetClassID(GetClassParameterId(detectorId), classProgressId);
            if (classId == 0)
                return;
            // The casts truncate: a speed of 52.7 is stored as 52, and a count above 32767 wraps
            // when cast to short.
            if (OmniaDatabase.Instance.SaveClassMeasure(detectorId, msg.timestamp, classId, (short)count, (int)speed))
                iStored++;
        }

        private int GetClassParameterId(int detectorId)
        {
            OmniaDatabaseLink link = new OmniaDatabaseLink();
            link.CommandType = CommandType.Text;
            link.AddParameter("@DetectorID", detectorId);
            int id = 0;
            // Stays 0 when the detector has no CD_Detectors row, which GetClassID then resolves
            // against parameter set 0.
            link.ExecuteScalar("SELECT ParameterID FROM CD_Detectors WHERE DetectorID = @DetectorID", ref id, 0);
            return id;
        }

        /// <summary>
        /// Turns the -1 missing marker, or any other negative reading, into a database NULL.
        /// </summary>
        private static object Value(float v) { return v < 0 ? (object)DBNull.Value : v; }

        /// <summary>A measurement station's measures (TM_StationMeasures, the length in TM_StationAVCMeasures).</summary>
        private void StoreStationData(OmniaMsgStationData msg)
        {
            OmniaDatabaseLink link = new OmniaDatabaseLink();
            link.CommandType = CommandType.Text;
            link.AddParameter("@StationID", msg.idSender);
            link.AddParameter("@Timestamp", msg.timestamp);
            link.AddParameter("@Vehicles", msg.count < 0 ? (object)DBNull.Value : msg.count);
            link.AddParameter("@Speed", Value(msg.speed));
            link.AddParameter("@Occupancy", Value(msg.occupancy));
            link.AddParameter("@Accuracy", Value(msg.accuracy));
            link.AddParameter("@Gap", Value(msg.gap));
            link.AddParameter("@Headway", Value(msg.headway));
            if (!link.ExecuteNonQuery(@"INSERT INTO TM_StationMeasures (MeasurementStationID, Timestamp, Vehicles, Speed, Occupancy, Accuracy, Gap, Headway)
                VALUES (@StationID, @Timestamp, @Vehicles, @Speed, @Occupancy, @Accuracy, @Gap, @Headway)"))
                return;
            iStored++;
            // The length row is written only after the station row succeeded and only for a
            // positive length; its own result is not checked.
            if (msg.vlength > 0)
            {
                link.AddParameter("@StationID", msg.idSender);
                link.AddParameter("@Timestamp", msg.timestamp);
                link.AddParameter("@Length", msg.vlength);
                link.ExecuteNonQuery("INSERT INTO TM_StationAVCMeasures (MeasurementStationID, Timestamp, Length) VALUES (@StationID, @Timestamp, @Length)");
            }
        }

        private void StoreClassification(OmniaMsgClassification msg)
        {
            // Bounded by both the declared counts and the array lengths, so a header count larger
            // than the array cannot index past it.
            for (int i = 0; i < msg.nsensors && i < msg.sensors.Length; i++)
            {
                int detectorId = GetDetectorId(msg, i + 1);
                // Unlike StoreMeasurements, an unknown detector is skipped here without a warning.
                if (detectorId < 0)
                    continue;
                for (int j = 0; j < msg.nclasses && j < msg.sensors[i].classes.Length; j++)
                    StoreClass(msg, detectorId, j + 1, msg.sensors[i].classes[j].count, msg.sensors[i].classes[j].speed);
            }
        }

        private void StoreClassifiedData(OmniaMsgClassifiedTrafficData msg)
        {
            for (int i = 0; msg.Sensors != null && i < msg.Sensors.Length; i++)
            {
                int detectorId = GetDetectorId(msg, i + 1);
                // Null sensors or class arrays are skipped, so a partially filled message still
                // stores the rest.
                if (detectorId < 0 || msg.Sensors[i] == null || msg.Sensors[i].classes == null)
                    continue;
                for (int j = 0; j < msg.Sensors[i].classes.Length; j++)
                {
                    CClassMeasure c = msg.Sensors[i].classes[j];
                    // A negative count marks an absent class and is not stored.
                    if (c != null && c.count >= 0)
                        StoreClass(msg, detectorId, j + 1, c.count, c.avg_speed);
                }
            }
        }
    }
}
