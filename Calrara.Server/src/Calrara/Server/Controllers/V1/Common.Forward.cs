/*
 * Turns lower-case object names into display type names, builds objects by reflection, and moves
 * posted equipment data into the running services or the database. Each forwarding path gets the
 * core or alarms service from the web API service and gives up silently unless it and the target
 * task are running. Otherwise it builds one message, calls PrepareToSend, fills the sender fields
 * and appends the message to the task's inbox. PostFeedback and PostKpiMeasurements check the
 * request first and answer with an HTTP response. Slots and Mask turn lists indexed by 1-based
 * ProgressID into counts and bit masks, and the shared Cache turns status names into the numeric
 * IDs the messages carry.
 */
using Calrara.Communication.Interop.Data.Camera;
using Calrara.Communication.Interop.Data.EnvironmentSensor;
using Calrara.Communication.Interop.Data.LprUnit;
using Calrara.Communication.Interop.Data.ParkingHouse;
using Calrara.Communication.Interop.Data.Traffic;
using Calrara.Communication.Interop.Data.VariableMessageSign;
using Calrara.Communication.Interop.Data.VbidUnit;
using Calrara.Server.OmniaIP;
using Calrara.Server.Models;
using Calrara.Server.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace Calrara.Server.Controllers.V1
{
    /// <summary>
    /// The part of Common that names the object types, builds the objects GetEquipments fills, and
    /// forwards posted status, alarms, feedbacks and KPI measures to the core and the database.
    /// </summary>
    public static partial class Common
    {
        /// <summary>
        /// One shared cache instance serves every call. It turns operating mode, signal group
        /// status and detector activity names into the numeric IDs written into the messages.
        /// </summary>
        private static readonly Cache m_cache = Cache.Instance;

        private static readonly string PROJECTION_WGS84 = "EPSG:4326 / WGS 84";

        /// <summary>
        /// Object types whose list query joins their {type}Parameters tables, as the single-object
        /// query does.
        /// </summary>
        private static readonly List<string> m_objectWithParameterList = new List<string> { "detectionunit", "lprunit" };

        /// <summary>
        /// Keys are the lower-case names used in routes. The default comparer is case-sensitive, so
        /// "LprUnit" finds no entry and GetObjectTypeByName returns it unchanged.
        /// </summary>
        private static readonly Dictionary<string, string> m_objectTypeNames = new Dictionary<string, string>
        {
            { "trafficlightcontroller", "TrafficLightController" }, { "controller", "Controller" },
            { "detectionunit", "DetectionUnit" }, { "lprunit", "LprUnit" }, { "camera", "Camera" },
            { "vbidunit", "VbidUnit" }, { "variablemessagesign", "VariableMessageSign" },
            { "parkinghouse", "ParkingHouse" }, { "detector", "Detector" },
            { "environmentsensor", "EnvironmentSensor" }, { "movement", "Movement" },
            { "measurementstation", "MeasurementStation" }, { "hotspot", "HotSpot" }, { "kpi", "Kpi" },
        };

        /// <summary>
        /// The type name shown for a lower-case object name, e.g. "lprunit" gives "LprUnit"; an
        /// unknown name is returned as given.
        /// </summary>
        public static string GetObjectTypeByName(string objectType)
        {
            string name;
            // The null test is needed because Dictionary.TryGetValue throws ArgumentNullException
            // on a null key, so a null name comes back as null.
            return objectType != null && m_objectTypeNames.TryGetValue(objectType, out name) ? name : objectType;
        }

        /// <summary>
        /// A new object of the given type.
        /// </summary>
        private static dynamic GetObjectByType(Type type)
        {
            // The type needs a public parameterless constructor, or Activator throws. The dynamic
            // result lets callers set members without a cast.
            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// A new element of the given container type (a List&lt;T&gt; subclass).
        /// </summary>
        private static dynamic GetObjectByContainerType(Type containerType)
        {
            Type t = containerType;
            // Walks up the base types until it finds a closed List<T>. For a class declared as
            // XList : List<X>, one step gives List<X> and the result is a new X. A type with no
            // List<> in its chain reaches null and gives null.
            while (t != null && !(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
                t = t.BaseType;
            return t == null ? null : Activator.CreateInstance(t.GetGenericArguments()[0]);
        }

        public static bool ValidateTime(string time, out DateTime dtime)
        {
            return OmniaServer.DataLayer.V4.Utils.ValidateTime(time, out dtime);
        }

        private static OmniaCoreService RunningCore(OmniaWebAPIService service)
        {
            // A null service, an unknown core and a core that is not Running all give null, and
            // each caller treats null as a reason to drop the data without error.
            OmniaCoreService core = service == null ? null : service.FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService;
            return core != null && core.Status == System.ServiceProcess.ServiceControllerStatus.Running ? core : null;
        }

        /// <summary>
        /// Hands a posted status to the core as the adapter status message of its type, with sID (a
        /// value of the type's status enum or list) as the state: detector states to the diagnostic
        /// task, the others to the collector.
        /// </summary>
        private static void ForwardGenericStatus(Guid guid, Status status, string objectName, OmniaWebAPIService service, int sID, int oID)
        {
            OmniaCoreService core = RunningCore(service);
            // The cast gives both branches of the conditional one type. Only "detector" goes to
            // the diagnostic task; every other name targets the collector, including names the
            // switch below does not handle.
            OmniaCoreTask task = core == null ? null : "detector".Equals(objectName) ? (OmniaCoreTask)core.taskDiagno : core.taskCollector;
            // A missing or stopped task drops the status silently, and the caller gets no sign of
            // it.
            if (task == null || !task.IsRunning)
                return;
            DateTime time = ConvertUTCTimeStringToDatetimeLocal(status.LastUpdateTimeUTC);
            OmniaMsgHeader msg = null;
            // sID is cast straight into each type's status enum, so it must be the numeric value
            // of the intended enum member.
            switch (objectName)
            {
                case "camera":
                    msg = new OmniaMsgCameraState { state = new CameraStatusData { GUID = guid, Status = (CameraStatusType)sID, TimeStamp = time } };
                    break;
                case "lprunit":
                    msg = new OmniaMsgLprState { state = new LprUnitStatusData { GUID = guid, Status = (LprUnitStatusType)sID, TimeStamp = time } };
                    break;
                case "vbidunit":
                    msg = new OmniaMsgVbidState { state = new VbidUnitStatusData { GUID = guid, Status = (VbidUnitStatusType)sID, TimeStamp = time } };
                    break;
                case "parkinghouse":
                    msg = new OmniaMsgParkHouseState { state = new ParkingHouseStatusData { GUID = guid, Status = (ParkingHouseStatusType)sID, TimeStamp = time } };
                    break;
                case "environmentsensor":
                    msg = new OmniaMsgEnvSensorState { state = new EnvironmentSensorStatusData { GUID = guid, Status = (EnvironmentSensorStatusType)sID, TimeStamp = time } };
                    break;
                case "variablemessagesign":
                    msg = new OmniaMsgVariableMessageSignState { state = new VariableMessageSignStatusData { GUID = guid, Status = (VariableMessageSignStatusType)sID, TimeStamp = time } };
                    break;
                case "detector":
                    msg = new OmniaMsgSensorState { state = new DetectorStatusData { GUID = guid, Status = (DetectorStatusType)sID, TimeStamp = time } };
                    break;
                case "detectionunit":
                    // The detection unit message carries only a state byte, and the cast keeps the
                    // low 8 bits, so sID 256 would arrive as 0. The unit is identified by idSender
                    // alone, not by GUID.
                    msg = new OmniaMsgDuStatus { bState = (byte)sID };
                    break;
            }
            // Names without a case here, such as "movement", end the call without queuing
            // anything.
            if (msg == null)
                return;
            msg.PrepareToSend();
            // idSender and timestamp are written after PrepareToSend. The header timestamp is the
            // same converted time that goes into the state data.
            msg.idSender = oID;
            msg.timestamp = time;
            task.AppendToInbox(msg);
        }

        private static List<GenericAlarm> ToGenericAlarms(List<Alarm> alarms)
        {
            // Null alarm lists and null parameter lists become empty ones, so the alarms service
            // always gets a list. StartTime goes through the non-nullable conversion and EndTime
            // through the nullable one.
            return (alarms ?? new List<Alarm>()).Select(a => new GenericAlarm
            {
                Code = a.Code,
                Description = a.Description,
                StartTime = ConvertUTCTimeStringToDatetimeLocal(a.StartTime),
                EndTime = ConvertTimeStringToNullableDatetime(a.EndTime),
                AlarmSeverity = a.Severity,
                AlarmType = a.Type,
                Parameters = (a.AlarmParameters ?? new List<AlarmParameter>()).Select(p => new GenericAlarmParameter { Name = p.Parameter, Value = p.Value }).ToList(),
            }).ToList();
        }

        /// <summary>
        /// Hands the alarms of a posted status to the alarms service, as the adapters' alarms go.
        /// </summary>
        internal static void ForwardGenericAlarm(Guid guid, Status status, string objectName, OmniaWebAPIService service)
        {
            OmniaAlarmsService alarmsService = service.FindKnownService(typeof(OmniaAlarmsService)) as OmniaAlarmsService;
            // This is the same gate as RunningCore, applied to the alarms service: any state other
            // than Running drops the alarms.
            if (alarmsService == null || alarmsService.Status != System.ServiceProcess.ServiceControllerStatus.Running)
                return;
            OmniaMsgGenericAlarm msg = new OmniaMsgGenericAlarm();
            msg.PrepareToSend();
            msg.GUID = guid;
            // The type name comes from the name map, e.g. "detectionunit" becomes "DetectionUnit".
            msg.ObjTypeName = GetObjectTypeByName(objectName);
            msg.Alarms = ToGenericAlarms(status.Alarms);
            alarmsService.AppendToInbox(msg);
        }

        /// <summary>
        /// Hands a posted controller status to the core's diagnostic task as a controller state (its
        /// alarms to the alarms service when forwardAlarms), and on a slave node also to the master.
        /// A status without a readable time takes the time it arrived.
        /// </summary>
        private static void ForwardControllerStatus(Guid guid, Status status, string objectName, OmniaWebAPIService service, int sID, int oID, bool forwardAlarms, DateTime arrivalTime)
        {
            OmniaCoreService core = RunningCore(service);
            if (core == null)
                return;
            // On a slave node the whole posted Status goes to the master forwarder first, before
            // the alarm and diagnostic steps and whether or not they run.
            if (ServiceBroker.Instance.Slave && core.taskMasterForwarder != null && core.taskMasterForwarder.IsRunning)
            {
                OmniaMsgMFControllerStatus mf = new OmniaMsgMFControllerStatus { ID = guid, Status = status };
                mf.PrepareToSend();
                core.taskMasterForwarder.AppendToInbox(mf);
            }
            // Alarms go out under the name "controller", so their type name is "Controller"
            // whichever route posted them. An empty alarm list sends nothing.
            if (forwardAlarms && status.Alarms != null && status.Alarms.Count > 0)
                ForwardGenericAlarm(guid, status, "controller", service);
            // The master forwarding and the alarms have already been sent at this point, so a
            // stopped diagnostic task skips only the controller state message.
            if (core.taskDiagno == null || !core.taskDiagno.IsRunning)
                return;
            // Looks up a status parameter by name, ignoring case because the stored name is
            // upper-cased before the compare; the name passed in must therefore be upper case. The
            // first match wins, and a missing name gives null.
            Func<string, string> param = name => status.StatusParameters.Where(p => p.Parameter != null && p.Parameter.ToUpperInvariant() == name).Select(p => p.Value).FirstOrDefault();
            byte number;
            OmniaMsgContrState msg = new OmniaMsgContrState();
            msg.PrepareToSend();
            msg.idSender = oID;
            msg.bSenderType = OmniaMsgHeader.eObjectTypeContr;
            msg.timestamp = ConvertTimeStringToNullableDatetime(status.LastUpdateTimeUTC) ?? arrivalTime;
            msg.bState = (byte)sID;
            // The operating mode is sent as the cache's ID for its name. Without the parameter,
            // bOpMode keeps the value the new message starts with.
            if (param("OPERATING_MODE") != null)
                msg.bOpMode = (byte)m_cache.GetControllerOpModeID(param("OPERATING_MODE"));
            // byte.TryParse rejects anything non-numeric or outside 0 to 255, and bCustom then
            // stays unset.
            if (byte.TryParse(param("CUSTOM_MODE"), out number))
                msg.bCustom = number;
            // PLAN is read only when PLAN_PROGRESSID is absent, not when it fails to parse. For
            // example, PLAN_PROGRESSID "x" with PLAN "3" leaves bPlan unset.
            if (byte.TryParse(param("PLAN_PROGRESSID") ?? param("PLAN"), out number))
                msg.bPlan = number;
            core.taskDiagno.AppendToInbox(msg);
        }

        /// <summary>
        /// Hands posted signal group feedbacks of a controller to the core's signal task as signal
        /// and detector pictures.
        /// </summary>
        public static HttpResponseMessage PostFeedback(SignalGroupFeedbacks feedbacks, Guid guid, string objectName, HttpRequestMessage Request, OmniaWebAPIService service)
        {
            // The alias lets GetEquipmentID look the object up as a controller.
            if ("trafficlightcontroller".Equals(objectName))
                objectName = "controller";
            if (feedbacks == null || feedbacks.Feedbacks == null || feedbacks.Feedbacks.Count == 0)
                return Request.CreateResponse(HttpStatusCode.BadRequest, new Error("Empty SignalGroupFeedbacks list"));
            // An empty GUID skips the lookup and leads straight to 404.
            int oID = Guid.Empty == guid ? -1 : GetEquipmentID(guid, objectName);
            if (-1 == oID)
                return Request.CreateResponse(HttpStatusCode.NotFound, new Error("GUID not found"));
            DateTime time;
            // The whole batch is checked before any message is queued, so one null feedback or one
            // bad time rejects all of them. The parsed time is discarded here and converted again
            // for each feedback.
            if (feedbacks.Feedbacks.Any(f => f == null || !ValidateTime(f.FeedbackTimeUTC, out time)))
                return Request.CreateResponse(HttpStatusCode.BadRequest, new Error("Invalid FeedbackTimeUTC value"));
            OmniaCoreService core = RunningCore(service);
            // A missing or stopped signal task still gets a 200 answer, and the feedbacks are
            // dropped.
            if (core == null || core.taskSignal == null || !core.taskSignal.IsRunning)
                return new HttpResponseMessage(HttpStatusCode.OK);
            foreach (SignalGroupFeedback fb in feedbacks.Feedbacks)
            {
                OmniaMsgSignalDectPicture msg = new OmniaMsgSignalDectPicture();
                msg.PrepareToSend();
                msg.idSender = oID;
                msg.bSenderType = OmniaMsgHeader.eObjectTypeContr;
                msg.timestamp = ConvertUTCTimeStringToDatetimeLocal(fb.FeedbackTimeUTC);
                // The tag counts whole periods since local midnight. At 10:00:05 with a period of
                // 1 it is 36005, and with a period of 0.5 it is 72010. A period of zero or less
                // leaves the tag unset and avoids dividing by zero.
                if (OmniaWebAPIService.fSignalFeedbackPeriod > 0)
                    msg.iIncrementalTag = (int)((msg.timestamp - msg.timestamp.Date).TotalSeconds / OmniaWebAPIService.fSignalFeedbackPeriod);
                byte number;
                // On a failed parse, byte.TryParse writes 0 to the out field, so a missing or
                // out-of-range counter or stage is sent as 0.
                byte.TryParse(fb.BaseCycleCounter, out msg.bBaseCnt);
                byte.TryParse(fb.WorkingCycleCounter, out msg.bWorkCnt);
                byte.TryParse(fb.Stage, out msg.bStage);
                // The colour array is as long as the highest ProgressID, so gaps stay 0.
                // ProgressIDs 1, 2 and 5 give five slots, with slots 3 and 4 left empty.
                msg.vGroupCol = new byte[Slots(fb.SignalGroupData)];
                msg.bGroups = (byte)msg.vGroupCol.Length;
                foreach (SignalGroupDatum d in fb.SignalGroupData ?? new List<SignalGroupDatum>())
                    if (byte.TryParse(d.ProgressID, out number) && number > 0)
                        msg.vGroupCol[number - 1] = (byte)m_cache.GetSignalGroupStatusID(d.Status);
                msg.bSensors = (byte)Slots(fb.DetectorData);
                // A detector counts as active only when the cache maps its status to activity ID
                // 1.
                msg.vDectMask = Mask(fb.DetectorData, s => m_cache.GetDetectorActivityID(s) == 1);
                msg.bInputs = (byte)Slots(fb.InputData);
                msg.vInputMask = Mask(fb.InputData, IsOn);
                msg.bOutputs = (byte)Slots(fb.OutputData);
                msg.vOutputMask = Mask(fb.OutputData, IsOn);
                core.taskSignal.AppendToInbox(msg);
            }
            return new HttpResponseMessage(HttpStatusCode.OK);
        }

        private static bool IsOn(string status)
        {
            // Accepts "1" and, ignoring case, "on" and "true". Anything else, including null, is
            // off.
            return status != null && (status == "1" || status.ToUpperInvariant() == "ON" || status.ToUpperInvariant() == "TRUE");
        }

        /// <summary>
        /// The highest 1-based ProgressID in the list (0 when none).
        /// </summary>
        private static int Slots<T>(List<T> data) where T : BaseDatum
        {
            byte n;
            // A ProgressID that will not parse, or one above 255, counts as 0. DefaultIfEmpty
            // keeps Max from throwing on an empty list: "3", "7" and "x" give 7, and an empty list
            // gives 0.
            return data == null ? 0 : data.Select(d => byte.TryParse(d.ProgressID, out n) ? (int)n : 0).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// A bit mask with bit ProgressID-1 set for each datum whose status is active.
        /// </summary>
        private static byte[] Mask<T>(List<T> data, Func<string, bool> active) where T : BaseDatum
        {
            // One byte per eight slots, rounded up: 9 slots need (9 + 7) / 8 = 2 bytes, and 0
            // slots give an empty array.
            byte[] mask = new byte[(Slots(data) + 7) / 8];
            byte n;
            foreach (T d in data ?? new List<T>())
                if (byte.TryParse(d.ProgressID, out n) && n > 0 && d.Status != null && active(d.Status))
                    mask[(n - 1) / 8] |= (byte)(1 << ((n - 1) % 8));
            return mask;
        }

        /// <summary>
        /// Saves posted KPI measures: each datum key names a KpiMeasurements row, the value goes to
        /// TM_KpiMeasurements of the KPI under the latest simulation outside any group (where the
        /// GET without a simulation reads them back).
        /// </summary>
        private static HttpResponseMessage PostKpiMeasurements(int kpiID, Measurement meas, HttpRequestMessage Request)
        {
            // One link with one text command serves every insert of the request.
            OmniaDatabaseLink link = new OmniaDatabaseLink();
            link.CommandType = CommandType.Text;
            foreach (Measure m in meas.Measures)
            {
                // DateTime.Parse throws FormatException on an unreadable time, and this method
                // does not catch it. The parsed value is stored as given, with no UTC conversion.
                DateTime time = DateTime.Parse(m.MeasureTimeUTC, CultureInfo.InvariantCulture, DateTimeStyles.None);
                foreach (Datum d in m.Data ?? new List<Datum>())
                {
                    double value;
                    // NumberStyles.Any accepts signs and thousands separators, so "1,234.5" reads
                    // as 1234.5. The first bad datum ends the request with 400, and the inserts
                    // already run for earlier data remain in place.
                    if (d == null || string.IsNullOrEmpty(d.Key) || !double.TryParse(d.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                        return Request.CreateResponse(HttpStatusCode.BadRequest, new Error("Unable to read Measurement data"));
                    link.AddParameter("@KpiID", kpiID, SqlDbType.Int);
                    link.AddParameter("@Name", d.Key, SqlDbType.NVarChar);
                    link.AddParameter("@MeasureTime", time, SqlDbType.DateTime);
                    link.AddParameter("@Measure", value, SqlDbType.Float);
                    // The insert takes its measurement ID from KpiMeasurements by name, so a key
                    // with no matching row inserts nothing. The simulation is the highest
                    // SimulationID with no group, or NULL when there is none.
                    if (!link.ExecuteNonQuery(@"INSERT INTO TM_KpiMeasurements (KpiID, KpiMeasurementID, SimulationID, MeasureTime, Measure)
                        SELECT @KpiID, M.KpiMeasurementID, (SELECT TOP 1 SimulationID FROM Simulations WHERE SimulationGroupID IS NULL ORDER BY SimulationID DESC), @MeasureTime, @Measure
                        FROM KpiMeasurements M WHERE M.Name = @Name"))
                        return Request.CreateResponse(HttpStatusCode.InternalServerError, new Error("Unable to save Measurement data"));
                }
            }
            return new HttpResponseMessage(HttpStatusCode.OK);
        }
    }
}
