using System;
using System.Linq;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.VbidUnit
{
    /// <summary>
    /// Class that represents a status update from a VBID Unit
    /// </summary>
    [Serializable, DataContract]
    public class VbidUnitStatusData
    {
        #region member variables
        /// <summary>
        /// Class field - GUID
        /// </summary>
        private Guid _gUID;

        /// <summary>
        /// Class field - Status
        /// </summary>
        private VbidUnitStatusType _statusType;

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
        public VbidUnitStatusType Status
        {
            // Each status update carries its own TimeStamp and unit GUID; nothing here orders or
            // deduplicates updates.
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
