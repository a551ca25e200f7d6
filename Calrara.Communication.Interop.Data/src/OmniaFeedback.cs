/*
 * Carries the hub's answer to one traffic request back to the adapter: RequestId and OperationType
 * identify what is answered, ResultType gives the outcome, and the typed lists hold any returned
 * controllers, detectors, intersections, signal groups, plans, parameters, detection units or
 * measurement stations.
 */
using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data
{
    /// <summary>
    /// Traffic feedback the server returns to an adapter through SendTrafficFeedbackEvent.
    /// </summary>
    [Serializable, DataContract]
    public class OmniaFeedback
    {
        /// <summary>
        /// Because the proxy's traffic calls return void, this is the field that can tie an answer
        /// to the requestId passed with them.
        /// </summary>
        [DataMember]
        public int RequestId { get; set; }

        [DataMember]
        public Traffic.FeedbackResultType ResultType { get; set; }

        /// <summary>
        /// No list is initialised in this class, so check each one for null before iterating.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<Traffic.Controller> ControllersList { get; set; }

        [DataMember]
        public System.Collections.Generic.List<Traffic.Detector> DetectorsList { get; set; }

        [DataMember]
        public System.Collections.Generic.List<Traffic.Intersection> IntersectionsList { get; set; }

        [DataMember]
        public System.Collections.Generic.List<Traffic.SignalGroup> SignalGroupsList { get; set; }

        [DataMember]
        public System.Collections.Generic.List<Traffic.ControllerPlan> ControllerPlansList { get; set; }

        [DataMember]
        public System.Collections.Generic.List<Traffic.ControllerParameter> ControllerParametersList { get; set; }

        [DataMember]
        public System.Collections.Generic.List<Traffic.DetectionUnit> DetectionUnitsList { get; set; }

        [DataMember]
        public System.Collections.Generic.List<Traffic.MeasurementStation> MeasurementStationsList { get; set; }

        /// <summary>The server's TrafficOperationType the result answers, by name.</summary>
        [DataMember]
        public string OperationType { get; set; }
    }
}
