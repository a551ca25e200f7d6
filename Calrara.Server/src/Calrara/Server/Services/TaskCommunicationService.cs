/*
 * Turns events from the communication interop layer into internal Omnia messages and hands each
 * one to the task or service that handles it. Traffic directory requests (controllers, plans,
 * signal groups, detectors, the vehicles list) become an OmniaMsgTrafficOperation that carries an
 * operation type, the caller's request id and the adapter identity, and each is appended to the
 * traffic directory task. Emergency, LPR, VBID and vehicle status data are wrapped in typed
 * messages stamped with the data's own time and sent through SendToInboxWithTimeCheck to the
 * diagnostics or collector task. Bus arrival predictions are packed by hand into a fixed 44-byte
 * packet for the signal task. Alarm batches are converted to GenericAlarm lists and given straight
 * to OmniaAlarmsService, but only while that service is found and running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.IO.Compression;
using Calrara.Server.OmniaIP;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using Calrara.Communication.Interop;
using Calrara.Communication.Interop.Data;

namespace Calrara.Server.Services
{
    public partial class TaskCommunicationService : OmniaCoreTask
    {
        #region Rx

        /// <summary>
        /// Each traffic-operation handler in this region follows the same steps: fill the message,
        /// call PrepareToSend after every field is assigned, then append it to the traffic
        /// directory task. The request id and adapter identity are copied unchanged, so the
        /// handling task has both when it deals with the request.
        /// </summary>
        private void communicationService_OnUpdateControllerPlanComing(Calrara.Communication.Interop.Data.Traffic.ControllerPlan device, int requestId, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.UPDATE_CONTROLLER_PLAN;
            msg.Device = device;
            msg.RequestId = requestId;
            msg.adapter = identity;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }

        /// <summary>
        /// Only the controller code identifies what is asked for. No device object is attached,
        /// unlike the add, update and delete handlers.
        /// </summary>
        private void communicationService_OnGetSignalGroupsListComing(string controllerCode, int requestId, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.GET_SIGNAL_GROUPS_LIST;
            msg.ControllerCode = controllerCode;
            msg.RequestId = requestId;
            msg.adapter = identity;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }

        /// <summary>
        /// Needs two keys, the controller code and the signal group code inside that controller,
        /// and both are carried in the message.
        /// </summary>
        private void communicationService_OnGetSignalGroupComing(string controllerCode, string signalGroupCode, int requestId, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.GET_SIGNAL_GROUP;
            msg.ControllerCode = controllerCode;
            msg.SignalGroupCode = signalGroupCode;
            msg.RequestId = requestId;
            msg.adapter = identity;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }

        /// <summary>
        /// Same form as the signal group list request, but with the detectors-list operation type.
        /// </summary>
        private void communicationService_OnGetDetectorsListComing(string controllerCode, int requestId, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.GET_DETECTORS_LIST;
            msg.ControllerCode = controllerCode;
            msg.RequestId = requestId;
            msg.adapter = identity;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }

        /// <summary>
        /// The detector is addressed by controller code plus detector code, matching the signal
        /// group lookup.
        /// </summary>
        private void communicationService_OnGetDetectorComing(string controllerCode, string detectorCode, int requestId, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.GET_DETECTOR;
            msg.ControllerCode = controllerCode;
            msg.DetectorCode = detectorCode;
            msg.RequestId = requestId;
            msg.adapter = identity;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }

        /// <summary>
        /// Lists the plans of one controller, identified by controller code.
        /// </summary>
        private void communicationService_OnGetControllerPlansListComing(string controllerCode, int requestId, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.GET_CONTROLLER_PLANS_LIST;
            msg.ControllerCode = controllerCode;
            msg.RequestId = requestId;
            msg.adapter = identity;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }

        /// <summary>
        /// A single plan is identified by its plan id alone, so no controller code is set on this
        /// message.
        /// </summary>
        private void communicationService_OnGetControllerPlanComing(string controllerPlanGuiID, int requestId, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.GET_CONTROLLER_PLAN;
            msg.ControllerPlanGuiID = controllerPlanGuiID;
            msg.RequestId = requestId;
            msg.adapter = identity;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }

        /// <summary>
        /// Delete, add and update requests attach the whole device object as Device instead of
        /// codes. The operation type decides how the receiver reads it.
        /// </summary>
        private void communicationService_OnDeleteSignalGroupComing(Calrara.Communication.Interop.Data.Traffic.SignalGroup device, int requestId, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.DELETE_SIGNAL_GROUP;
            msg.Device = device;
            msg.RequestId = requestId;
            msg.adapter = identity;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }

        private void communicationService_OnDeleteDetectorComing(Calrara.Communication.Interop.Data.Traffic.Detector device, int requestId, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.DELETE_DETECTOR;
            msg.Device = device;
            msg.RequestId = requestId;
            msg.adapter = identity;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }

        /// <summary>
        /// Uses the same Device field as the signal group and detector deletes. Only MsgType tells
        /// a plan apart from the other device kinds.
        /// </summary>
        private void communicationService_OnDeleteControllerPlanComing(Calrara.Communication.Interop.Data.Traffic.ControllerPlan device, int requestId, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.DELETE_CONTROLLER_PLAN;
            msg.Device = device;
            msg.RequestId = requestId;
            msg.adapter = identity;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }

        private void communicationService_OnAddSignalGroupComing(Calrara.Communication.Interop.Data.Traffic.SignalGroup device, int requestId, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.ADD_SIGNAL_GROUP;
            msg.Device = device;
            msg.RequestId = requestId;
            msg.adapter = identity;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }

        private void communicationService_OnAddDetectorComing(Calrara.Communication.Interop.Data.Traffic.Detector device, int requestId, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.ADD_DETECTOR;
            msg.Device = device;
            msg.RequestId = requestId;
            msg.adapter = identity;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }

        private void communicationService_OnAddControllerPlanComing(Calrara.Communication.Interop.Data.Traffic.ControllerPlan device, int requestId, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.ADD_CONTROLLER_PLAN;
            msg.Device = device;
            msg.RequestId = requestId;
            msg.adapter = identity;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }

        /// <summary>
        /// The only traffic request here with no key at all: just the request id and the adapter.
        /// </summary>
        private void communicationService_OnGetControllersListComing(int requestId, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.GET_CONTROLLERS_LIST;
            msg.RequestId = requestId;
            msg.adapter = identity;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }

        /// <summary>
        /// Fields are assigned in a different order than in the plan handlers. Every one is still
        /// set before PrepareToSend.
        /// </summary>
        private void communicationService_OnDeleteControllerComing(Calrara.Communication.Interop.Data.Traffic.Controller device, int requestId, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.DELETE_CONTROLLER;
            msg.RequestId = requestId;
            msg.adapter = identity;
            msg.Device = device;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }

        private void communicationService_OnUpdateControllerComing(Calrara.Communication.Interop.Data.Traffic.Controller device, int requestId, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.UPDATE_CONTROLLER;
            msg.RequestId = requestId;
            msg.Device = device;
            msg.adapter = identity;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }

        /// <summary>
        /// Looks a controller up by code, like the list requests that take a controller code.
        /// </summary>
        private void communicationService_OnGetControllerComing(string controllerCode, int requestId, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.GET_CONTROLLER;
            msg.RequestId = requestId;
            msg.ControllerCode = controllerCode;
            msg.adapter = identity;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }

        private void communicationService_OnAddControllerComing(Calrara.Communication.Interop.Data.Traffic.Controller device, int requestId, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.ADD_CONTROLLER;
            msg.RequestId = requestId;
            msg.Device = device;
            msg.adapter = identity;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }

        /// <summary>
        /// Status messages take a different path from the traffic operations. They go through
        /// SendToInboxWithTimeCheck, the timestamp comes from the data, and it is set after
        /// PrepareToSend. The adapter identity is not stored on this message.
        /// </summary>
        private void communicationService_OnControllerEmergencyStatusDataComing(Calrara.Communication.Interop.Data.Traffic.ControllerEmergencyStatusData data, Calrara.Communication.Interop.Data.AdapterIdentity identity)
        {
            OmniaMsgEmgStatus msg=new OmniaMsgEmgStatus();
            msg.state = data;
            msg.PrepareToSend();
            msg.timestamp = data.TimeStamp;
            SendToInboxWithTimeCheck(father.taskDiagno, msg);
        }
        /// <summary>
        /// The packet layout follows from the offsets. Type at 0; operator id at 1 to 4; operator
        /// uid at 5 to 6; length at 7; sender at 8 to 11; timestamp at 12 to 17; controller at 18
        /// to 21; movement at 22 to 25; progress id at 26 to 27; route at 28 to 31; trip, vehicle
        /// and weight at 32 to 37; arrival clock at 38 to 40; waiting time at 41 to 42; state at
        /// 43. The offsets leave 4 bytes per int field and 2 per short field.
        /// </summary>
        private void communicationService_OnPriorityRequestDataComing(Calrara.Communication.Interop.Data.Priority.BusArrivalPredictionData data, Calrara.Communication.Interop.Data.AdapterIdentity adapter)
        {
            // The array size, the length byte written just below and iDataLen must all agree. A
            // field added or moved in the layout means changing 44 in both places.
            byte[] bytes = new byte[44];
            bytes[0] = (byte)TrafficOperationType.ARRIVAL_PREDICTION_DATA;
            OmniaMsgHeader.IntToByteArray(bytes, 1, 0); //OperatorID
            OmniaMsgHeader.ShortToByteArray(bytes, 5, 0); //OperatorUID
            bytes[7] = 44; //PacketDataLen
            // Inside the packet the sender is the broadcast source address. The outer message
            // header below uses the controller id as its sender instead.
            OmniaMsgHeader.IntToByteArray(bytes, 8, (int)TrafficAddress.SOURCE_TO_ALL); //senderID
            OmniaMsgHeader.PutTimestamp(bytes, 12, data.MessageTime);
            OmniaMsgHeader.IntToByteArray(bytes, 18, data.ControllerId);
            OmniaMsgHeader.IntToByteArray(bytes, 22, data.MovementId);
            OmniaMsgHeader.ShortToByteArray(bytes, 26, data.SignalGroupProgressId);
            OmniaMsgHeader.IntToByteArray(bytes, 28, data.RouteId);
            OmniaMsgHeader.ShortToByteArray(bytes, 32, data.Trip);
            OmniaMsgHeader.ShortToByteArray(bytes, 34, data.Vehicle);
            OmniaMsgHeader.ShortToByteArray(bytes, 36, data.Weight);
            // Arrival clock time is message time plus ArrivalTime seconds, and only hour, minute
            // and second are kept, so the date is lost. Example: message time 23:59:30 with
            // ArrivalTime 45 gives 00:00:15 the next day, written as bytes 0, 0, 15.
            DateTime dt = new DateTime(data.MessageTime.Ticks);
            dt = dt.AddSeconds(data.ArrivalTime);
            bytes[38] = (byte)dt.Hour;
            bytes[39] = (byte)dt.Minute;
            bytes[40] = (byte)dt.Second;
            OmniaMsgHeader.ShortToByteArray(bytes, 41, data.WaitingTime);
            // The state is cast to a single byte, so only its low byte survives.
            bytes[43] = (byte)data.State;
            // The packet is already built, so a plain OmniaMsg is filled in directly rather than
            // through PrepareToSend. bType repeats the type written at byte 0, and iDataLen is
            // read back from byte 7, which gives 44.
            OmniaMsg msg = new OmniaMsg();
            msg.PacketBytes = bytes;
            msg.bClass = (byte)OmniaMsgHeader.OmniaClass.TRAFFIC;
            msg.bType = (byte)TrafficOperationType.ARRIVAL_PREDICTION_DATA;
            msg.bAddresseeType = (byte)OmniaMsgHeader.SenderType.SpecialAddress;
            msg.bSenderType = (byte)OmniaMsgHeader.SenderType.TrafficController;
            // The addressee is the NONE special address, with SpecialAddress as the addressee
            // type. The packet itself names SOURCE_TO_ALL as its sender.
            msg.idAddressee = (int)TrafficAddress.NONE;
            msg.iDataLen = bytes[7];
            msg.idSender = data.ControllerId;
            msg.timestamp = data.MessageTime;
            SendToInboxWithTimeCheck(father.taskSignal, msg);
        }

        /// <summary>
        /// Here PrepareToSend runs before state, adapter and timestamp are assigned, which is the
        /// reverse of the traffic-operation handlers. The message goes to the collector task.
        /// </summary>
        private void communicationService_OnLprUnitStatusDataComing(Calrara.Communication.Interop.Data.LprUnit.LprUnitStatusData state, Calrara.Communication.Interop.Data.AdapterIdentity adapter)
        {
            OmniaMsgLprState msg = new OmniaMsgLprState();
            msg.PrepareToSend();
            msg.state = state;
            msg.adapter = adapter;
            msg.timestamp = state.TimeStamp;
            SendToInboxWithTimeCheck(father.taskCollector, msg);
        }

        private void communicationService_OnLprUnitAlarmDataComing(Calrara.Communication.Interop.Data.LprUnit.LprUnitAlarmData alarm, Calrara.Communication.Interop.Data.AdapterIdentity adapter)
        {
            // The query is deferred and only runs at ToList below. Alarms with null Parameters get
            // an empty parameter list. Only this LPR handler copies the alarm id into OmniaID. If
            // alarm.Alarms were null, building the query would throw before any of the code below
            // runs.
            var alarms = from a in alarm.Alarms select new Calrara.Server.OmniaIP.GenericAlarm { AlarmSeverity = a.AlarmSeverity, AlarmType = a.AlarmType, Code = a.Code, Description = a.Description, EndTime = a.EndTime, OmniaID = a.CalraraID, Parameters = a.Parameters != null ? (from p in a.Parameters select new Calrara.Server.OmniaIP.GenericAlarmParameter { Name = p.Name, Value = p.Value }).ToList() : new List<Calrara.Server.OmniaIP.GenericAlarmParameter>(), StartTime = a.StartTime};

            OmniaMsgGenericAlarm msg = new OmniaMsgGenericAlarm();
            msg.PrepareToSend();
            msg.GUID = alarm.GUID;
            msg.ObjTypeName = "LprUnit";
            // A query expression never yields null, so in practice the query branch is always
            // taken, and an alarm batch with no alarms gives an empty list.
            msg.Alarms = alarms != null ? alarms.ToList() : new List<Calrara.Server.OmniaIP.GenericAlarm>();

            // The alarms service is looked up again on every event. The message is delivered only
            // if the service exists and reports Running. Otherwise it is dropped, and any
            // exception thrown by AppendToInbox is swallowed, so the event source never sees a
            // delivery failure.
            OmniaAlarmsService alarmsService = father.FindKnownService(typeof(OmniaAlarmsService)) as OmniaAlarmsService;
            if (alarmsService != null && alarmsService.Status == System.ServiceProcess.ServiceControllerStatus.Running)
            {
                try
                {
                    alarmsService.AppendToInbox(msg);
                }
                catch { ;}
            }
        }

        /// <summary>
        /// Same steps as the LPR status handler, with the VBID state type, and it also goes to the
        /// collector task.
        /// </summary>
        private void communicationService_OnVbidUnitStatusDataComing(Calrara.Communication.Interop.Data.VbidUnit.VbidUnitStatusData state, Calrara.Communication.Interop.Data.AdapterIdentity adapter)
        {
            OmniaMsgVbidState msg = new OmniaMsgVbidState();
            msg.PrepareToSend();
            msg.state = state;
            msg.adapter = adapter;
            msg.timestamp = state.TimeStamp;
            SendToInboxWithTimeCheck(father.taskCollector, msg);
        }

        /// <summary>
        /// Builds the alarm list eagerly with ToList, so the list exists before the alarms service
        /// check. Unlike the LPR handler, OmniaID is not set, and there are no coordinates.
        /// </summary>
        private void communicationService_OnVbidUnitAlarmDataComing(Calrara.Communication.Interop.Data.VbidUnit.VbidUnitAlarmData alarm, Calrara.Communication.Interop.Data.AdapterIdentity adapter)
        {
            OmniaMsgGenericAlarm msg = new OmniaMsgGenericAlarm();
            msg.PrepareToSend();
            msg.GUID = alarm.GUID;
            msg.ObjTypeName = "VbidUnit";
            msg.Alarms = (from a in alarm.Alarms select new Calrara.Server.OmniaIP.GenericAlarm { AlarmSeverity = a.AlarmSeverity, AlarmType = a.AlarmType, Code = a.Code, Description = a.Description, EndTime = a.EndTime, Parameters = a.Parameters != null ? (from p in a.Parameters select new Calrara.Server.OmniaIP.GenericAlarmParameter { Name = p.Name, Value = p.Value }).ToList() : new List<Calrara.Server.OmniaIP.GenericAlarmParameter>(), StartTime = a.StartTime }).ToList();

            // Same delivery rule as for LPR alarms: only a found, running alarms service receives
            // the message, and failures are ignored.
            OmniaAlarmsService alarmsService = father.FindKnownService(typeof(OmniaAlarmsService)) as OmniaAlarmsService;
            if (alarmsService != null && alarmsService.Status == System.ServiceProcess.ServiceControllerStatus.Running)
            {
                try
                {
                    alarmsService.AppendToInbox(msg);
                }
                catch { ;}
            }
        }

        /// <summary>
        /// Vehicle status uses the same pattern as the LPR and VBID status handlers and goes to the
        /// collector task.
        /// </summary>
        private void communicationService_OnVehicleStatusDataComing(Calrara.Communication.Interop.Data.Vehicle.VehicleStatusData state, Calrara.Communication.Interop.Data.AdapterIdentity adapter)
        {
            OmniaMsgVehicleState msg = new OmniaMsgVehicleState();
            msg.PrepareToSend();
            msg.state = state;
            msg.adapter = adapter;
            msg.timestamp = state.TimeStamp;
            SendToInboxWithTimeCheck(father.taskCollector, msg);
        }

        /// <summary>
        /// Vehicle alarms also copy latitude and longitude into lat and lon, which the LPR and VBID
        /// conversions leave unset.
        /// </summary>
        private void communicationService_OnVehicleAlarmDataComing(Calrara.Communication.Interop.Data.Vehicle.VehicleAlarmData alarm, Calrara.Communication.Interop.Data.AdapterIdentity adapter)
        {
            OmniaMsgGenericAlarm msg = new OmniaMsgGenericAlarm();
            msg.PrepareToSend();
            msg.GUID = alarm.GUID;
            msg.ObjTypeName = "Vehicle";
            msg.Alarms = (from a in alarm.Alarms select new Calrara.Server.OmniaIP.GenericAlarm { AlarmSeverity = a.AlarmSeverity, AlarmType = a.AlarmType, Code = a.Code, Description = a.Description, EndTime = a.EndTime, Parameters = a.Parameters != null ? (from p in a.Parameters select new Calrara.Server.OmniaIP.GenericAlarmParameter { Name = p.Name, Value = p.Value }).ToList() : new List<Calrara.Server.OmniaIP.GenericAlarmParameter>(), StartTime = a.StartTime, lat = a.Latitude, lon=a.Longitude }).ToList();

            // Delivery is skipped without notice when the alarms service is missing or not
            // running.
            OmniaAlarmsService alarmsService = father.FindKnownService(typeof(OmniaAlarmsService)) as OmniaAlarmsService;
            if (alarmsService != null && alarmsService.Status == System.ServiceProcess.ServiceControllerStatus.Running)
            {
                try
                {
                    alarmsService.AppendToInbox(msg);
                }
                catch { ;}
            }
        }

        /// <summary>
        /// Area alarms are converted exactly as vehicle alarms are, coordinates included, under the
        /// object type name "Area".
        /// </summary>
        private void communicationService_OnAreaAlarmDataComing(Calrara.Communication.Interop.Data.Area.AreaAlarmData alarm, Calrara.Communication.Interop.Data.AdapterIdentity adapter)
        {
            OmniaMsgGenericAlarm msg = new OmniaMsgGenericAlarm();
            msg.PrepareToSend();
            msg.GUID = alarm.GUID;
            msg.ObjTypeName = "Area";
            msg.Alarms = (from a in alarm.Alarms select new Calrara.Server.OmniaIP.GenericAlarm { AlarmSeverity = a.AlarmSeverity, AlarmType = a.AlarmType, Code = a.Code, Description = a.Description, EndTime = a.EndTime, Parameters = a.Parameters != null ? (from p in a.Parameters select new Calrara.Server.OmniaIP.GenericAlarmParameter { Name = p.Name, Value = p.Value }).ToList() : new List<Calrara.Server.OmniaIP.GenericAlarmParameter>(), StartTime = a.StartTime, lat = a.Latitude, lon = a.Longitude }).ToList();

            // Same delivery guard as the other alarm handlers, with exceptions from AppendToInbox
            // swallowed.
            OmniaAlarmsService alarmsService = father.FindKnownService(typeof(OmniaAlarmsService)) as OmniaAlarmsService;
            if (alarmsService != null && alarmsService.Status == System.ServiceProcess.ServiceControllerStatus.Running)
            {
                try
                {
                    alarmsService.AppendToInbox(msg);
                }
                catch { ;}
            }
        }
        /// <summary>
        /// A keyless list request, like the controllers list. It uses the AdapterIdentity name
        /// brought in by the using directive instead of the fully qualified type.
        /// </summary>
        private void communicationService_OnGetVehiclesListComing(int requestId, AdapterIdentity adapter)
        {
            OmniaMsgTrafficOperation msg = new OmniaMsgTrafficOperation();
            msg.MsgType = TrafficOperationType.GET_VEHICLES_LIST;
            msg.RequestId = requestId;
            msg.adapter = adapter;
            msg.PrepareToSend();
            AppendToInbox(father.taskTrafficDirectory, msg);
        }
        #endregion
    }
}
