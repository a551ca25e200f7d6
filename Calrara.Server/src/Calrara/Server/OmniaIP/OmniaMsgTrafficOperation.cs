/*
 * Defines a traffic operation request and its result message, both under the TrafficOperation
 * class. The request carries a request id, a device object, codes and GUI ids for the entities
 * involved and a controller id, and its subtype is taken from MsgType instead of being fixed. The
 * result carries a request id, a result type, the operation type and one list per entity kind, and
 * is always sent with the TransevoORFeedback subtype.
 */
using Calrara.Communication.Interop.Data.Traffic;
using Calrara.Communication.Interop.Data;

namespace Calrara.Server.OmniaIP
{
    #region OmniaMsgTrafficOperation
    public class OmniaMsgTrafficOperation : OmniaMsgHeader
    {
        public int RequestId;
        public object Device; // IEntityIdentity
        public string ControllerCode;
        public string DetectorCode;
        public string SignalGroupCode;
        public string ControllerPlanCode;
        public string IntersectionCode;
        public string ControllerPlanGuiID;
        public string IntersectionGuiID;
        public string ControllerParameterValueGuiID;
        public string DetectionUnitGuid;
        public string MeasurementStationGuid;
        public int ControllerId;
        /// <summary>
        /// Holds the operation kind that PrepareToSend casts to the header subtype byte.
        /// </summary>
        private TrafficOperationType _msgType;
        public TrafficOperationType MsgType 
        { 
            get
            { return _msgType; }
            set
            { _msgType = value; }
        }
        public AdapterIdentity adapter;

        /// <summary>
        /// Set MsgType before calling this method. The subtype is copied at call time, so a later
        /// change to MsgType reaches the header only if PrepareToSend runs again.
        /// </summary>
        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.TrafficOperation;
            bType = (byte)_msgType;
        }
    }

    #endregion // OmniaMsgTrafficOperation

    #region OmniaMsgTrafficOperationResult
    public class OmniaMsgTrafficOperationResult : OmniaMsgHeader
    {
        public int RequestId;
        public FeedbackResultType ResultType;
        /// <summary>
        /// Each entity list starts as null until it is assigned.
        /// </summary>
        public System.Collections.Generic.List<Calrara.Communication.Interop.Data.Traffic.Controller> ControllersList;
        public System.Collections.Generic.List<Calrara.Communication.Interop.Data.Traffic.Detector> DetectorsList;
        public System.Collections.Generic.List<Calrara.Communication.Interop.Data.Traffic.Intersection> IntersectionsList;
        public System.Collections.Generic.List<Calrara.Communication.Interop.Data.Traffic.SignalGroup> SignalGroupsList;
        public System.Collections.Generic.List<Calrara.Communication.Interop.Data.Traffic.ControllerPlan> ControllerPlansList;
        public System.Collections.Generic.List<Calrara.Communication.Interop.Data.Traffic.ControllerParameter> ControllerParametersList;
        public System.Collections.Generic.List<Calrara.Communication.Interop.Data.Traffic.DetectionUnit> DetectionUnitsList;
        public System.Collections.Generic.List<Calrara.Communication.Interop.Data.Traffic.MeasurementStation> MeasurementStationsList;
        public System.Collections.Generic.List<Calrara.Communication.Interop.Data.Area.Area> AreasDiagnostic;
        public System.Collections.Generic.List<Calrara.Communication.Interop.Data.Vehicle.Vehicle> VehiclesList;
        public System.Collections.Generic.List<Calrara.Communication.Interop.Data.Depot.Depot> DepotsList;
        public TrafficOperationType OperationType;
        public AdapterIdentity adapter;

        /// <summary>
        /// The header subtype is fixed here, so the operation kind travels in OperationType and not
        /// in the header.
        /// </summary>
        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.TrafficOperation;
            bType = (byte)TrafficOperationType.TransevoORFeedback;
        }
    }

    #endregion // OmniaMsgTrafficOperationResult
}
