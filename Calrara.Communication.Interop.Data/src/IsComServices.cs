using System;
using System.Collections.Generic;
using System.ServiceModel;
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

namespace Calrara.Communication.Interop.Data
{
    [ServiceContract(
        CallbackContract = typeof(IAdapterMethods),
        SessionMode = SessionMode.Required)]
    public interface IServerContracts
    {
        #region Connessione/Disconessione Client

        /// <summary>
        /// registra un adapter al WcfServer
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void Register(AdapterIdentity identity);

        /// <summary>
        /// annulla la registrazione di un adapter al WcfServer
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UnRegister();

        /// <summary>
        /// Mantiene la connessione attiva
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void KeepAlive(AdapterIdentity identity);

        #endregion

        #region Methods

        /// <summary>
        /// Metodo per richiedere gli allarmi di una certa tipologia
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetActiveAlarms(string EquipmentType, int requestId);

        /// <summary>
        /// Metodo per richiedere l'acknowledgment di un certo allarme
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AcknowledgeAlarm(string EquipmentType, Guid alarmGUID, int requestId);

        /// <summary>
        /// Metodo per richiedere la chiusura di un certo allarme
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void CloseAlarm(string EquipmentType, Guid alarmGUID, string note, int requestId);

        #endregion

        #region Traffic

        /// <summary>
        /// Invia i dati dello SignalGroup
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendSignalGroupData(SignalGroupData data);

        /// <summary>
        /// Invio le informazioni sullo stato del controller
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendControllerStatusData(ControllerStatusData data);

        /// <summary>
        /// richiesta di esecuzione di un comando su controller
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendControllerCommandData(ControllerCommand data);

        /// <summary>
        /// Invio le informazioni sullo stato del DetectorStatus
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendDetectorStatusData(DetectorStatusData data);

        /// <summary>
        /// Invio le misure di traffico del Detector
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendDetectorTrafficMeasureData(DetectorTrafficMeasureData data);

        /// <summary>
        /// Invio le informazioni sullo stato di esecuzione dell'ultimo comando richiesto
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendControllerCommandResultData(ControllerCommandResultData data);

        /// <summary>
        /// Invio le informazioni sullo stato di emergenza di un controller
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendControllerEmergencyStatusData(ControllerEmergencyStatusData data);

        /// <summary>
        /// Richiede l'ultimo stato del controller
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetControllerStatus(string controllerCode, Int32 requestId);

        /// <summary>
        /// Invia i dati dei detector classificati
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendClassifiedDetectorsData(ClassifiedDetectorsData data);

        /// <summary>
        /// Invia i dati della classified station
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendClassifiedStationData(MeasurementStationTrafficData data);

        /// <summary>
        /// Invio le informazioni sugli allarmi del DetectionUnit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendDetectionUnitAlarmData(DetectionUnitAlarmData data);

        #endregion

        #region Parking House

        /// <summary>
        /// Richiede l'acquisizione di un ParkingHouse
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetParkingHouse(Guid parkingHouseGUID, int requestId);

        /// <summary>
        /// Richiede l'acquisizione dell'elenco dei ParkingHouse
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetParkingHousesList(int requestId);

        /// <summary>
        /// Richiede la creazione di un nuovo ParkingHouse
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AddParkingHouse(ParkingHouse.ParkingHouse device, int requestId);

        /// <summary>
        /// Richiede l'aggiornamento di un ParkingHouse
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateParkingHouse(ParkingHouse.ParkingHouse device, int requestId);

        /// <summary>
        /// Richiede la cancellazione di un ParkingHouse
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DeleteParkingHouse(Guid parkingHouseGUID, int requestId);

        /// <summary>
        /// Invio le informazioni sullo stato della ParkingHouse
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendParkingHouseStatusData(ParkingHouseStatusData data);

        /// <summary>
        /// Invio le informazioni sugli allarmi della ParkingHouse
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendParkingHouseAlarmData(ParkingHouseAlarmData data);

