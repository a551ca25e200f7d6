using System;
using System.Collections.Generic;
using System.ServiceModel;
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.Traffic;
using Calrara.Communication.Interop.Data.ParkingHouse;
using Calrara.Communication.Interop.Data.ParkSign;
using Calrara.Communication.Interop.Data.Camera;
using Calrara.Communication.Interop.Data.EnvironmentSensor;
using Calrara.Communication.Interop.Data.LprUnit;
using Calrara.Communication.Interop.Data.VbidUnit;
using Calrara.Communication.Interop.Data.VariableMessageSign;
using Calrara.Communication.Interop.Data.Vehicle;
using Calrara.Communication.Interop.Data.Area;
using Calrara.Communication.Interop.Data.Depot;

namespace Calrara.Communication.Interop.Data
{
    /// <summary>
    /// Every operation is one-way, so callers get no reply or fault back; results come back through
    /// separate feedback calls such as SendAlarmResult.
    /// </summary>
    [ServiceContract]
    public interface IAdapterMethods
    { 
        #region Traffic signals

        /// <summary>
        /// Requests the signal group feedback.
        /// </summary>
        /// <param name="parameters">Encapsulation class for demanding signal group feedback</param>
        [OperationContract(IsOneWay = true)]
        void RequestSignalGroupFeedbackComing(SignalGroupFeedbackParameters parameters);

        /// <summary>
        /// With this method the adapters demand a command for all controllers. A connected GUID must use this method.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void RequestControllerCommandComing(List<ControllerCommand> commands);

        /// <summary>
        /// With this method the adapters demand the status of a specific controller. A connected GUID must use this method.
        /// </summary>
        /// <param name="controllerGUID">The controller GUID that should be replied.</param>
        [OperationContract(IsOneWay = true)]
        void RequestControllerStatusComing(Guid controllerGUID); 

        #endregion

        #region ParkingHouse
        /// <summary>
        /// Sends a feedback from parkinghouse
        /// </summary>
        /// <param name="feedback"></param>
        [OperationContract(IsOneWay = true)]
        void SendParkingHouseFeedbackEvent(ParkingHouseFeedback feedback);
        #endregion

        #region ParkSign

        /// <summary>
        /// Sends a feedback from park sign
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendParkSignFeedbackEvent(ParkSignFeedback feedback);

        #endregion

        #region Camera
        /// <summary>
        /// Sends a camera command
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void RequestCameraCommandComing(CameraCommand command);

        /// <summary>
        /// Sends feedback events for the camera adapter
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendCameraFeedbackEvent(CameraFeedback feedback);
        #endregion

        #region EnvironmentSensor

        /// <summary>
        /// Sends a feedback from environment sensor
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendEnvironmentSensorFeedbackEvent(EnvironmentSensorFeedback feedback);
        #endregion

        #region General
        /// <summary>
        /// One-way calls return as soon as the message is sent, so delivery is not confirmed to the
        /// sender.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendTrafficFeedbackEvent(OmniaFeedback feedback);

        /// <summary>
        /// The requestId lets the receiver match this status to the request that asked for it.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendControllerStatus(ControllerStatusData status, int requestId);

        /// <summary>
        /// The requestId ties this command to the request it answers.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendControllerCommand(ControllerCommand command, int requestId);
        #endregion

        #region LprUnit
        /// <summary>
        /// Sends LPR data to the Adapters
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendLprUnitFeedbackEvent(LprUnitFeedback feedback);

        /// <summary>
        /// The method for delivering ack to the hit processed.
        /// Typically sent by an alarm adpater.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendHitAck(string plate, string hotlist, string description);
        
        #endregion

        #region VbidUnit
        /// <summary>
        /// Sends Vbid data to the Adapters
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendVbidUnitFeedbackEvent(VbidUnitFeedback feedback);
        #endregion

        #region VariableMessageSign

        /// <summary>
        /// Sends variable message sign feedback to the Adapters
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendVariableMessageSignFeedbackEvent(VariableMessageSignFeedback feedback);
        #endregion

        #region VMA

        /// <summary>
        /// Sends an alarm result to the Adapters
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendAlarmResult(AlarmResult data);

        /// <summary>
        /// Sends a system status change
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendSystemStatusChange(SystemStatus status);
        #endregion VMA

        #region VehicleRegistration
        /// <summary>
        /// Sends data to the Adapters
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendVehicleFeedbackEvent(VehicleFeedback feedback);
        #endregion

        #region Area
        /// <summary>
        /// Sends data to the Adapters
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendAreaFeedbackEvent(AreaFeedback feedback);
        #endregion

        #region Depot
        /// <summary>
        /// Sends data to the Adapters
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendDepotFeedbackEvent(DepotFeedback feedback);
        #endregion
		
		#region EquipmentTransfer
        /// <summary>
        /// Sends "equipment change" request to the Adapters
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendEquipmentChange(EquipmentChange action);

        /// <summary>
        /// Sends "equipment status change" request to the Adapters
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SendEquipmentStatusChange(EquipmentStatusChange data);
        #endregion
    }
}
