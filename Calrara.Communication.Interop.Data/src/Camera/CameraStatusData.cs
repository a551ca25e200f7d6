using System;

namespace Calrara.Communication.Interop.Data.Camera
{
    /// <summary>
    /// Holds data upon to the cameras status.
    /// </summary>
    [Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CameraStatusData
    {
        #region MEMBERS

        Guid _gUID;
        CameraStatusType _status;
        /// <summary>
        /// Kind and time zone of the time stamp are not fixed here; producer and consumer have to
        /// agree on them.
        /// </summary>
        System.DateTime _timeStamp;

        #endregion MEMBERS

        #region PROPERTIES

        /// <summary>
        /// The cameras GUID
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid GUID
        {
            get { return _gUID; }
            set { _gUID = value; }
        }

        /// <summary>
        /// Camera status
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CameraStatusType Status
        {
            get { return _status; }
            set { _status = value; }
        }

        /// <summary>
        /// Time stamp of camera status
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TimeStamp
        {
            get { return _timeStamp; }
            set { _timeStamp = value; }
        }



        #endregion PROPERTIES
    }
}