        /// <summary>
        /// Invio le informazioni sulle misure della ParkingHouse
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendParkingHouseMeasurementData(ParkingHouseMeasurementData data);
        #endregion

        #region Park Sign

        /// <summary>
        /// Richiede l'acquisizione di un ParkSign
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetParkSign(Guid parkSignGUID, int requestId);

        /// <summary>
        /// Richiede l'acquisizione dell'elenco dei ParkSign
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetParkSignsList(int requestId);

        /// <summary>
        /// Richiede la creazione di un nuovo ParkSign
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AddParkSign(ParkSign.ParkSign device, int requestId);

        /// <summary>
        /// Richiede l'aggiornamento di un ParkSign
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateParkSign(ParkSign.ParkSign device, int requestId);

        /// <summary>
        /// Richiede la cancellazione di un ParkSign
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DeleteParkSign(Guid parkSignGUID, int requestId);

        /// <summary>
        /// Invio le informazioni sullo stato del ParkSign
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendParkSignStatusData(ParkSignStatusData data);

        /// <summary>
        /// Invio le informazioni sugli allarmi del ParkSign
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendParkSignAlarmData(ParkSignAlarmData data);
        #endregion

        #region Camera

        /// <summary>
        /// Richiede l'acquisizione di un Camera
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetCamera(Guid cameraGUID, int requestId);

        /// <summary>
        /// Richiede l'acquisizione dell'elenco dei Camera
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetCamerasList(int requestId);

        /// <summary>
        /// Richiede la creazione di un nuovo Camera
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AddCamera(Camera.Camera device, int requestId);

        /// <summary>
        /// Richiede l'aggiornamento di un Camera
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateCamera(Camera.Camera device, int requestId);

        /// <summary>
        /// Richiede la cancellazione di un Camera
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DeleteCamera(Guid cameraGUID, int requestId);

        /// <summary>
        /// Invio le informazioni sullo stato del Camera
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendCameraStatusData(CameraStatusData data);

        /// <summary>
        /// Invio le informazioni sugli allarmi del Camera
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendCameraAlarmData(CameraAlarmData data);
        #endregion

        #region Environment Sensor

        /// <summary>
        /// Richiede l'acquisizione di un EnvironmentSensor
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetEnvironmentSensor(Guid environmentSensorGUID, int requestId);

        /// <summary>
        /// Richiede l'acquisizione dell'elenco dei EnvironmentSensor
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetEnvironmentSensorsList(int requestId);

        /// <summary>
        /// Richiede la creazione di un nuovo EnvironmentSensor
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AddEnvironmentSensor(EnvironmentSensor.EnvironmentSensor device, int requestId);

        /// <summary>
        /// Richiede l'aggiornamento di un EnvironmentSensor
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateEnvironmentSensor(EnvironmentSensor.EnvironmentSensor device, int requestId);

        /// <summary>
        /// Richiede la cancellazione di un EnvironmentSensor
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DeleteEnvironmentSensor(Guid environmentSensorGUID, int requestId);

        /// <summary>
        /// Invio le informazioni sullo stato del EnvironmentSensor
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendEnvironmentSensorStatusData(EnvironmentSensorStatusData data);

        /// <summary>
        /// Invio le informazioni sugli allarmi del EnvironmentSensor
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendEnvironmentSensorAlarmData(EnvironmentSensorAlarmData data);

        /// <summary>
        /// Invio le informazioni sulle misure del EnvironmentSensor
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendEnvironmentSensorMeasurementData(EnvironmentSensorMeasurementData data);
        #endregion

        #region VBID Unit

        /// <summary>
        /// Richiede l'acquisizione di un VbidUnit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetVbidUnit(Guid vbidUnitGUID, int requestId);

        /// <summary>
        /// Richiede l'acquisizione dell'elenco dei VbidUnit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetVbidUnitsList(int requestId);

