using System;

namespace Calrara.Communication.Interop.Data.Priority
{
    /// <summary>
    /// Class that represents a bus arrivals event
    /// </summary>
    [Serializable, System.Runtime.Serialization.DataContract]
    public class BusArrivalPredictionData
    {
        #region member variables
        /// <summary> Field that holds the Message Time.
        /// </summary>
        private DateTime _MessageTime;
        /// <summary> Field that holds the ControllerId number.
        /// </summary>
        private int _controllerId;
        /// <summary> Field that holds the MovementId number.
        /// </summary>
        private int _movementId;
        /// <summary> Field that holds the SignalGroupProgressId number.
        /// </summary>
        private short _signalGroupProgressId;
        /// <summary> Field that holds the RouteId number.
        /// </summary>
        private int _routeId;
        /// <summary> Field that holds the Trip number.
        /// </summary>
        private short _trip;
        /// <summary> Field that holds the Vehicle number.
        /// </summary>
        private short _vehicle;
        /// <summary> Field that holds the Weight number.
        /// </summary>
        private short _weight;
        /// <summary> Field that holds the ArrivalTime number.
        /// </summary>
        private short _arrivalTime;
        /// <summary> Field that holds the WaitingTime number.
        /// </summary>
        private short waitingTime;
        /// <summary> Field that holds the State binary code.
        /// </summary>
        private byte _state;
        #endregion // member variables

        #region properties
        /// <summary>
        /// Property for the Message Time number field
        /// </summary>
        /// <value>Message Time value</value>
        [System.Runtime.Serialization.DataMember]
        public DateTime MessageTime
        {
            get { return _MessageTime; }
            set { _MessageTime = value; }
        }

        /// <summary>
        /// Property for the ControllerId number field
        /// </summary>
        /// <value>ControllerId value</value>
        [System.Runtime.Serialization.DataMember]
        public int ControllerId
        {
            get { return _controllerId; }
            set { _controllerId = value; }
        }

        /// <summary>
        /// Property for the MovementId number field
        /// </summary>
        /// <value>MovementId value</value>
        [System.Runtime.Serialization.DataMember]
        public int MovementId
        {
            get { return _movementId; }
            set { _movementId = value; }
        }

        /// <summary>
        /// Property for the SignalGroupProgressId number field
        /// </summary>
        /// <value>SignalGroupProgressId value</value>
        [System.Runtime.Serialization.DataMember]
        public short SignalGroupProgressId
        {
            // Trip, Vehicle, Weight, ArrivalTime, WaitingTime and this field are short, so they
            // hold only -32768 to 32767. A narrowing cast from a larger value wraps rather than
            // throws unless it is done in a checked context.
            get { return _signalGroupProgressId; }
            set { _signalGroupProgressId = value; }
        }

        /// <summary>
        /// Property for the RouteId number field
        /// </summary>
        /// <value>RouteId value</value>
        [System.Runtime.Serialization.DataMember]
        public int RouteId
        {
            get { return _routeId; }
            set { _routeId = value; }
        }

        /// <summary>
        /// Property for the Trip number field
        /// </summary>
        /// <value>Trip value</value>
        [System.Runtime.Serialization.DataMember]
        public short Trip
        {
            get { return _trip; }
            set { _trip = value; }
        }

        /// <summary>
        /// Property for the Vehicle number field
        /// </summary>
        /// <value>Vehicle value</value>
        [System.Runtime.Serialization.DataMember]
        public short Vehicle
        {
            get { return _vehicle; }
            set { _vehicle = value; }
        }

        /// <summary>
        /// Property for the Weight number field
        /// </summary>
        /// <value>Weight value</value>
        [System.Runtime.Serialization.DataMember]
        public short Weight
        {
            get { return _weight; }
            set { _weight = value; }
        }

        /// <summary>
        /// Property for the ArrivalTime number field
        /// </summary>
        /// <value>ArrivalTime value</value>
        [System.Runtime.Serialization.DataMember]
        public short ArrivalTime
        {
            // ArrivalTime and WaitingTime are plain numbers with no unit or time-zone attached;
            // MessageTime is the only DateTime in the message.
            get { return _arrivalTime; }
            set { _arrivalTime = value; }
        }

        /// <summary>
        /// Property for the WaitingTime number field
        /// </summary>
        /// <value>WaitingTime value</value>
        [System.Runtime.Serialization.DataMember]
        public short WaitingTime
        {
            // The backing field lacks the underscore prefix used by the other fields; only this
            // property reads or writes it.
            get { return waitingTime; }
            set { waitingTime = value; }
        }

        /// <summary>
        /// Property for the State binary code field
        /// </summary>
        /// <value>State value</value>
        [System.Runtime.Serialization.DataMember]
        public byte State
        {
            // State is a single byte, 0 to 255, carried as-is with no interpretation here.
            get { return _state; }
            set { _state = value; }
        }
        #endregion // properties
    }
}
