/*
 * Bridges the adapters' hub and web service to the core tasks. OnStart creates the hub and the web
 * service, subscribes their events and starts the hub on a host and ports read from the registry.
 * Incoming data becomes core messages. Device states and measures that carry their own timestamp
 * pass SendToInboxWithTimeCheck, requests and commands are stamped with the current time, and
 * alarms, registrations and mails go directly to the alarms, adapters and e-mail services. Work
 * handles the opposite direction, sending results and change notices from the core to the adapters
 * through ToAdapters, which removes any adapter whose call throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Calrara.Server.OmniaIP;
using Calrara.Server.Util;
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.Camera;
using Calrara.Communication.Interop.Server;

namespace Calrara.Server.Services
{
    /// <summary>
    /// The communication task's core: it hosts the adapters' hub (CommunicationService) on the WCF
    /// ports of Global Settings (or of its own section), wires the hub's events to the communicationService_On* handlers (the
    /// "Rx" part), hands adapter registrations to the adapters service (class 13) and passes the
    /// core's notifications (traffic operation results, equipment and system status changes) on to
    /// the registered adapters.
    /// </summary>
    public partial class TaskCommunicationService
    {
        /// <summary>
        /// Null before OnStart; ConnectionsInfo, Hub, OnStop and ToAdapters all allow for that.
        /// </summary>
        private CommunicationService communicationService;

        public TaskCommunicationService(OmniaCoreService ocs) : base(ocs, 0, 0, 0)
        {
        }

        public override string TaskName { get { return "Communication Service"; } }

        public override string ConnectionsInfo
        {
            // Shows an empty string until the hub exists.
            get { return communicationService == null ? "" : communicationService.Clients.Count + " adapters"; }
        }

        /// <summary>The adapters' hub, null until the task starts.</summary>
        public CommunicationService Hub { get { return communicationService; } }

        /// <summary>A WCF port of the hub: the task's own key if set, else the Global Settings one.</summary>
        private int Port(string key, string defaultValue)
        {
            // The two-argument lookup reads the task's own section and falls back through ?? when
            // it gives null; for example, with WCF_MEX_PORT set nowhere, the Global Settings
            // default "9000" is converted to 9000.
            return Convert.ToInt32(OmniaRegistry.Instance.GetKey(father.ServiceName + "\\" + TaskName, key)
                ?? OmniaRegistry.Instance.GetKey("Global Settings", key, defaultValue));
        }

        protected override void OnStart()
        {
            // The hub is created first because the web service is built on it.
            communicationService = new CommunicationService();
            // Both are wired before Start below opens the endpoints.
            Wire(communicationService);
            ServiceWSContracts webService = new ServiceWSContracts(communicationService);
            Wire(webService);
            // Host defaults to localhost when the task section has no Host key.
            string host = OmniaRegistry.Instance.GetKey(father.ServiceName + "\\" + TaskName, "Host", "localhost").ToString();
            // The defaults give 8085 for net.tcp, 8086 for the dual channel, 8087 for the web
            // service and 9000 for metadata.
            int tcp = Port("WCF_HTTP_TCP_PORT", "8085"), dual = Port("WCF_HTTP_DUAL_CHANNEL_PORT", "8086"), http = Port("WCF_HTTP_PORT", "8087"), mex = Port("WCF_MEX_PORT", "9000");
            // Start reports each endpoint it could not open as a string; each is logged as an
            // error, and OnStart continues and logs the addresses below either way.
            foreach (string error in communicationService.Start(host, tcp, dual, http, mex, webService))
                Error("unable to open " + error);
            // The metadata port is not part of this message.
            Info("adapters hub on net.tcp://" + host + ":" + tcp + "/" + CommunicationService.ServiceName + "/ and http://" + host + ":" + dual + "/" + CommunicationService.ServiceName + "/, web service on http://" + host + ":" + http + "/" + CommunicationService.ServiceName + "/");
        }

        protected override void OnStop()
        {
            // The null check covers a stop with no hub created.
            communicationService?.Stop();
        }

        /// <summary>
        /// Each call adds one more subscription to every event, so a hub wired twice would pass on
        /// each message twice. Events that need lookups use named handlers, while the lambdas below
        /// only wrap the data and pick the target task.
        /// </summary>
        private void Wire(CommunicationService s)
        {
            s.OnSubscriberRegisterRequestComing += communicationService_OnSubscriberRegisterRequestComing;
            s.OnSubscriberUnRegisterRequestComing += communicationService_OnSubscriberUnRegisterRequestComing;
            s.OnUpdateControllerPlanComing += communicationService_OnUpdateControllerPlanComing;
            s.OnGetSignalGroupsListComing += communicationService_OnGetSignalGroupsListComing;
            s.OnGetSignalGroupComing += communicationService_OnGetSignalGroupComing;
            s.OnGetDetectorsListComing += communicationService_OnGetDetectorsListComing;
            s.OnGetDetectorComing += communicationService_OnGetDetectorComing;
            s.OnGetControllerPlansListComing += communicationService_OnGetControllerPlansListComing;
            s.OnGetControllerPlanComing += communicationService_OnGetControllerPlanComing;
            s.OnDeleteSignalGroupComing += communicationService_OnDeleteSignalGroupComing;
            s.OnDeleteDetectorComing += communicationService_OnDeleteDetectorComing;
            s.OnDeleteControllerPlanComing += communicationService_OnDeleteControllerPlanComing;
            s.OnAddSignalGroupComing += communicationService_OnAddSignalGroupComing;
            s.OnAddDetectorComing += communicationService_OnAddDetectorComing;
            s.OnAddControllerPlanComing += communicationService_OnAddControllerPlanComing;
            s.OnGetControllersListComing += communicationService_OnGetControllersListComing;
            s.OnDeleteControllerComing += communicationService_OnDeleteControllerComing;
            s.OnUpdateControllerComing += communicationService_OnUpdateControllerComing;
            s.OnGetControllerComing += communicationService_OnGetControllerComing;
            s.OnAddControllerComing += communicationService_OnAddControllerComing;
            s.OnControllerEmergencyStatusDataComing += communicationService_OnControllerEmergencyStatusDataComing;
            s.OnPriorityRequestDataComing += communicationService_OnPriorityRequestDataComing;
            s.OnLprUnitStatusDataComing += communicationService_OnLprUnitStatusDataComing;
            s.OnLprUnitAlarmDataComing += communicationService_OnLprUnitAlarmDataComing;
            s.OnVbidUnitStatusDataComing += communicationService_OnVbidUnitStatusDataComing;
            s.OnVbidUnitAlarmDataComing += communicationService_OnVbidUnitAlarmDataComing;
            s.OnVehicleStatusDataComing += communicationService_OnVehicleStatusDataComing;
            s.OnVehicleAlarmDataComing += communicationService_OnVehicleAlarmDataComing;
            s.OnAreaAlarmDataComing += communicationService_OnAreaAlarmDataComing;
            s.OnGetVehiclesListComing += communicationService_OnGetVehiclesListComing;
            // Directory requests keep the RequestId and the asking adapter, so that Work can send
            // the result back to that adapter by name.
            s.OnGetAreasDiagnosticComing += (requestId, adapter) => ToCore(father.taskTrafficDirectory, new OmniaMsgTrafficOperation { MsgType = TrafficOperationType.GET_AREA_DIAGNOSTIC, RequestId = requestId, adapter = adapter });
            s.OnGetDepotsListComing += (requestId, adapter) => ToCore(father.taskTrafficDirectory, new OmniaMsgTrafficOperation { MsgType = TrafficOperationType.GET_DEPOTS_LIST, RequestId = requestId, adapter = adapter });
            s.OnGetIntersectionsListComing += (code, requestId, adapter) => ToCore(father.taskTrafficDirectory, new OmniaMsgTrafficOperation { MsgType = TrafficOperationType.GET_INTERSECTIONS_LIST, ControllerCode = code, RequestId = requestId, adapter = adapter });
            s.OnGetControllerParametersListComing += (code, requestId, adapter) => ToCore(father.taskTrafficDirectory, new OmniaMsgTrafficOperation { MsgType = TrafficOperationType.GET_CONTROLLER_PARAMETERS_LIST, ControllerCode = code, RequestId = requestId, adapter = adapter });
            s.OnDetectorTrafficMeasureDataComing += communicationService_OnDetectorTrafficMeasureDataComing;
            s.OnControllerStatusDataComing += communicationService_OnControllerStatusDataComing;
            s.OnDetectorStatusDataComing += communicationService_OnDetectorStatusDataComing;
            s.OnClassifiedDetectorsDataComing += communicationService_OnClassifiedDetectorsDataComing;
            s.OnClassifiedStationDataComing += communicationService_OnClassifiedStationDataComing;
            s.OnDetectionUnitStatusDataComing += communicationService_OnDetectionUnitStatusDataComing;
            s.OnSignalGroupDataComing += communicationService_OnSignalGroupDataComing;
            // The equipment alarm events copy each alarm with Alarm; a null Alarms list reaches
            // ToAlarms as null and becomes an empty list there.
            s.OnCameraAlarmDataComing += (data, adapter) => ToAlarms(data.GUID, "Camera", data.Alarms?.Select(a => Alarm(a.Code, a.Description, a.StartTime, a.EndTime, a.AlarmSeverity, a.AlarmType, a.Parameters)));
            s.OnParkingHouseAlarmDataComing += (data, adapter) => ToAlarms(data.GUID, "ParkingHouse", data.Alarms?.Select(a => Alarm(a.Code, a.Description, a.StartTime, a.EndTime, a.AlarmSeverity, a.AlarmType, a.Parameters)));
            s.OnParkSignAlarmDataComing += (data, adapter) => ToAlarms(data.GUID, "ParkingSign", data.Alarms?.Select(a => Alarm(a.Code, a.Description, a.StartTime, a.EndTime, a.AlarmSeverity, a.AlarmType, a.Parameters)));
            s.OnVariableMessageSignAlarmDataComing += (data, adapter) => ToAlarms(data.GUID, "VariableMessageSign", data.Alarms?.Select(a => Alarm(a.Code, a.Description, a.StartTime, a.EndTime, a.AlarmSeverity, a.AlarmType, a.Parameters)));
            s.OnDetectionUnitAlarmDataComing += (data, adapter) => ToAlarms(data.GUID, "DetectionUnit", data.Alarms?.Select(a => Alarm(a.Code, a.Description, a.StartTime, a.EndTime, a.AlarmSeverity, a.AlarmType, a.Parameters)));
            s.OnEnvironmentSensorAlarmDataComing += (data, adapter) => ToAlarms(data.GUID, "EnvironmentSensor", data.Alarms?.Select(a => Alarm(a.Code, a.Description, a.StartTime, a.EndTime, a.AlarmSeverity, a.AlarmType, a.Parameters)));
            // Software-module alarms are passed on unconverted.
            s.OnSoftwareModuleAlarmDataComing += (data, adapter) => ToSoftwareModuleAlarms(data);
            s.OnControllerCommandDataComing += communicationService_OnControllerCommandDataComing;
            s.OnControllerCommandResultDataComing += communicationService_OnControllerCommandResultDataComing;
            // Equipment states and measures keep the device's TimeStamp, so the collector gets
            // them only within the time check period.
            s.OnCameraStatusDataComing += (data, adapter) => ToCollector(new OmniaMsgCameraState { state = data, adapter = adapter }, data.TimeStamp);
            s.OnParkingHouseStatusDataComing += (data, adapter) => ToCollector(new OmniaMsgParkHouseState { state = data, adapter = adapter }, data.TimeStamp);
            s.OnParkSignStatusDataComing += (data, adapter) => ToCollector(new OmniaMsgParkSignState { state = data, adapter = adapter }, data.TimeStamp);
            s.OnEnvironmentSensorStatusDataComing += (data, adapter) => ToCollector(new OmniaMsgEnvSensorState { state = data, adapter = adapter }, data.TimeStamp);
            s.OnVariableMessageSignStatusDataComing += (data, adapter) => ToCollector(new OmniaMsgVariableMessageSignState { state = data, adapter = adapter }, data.TimeStamp);
            s.OnParkingHouseMeasurementDataComing += (data, adapter) => ToCollector(new OmniaMsgParkHouseMeasure { measure = data, adapter = adapter }, data.TimeStamp);
            s.OnEnvironmentSensorMeasureDataComing += (data, adapter) => ToCollector(new OmniaMsgEnvSensorMeasure { measure = data, adapter = adapter }, data.TimeStamp);
        }

        /// <summary>
        /// The web service's events into the core as the hub's: controller commands through the
        /// adapters' command handler, revokes and emergency requests to the command service,
        /// controller changes to the adapters as equipment changes, camera commands and controller
        /// status requests to the adapters, mails to the e-mail service.
        /// </summary>
        private void Wire(ServiceWSContracts w)
        {
            // Camera parameters are keyed by the CameraCommandParameters names; commands without
            // parameters get an empty dictionary in ToCamera.
            w.OnCameraCommandStartPanTiltRequestComing += (camera, pan, tilt, speed) => ToCamera(camera, CameraCommandType.START_PAN_TILT, new Dictionary<string, object> { { CameraCommandParameters.PAN, pan }, { CameraCommandParameters.TILT, tilt }, { CameraCommandParameters.SPEED, speed } });
            w.OnCameraCommandStopPanTiltComing += camera => ToCamera(camera, CameraCommandType.STOP_PAN_TILT);
            w.OnCameraCommandStartZoomRequestComing += (camera, zoom, speed) => ToCamera(camera, CameraCommandType.START_ZOOM, new Dictionary<string, object> { { CameraCommandParameters.ZOOM, zoom }, { CameraCommandParameters.SPEED, speed } });
            w.OnCameraCommandStopZoomComing += camera => ToCamera(camera, CameraCommandType.STOP_ZOOM);
            w.OnCameraCommandGoToPresetComing += (camera, preset) => ToCamera(camera, CameraCommandType.GO_TO_PRESET, new Dictionary<string, object> { { CameraCommandParameters.PRESET_NUMBER, preset } });
            w.OnCameraCommandPlayLiveComing += (workstation, camera, tile) => ToCamera(camera, CameraCommandType.PLAY_LIVE_ON_SUBSYSTEM, new Dictionary<string, object> { { CameraCommandParameters.PLAY_LIVE_SUBSYSTEM_IP, workstation }, { CameraCommandParameters.PLAY_LIVE_DEVICE_ID, camera }, { CameraCommandParameters.PLAY_LIVE_TILE_ID, tile } });
            w.OnCameraCommandPlayBackComing += (workstation, camera, tile, start) => ToCamera(camera, CameraCommandType.PLAY_BACK_ON_SUBSYSTEM, new Dictionary<string, object> { { CameraCommandParameters.PLAY_BACK_SUBSYSTEM_IP, workstation }, { CameraCommandParameters.PLAY_BACK_DEVICE_ID, camera }, { CameraCommandParameters.PLAY_BACK_TILE_ID, tile }, { CameraCommandParameters.PLAY_BACK_TIME, start } });
            w.OnCameraCommandStartWipeComing += camera => ToCamera(camera, CameraCommandType.START_WIPE);
            w.OnCameraCommandStopWipeComing += camera => ToCamera(camera, CameraCommandType.STOP_WIPE);
            w.OnCameraCommandIrisUpComing += camera => ToCamera(camera, CameraCommandType.IRIS_UP);
            w.OnCameraCommandIrisDownComing += camera => ToCamera(camera, CameraCommandType.IRIS_DOWN);
            w.OnCameraCommandIrisResetComing += camera => ToCamera(camera, CameraCommandType.IRIS_RESET);
            w.OnCameraCommandFocusUpComing += camera => ToCamera(camera, CameraCommandType.FOCUS_UP);
            w.OnCameraCommandFocusDownComing += camera => ToCamera(camera, CameraCommandType.FOCUS_DOWN);
            w.OnCameraCommandFocusAutoComing += camera => ToCamera(camera, CameraCommandType.FOCUS_AUTO);
            // A null adapter name sends the request to every registered adapter.
            w.OnRequestControllerStatus += controller => ToAdapters(null, a => a.RequestControllerStatusComing(controller));
            w.OnSendMailEventComing += SendMail;
            // Web-service commands take the same path as adapter ones, with a null adapter; the
            // user id is not passed on.
            w.OnControllerCommandComing += (command, userId) => communicationService_OnControllerCommandDataComing(command, null);
            // A null command list sends nothing.
            w.OnControllerCommandRequestComing += (commands, userId) => commands?.ForEach(c => communicationService_OnControllerCommandDataComing(c, null));
            // A null id array becomes an empty revoke; revokes go directly to the command service.
            w.OnControllerCommandRevokeComing += (ids, userId) => ToCore(father.taskCommandService, new OmniaMsgContrCommandCancel { UserId = userId, CommandList = (ids ?? new int[0]).Select(id => new ControllerCommandCancel { RequestId = id }).ToList() });
            // Controller changes go through this task's own inbox and reach the adapters in Work
            // as equipment changes.
            w.OnControllerAddedEventComing += id => ControllerChange(id, EquipmentChangeType.NEW);
            w.OnControllerUpdatedEventComing += id => ControllerChange(id, EquipmentChangeType.EDIT);
            w.OnControllerDeletedEventComing += id => ControllerChange(id, EquipmentChangeType.DELETE);
            // The three emergency requests differ only in eObjectType.
            w.OnEmergencyRouteRequestComing += (id, userId, activation, requestId) => ToCore(father.taskCommandService, new OmniaMsgEmgReq { eObjectType = OmniaMsgEmgReq.eEmgType.ROUTE, idObject = id, idUser = userId, iActivationType = activation, idRequest = requestId });
            w.OnEmergencySectorRequestComing += (id, userId, activation, requestId) => ToCore(father.taskCommandService, new OmniaMsgEmgReq { eObjectType = OmniaMsgEmgReq.eEmgType.SECTOR, idObject = id, idUser = userId, iActivationType = activation, idRequest = requestId });
            w.OnEmergencySegmentRequestComing += (id, userId, activation, requestId) => ToCore(father.taskCommandService, new OmniaMsgEmgReq { eObjectType = OmniaMsgEmgReq.eEmgType.SEGMENT, idObject = id, idUser = userId, iActivationType = activation, idRequest = requestId });
        }

        /// <summary>A camera command to the adapters (the camera's one takes it by its GUID).</summary>
        private void ToCamera(Guid camera, CameraCommandType type, Dictionary<string, object> parameters = null)
        {
            // Adapters always get a parameter dictionary, empty when none was given.
            CameraCommand command = new CameraCommand { CameraGUID = camera, Type = type, ParametersList = parameters ?? new Dictionary<string, object>() };
            // The number of adapters reached is not checked, so a camera command with no adapter
            // to take it is lost without a warning.
            ToAdapters(null, a => a.RequestCameraCommandComing(command));
        }

        /// <summary>A mail the web service asks for, sent by the running e-mail service.</summary>
        private void SendMail(string to, string subject, string body, string attachmentName, byte[] attachment)
        {
            // The e-mail service is looked up for each mail; when it is missing or not running,
            // the mail is dropped with a warning.
            OmniaEmailService email = father.FindKnownService(typeof(OmniaEmailService)) as OmniaEmailService;
            if (email != null && email.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                email.Send(to, subject, body, attachmentName, attachment);
            else
                Warning("mail to " + to + " lost: e-mail service not running");
        }

        private void ToCore(OmniaCoreTask task, OmniaMsgHeader msg)
        {
            // As in every sender here, the timestamp is set after PrepareToSend; the result of
            // AppendToInbox is not checked.
            msg.PrepareToSend();
            msg.timestamp = DateTime.Now;
            AppendToInbox(task, msg);
        }

        /// <summary>A controller the web service added, updated or deleted: an equipment change for the adapters.</summary>
        private void ControllerChange(int id, EquipmentChangeType type)
        {
            // The GUID is Guid.Empty when the database has no controller with that id, for example
            // after a delete.
            ToCore(this, new OmniaMsgEquipmentChange { idSender = id, ItemType = InventoryItemType.CONTROLLER, StateType = type, GUID = Calrara.Server.Database.OmniaDatabase.Instance.GetController(id)?.GUID ?? Guid.Empty });
        }

        /// <summary>Equipment states go to the collector with the device's own timestamp, as the LPR ones do.</summary>
        private void ToCollector(OmniaMsgHeader msg, DateTime timeStamp)
        {
            msg.PrepareToSend();
            msg.timestamp = timeStamp;
            // The result of the time-checked send is not used.
            SendToInboxWithTimeCheck(father.taskCollector, msg);
        }

        /// <summary>A controller's state (2.2) for the diagnostics, with its alarms and parameters.</summary>
        private void communicationService_OnControllerStatusDataComing(Calrara.Communication.Interop.Data.Traffic.ControllerStatusData data, AdapterIdentity adapter)
        {
            // Controllers are addressed by their external code; an unknown code drops the state.
            Calrara.Server.Database.CController contr = Calrara.Server.Database.OmniaDatabase.Instance.GetControllerExtCode(data.ControllerCode);
            if (contr == null)
            {
                Warning("status of unknown controller " + data.ControllerCode + " dropped");
                return;
            }
            // The byte casts keep only the low eight bits of larger values, in C#'s default
            // unchecked context, and a null parameter list is replaced by an empty one.
            OmniaMsgContrState msg = new OmniaMsgContrState
            {
                idSender = contr.id,
                bSenderType = OmniaMsgHeader.eObjectTypeContr,
                bState = (byte)data.ControllerStatus,
                bOpMode = (byte)data.ControllerOperatingMode,
                bCustom = (byte)data.CustomModeId,
                bPlan = (byte)data.PlanProgressId,
                iErrorMask = data.BasicAlarmsMask,
                iSourceId = data.SourceId,
                Alarms = data.Alarms,
                parameters = data.Parameters ?? new List<Calrara.Communication.Interop.Data.Traffic.ControllerStatusParameter>()
            };
            msg.PrepareToSend();
            // The controller's own TimeStamp is kept, so a state from a clock off by more than the
            // time check period is dropped.
            msg.timestamp = data.TimeStamp;
            SendToInboxWithTimeCheck(father.taskDiagno, msg);
        }

        /// <summary>
        /// Detector states (2.3) for the diagnostics: those of a controller's detectors (sensor i is
        /// detector i+1), or of one detector by its GUID.
        /// </summary>
        private void communicationService_OnDetectorStatusDataComing(Calrara.Communication.Interop.Data.Traffic.DetectorStatusData data, AdapterIdentity adapter)
        {
            // A state naming no controller, or without a detector state array, is sent with only
            // the raw data and the adapter, and no idSender is set.
            OmniaMsgSensorState msg = new OmniaMsgSensorState { state = data, adapter = adapter, bSenderType = OmniaMsgHeader.eObjectTypeContr };
            if (data.DetectorStatus != null && !string.IsNullOrEmpty(data.ControllerCode))
            {
                Calrara.Server.Database.CController contr = Calrara.Server.Database.OmniaDatabase.Instance.GetControllerExtCode(data.ControllerCode);
                if (contr == null)
                {
                    Warning("detector states of unknown controller " + data.ControllerCode + " dropped");
                    return;
                }
                msg.idSender = contr.id;
                // The count is the smaller of the declared and received numbers: 8 declared with 6
                // states gives 6. vState still takes every received state.
                msg.bNSensors = (byte)Math.Min(data.DetectorsNumber, data.DetectorStatus.Length);
                msg.vState = data.DetectorStatus.Select(d => (byte)d).ToArray();
            }
            msg.PrepareToSend();
            msg.timestamp = data.TimeStamp;
            SendToInboxWithTimeCheck(father.taskDiagno, msg);
        }

        /// <summary>
        /// Copies an adapter alarm into the core's GenericAlarm; null parameters give an empty
        /// parameter list.
        /// </summary>
        private static GenericAlarm Alarm(string code, string description, DateTime start, DateTime? end, string severity, string type, List<AlarmParameter> parameters)
        {
            return new GenericAlarm
            {
                Code = code, Description = description, StartTime = start, EndTime = end, AlarmSeverity = severity, AlarmType = type,
                Parameters = (parameters ?? new List<AlarmParameter>()).Select(p => new GenericAlarmParameter { Name = p.Name, Value = p.Value }).ToList()
            };
        }

        /// <summary>An equipment's alarms straight to the alarms service, as the LPR unit's are.</summary>
        private void ToAlarms(Guid guid, string objTypeName, IEnumerable<GenericAlarm> alarms)
        {
            OmniaMsgGenericAlarm msg = new OmniaMsgGenericAlarm();
            // No timestamp is set on alarm messages.
            msg.PrepareToSend();
            msg.GUID = guid;
            msg.ObjTypeName = objTypeName;
            msg.Alarms = alarms != null ? alarms.ToList() : new List<GenericAlarm>();
            OmniaAlarmsService alarmsService = father.FindKnownService(typeof(OmniaAlarmsService)) as OmniaAlarmsService;
            // With the alarms service missing or not running, the alarms are dropped without a
            // log; only a failing append is logged.
            if (alarmsService != null && alarmsService.Status == System.ServiceProcess.ServiceControllerStatus.Running)
            {
                try
                {
                    alarmsService.AppendToInbox(msg);
                }
                catch (Exception ex)
                {
                    Warning(objTypeName + " alarms lost", ex);
                }
            }
        }

        /// <summary>An adapter's software-module alarms to the alarms service, as the core tasks hand their own.</summary>
        private void ToSoftwareModuleAlarms(Calrara.Communication.Interop.Data.SoftwareModule.SoftwareModuleAlarmData data)
        {
            OmniaAlarmsService alarmsService = father.FindKnownService(typeof(OmniaAlarmsService)) as OmniaAlarmsService;
            if (alarmsService != null && alarmsService.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                alarmsService.AddSoftwareModuleAlarms(data);
        }

        /// <summary>Bit i of the mask: channel i occupied.</summary>
        private static byte[] Mask(Calrara.Communication.Interop.Data.Traffic.DetectorActivityStatusType[] v, int n)
        {
            // One bit per channel, rounded up to whole bytes: 10 channels take 2 bytes, and 0
            // channels give an empty array.
            byte[] mask = new byte[(n + 7) / 8];
            // Stops at the shorter of n and v; channels past the end of v, or all of them when v
            // is null, read as not occupied. An occupied channel 9 sets bit 1 of byte 1.
            for (int i = 0; v != null && i < n && i < v.Length; i++)
                if (v[i] == Calrara.Communication.Interop.Data.Traffic.DetectorActivityStatusType.OCCUPIED)
                    mask[i / 8] |= (byte)(1 << (i % 8));
            return mask;
        }

        /// <summary>A controller's signal picture (2.4: group colours, detector and i/o activity) for the signal feedback.</summary>
        private void communicationService_OnSignalGroupDataComing(Calrara.Communication.Interop.Data.Traffic.SignalGroupData data, AdapterIdentity adapter)
        {
            Calrara.Server.Database.CController contr = Calrara.Server.Database.OmniaDatabase.Instance.GetControllerExtCode(data.ControllerCode);
            if (contr == null)
            {
                Warning("signal picture of unknown controller " + data.ControllerCode + " dropped");
                return;
            }
            OmniaMsgSignalDectPicture msg = new OmniaMsgSignalDectPicture();
            msg.PrepareToSend();
            msg.idSender = contr.id;
            msg.bSenderType = OmniaMsgHeader.eObjectTypeContr;
            msg.timestamp = data.TimeStamp;
            // Missing counters and stage become 0.
            msg.iIncrementalTag = data.IncrementalTag ?? 0;
            msg.bBaseCnt = (byte)(data.BaseCycleCounter ?? 0);
            msg.bWorkCnt = (byte)(data.CycleCounter ?? 0);
            msg.bStage = (byte)(data.Stage ?? 0);
            // At most NumberOfSignalGroups colours are taken, and bGroups counts those actually
            // taken: 12 declared with 10 colours gives 10.
            msg.vGroupCol = (data.SignalGroupStatus ?? new Calrara.Communication.Interop.Data.Traffic.SignalGroupStatusType[0]).Take(data.NumberOfSignalGroups).Select(c => (byte)c).ToArray();
            msg.bGroups = (byte)msg.vGroupCol.Length;
            // Unlike bGroups, the detector and channel counts are the declared ones, and their
            // masks are sized from the same counts.
            msg.bSensors = (byte)data.NumberOfDetectors;
            msg.vDectMask = Mask(data.DetectorActivityStatus, data.NumberOfDetectors);
            msg.bInputs = (byte)data.NumberOfInputChannels;
            msg.vInputMask = Mask(data.InputActivity, data.NumberOfInputChannels);
            msg.bOutputs = (byte)data.NumberOfOutputChannels;
            msg.vOutputMask = Mask(data.OutputActivity, data.NumberOfOutputChannels);
            SendToInboxWithTimeCheck(father.taskSignal, msg);
        }

        /// <summary>A controller command an adapter asks for, to the command service.</summary>
        private void communicationService_OnControllerCommandDataComing(Calrara.Communication.Interop.Data.Traffic.ControllerCommand data, AdapterIdentity adapter)
        {
            Calrara.Server.Database.CController contr = Calrara.Server.Database.OmniaDatabase.Instance.GetControllerExtCode(data.ControllerCode);
            if (contr == null)
            {
                Warning("command " + data.RequestId + " of unknown controller " + data.ControllerCode + " dropped");
                return;
            }
            // One command per message, addressed by the controller's database id; the RequestId
            // travels inside the command.
            OmniaMsgContrCommand msg = new OmniaMsgContrCommand { idAddressee = contr.id, CommandList = new List<Calrara.Communication.Interop.Data.Traffic.ControllerCommand> { data } };
            msg.PrepareToSend();
            msg.timestamp = DateTime.Now;
            AppendToInbox(father.taskCommandService, msg);
        }

        /// <summary>The result of a controller command, from the adapter that ran it, to the command service.</summary>
        private void communicationService_OnControllerCommandResultDataComing(Calrara.Communication.Interop.Data.Traffic.ControllerCommandResultData data, AdapterIdentity adapter)
        {
            // Results are forwarded without a controller lookup; the command service matches them
            // by RequestId.
            OmniaMsgContrReply msg = new OmniaMsgContrReply { Reply = data, ClientAdapter = adapter };
            msg.PrepareToSend();
            msg.timestamp = DateTime.Now;
            AppendToInbox(father.taskCommandService, msg);
        }

        /// <summary>Id of the not deleted detection unit with that GUID, -1 if none.</summary>
        private static int DetectionUnitId(Guid guid)
        {
            OmniaDatabaseLink link = new OmniaDatabaseLink();
            link.CommandType = System.Data.CommandType.Text;
            link.AddParameter("@GUID", guid);
            int id = -1;
            // Same query form as the collector's GetObjectId, with the table fixed.
            link.ExecuteScalar("SELECT DetectionUnitID FROM DetectionUnits WHERE Deleted = 0 AND GUID = @GUID", ref id, -1);
            return id;
        }

        /// <summary>A detection unit's state for the collector.</summary>
        private void communicationService_OnDetectionUnitStatusDataComing(Calrara.Communication.Interop.Data.Traffic.DetectionUnitStatusData data, AdapterIdentity adapter)
        {
            int id = DetectionUnitId(data.GuiID);
            if (id < 0)
            {
                Warning("state of unknown detection unit " + data.GuiID + " dropped");
                return;
            }
            // idSender already holds the database id, so the collector stores the state without
            // another GUID lookup.
            ToCollector(new OmniaMsgDuStatus { idSender = id, bSenderType = OmniaMsgHeader.eObjectTypeDet1, bState = (byte)data.StatusType }, data.TimeStamp);
        }

        /// <summary>
        /// Classified counts of the detectors of a controller or of a detection unit (by GUID) for the
        /// traffic collector; sensor i is detector i+1, class j the class with progress j+1.
        /// </summary>
        private void communicationService_OnClassifiedDetectorsDataComing(Calrara.Communication.Interop.Data.Traffic.ClassifiedDetectorsData data, AdapterIdentity adapter)
        {
            Guid guid;
            // An unparseable GUID string drops the whole message.
            if (!Guid.TryParse(data.Guid, out guid))
            {
                Warning("classified data with a bad GUID " + data.Guid + " dropped");
                return;
            }
            OmniaMsgClassifiedTrafficData msg = new OmniaMsgClassifiedTrafficData { Adapter = adapter };
            // The GUID is tried as a controller first and only then as a detection unit.
            Calrara.Server.Database.CController contr = Calrara.Server.Database.OmniaDatabase.Instance.GetController(guid);
            if (contr != null)
            {
                msg.idSender = contr.id;
                msg.bSenderType = OmniaMsgHeader.eObjectTypeContr;
            }
            else
            {
                int id = DetectionUnitId(guid);
                if (id < 0)
                {
                    Warning("classified data of unknown equipment " + guid + " dropped");
                    return;
                }
                msg.idSender = id;
                msg.bSenderType = OmniaMsgHeader.eObjectTypeDet1;
            }
            // Reads per-sensor arrays with -1 for a missing array or an index past its end, the
            // same -1 used below for null class values.
            Func<float[], int, float> at = (v, i) => v != null && i < v.Length ? v[i] : -1;
            // Sensors come from DetectorsNumber; when ClassifiedData has fewer lists, the later
            // sensors get no classes.
            int n = data.DetectorsNumber;
            // Counts above 255 keep only their low eight bits in these byte casts.
            msg.nSensors = (byte)n;
            msg.nClasses = (byte)data.ClassesNumber;
            msg.Sensors = new CClassSensor[n];
            for (int i = 0; i < n; i++)
            {
                List<Calrara.Communication.Interop.Data.Traffic.ClassifiedMeasure> classes = data.ClassifiedData != null && i < data.ClassifiedData.Count ? data.ClassifiedData[i] : null;
                msg.Sensors[i] = new CClassSensor
                {
                    gap = at(data.Gap, i),
                    headway = at(data.Headway, i),
                    vehicleLength = at(data.VehicleLength, i),
                    classes = (classes ?? new List<Calrara.Communication.Interop.Data.Traffic.ClassifiedMeasure>()).Select(c => new CClassMeasure
                    {
                        count = c.Count ?? -1,
                        avg_speed = c.AverageSpeed ?? -1,
                        avg_length = c.AverageLength ?? -1,
                        avg_weight = c.AverageWeight ?? -1,
                        accuracy = c.Accuracy ?? -1
                    }).ToArray()
                };
            }
            msg.PrepareToSend();
            msg.timestamp = data.TimeStamp;
            SendToInboxWithTimeCheck(father.taskTrafColl, msg);
        }

        /// <summary>A measurement station's measures for the traffic collector.</summary>
        private void communicationService_OnClassifiedStationDataComing(Calrara.Communication.Interop.Data.Traffic.MeasurementStationTrafficData data, AdapterIdentity adapter)
        {
            Guid guid;
            int id = -1;
            // An unparseable GUID leaves id at -1, so the station is treated as unknown.
            if (Guid.TryParse(data.Guid, out guid))
            {
                OmniaDatabaseLink link = new OmniaDatabaseLink();
                link.CommandType = System.Data.CommandType.Text;
                link.AddParameter("@GUID", guid);
                link.ExecuteScalar("SELECT MeasurementStationID FROM MeasurementStations WHERE Deleted = 0 AND GUID = @GUID", ref id, -1);
            }
            if (id < 0)
            {
                Warning("measures of unknown measurement station " + data.Guid + " dropped");
                return;
            }
            // Null station values become -1, and the class count is cast to a byte.
            OmniaMsgStationData msg = new OmniaMsgStationData
            {
                Adapter = adapter,
                idSender = id,
                count = data.VehiclesCount ?? -1,
                speed = data.Speed ?? -1,
                occupancy = data.Occupancy ?? -1,
                accuracy = data.Accuracy ?? -1,
                gap = data.Gap ?? -1,
                headway = data.Headway ?? -1,
                vlength = data.VehicleLength ?? -1,
                nClasses = (byte)data.ClassesNumber
            };
            msg.PrepareToSend();
            msg.timestamp = data.TimeStamp;
            SendToInboxWithTimeCheck(father.taskTrafColl, msg);
        }

        /// <summary>A controller's detector measures (3.3) for the traffic collector; sensor i is detector i+1.</summary>
        private void communicationService_OnDetectorTrafficMeasureDataComing(Calrara.Communication.Interop.Data.Traffic.DetectorTrafficMeasureData data, AdapterIdentity adapter)
        {
            Calrara.Server.Database.CController contr = Calrara.Server.Database.OmniaDatabase.Instance.GetControllerExtCode(data.ControllerCode);
            if (contr == null)
            {
                Warning("measures of unknown controller " + data.ControllerCode + " dropped");
                return;
            }
            int n = data.DetectorsNumber;
            // A null count array becomes n zeros, and counts are cast to short; the occupancy,
            // speed and accuracy arrays are passed as received, null included.
            OmniaMsgMeasurements msg = new OmniaMsgMeasurements
            {
                idSender = contr.id,
                bSenderType = OmniaMsgHeader.eObjectTypeContr,
                bNSensors = (byte)n,
                vsCount = (data.TrafficMeasuresVehiclesCount ?? new int[n]).Select(c => (short)c).ToArray(),
                vsOccup = data.TrafficMeasuresOccupancy,
                vsSpeed = data.TrafficMeasuresSpeed,
                vsAccur = data.TrafficMeasuresAccuracy
            };
            msg.PrepareToSend();
            msg.timestamp = data.TimeStamp;
            SendToInboxWithTimeCheck(father.taskTrafColl, msg);
        }

        /// <summary>
        /// Hands the message to the task unless its timestamp is further than Global Settings
        /// TIME_CHECK_PERIOD seconds from now (a device with a wrong clock), which is dropped.
        /// </summary>
        protected bool SendToInboxWithTimeCheck(OmniaCoreTask task, OmniaMsgHeader msg)
        {
            // Read for each message; the default of 31536000 seconds is 365 days. With a period of
            // 86400, a timestamp two days ahead (172800 s) is dropped.
            int period = Convert.ToInt32(OmniaRegistry.Instance.GetKey("Global Settings", "TIME_CHECK_PERIOD", "31536000"));
            // Math.Abs makes timestamps too far in the past and too far in the future fail alike.
            if (Math.Abs((DateTime.Now - msg.timestamp).TotalSeconds) > period)
            {
                Warning("msg " + msg.bClass + "." + msg.bType + " from " + msg.idSender + " dropped: timestamp " + msg.timestamp + " out of the time check period");
                return false;
            }
            // Returns false for a dropped message, else the append result.
            return AppendToInbox(task, msg);
        }

        private OmniaMsgAdapter MakeAdapter(string remoteEndpointAddress, AdapterIdentity identity, int status)
        {
            // Status 1 marks a registration and 2 an unregistration, as the two handlers below
            // pass.
            return new OmniaMsgAdapter { Identity = identity, RemoteAddress = remoteEndpointAddress, Status = status, StatusTime = DateTime.Now, Visible = true };
        }

        private void ToAdaptersService(OmniaMsgHeader msg)
        {
            OmniaAdaptersService adapters = father.FindKnownService(typeof(OmniaAdaptersService)) as OmniaAdaptersService;
            if (adapters == null)
            {
                Warning("adapters service not found: " + msg.bClass + "." + msg.bType + " dropped");
                return;
            }
            try
            {
                adapters.AppendToInbox(msg);
            }
            catch (Exception ex)
            {
                // the adapters service's mailbox exists once it has started
                Warning("adapters service not ready: " + msg.bClass + "." + msg.bType + " dropped", ex);
            }
        }

        private void communicationService_OnSubscriberRegisterRequestComing(string remoteEndpointAddress, AdapterIdentity identity)
        {
            OmniaMsgAdapterRegister msg = new OmniaMsgAdapterRegister { Adapter = MakeAdapter(remoteEndpointAddress, identity, 1) };
            msg.PrepareToSend();
            msg.timestamp = DateTime.Now;
            ToAdaptersService(msg);
        }

        private void communicationService_OnSubscriberUnRegisterRequestComing(string remoteEndpointAddress, AdapterIdentity identity)
        {
            OmniaMsgAdapterUnRegister msg = new OmniaMsgAdapterUnRegister { Adapter = MakeAdapter(remoteEndpointAddress, identity, 2) };
            msg.PrepareToSend();
            msg.timestamp = DateTime.Now;
            ToAdaptersService(msg);
        }

        /// <summary>Calls every registered adapter (or only the one named), forgetting those whose channel failed.</summary>
        private int ToAdapters(string adapterName, Action<IAdapterMethods> call)
        {
            int n = 0;
            if (communicationService == null)
                return 0;
            // Iterates a snapshot because a failing adapter is removed from Clients inside the
            // loop.
            foreach (var client in communicationService.Clients.ToList())
            {
                // With a name given, only clients with that name are called; a client with no
                // identity never matches a name.
                if (adapterName != null && client.Value?.Name != adapterName)
                    continue;
                try
                {
                    call(client.Key);
                    // Counts only calls that returned, which Work uses to tell whether the asking
                    // adapter was reached.
                    n++;
                }
                catch (Exception ex)
                {
                    Warning("adapter " + client.Value?.Name + " unreachable, removed", ex);
                    // Any exception removes the adapter, whatever its cause.
                    communicationService.RemoveAdapter(client.Key);
                }
            }
            return n;
        }

        /// <summary>
        /// Each message type from the core maps to one kind of adapter call; any other type is only
        /// logged.
        /// </summary>
        public override void Work()
        {
            OmniaMsgHeader msg;
            while ((msg = ReadInbox()) != null)
            {
                // Traffic results go out as traffic feedback by default; vehicle, area and depot
                // lists replace the call below.
                if (msg is OmniaMsgTrafficOperationResult result)
                {
                    // vehicles, areas and depots have a feedback of their own (same result values as the traffic one)
                    OmniaFeedback feedback = new OmniaFeedback
                    {
                        RequestId = result.RequestId, ResultType = result.ResultType, OperationType = result.OperationType.ToString(),
                        ControllersList = result.ControllersList, DetectorsList = result.DetectorsList, IntersectionsList = result.IntersectionsList,
                        SignalGroupsList = result.SignalGroupsList, ControllerPlansList = result.ControllerPlansList, ControllerParametersList = result.ControllerParametersList,
                        DetectionUnitsList = result.DetectionUnitsList, MeasurementStationsList = result.MeasurementStationsList
                    };
                    Action<IAdapterMethods> send = a => a.SendTrafficFeedbackEvent(feedback);
                    if (result.OperationType == TrafficOperationType.GET_VEHICLES_LIST)
                        send = a => a.SendVehicleFeedbackEvent(new Calrara.Communication.Interop.Data.Vehicle.VehicleFeedback { RequestId = result.RequestId, Result = (Calrara.Communication.Interop.Data.Vehicle.FeedbackResultType)result.ResultType, VehiclesList = result.VehiclesList });
                    else if (result.OperationType == TrafficOperationType.GET_AREA_DIAGNOSTIC)
                        send = a => a.SendAreaFeedbackEvent(new Calrara.Communication.Interop.Data.Area.AreaFeedback { RequestId = result.RequestId, Result = (Calrara.Communication.Interop.Data.Area.FeedbackResultType)result.ResultType, AreasList = result.AreasDiagnostic });
                    else if (result.OperationType == TrafficOperationType.GET_DEPOTS_LIST)
                        send = a => a.SendDepotFeedbackEvent(new Calrara.Communication.Interop.Data.Depot.DepotFeedback { RequestId = result.RequestId, Result = (Calrara.Communication.Interop.Data.Depot.FeedbackResultType)result.ResultType, DepotsList = result.DepotsList });
                    // A result with no adapter has a null name and goes to every adapter; the
                    // warning comes only when no call succeeded.
                    if (ToAdapters(result.adapter?.Name, send) == 0)
                        Warning("result of " + result.OperationType + " request " + result.RequestId + ": adapter " + result.adapter?.Name + " not registered");
                }
                else if (msg is OmniaMsgEquipmentStatusChange statusChange)
                    ToAdapters(null, a => a.SendEquipmentStatusChange(new EquipmentStatusChange { GUID = statusChange.GUID, ItemType = statusChange.ItemType.ToString() }));
                else if (msg is OmniaMsgEquipmentChange change)
                    ToAdapters(null, a => a.SendEquipmentChange(new EquipmentChange { GUID = change.GUID, ItemType = change.ItemType.ToString(), StateType = change.StateType.ToString() }));
                else if (msg is OmniaMsgSystemStatusChange status)
                {
                    Info("system status " + status.ModuleName + ": " + status.Status);
                    // System status changes are logged and sent to every adapter.
                    ToAdapters(null, a => a.SendSystemStatusChange(new SystemStatus { Status = status.Status, ModuleName = status.ModuleName }));
                }
                else if (msg is OmniaMsgDataRequest request)
                {
                    // the signal feedback's start/stop of a controller's real time data, to the adapters (the controller's one takes it by its code)
                    Calrara.Server.Database.CController contr = Calrara.Server.Database.OmniaDatabase.Instance.GetController(request.idAddressee);
                    // The adapters get the controller's external code, not its database id.
                    if (contr == null)
                        Warning("signal feedback request for unknown controller " + request.idAddressee + " dropped");
                    else
                        ToAdapters(null, a => a.RequestSignalGroupFeedbackComing(new Calrara.Communication.Interop.Data.Traffic.SignalGroupFeedbackParameters
                        {
                            ControllerCode = contr.strExtCode, PollingInterval = request.bReqPeriod, EnableSignals = request.enableSignals, EnableDetectors = request.enableDetectors,
                            EnableInput = request.enableInput, EnableOutput = request.enableOutput, InputArray = request.vInputs, OutputArray = request.vOutputs
                        }));
                }
                else
                    Warning("Unexpected msg type " + msg.bClass + "." + msg.bType);
            }
        }
    }
}