        /// <summary>
        /// Richiede la creazione di un nuovo VbidUnit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AddVbidUnit(VbidUnit.VbidUnit device, int requestId);

        /// <summary>
        /// Richiede l'aggiornamento di un VbidUnit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateVbidUnit(VbidUnit.VbidUnit device, int requestId);

        /// <summary>
        /// Richiede la cancellazione di un VbidUnit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DeleteVbidUnit(Guid vbidUnitGUID, int requestId);

        /// <summary>
        /// Invio le informazioni sullo stato del VbidUnit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendVbidUnitStatusData(VbidUnitStatusData data);

        /// <summary>
        /// Invio le informazioni sugli allarmi del VbidUnit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendVbidUnitAlarmData(VbidUnitAlarmData data);

        #endregion

        #region LPR Unit

        /// <summary>
        /// Richiede l'acquisizione di un LprUnit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetLprUnit(Guid lprUnitGUID, int requestId);

        /// <summary>
        /// Richiede l'acquisizione dell'elenco dei LprUnit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetLprUnitsList(int requestId);

        /// <summary>
        /// Richiede la creazione di un nuovo LprUnit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AddLprUnit(LprUnit.LprUnit device, int requestId);

        /// <summary>
        /// Richiede l'aggiornamento di un LprUnit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateLprUnit(LprUnit.LprUnit device, int requestId);

        /// <summary>
        /// Richiede la cancellazione di un LprUnit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DeleteLprUnit(Guid lprUnitGUID, int requestId);

        /// <summary>
        /// Invio le informazioni sullo stato del LprUnit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendLprUnitStatusData(LprUnitStatusData data);

        /// <summary>
        /// Invio le informazioni sugli allarmi del LprUnit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendLprUnitAlarmData(LprUnitAlarmData data);

        #endregion

        #region Priority

        /// <summary>
        /// Invia i dati delle richieste di priorità
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendPriorityRequestData(BusArrivalPredictionData data);

        #endregion

        #region Configurazione

        /// <summary>
        /// Metodo per richiedere l'elenco dei controller configurati sul Wcf Server
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetControllersList(int requestId);

        /// <summary>
        /// Metodo per richiedere il controller con la chiave specificata
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetController(string controllerCode, int requestId);

        /// <summary>
        /// Metodo per creare un nuovo controller
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AddController(Controller device, int requestId);

        /// <summary>
        /// Metodo per modificare un controller
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateController(Controller device, int requestId);

        /// <summary>
        /// Metodo per cancellare un controller
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DeleteController(Controller device, int requestId);

        /// <summary>
        /// Metodo per richiedere il detector con la chiave specificata
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetDetector(string controllerCode, string detectorCode, int requestId);

        /// <summary>
        /// Metodo per richiedere l'elenco dei detector configurati sul Wcf Server per il Controller
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetDetectorsList(string controllerCode, int requestId);

        /// <summary>
        /// Metodo per creare un nuovo detector
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AddDetector(Detector device, int requestId);

        /// <summary>
        /// Metodo per modificare un detector
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateDetector(Detector device, int requestId);

        /// <summary>
        /// Metodo per cancellare un detector
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DeleteDetector(Detector device, int requestId);


        /// <summary>
        /// Metodo per richiedere l'intersezione con la chiave specificata
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetIntersection(string intersectionGuiID, int requestId);

        /// <summary>
        /// Metodo per richiedere l'elenco delle intersezioni configurati sul Wcf Server per il Controller
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetIntersectionsList(string controllerCode, int requestId);

        /// <summary>
        /// Metodo per creare una nuova intersezione
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AddIntersection(Intersection device, int requestId);

        /// <summary>
        /// Metodo per modificare un'intersezione
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateIntersection(Intersection device, int requestId);

        /// <summary>
        /// Metodo per cancellare un'intersezione
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DeleteIntersection(Intersection device, int requestId);


