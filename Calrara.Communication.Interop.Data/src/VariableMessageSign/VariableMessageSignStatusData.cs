using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.VariableMessageSign
{
    /// <summary>
    /// Class that represents a status update from a Variable Message Sign
    /// </summary>
    [Serializable, DataContract]
    public class VariableMessageSignStatusData
    {
        #region member variables
        /// <summary>
        /// Class field - GUID
        /// </summary>
        private Guid _gUID;

        /// <summary>
        /// Class field - Status
        /// </summary>
        private VariableMessageSignStatusType _statusType;

        /// <summary>
        /// Class field - TimeStamp
        /// </summary>
        private DateTime _timeStamp;
        #endregion // member variables

        #region properties
        /// <summary>
        /// Property for the GUID field
        /// </summary>
        /// <value>GUID</value>
        [DataMember]
        public Guid GUID
        {
            get { return _gUID; }
            set { _gUID = value; }
        }

        /// <summary>
        /// Property for the Status field
        /// </summary>
        /// <value>Status</value>
        [DataMember]
        public VariableMessageSignStatusType Status
        {
            // Nothing here orders updates; use TimeStamp to tell an older update from a newer one.
            get { return _statusType; }
            set { _statusType = value; }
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
