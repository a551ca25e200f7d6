/*
 * Stores the diagnostic messages waiting in the task inbox, one at a time. Controller states
 * become one D_ControllerStatus row each. When the controller is known, their alarms are also
 * passed to a running alarms service. Sensor states become D_DetectorStatus rows, either for one
 * detector found by GUID or for each listed sensor of the sending controller. Emergency statuses
 * are only kept in memory, the latest one per controller code. The iStored counter rises only when
 * an insert reports success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Calrara.Server.OmniaIP;

namespace Calrara.Server.Services
{
    /// <summary>
    /// Diagnostics (OmniaCoreService.taskDiagno): stores controller states (2.2) in D_ControllerStatus (their alarms to the alarms service)
    /// and sensor states (2.3, of a controller's detectors or of one detector) in D_DetectorStatus, and keeps the last emergency status (2.5) of each
    /// controller.
    /// </summary>
    public class TaskDiagnostic : OmniaCoreTask
    {
        /// <summary>
        /// Counts successful inserts across both status tables and is shown through AdditionalInfo.
        /// </summary>
        public int iStored = 0;
        /// <summary>
        /// Keyed by controller code; a null code is stored under "". Any other code that reads this
        /// dictionary must lock it, as Work does.
        /// </summary>
        public readonly Dictionary<string, OmniaMsgEmgStatus> LastEmergency = new Dictionary<string, OmniaMsgEmgStatus>();

        public TaskDiagnostic(OmniaCoreService ocs) : base(ocs, 0, 0, 0)
        {
        }

        public override string TaskName { get { return "Diagnostic"; } }

        public override string AdditionalInfo { get { return iStored + " states stored"; } }

        public override void Work()
        {
            OmniaMsgHeader msg;
            // Drains the inbox until ReadInbox returns null, so one Work call handles every queued
            // message.
            while ((msg = ReadInbox()) != null)
            {
                // The try is inside the loop, so a message that throws is logged and skipped while
                // the rest are still processed.
                try
                {
                    if (msg is OmniaMsgContrState)
                        StoreControllerState((OmniaMsgContrState)msg);
                    else if (msg is OmniaMsgSensorState)
                        StoreSensorState((OmniaMsgSensorState)msg);
                    else if (msg is OmniaMsgEmgStatus emg)
                    {
                        // A later status for the same controller overwrites the earlier one, so
                        // only the latest is kept.
                        lock (LastEmergency)
                            LastEmergency[emg.state.ControllerCode ?? ""] = emg;
                        Info("controller " + emg.state.ControllerCode + " emergency action " + emg.state.ActionId + (emg.state.Active ? " active" : " ended"));
                    }
                    else
                        Warning("Unexpected msg type " + msg.bClass + "." + msg.bType);
                }
                catch (Exception ex)
                {
                    Error("unable to store msg " + msg.bClass + "." + msg.bType, ex);
                }
            }
        }

        /// <summary>
        /// Sends the alarms to the alarms service, then inserts a single status row whether or not
        /// any alarms were sent.
        /// </summary>
        private void StoreControllerState(OmniaMsgContrState msg)
        {
            // The state's alarms go to the alarms service, as those of a controller status posted to the REST API do.
            Database.CController contr = Database.OmniaDatabase.Instance.GetController(msg.idSender);
            // Alarms are forwarded only if there is at least one alarm, the sender id resolves to
            // a controller, and the alarms service exists and is running. Otherwise they are not
            // sent.
            OmniaAlarmsService alarmsService = father.FindKnownService(typeof(OmniaAlarmsService)) as OmniaAlarmsService;
            if (msg.Alarms != null && msg.Alarms.Count > 0 && contr != null && alarmsService != null && alarmsService.Status == System.ServiceProcess.ServiceControllerStatus.Running)
            {
                OmniaMsgGenericAlarm alarms = new OmniaMsgGenericAlarm();
                alarms.PrepareToSend();
                alarms.GUID = contr.GUID;
                alarms.ObjTypeName = "Controller";
                // A null parameter list becomes an empty one, so the nested Select never runs on
                // null.
                alarms.Alarms = msg.Alarms.Select(a => new GenericAlarm
                {
                    Code = a.Code, Description = a.Description, StartTime = a.StartTime, EndTime = a.EndTime, AlarmSeverity = a.AlarmSeverity, AlarmType = a.AlarmType,
                    Parameters = (a.Parameters ?? new List<Calrara.Communication.Interop.Data.Traffic.ControllerAlarmParameter>()).Select(p => new GenericAlarmParameter { Name = p.Name, Value = p.Value }).ToList()
                }).ToList();
                alarmsService.AppendToInbox(alarms);
            }
            OmniaDatabaseLink link = new OmniaDatabaseLink();
            link.CommandType = CommandType.Text;
            link.AddParameter("@ControllerID", msg.idSender);
            link.AddParameter("@StatusTime", msg.timestamp);
            // The state, mode, custom mode and plan bytes are stored as int ids.
            link.AddParameter("@StatusID", (int)msg.bState);
            link.AddParameter("@OpModeID", (int)msg.bOpMode);
            link.AddParameter("@CustomModeID", (int)msg.bCustom);
            link.AddParameter("@PlanID", (int)msg.bPlan);
            link.AddParameter("@SourceID", msg.iSourceId);
            if (link.ExecuteNonQuery(@"INSERT INTO D_ControllerStatus (ControllerID, StatusTime, ControllerStatusID, ControllerOpModeID, CustomModeID, PlanID, ControllerStatusSourceID)
                VALUES (@ControllerID, @StatusTime, @StatusID, @OpModeID, @CustomModeID, @PlanID, @SourceID)"))
                iStored++;
        }

        private void StoreSensorState(OmniaMsgSensorState msg)
        {
            // The single-detector path applies only when there is no per-sensor array and the
            // state has a non-empty GUID. The insert selects the detector by GUID among rows that
            // are not deleted.
            if (msg.vState == null && msg.state != null && msg.state.GUID != Guid.Empty)
            {
                OmniaDatabaseLink one = new OmniaDatabaseLink();
                one.CommandType = CommandType.Text;
                one.AddParameter("@GUID", msg.state.GUID);
                one.AddParameter("@StatusTime", msg.timestamp);
                one.AddParameter("@StatusID", (int)msg.state.Status);
                if (one.ExecuteNonQuery(@"INSERT INTO D_DetectorStatus (DetectorID, StatusTime, DetectorStatusID)
                    SELECT DetectorID, @StatusTime, @StatusID FROM Detectors WHERE Deleted = 0 AND GUID = @GUID"))
                    iStored++;
                return;
            }
            // ProgressID is i + 1, so vState[0] maps to detector ProgressID 1. Both bNSensors and
            // the array length bound the loop. For example, bNSensors 3 with a 2-element array
            // gives two inserts. A message with neither a usable GUID nor vState inserts nothing.
            for (int i = 0; msg.vState != null && i < msg.bNSensors && i < msg.vState.Length; i++)
            {
                OmniaDatabaseLink link = new OmniaDatabaseLink();
                link.CommandType = CommandType.Text;
                link.AddParameter("@ControllerID", msg.idSender);
                link.AddParameter("@ProgressID", i + 1);
                link.AddParameter("@StatusTime", msg.timestamp);
                link.AddParameter("@StatusID", (int)msg.vState[i]);
                if (link.ExecuteNonQuery(@"INSERT INTO D_DetectorStatus (DetectorID, StatusTime, DetectorStatusID)
                    SELECT DetectorID, @StatusTime, @StatusID FROM Detectors WHERE Deleted = 0 AND ControllerID = @ControllerID AND ProgressID = @ProgressID"))
                    iStored++;
            }
        }
    }
}