        /// <summary>
        /// Metodo per richiedere lo SignalGroup con la chiave specificata
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetSignalGroup(string controllerCode, string signalGroupCode, int requestId);

        /// <summary>
        /// Metodo per richiedere l'elenco dei SignalGroup configurati sul Wcf Server per il Controller
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetSignalGroupsList(string controllerCode, int requestId);

        /// <summary>
        /// Metodo per creare un nuovo SignalGroup
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AddSignalGroup(SignalGroup device, int requestId);

        /// <summary>
        /// Metodo per modificare un SignalGroup
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateSignalGroup(SignalGroup device, int requestId);

        /// <summary>
        /// Metodo per cancellare un SignalGroup
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DeleteSignalGroup(SignalGroup device, int requestId);


        /// <summary>
        /// Metodo per richiedere il ControllerPlan con la chiave specificata
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetControllerPlan(string controllerPlanGuiID, int requestId);

        /// <summary>
        /// Metodo per richiedere l'elenco dei ControllerPlan configurati sul Wcf Server per il Controller
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetControllerPlansList(string controllerCode, int requestId);

        /// <summary>
        /// Metodo per creare un nuovo ControllerPlan
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AddControllerPlan(ControllerPlan device, int requestId);

        /// <summary>
        /// Metodo per modificare un ControllerPlan
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateControllerPlan(ControllerPlan device, int requestId);

        /// <summary>
        /// Metodo per cancellare un ControllerPlan
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DeleteControllerPlan(ControllerPlan device, int requestId);


        /// <summary>
        /// Metodo per ottenere la controller parameter richiesta
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetControllerParameter(string controllerParameterGuiID, int requestId);

        /// <summary>
        /// Metodo per ottenere l'elenco dei ControllerParameter configurati sul Wcf Server per il Controller
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetControllerParametersList(string controllerCode, int requestId);

        /// <summary>
        /// Metodo per richiedere l'aggiornamento di una controller parameter richiesta
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateControllerParameter(ControllerParameter parameter, int requestId);

        /// <summary>
        /// Metodo per ottenere il detection unit richiesto
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetDetectionUnit(string detectionUnitGuid, int requestId);

        /// <summary>
        /// Metodo per ottenere l'elenco dei detection unit configurati sul Wcf Server
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetDetectionUnitsList(int requestId);

        /// <summary>
        /// Metodo per creare un nuovo detection unit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AddDetectionUnit(DetectionUnit device, int requestId);

        /// <summary>
        /// Metodo per modificare un detection unit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateDetectionUnit(DetectionUnit device, int requestId);

        /// <summary>
        /// Metodo per cancellare un detection unit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DeleteDetectionUnit(string detectionUnitGuid, int requestId);

        /// <summary>
        /// Metodo per inviare lo stato di un detection unit
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendDetectionUnitStatusData(DetectionUnitStatusData data);


        /// <summary>
        /// Metodo per ottenere il measurement station richiesta
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetMeasurementStation(string measurementStationGuid, int requestId);

        /// <summary>
        /// Metodo per ottenere l'elenco dei measurement station configurati sul Wcf Server
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetMeasurementStationsList(int requestId);

        /// <summary>
        /// Metodo per creare un nuovo measurement station
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AddMeasurementStation(MeasurementStation device, int requestId);

        /// <summary>
        /// Metodo per modificare un measurement station
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateMeasurementStation(MeasurementStation device, int requestId);

        /// <summary>
        /// Metodo per cancellare un measurement station
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DeleteMeasurementStation(string measurementStationGuid, int requestId);

        #endregion

        #region Variable Message Sign

        /// <summary>
        /// Richiede l'acquisizione di un VariableMessageSign
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetVariableMessageSign(Guid vmsGUID, int requestId);

        /// <summary>
        /// Richiede l'acquisizione dell'elenco dei VariableMessageSign
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetVariableMessageSignsList(int requestId);

