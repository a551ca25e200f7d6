/*
 * Client-side proxy through which an adapter sends every request and report to the hub over one
 * duplex WCF channel, while the hub's own calls arrive on the callback object wrapped in the
 * InstanceContext. Each method forwards its arguments unchanged to base.Channel and returns void,
 * so no answer ever comes back from a call here; answers can only arrive later through the
 * callback side. Register hands over the AdapterIdentity that the hub keeps per callback channel,
 * so it comes before the other calls, and UnRegister and most other calls carry no identity of
 * their own. No exception is caught, so timeouts and communication faults reach the caller
 * directly.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.Area;
using Calrara.Communication.Interop.Data.Camera;
using Calrara.Communication.Interop.Data.Depot;
using Calrara.Communication.Interop.Data.EnvironmentSensor;
using Calrara.Communication.Interop.Data.LprUnit;
using Calrara.Communication.Interop.Data.ParkingHouse;
using Calrara.Communication.Interop.Data.ParkSign;
using Calrara.Communication.Interop.Data.SoftwareModule;
using Calrara.Communication.Interop.Data.Traffic;
using Calrara.Communication.Interop.Data.Vehicle;
using Calrara.Communication.Interop.Data.VariableMessageSign;
using Calrara.Communication.Interop.Data.Priority;
using Calrara.Communication.Interop.Data.VbidUnit;

namespace Calrara.Communication.Interop.Adapter
{
    /// <summary>
    /// Client of the hub's duplex IServerContracts: every operation is handed on to the channel;
    /// the callbacks come back to the InstanceContext's IAdapterMethods (the OmniaAdapter).
    /// </summary>
    public class ServerProxy : DuplexClientBase<IServerContracts>, IServerContracts
    {
        /// <summary>
        /// The callbackInstance must wrap the object that receives the hub's calls, and the binding
        /// must support duplex, otherwise opening fails. Nothing connects here: the channel opens
        /// on an explicit Open() or implicitly on the first operation called through Channel.
        /// </summary>
        public ServerProxy(InstanceContext callbackInstance, Binding binding, EndpointAddress remoteAddress)
            : base(callbackInstance, binding, remoteAddress)
        {
        }

        /// <summary>
        /// Call this before the other operations, since the hub ties later traffic on this channel
        /// to the identity given here; a null Credential inside selects the default adapter, per
        /// AdapterIdentity.
        /// </summary>
        public void Register(AdapterIdentity identity)
        {
            // Reading base.Channel creates the channel on first use. Once the channel has faulted,
            // this and every later call throws, and the proxy cannot be reused, so a new
            // ServerProxy is needed.
            base.Channel.Register(identity);
        }

        /// <summary>
        /// Takes no arguments, so the message names no adapter; the hub can only tell who leaves
        /// from the channel the call arrives on, which means it has to go through the same proxy
        /// that registered.
        /// </summary>
        public void UnRegister()
        {
            base.Channel.UnRegister();
        }

        /// <summary>
        /// Resends the full identity each time rather than a token, so any change to Name, Version,
        /// Type or Credential reaches the hub with the next call; a failed call shows up as an
        /// exception here.
        /// </summary>
        public void KeepAlive(AdapterIdentity identity)
        {
            base.Channel.KeepAlive(identity);
        }

        /// <summary>
        /// EquipmentType is a free string, so a misspelt type is not caught on this side; the
        /// alarms themselves cannot come back as a return value, and requestId is only passed
        /// through.
        /// </summary>
        public void GetActiveAlarms(string EquipmentType, int requestId)
        {
            base.Channel.GetActiveAlarms(EquipmentType, requestId);
        }

        /// <summary>
        /// alarmGUID picks one alarm instance, whereas the *Alarm classes' Equals compares Code and
        /// parameters and ignores AlarmGUID, so two alarms that are equal by Equals can still need
        /// different GUIDs here.
        /// </summary>
        public void AcknowledgeAlarm(string EquipmentType, Guid alarmGUID, int requestId)
        {
            base.Channel.AcknowledgeAlarm(EquipmentType, alarmGUID, requestId);
        }

        /// <summary>
        /// The note is forwarded as given; unlike the alarm Description setters, nothing here
        /// strips line breaks or trims it, and null passes through.
        /// </summary>
        public void CloseAlarm(string EquipmentType, Guid alarmGUID, string note, int requestId)
        {
            base.Channel.CloseAlarm(EquipmentType, alarmGUID, note, requestId);
        }

        /// <summary>
        /// The Send*Data methods push reports and, unlike the Get/Add/Update/Delete requests, carry
        /// no requestId, so nothing in the call lets a later answer be tied back to it.
        /// </summary>
        public void SendSignalGroupData(SignalGroupData data)
        {
            base.Channel.SendSignalGroupData(data);
        }

        public void SendControllerStatusData(ControllerStatusData data)
        {
            base.Channel.SendControllerStatusData(data);
        }

        /// <summary>
        /// Takes a ControllerCommand rather than a *Data type; command results travel in a separate
        /// SendControllerCommandResultData call, and the two share no requestId in this proxy.
        /// </summary>
        public void SendControllerCommandData(ControllerCommand data)
        {
            base.Channel.SendControllerCommandData(data);
        }

        public void SendDetectorStatusData(DetectorStatusData data)
        {
            base.Channel.SendDetectorStatusData(data);
        }

        public void SendDetectorTrafficMeasureData(DetectorTrafficMeasureData data)
        {
            base.Channel.SendDetectorTrafficMeasureData(data);
        }

        public void SendControllerCommandResultData(ControllerCommandResultData data)
        {
            base.Channel.SendControllerCommandResultData(data);
        }

        public void SendControllerEmergencyStatusData(ControllerEmergencyStatusData data)
        {
            base.Channel.SendControllerEmergencyStatusData(data);
        }

        /// <summary>
        /// Keyed by a controllerCode string, not a GUID; Int32 and int are the same type, so the
        /// mixed spelling in this class has no effect.
        /// </summary>
        public void GetControllerStatus(string controllerCode, Int32 requestId)
        {
            base.Channel.GetControllerStatus(controllerCode, requestId);
        }

        public void SendClassifiedDetectorsData(ClassifiedDetectorsData data)
        {
            base.Channel.SendClassifiedDetectorsData(data);
        }

        /// <summary>
        /// Named ClassifiedStationData but sends a MeasurementStationTrafficData, so trace this
        /// report by its type rather than by the method name.
        /// </summary>
        public void SendClassifiedStationData(MeasurementStationTrafficData data)
        {
            base.Channel.SendClassifiedStationData(data);
        }

        /// <summary>
        /// Detection unit alarms go through this method, while detection unit status uses
        /// SendDetectionUnitStatusData further down.
        /// </summary>
        public void SendDetectionUnitAlarmData(DetectionUnitAlarmData data)
        {
            base.Channel.SendDetectionUnitAlarmData(data);
        }

        /// <summary>
        /// Parking houses, park signs, cameras, environment sensors, VbidUnits, LprUnits and
        /// variable message signs share one pattern: Get and Delete take the GUID, Add and Update
        /// the whole object, and the List call only a requestId.
        /// </summary>
        public void GetParkingHouse(Guid parkingHouseGUID, int requestId)
        {
            base.Channel.GetParkingHouse(parkingHouseGUID, requestId);
        }

        public void GetParkingHousesList(int requestId)
        {
            base.Channel.GetParkingHousesList(requestId);
        }

        public void AddParkingHouse(Data.ParkingHouse.ParkingHouse device, int requestId)
        {
            base.Channel.AddParkingHouse(device, requestId);
        }

        public void UpdateParkingHouse(Data.ParkingHouse.ParkingHouse device, int requestId)
        {
            base.Channel.UpdateParkingHouse(device, requestId);
        }

        /// <summary>
        /// Deletes by GUID alone, so the object does not need to be loaded first, unlike the
        /// controller family below, whose deletes send the whole object.
        /// </summary>
        public void DeleteParkingHouse(Guid parkingHouseGUID, int requestId)
        {
            base.Channel.DeleteParkingHouse(parkingHouseGUID, requestId);
        }

        public void SendParkingHouseStatusData(ParkingHouseStatusData data)
        {
            base.Channel.SendParkingHouseStatusData(data);
        }

        public void SendParkingHouseAlarmData(ParkingHouseAlarmData data)
        {
            base.Channel.SendParkingHouseAlarmData(data);
        }

        public void SendParkingHouseMeasurementData(ParkingHouseMeasurementData data)
        {
            base.Channel.SendParkingHouseMeasurementData(data);
        }

        /// <summary>
        /// Park signs offer only status and alarm reports, with no measurement report as parking
        /// houses have.
        /// </summary>
        public void GetParkSign(Guid parkSignGUID, int requestId)
        {
            base.Channel.GetParkSign(parkSignGUID, requestId);
        }

        public void GetParkSignsList(int requestId)
        {
            base.Channel.GetParkSignsList(requestId);
        }

        public void AddParkSign(Data.ParkSign.ParkSign device, int requestId)
        {
            base.Channel.AddParkSign(device, requestId);
        }

        public void UpdateParkSign(Data.ParkSign.ParkSign device, int requestId)
        {
            base.Channel.UpdateParkSign(device, requestId);
        }

        public void DeleteParkSign(Guid parkSignGUID, int requestId)
        {
            base.Channel.DeleteParkSign(parkSignGUID, requestId);
        }

        public void SendParkSignStatusData(ParkSignStatusData data)
        {
            base.Channel.SendParkSignStatusData(data);
        }

        public void SendParkSignAlarmData(ParkSignAlarmData data)
        {
            base.Channel.SendParkSignAlarmData(data);
        }

        /// <summary>
        /// Cameras follow the same GUID-keyed pattern as park signs, with status and alarm reports
        /// only.
        /// </summary>
        public void GetCamera(Guid cameraGUID, int requestId)
        {
            base.Channel.GetCamera(cameraGUID, requestId);
        }

        public void GetCamerasList(int requestId)
        {
            base.Channel.GetCamerasList(requestId);
        }

        public void AddCamera(Data.Camera.Camera device, int requestId)
        {
            base.Channel.AddCamera(device, requestId);
        }

        public void UpdateCamera(Data.Camera.Camera device, int requestId)
        {
            base.Channel.UpdateCamera(device, requestId);
        }

        public void DeleteCamera(Guid cameraGUID, int requestId)
        {
            base.Channel.DeleteCamera(cameraGUID, requestId);
        }

        public void SendCameraStatusData(CameraStatusData data)
        {
            base.Channel.SendCameraStatusData(data);
        }

        public void SendCameraAlarmData(CameraAlarmData data)
        {
            base.Channel.SendCameraAlarmData(data);
        }

        public void GetEnvironmentSensor(Guid environmentSensorGUID, int requestId)
        {
            base.Channel.GetEnvironmentSensor(environmentSensorGUID, requestId);
        }

        public void GetEnvironmentSensorsList(int requestId)
        {
            base.Channel.GetEnvironmentSensorsList(requestId);
        }

        public void AddEnvironmentSensor(Data.EnvironmentSensor.EnvironmentSensor device, int requestId)
        {
            base.Channel.AddEnvironmentSensor(device, requestId);
        }

        public void UpdateEnvironmentSensor(Data.EnvironmentSensor.EnvironmentSensor device, int requestId)
        {
            base.Channel.UpdateEnvironmentSensor(device, requestId);
        }

        public void DeleteEnvironmentSensor(Guid environmentSensorGUID, int requestId)
        {
            base.Channel.DeleteEnvironmentSensor(environmentSensorGUID, requestId);
        }

        public void SendEnvironmentSensorStatusData(EnvironmentSensorStatusData data)
        {
            base.Channel.SendEnvironmentSensorStatusData(data);
        }

        public void SendEnvironmentSensorAlarmData(EnvironmentSensorAlarmData data)
        {
            base.Channel.SendEnvironmentSensorAlarmData(data);
        }

        /// <summary>
        /// Among the GUID-keyed device kinds, only environment sensors and parking houses have a
        /// measurement report besides status and alarm.
        /// </summary>
        public void SendEnvironmentSensorMeasurementData(EnvironmentSensorMeasurementData data)
        {
            base.Channel.SendEnvironmentSensorMeasurementData(data);
        }

        /// <summary>
        /// VbidUnits follow the GUID-keyed pattern, with status and alarm reports only.
        /// </summary>
        public void GetVbidUnit(Guid vbidUnitGUID, int requestId)
        {
            base.Channel.GetVbidUnit(vbidUnitGUID, requestId);
        }

        public void GetVbidUnitsList(int requestId)
        {
            base.Channel.GetVbidUnitsList(requestId);
        }

        public void AddVbidUnit(Data.VbidUnit.VbidUnit device, int requestId)
        {
            base.Channel.AddVbidUnit(device, requestId);
        }

        public void UpdateVbidUnit(Data.VbidUnit.VbidUnit device, int requestId)
        {
            base.Channel.UpdateVbidUnit(device, requestId);
        }

        public void DeleteVbidUnit(Guid vbidUnitGUID, int requestId)
        {
            base.Channel.DeleteVbidUnit(vbidUnitGUID, requestId);
        }

        public void SendVbidUnitStatusData(VbidUnitStatusData data)
        {
            base.Channel.SendVbidUnitStatusData(data);
        }

        public void SendVbidUnitAlarmData(VbidUnitAlarmData data)
        {
            base.Channel.SendVbidUnitAlarmData(data);
        }

        /// <summary>
        /// LprUnits follow the same GUID-keyed pattern as VbidUnits.
        /// </summary>
        public void GetLprUnit(Guid lprUnitGUID, int requestId)
        {
            base.Channel.GetLprUnit(lprUnitGUID, requestId);
        }

        public void GetLprUnitsList(int requestId)
        {
            base.Channel.GetLprUnitsList(requestId);
        }

        public void AddLprUnit(Data.LprUnit.LprUnit device, int requestId)
        {
            base.Channel.AddLprUnit(device, requestId);
        }

        public void UpdateLprUnit(Data.LprUnit.LprUnit device, int requestId)
        {
            base.Channel.UpdateLprUnit(device, requestId);
        }

        public void DeleteLprUnit(Guid lprUnitGUID, int requestId)
        {
            base.Channel.DeleteLprUnit(lprUnitGUID, requestId);
        }

        public void SendLprUnitStatusData(LprUnitStatusData data)
        {
            base.Channel.SendLprUnitStatusData(data);
        }

        public void SendLprUnitAlarmData(LprUnitAlarmData data)
        {
            base.Channel.SendLprUnitAlarmData(data);
        }

        /// <summary>
        /// Named for a priority request but carries a BusArrivalPredictionData, and, like the other
        /// Send methods, has no requestId.
        /// </summary>
        public void SendPriorityRequestData(BusArrivalPredictionData data)
        {
            base.Channel.SendPriorityRequestData(data);
        }

        /// <summary>
        /// Controllers and their child objects use string keys instead of GUIDs, and the detector,
        /// intersection, signal group, plan and parameter lists are each scoped by a
        /// controllerCode.
        /// </summary>
        public void GetControllersList(int requestId)
        {
            base.Channel.GetControllersList(requestId);
        }

        public void GetController(string controllerCode, int requestId)
        {
            base.Channel.GetController(controllerCode, requestId);
        }

        public void AddController(Controller device, int requestId)
        {
            base.Channel.AddController(device, requestId);
        }

        public void UpdateController(Controller device, int requestId)
        {
            base.Channel.UpdateController(device, requestId);
        }

        /// <summary>
        /// Controller, detector, intersection, signal group and plan deletes send the whole object,
        /// so the key travels inside it; the object passed needs its identifying fields set.
        /// </summary>
        public void DeleteController(Controller device, int requestId)
        {
            base.Channel.DeleteController(device, requestId);
        }

        /// <summary>
        /// A detector is looked up by controllerCode together with detectorCode, so both must be
        /// given; signal groups below are addressed the same way.
        /// </summary>
        public void GetDetector(string controllerCode, string detectorCode, int requestId)
        {
            base.Channel.GetDetector(controllerCode, detectorCode, requestId);
        }

        public void GetDetectorsList(string controllerCode, int requestId)
        {
            base.Channel.GetDetectorsList(controllerCode, requestId);
        }

        public void AddDetector(Detector device, int requestId)
        {
            base.Channel.AddDetector(device, requestId);
        }

        public void UpdateDetector(Detector device, int requestId)
        {
            base.Channel.UpdateDetector(device, requestId);
        }

        public void DeleteDetector(Detector device, int requestId)
        {
            base.Channel.DeleteDetector(device, requestId);
        }

        /// <summary>
        /// Intersections are fetched by a GUID held in a string, so its format is not checked on
        /// this side, while their list is scoped by controllerCode.
        /// </summary>
        public void GetIntersection(string intersectionGuiID, int requestId)
        {
            base.Channel.GetIntersection(intersectionGuiID, requestId);
        }

        public void GetIntersectionsList(string controllerCode, int requestId)
        {
            base.Channel.GetIntersectionsList(controllerCode, requestId);
        }

        public void AddIntersection(Intersection device, int requestId)
        {
            base.Channel.AddIntersection(device, requestId);
        }

        public void UpdateIntersection(Intersection device, int requestId)
        {
            base.Channel.UpdateIntersection(device, requestId);
        }

        public void DeleteIntersection(Intersection device, int requestId)
        {
            base.Channel.DeleteIntersection(device, requestId);
        }

        public void GetSignalGroup(string controllerCode, string signalGroupCode, int requestId)
        {
            base.Channel.GetSignalGroup(controllerCode, signalGroupCode, requestId);
        }

        public void GetSignalGroupsList(string controllerCode, int requestId)
        {
            base.Channel.GetSignalGroupsList(controllerCode, requestId);
        }

        public void AddSignalGroup(SignalGroup device, int requestId)
        {
            base.Channel.AddSignalGroup(device, requestId);
        }

        public void UpdateSignalGroup(SignalGroup device, int requestId)
        {
            base.Channel.UpdateSignalGroup(device, requestId);
        }

        public void DeleteSignalGroup(SignalGroup device, int requestId)
        {
            base.Channel.DeleteSignalGroup(device, requestId);
        }

        /// <summary>
        /// Controller plans use the same string-GUID scheme as intersections.
        /// </summary>
        public void GetControllerPlan(string controllerPlanGuiID, int requestId)
        {
            base.Channel.GetControllerPlan(controllerPlanGuiID, requestId);
        }

        public void GetControllerPlansList(string controllerCode, int requestId)
        {
            base.Channel.GetControllerPlansList(controllerCode, requestId);
        }

        public void AddControllerPlan(ControllerPlan device, int requestId)
        {
            base.Channel.AddControllerPlan(device, requestId);
        }

        public void UpdateControllerPlan(ControllerPlan device, int requestId)
        {
            base.Channel.UpdateControllerPlan(device, requestId);
        }

        public void DeleteControllerPlan(ControllerPlan device, int requestId)
        {
            base.Channel.DeleteControllerPlan(device, requestId);
        }

        /// <summary>
        /// Controller parameters can only be read and updated; this proxy has no Add or Delete for
        /// them.
        /// </summary>
        public void GetControllerParameter(string controllerParameterGuiID, int requestId)
        {
            base.Channel.GetControllerParameter(controllerParameterGuiID, requestId);
        }

        public void GetControllerParametersList(string controllerCode, int requestId)
        {
            base.Channel.GetControllerParametersList(controllerCode, requestId);
        }

        public void UpdateControllerParameter(ControllerParameter parameter, int requestId)
        {
            base.Channel.UpdateControllerParameter(parameter, requestId);
        }

        /// <summary>
        /// Detection units and measurement stations take a string GUID in Get and Delete, and their
        /// list calls take only a requestId; unlike the controller family, Delete sends the key,
        /// not the object.
        /// </summary>
        public void GetDetectionUnit(string detectionUnitGuid, int requestId)
        {
            base.Channel.GetDetectionUnit(detectionUnitGuid, requestId);
        }

        public void GetDetectionUnitsList(int requestId)
        {
            base.Channel.GetDetectionUnitsList(requestId);
        }

        public void AddDetectionUnit(DetectionUnit device, int requestId)
        {
            base.Channel.AddDetectionUnit(device, requestId);
        }

        public void UpdateDetectionUnit(DetectionUnit device, int requestId)
        {
            base.Channel.UpdateDetectionUnit(device, requestId);
        }

        public void DeleteDetectionUnit(string detectionUnitGuid, int requestId)
        {
            base.Channel.DeleteDetectionUnit(detectionUnitGuid, requestId);
        }

        /// <summary>
        /// Reports detection unit status; their alarms use SendDetectionUnitAlarmData higher up.
        /// </summary>
        public void SendDetectionUnitStatusData(DetectionUnitStatusData data)
        {
            base.Channel.SendDetectionUnitStatusData(data);
        }

        public void GetMeasurementStation(string measurementStationGuid, int requestId)
        {
            base.Channel.GetMeasurementStation(measurementStationGuid, requestId);
        }

        public void GetMeasurementStationsList(int requestId)
        {
            base.Channel.GetMeasurementStationsList(requestId);
        }

        public void AddMeasurementStation(MeasurementStation device, int requestId)
        {
            base.Channel.AddMeasurementStation(device, requestId);
        }

        public void UpdateMeasurementStation(MeasurementStation device, int requestId)
        {
            base.Channel.UpdateMeasurementStation(device, requestId);
        }

        public void DeleteMeasurementStation(string measurementStationGuid, int requestId)
        {
            base.Channel.DeleteMeasurementStation(measurementStationGuid, requestId);
        }

        /// <summary>
        /// Variable message signs return to the GUID-keyed pattern of the device kinds above.
        /// </summary>
        public void GetVariableMessageSign(Guid vmsGUID, int requestId)
        {
            base.Channel.GetVariableMessageSign(vmsGUID, requestId);
        }

        public void GetVariableMessageSignsList(int requestId)
        {
            base.Channel.GetVariableMessageSignsList(requestId);
        }

        public void AddVariableMessageSign(Data.VariableMessageSign.VariableMessageSign device, int requestId)
        {
            base.Channel.AddVariableMessageSign(device, requestId);
        }

        public void UpdateVariableMessageSign(Data.VariableMessageSign.VariableMessageSign device, int requestId)
        {
            base.Channel.UpdateVariableMessageSign(device, requestId);
        }

        public void DeleteVariableMessageSign(Guid vmsGUID, int requestId)
        {
            base.Channel.DeleteVariableMessageSign(vmsGUID, requestId);
        }

        public void SendVariableMessageSignStatusData(VariableMessageSignStatusData data)
        {
            base.Channel.SendVariableMessageSignStatusData(data);
        }

        public void SendVariableMessageSignAlarmData(VariableMessageSignAlarmData data)
        {
            base.Channel.SendVariableMessageSignAlarmData(data);
        }

        /// <summary>
        /// Software modules have no Get, Add, Update or Delete here, only status and alarm reports.
        /// </summary>
        public void SendSoftwareModuleStatusData(SoftwareModuleStatusData data)
        {
            base.Channel.SendSoftwareModuleStatusData(data);
        }

        public void SendSoftwareModuleAlarmData(SoftwareModuleAlarmData data)
        {
            base.Channel.SendSoftwareModuleAlarmData(data);
        }

        /// <summary>
        /// Vehicles can be reported and listed, but this proxy cannot fetch one singly, add, change
        /// or delete them.
        /// </summary>
        public void SendVehicleStatusData(VehicleStatusData data)
        {
            base.Channel.SendVehicleStatusData(data);
        }

        public void SendVehicleAlarmData(VehicleAlarmData data)
        {
            base.Channel.SendVehicleAlarmData(data);
        }

        public void GetVehiclesList(int requestId)
        {
            base.Channel.GetVehiclesList(requestId);
        }

        /// <summary>
        /// Areas offer only this diagnostic request and the alarm report below.
        /// </summary>
        public void GetAreasDiagnostic(Int32 requestId)
        {
            base.Channel.GetAreasDiagnostic(requestId);
        }

        public void SendAreaAlarmData(AreaAlarmData data)
        {
            base.Channel.SendAreaAlarmData(data);
        }

        /// <summary>
        /// Depots can only be listed; as with every List call here, the list cannot come back as a
        /// return value because the method returns void.
        /// </summary>
        public void GetDepotsList(Int32 requestId)
        {
            base.Channel.GetDepotsList(requestId);
        }
    }
}
