/*
 * Stores equipment states and measures that reach the task's inbox. Work drains the inbox and, by
 * message type, picks a table stem and the values to store. StoreStatus and StoreMeasures first
 * turn the equipment GUID into a database id with GetObjectId; when the GUID is unknown they log a
 * warning and store nothing. A failure on one message is logged and the loop goes on with the
 * next. iStored counts the inserts the database link reports as done and is shown by
 * AdditionalInfo.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;

using Calrara.Server.OmniaIP;

namespace Calrara.Server.Services
{
    /// <summary>
    /// Collector of the field equipment other than traffic detectors (OmniaCoreService.taskCollector):
    /// the states of detection units, LPR and VBID units, vehicles, cameras, parking houses and signs, environment sensors
    /// and message signs go to D_&lt;Object&gt;Status (the table the status watcher reads),
    /// parking-house and environment-sensor measures to their TM_ tables.
    /// </summary>
    public class TaskCollector : OmniaCoreTask
    {
        /// <summary>
        /// A status message adds at most one, a measure message one per measure row inserted.
        /// </summary>
        public int iStored = 0;

        public TaskCollector(OmniaCoreService ocs) : base(ocs, 0, 0, 0)
        {
        }

        public override string TaskName { get { return "Collector"; } }

        public override string AdditionalInfo { get { return iStored + " records stored"; } }

        public override void Work()
        {
            OmniaMsgHeader msg;
            while ((msg = ReadInbox()) != null)
            {
                try
                {
                    // Each state is stored as the integer value of its Status. The detection-unit
                    // branch passes idSender, an int id the communication task already resolved
                    // from the GUID, so the int overload of StoreStatus is chosen and no lookup is
                    // made.
                    if (msg is OmniaMsgLprState lpr)
                        StoreStatus("LprUnit", lpr.state.GUID, lpr.timestamp, (int)lpr.state.Status);
                    else if (msg is OmniaMsgVbidState vbid)
                        StoreStatus("VbidUnit", vbid.state.GUID, vbid.timestamp, (int)vbid.state.Status);
                    else if (msg is OmniaMsgVehicleState veh)
                        StoreStatus("Vehicle", veh.state.GUID, veh.timestamp, (int)veh.state.Status);
                    else if (msg is OmniaMsgDuStatus du)
                        StoreStatus("DetectionUnit", du.idSender, du.timestamp, du.bState);
                    else if (msg is OmniaMsgCameraState cam)
                        StoreStatus("Camera", cam.state.GUID, cam.timestamp, (int)cam.state.Status);
                    else if (msg is OmniaMsgParkHouseState house)
                        StoreStatus("ParkingHouse", house.state.GUID, house.timestamp, (int)house.state.Status);
                    else if (msg is OmniaMsgParkSignState sign)
                        StoreStatus("ParkingSign", sign.state.GUID, sign.timestamp, (int)sign.state.Status);
                    else if (msg is OmniaMsgEnvSensorState sensor)
                        StoreStatus("EnvironmentSensor", sensor.state.GUID, sensor.timestamp, (int)sensor.state.Status);
                    else if (msg is OmniaMsgVariableMessageSignState vms)
                        StoreStatus("VariableMessageSign", vms.state.GUID, vms.timestamp, (int)vms.state.Status);
                    else if (msg is OmniaMsgParkHouseMeasure park)
                        StoreMeasures("ParkingHouse", park.measure.GUID, park.timestamp, park.measure.Measurements);
                    else if (msg is OmniaMsgEnvSensorMeasure env)
                        StoreMeasures("EnvironmentSensor", env.measure.GUID, env.timestamp, env.measure.Measurements);
                    else
                        Warning("Unexpected msg type " + msg.bClass + "." + msg.bType);
                }
                catch (Exception ex)
                {
                    // The message is dropped after logging; the rest of the inbox is still
                    // processed.
                    Error("unable to store msg " + msg.bClass + "." + msg.bType, ex);
                }
            }
        }

        /// <summary>Id of a not deleted object of the given type by GUID, -1 if unknown.</summary>
        public int GetObjectId(string objectName, Guid guid)
        {
            // objectName is pasted into the SQL text, so a name with anything but letters is
            // answered with -1, as for an unknown object.
            if (!Regex.IsMatch(objectName, "^[A-Za-z]+$"))
                return -1;
            OmniaDatabaseLink link = new OmniaDatabaseLink();
            link.CommandType = CommandType.Text;
            link.AddParameter("@GUID", guid);
            int id = -1;
            // Table and column come from the name: "Camera" reads CameraID from Cameras, matching
            // only rows not marked deleted.
            link.ExecuteScalar($"SELECT {objectName}ID FROM {objectName}s WHERE GUID = @GUID AND Deleted = 0", ref id, -1);
            return id;
        }

        private void StoreStatus(string objectName, Guid guid, DateTime time, int statusId)
        {
            int id = GetObjectId(objectName, guid);
            // An unknown or deleted object is logged, and nothing is stored or counted.
            if (id < 0)
                Warning(objectName + " " + guid + " not found");
            else
                StoreStatus(objectName, id, time, statusId);
        }

        /// <summary>
        /// Writes one status row; it is reached by GUID through the overload above, or directly
        /// with an id as for detection units.
        /// </summary>
        private void StoreStatus(string objectName, int id, DateTime time, int statusId)
        {
            OmniaDatabaseLink link = new OmniaDatabaseLink();
            link.CommandType = CommandType.Text;
            link.AddParameter("@ID", id);
            link.AddParameter("@StatusTime", time);
            link.AddParameter("@StatusID", statusId);
            // For "Vehicle" this inserts into D_VehicleStatus (VehicleID, StatusTime,
            // VehicleStatusID); iStored grows only when the link reports success.
            if (link.ExecuteNonQuery($"INSERT INTO D_{objectName}Status ({objectName}ID, StatusTime, {objectName}StatusID) VALUES (@ID, @StatusTime, @StatusID)"))
                iStored++;
        }

        private void StoreMeasures(string objectName, Guid guid, DateTime time, Dictionary<string, object> measures)
        {
            // The GUID is resolved once for all measures of the message.
            int id = GetObjectId(objectName, guid);
            if (id < 0)
            {
                Warning(objectName + " " + guid + " not found");
                return;
            }
            // Each entry is a separate insert with its own link; an empty dictionary stores
            // nothing.
            foreach (KeyValuePair<string, object> m in measures)
            {
                OmniaDatabaseLink link = new OmniaDatabaseLink();
                link.CommandType = CommandType.Text;
                link.AddParameter("@ID", id);
                link.AddParameter("@Name", m.Key);
                link.AddParameter("@MeasureTime", time);
                // A null value is sent as DBNull, so the row gets a database NULL.
                link.AddParameter("@Measure", m.Value ?? DBNull.Value);
                // INSERT ... SELECT takes the measurement id from the {objectName}Measurements
                // table by Name. A name with no row there inserts nothing, and a name matching
                // several rows inserts one measure for each.
                if (link.ExecuteNonQuery($@"INSERT INTO TM_{objectName}Measurements ({objectName}ID, {objectName}MeasurementID, MeasureTime, Measure)
                    SELECT @ID, {objectName}MeasurementID, @MeasureTime, @Measure FROM {objectName}Measurements WHERE Name = @Name"))
                    iStored++;
            }
        }
    }
}