        /// <summary>
        /// Richiede la creazione di un nuovo VariableMessageSign
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void AddVariableMessageSign(VariableMessageSign.VariableMessageSign device, int requestId);

        /// <summary>
        /// Richiede l'aggiornamento di un VariableMessageSign
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void UpdateVariableMessageSign(VariableMessageSign.VariableMessageSign device, int requestId);

        /// <summary>
        /// Richiede la cancellazione di un VariableMessageSign
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void DeleteVariableMessageSign(Guid vmsGUID, int requestId);

        /// <summary>
        /// Invio le informazioni sullo stato del VariableMessageSign
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendVariableMessageSignStatusData(VariableMessageSignStatusData data);

        /// <summary>
        /// Invio le informazioni sugli allarmi del VariableMessageSign
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendVariableMessageSignAlarmData(VariableMessageSignAlarmData data);
        #endregion

        #region Software Module

        /// <summary>
        /// Invio le informazioni sullo stato del SoftwareModule
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendSoftwareModuleStatusData(SoftwareModuleStatusData data);

        /// <summary>
        /// Invio le informazioni sugli allarmi del SoftwareModule
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendSoftwareModuleAlarmData(SoftwareModuleAlarmData data);


        #endregion

        #region Vehicle

        /// <summary>
        /// Invio le informazioni sullo stato del Vehicle
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendVehicleStatusData(VehicleStatusData data);

        /// <summary>
        /// Invio le informazioni sugli allarmi del Vehicle
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendVehicleAlarmData(VehicleAlarmData data);

        /// <summary>
        /// Richiede l'elenco degli ID dei mezzi gestiti dal WcfServer
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetVehiclesList(int requestId);

        #endregion

        #region Area

        /// <summary>
        /// Richiede l'elenco delle diagnostiche delle aree gestite dal WcfServer
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetAreasDiagnostic(Int32 requestId);

        /// <summary>
        /// Invio le informazioni relative allo stato di un'Area
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendAreaAlarmData(AreaAlarmData data);

        #endregion

        #region Depot

        /// <summary>
        /// Richiede l'elenco dei depositi gestiti dal WcfServer
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void GetDepotsList(Int32 requestId);


        #endregion
    }

    /// <summary>
    /// metodi per i Web Services
    /// </summary>
    [ServiceContract]
    public interface IServerWSContracts
    {
        #region Camera

        /// <summary>
        /// Richiede PAN e TILT di una camera
        /// </summary>
        /// <param name="cameraGUID">GUID della camera</param>
        /// <param name="pan">Parametro pan dell'inquadratura richiesta</param>
        /// <param name="tilt">Parametro tilt dell'inquadratura richiesta</param>
        /// <param name="speed">Velocità spostamento camera</param>
        [OperationContract]
        bool RequestCameraCommandStartPanTilt(Guid cameraGUID, Int32 pan, Int32 tilt, Int32 speed);

        /// <summary>
        /// Ferma lo spostamento Pan e Tilt di una camera
        /// </summary>
        /// <param name="cameraGUID">GUID della camera</param>
        [OperationContract]
        bool RequestCameraCommandStopPanTilt(Guid cameraGUID);

        /// <summary>
        /// Richiede lo ZOOM di una camera
        /// </summary>
        /// <param name="cameraGUID">GUID della camera</param>
        /// <param name="zoom">Parametro zoom dell'inquadratura richiesta</param>
        /// <param name="speed">Velocità spostamento camera</param>
        [OperationContract]
        bool RequestCameraCommandStartZoom(Guid cameraGUID, Int32 zoom, Int32 speed);

        /// <summary>
        /// Ferma lo spostamento Zoom di una camera
        /// </summary>
        /// <param name="cameraGUID">GUID della camera</param>
        [OperationContract]
        bool RequestCameraCommandStopZoom(Guid cameraGUID);

