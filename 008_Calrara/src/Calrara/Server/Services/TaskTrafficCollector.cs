using System;
using System.Data;

using Calrara.Server.OmniaIP;

namespace Calrara.Server.Services
{
    /// <summary>
    /// Traffic collector (OmniaCoreService.taskTrafColl): stores the detector measurements posted by
    /// the adapters, the REST API and the classification centre. Sensor i of a message is the detector
    /// with ProgressID i+1 of the sender (a controller, sender type 3, or a detection unit, 12).
    /// </summary>
    public class TaskTrafficCollector : OmniaCoreTask
    {
        public int iStored = 0;

        public TaskTrafficCollector(OmniaCoreService ocs) : base(ocs, 0, 0, 0)
        {
        }

        public override string TaskName { get { return "Traffic Collector"; } }

        public override string AdditionalInfo { get { return iStored + " measures stored"; } }

        public override void Work()
        {
            OmniaMsgHeader msg;
            while ((msg = ReadInbox()) != null)
            {
                try
                {
                    if (msg is OmniaMsgMeasurements)
                        StoreMeasurements((OmniaMsgMeasurements)msg);
                    else if (msg is OmniaMsgClassification)
                        StoreClassification((OmniaMsgClassification)msg);
                    else if (msg is OmniaMsgClassifiedTrafficData)
                        StoreClassifiedData((OmniaMsgClassifiedTrafficData)msg);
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
            OmniaDatabaseLink link = new OmniaDatabaseLink();
            link.CommandType = CommandType.Text;
            link.AddParameter("@SenderID", msg.idSender);
            link.AddParameter("@ProgressID", progressId);
            string owner = msg.bSenderType == OmniaMsgHeader.eObjectTypeDet1 ? "DetectionUnitID" : "ControllerID";
            int id = -1;
            link.ExecuteScalar("SELECT DetectorID FROM Detectors WHERE Deleted = 0 AND " + owner + " = @SenderID AND ProgressID = @ProgressID", ref id, -1);
            return id;
        }

        private object Value(float v) { return v < 0 ? (object)DBNull.Value : v; }

        private void StoreMeasurements(OmniaMsgMeasurements msg)
        {
            for (int i = 0; i < msg.bNSensors; i++)
            {
                int detectorId = GetDetectorId(msg, i + 1);
                if (detectorId < 0)
                {
                    Warning("no detector " + (i + 1) + " for sender " + msg.idSender);
                    continue;
                }
                OmniaDatabaseLink link = new OmniaDatabaseLink();
                link.CommandType = CommandType.Text;
                link.AddParameter("@DetectorID", detectorId);
                link.AddParameter("@Timestamp", msg.timestamp);
                link.AddParameter("@Vehicles", msg.vsCount != null && msg.vsCount[i] >= 0 ? (object)msg.vsCount[i] : DBNull.Value);
                link.AddParameter("@Speed", msg.vsSpeed != null ? Value(msg.vsSpeed[i]) : DBNull.Value);
                link.AddParameter("@Occupancy", msg.vsOccup != null ? Value(msg.vsOccup[i]) : DBNull.Value);
                link.AddParameter("@Accuracy", msg.vsAccur != null ? Value(msg.vsAccur[i]) : DBNull.Value);
                link.AddParameter("@Gap", msg.vsGap != null ? Value(msg.vsGap[i]) : DBNull.Value);
                link.AddParameter("@Headway", msg.vsHeadway != null ? Value(msg.vsHeadway[i]) : DBNull.Value);
                if (link.ExecuteNonQuery(@"INSERT INTO TM_DetectorMeasures (DetectorID, Timestamp, Vehicles, Speed, Occupancy, Accuracy, Gap, Headway)
                    VALUES (@DetectorID, @Timestamp, @Vehicles, @Speed, @Occupancy, @Accuracy, @Gap, @Headway)"))
                    iStored++;
            }
        }

        private void StoreClass(OmniaMsgHeader msg, int detectorId, int classProgressId, int count, float speed, float length)
        {
            OmniaDatabaseLink link = new OmniaDatabaseLink();
            link.CommandType = CommandType.Text;
            link.AddParameter("@DetectorID", detectorId);
            link.AddParameter("@Timestamp", msg.timestamp);
            link.AddParameter("@ClassProgressID", classProgressId);
            link.AddParameter("@Counts", count);
            link.AddParameter("@Speed", Value(speed));
            link.AddParameter("@Length", Value(length));
            if (link.ExecuteNonQuery(@"INSERT INTO CD_DetectorMeasures (DetectorID, Timestamp, ClassID, Counts, Speed, Length)
                SELECT @DetectorID, @Timestamp, ClassID, @Counts, @Speed, @Length FROM CD_Classes WHERE ProgressID = @ClassProgressID"))
                iStored++;
        }

        private void StoreClassification(OmniaMsgClassification msg)
        {
            for (int i = 0; i < msg.nsensors && i < msg.sensors.Length; i++)
            {
                int detectorId = GetDetectorId(msg, i + 1);
                if (detectorId < 0)
                    continue;
                for (int j = 0; j < msg.nclasses && j < msg.sensors[i].classes.Length; j++)
                    StoreClass(msg, detectorId, j + 1, msg.sensors[i].classes[j].count, msg.sensors[i].classes[j].speed, -1);
            }
        }

        private void StoreClassifiedData(OmniaMsgClassifiedTrafficData msg)
        {
            for (int i = 0; msg.Sensors != null && i < msg.Sensors.Length; i++)
            {
                int detectorId = GetDetectorId(msg, i + 1);
                if (detectorId < 0 || msg.Sensors[i] == null || msg.Sensors[i].classes == null)
                    continue;
                for (int j = 0; j < msg.Sensors[i].classes.Length; j++)
                {
                    CClassMeasure c = msg.Sensors[i].classes[j];
                    if (c != null && c.count >= 0)
                        StoreClass(msg, detectorId, j + 1, c.count, c.avg_speed, c.avg_length);
                }
            }
        }
    }
}
