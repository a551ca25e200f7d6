using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    /// Class that represents a status update from a controller related to emergency vehDetection
    /// </summary>
    [DataContract]
    public class ControllerEmergencyStatusData
    {
        #region member variables
        /// <summary>
        /// Class field - Controller Code
        /// </summary>
        private string _controllerCode;

        /// <summary>
        /// Class field - Action Id
        /// </summary>
        private int _actionId;

        /// <summary>
        /// Class field - Is Active
        /// </summary>
        private bool _active;

        /// <summary>
        /// Class field - TimeStamp
        /// </summary>
        private DateTime _timeStamp;
        #endregion // member variables

        #region properties
        /// <summary>
        /// Property for the controller code field
        /// </summary>
        /// <value>Controller Code</value>
        [DataMember]
        public string ControllerCode
        {
            get { return _controllerCode; }
            set { _controllerCode = value; }
        }

        /// <summary>
        /// Property for the ActionId field
        /// </summary>
        /// <value>ActionId</value>
        [DataMember]
        public int ActionId
        {
            get { return _actionId; }
            set { _actionId = value; }
        }

        /// <summary>
        /// Property for the Is Active field
        /// </summary>
        /// <value>Is Active</value>
        [DataMember]
        public bool Active
        {
            // Active and ActionId together describe one emergency action; TimeStamp tells which
            // update is newest.
            get { return _active; }
            set { _active = value; }
        }

        /// <summary>
        /// Property for the TimeStamp field
        /// </summary>
        /// <value>TimeStamp</value>
        [DataMember]
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }
        #endregion // properties
    }
}