        /// <summary>
        /// Richiede lo spostamento della camera su un preset
        /// </summary>
        /// <param name="cameraGUID">GUID della camera</param>
        /// <param name="presetNumber">Numero del preset richiesto</param>
        [OperationContract]
        bool RequestCameraCommandGoToPreset(Guid cameraGUID, Int32 presetNumber);

        /// <summary>
        /// Richiede il play live della camera sulla workstation
        /// </summary>
        /// <param name="workstationIpAddress">IpAddress della workstation</param>
        /// <param name="cameraGUID">GUID della camera</param>
        /// <param name="tileNumber">Indice di riga della tabella di tile da comporre</param>
        [OperationContract]
        bool RequestCameraCommandPlayLive(String workstationIpAddress, Guid cameraGUID, Int32 tileNumber);

        /// <summary>
        /// Richiede il play back della camera sulla workstation
        /// </summary>
        /// <param name="workstationIpAddress">IpAddress della workstation</param>
        /// <param name="cameraGUID">GUID della camera</param>
        /// <param name="tileNumber">Indice di riga della tabella di tile da comporre</param>
        /// <param name="startTime">Istante di inizio della riproduzione</param>
        [OperationContract]
        bool RequestCameraCommandPlayBack(String workstationIpAddress, Guid cameraGUID, Int32 tileNumber, DateTime startTime);

        /// <summary>
        /// Richiede l'avvio del lavaggio della camera
        /// </summary>
        [OperationContract]
        bool RequestCameraCommandStartWipe(Guid cameraGUID);

        /// <summary>
        /// Richiede lo stop del lavaggio della camera
        /// </summary>
        [OperationContract]
        bool RequestCameraCommandStopWipe(Guid cameraGUID);
        #endregion

        #region Cameral Iris

        /// <summary>
        /// Richiede la regolazione dell'iride (più luce) di una camera
        /// </summary>
        /// <param name="cameraGUID">Identificativo univoco dell'apparato</param>
        [OperationContract]
        bool RequestCameraCommandIrisUp(Guid cameraGUID);

        /// <summary>
        /// Richiede la regolazione dell'iride (meno luce) di una camera
        /// </summary>
        /// <param name="cameraGUID">Identificativo univoco dell'apparato</param>
        [OperationContract]
        bool RequestCameraCommandIrisDown(Guid cameraGUID);

        /// <summary>
        /// Richiede la regolazione dell'iride (ripristino) di una camera
        /// </summary>
        /// <param name="cameraGUID">Identificativo univoco dell'apparato</param>
        [OperationContract]
        bool RequestCameraCommandIrisReset(Guid cameraGUID);
        #endregion

        #region Camera Focus

        /// <summary>
        /// Richiede la regolazione dell fuoco manuale
        /// </summary>
        /// <param name="cameraGUID">Identificativo univoco dell'apparato</param>
        [OperationContract]
        bool RequestCameraCommandFocusUp(Guid cameraGUID);

        /// <summary>
        /// Richiede la regolazione dell fuoco manuale
        /// </summary>
        /// <param name="cameraGUID">Identificativo univoco dell'apparato</param>
        [OperationContract]
        bool RequestCameraCommandFocusDown(Guid cameraGUID);

        /// <summary>
        /// Richiede la regolazione automatica del fuoco
        /// </summary>
        /// <param name="cameraGUID">Identificativo univoco dell'apparato</param>
        [OperationContract]
        bool RequestCameraCommandFocusAuto(Guid cameraGUID);
        #endregion

        #region Configuration methods

        /// <summary>
        /// notifica ad un server di aver aggiunto un controllore
        /// </summary>
        [OperationContract]
        bool SendControllerAddedEvent(Int32 controllerId);

        /// <summary>
        /// notifica ad un server di aver modificato un controllore
        /// </summary>
        [OperationContract]
        bool SendControllerUpdatedEvent(Int32 controllerId);

        /// <summary>
        /// notifica ad un server di aver cancellato un controllore
        /// </summary>
        [OperationContract]
        bool SendControllerDeletedEvent(Int32 controllerId);

        #endregion

        #region Emergenze

        /// <summary>
        /// Porta in emergenza una route 
        /// </summary>
        /// <param name="routeId">id della tratta</param>
        /// <param name="userId">id dell'utente in emergenza</param>
        /// <param name="activationtype">Il tipo di emergenza</param>
        [OperationContract]
        Int32 EmergencyRouteActivation(Int32 routeId, Int32 userId, Int32 activationtype);

        /// <summary>
        /// Porta in emergenza un settore 
        /// </summary>
        /// <param name="sectorId">id del settore</param>
        /// <param name="userId">id dell'utente in emergenza</param>
        /// <param name="activationtype">Il tipo di emergenza</param>
        [OperationContract]
        Int32 EmergencySectorActivation(Int32 sectorId, Int32 userId, Int32 activationtype);

        /// <summary>
        /// Porta in emergenza un segmento 
        /// </summary>
        /// <param name="segmentId">id del segmento</param>
        /// <param name="userId">id dell'utente in emergenza</param>
        /// <param name="activationtype">Il tipo di emergenza</param>
        [OperationContract]
        Int32 EmergencySegmentActivation(Int32 segmentId, Int32 userId, Int32 activationtype);

        #endregion

        #region Ack

        /// <summary>
        /// This is a request-reply operation, unlike the duplex contract. The caller waits for the
        /// bool result, so a slow server blocks the caller until the binding's timeout.
        /// </summary>
        [OperationContract]
        bool SendHitAck(Int32 alarmInstanceID);

        #endregion

        #region Email

        /// <summary>
        /// Metodo generico per l'invio di email
        /// </summary>
        /// <param name="to">A chi</param>
        /// <param name="subject">Oggetto</param>
        /// <param name="body">Corpo email</param>
        /// <param name="attachmentname">Nome dell'allegato</param>
        /// <param name="attachmentStream">Allegato</param>
        [OperationContract]
        bool SendMail(String to, String subject, String body, string attachmentname, byte[] attachmentStream);

        #endregion

        #region SummaryCommande

        /// <summary>
        /// metodo per l'invio di comandi riassuntivi
        /// </summary>
        /// <param name="commands">CommandsList</param>
        /// <param name="token">token di sessione</param>
        [OperationContract]
        bool RequestControllerCommand(List<ControllerCommand> commands, string token);

        #endregion

        #region  Command Result

        /// <summary>
        /// Richiede la revoca dei comandi richiesti
        /// </summary>
        /// <param name="requestsIdList">id delle richiste da revocare</param>
        /// <param name="token">token di sessione</param>
        [OperationContract]
        bool RequestControllerCommandRevoke(Int32[] requestsIdList, string token);

        #endregion

        #region EmailTemplate

        /// <summary>
        /// metodo per richiedere il template email da usare in base all'utente
        /// </summary>
        /// <param name="token">token di sessione</param>
        [OperationContract]
        String[] RequestEmailTemplate(string token);

        #endregion

        /// <summary>
        /// Richiede l'ultimo stato del controller
        /// </summary>
        /// <param name="controllerGUID">GUID del controller</param>
        [OperationContract]
        bool RequestControllerStatus(Guid controllerGUID);
    }

    /// <summary>
    /// metodi per gestire lo streaming
    /// </summary>
    [ServiceContract]
    public interface IStreamingContracts
    {
        /// <summary>
        /// This is a request-reply streaming operation. The transfer format depends on the
        /// RemoteFileName and RemoteFileInfo message types, so keep the contract and both types in
        /// step.
        /// </summary>
        [OperationContract]
        RemoteFileInfo GetRemoteFile(RemoteFileName fileName);
    }
}
