using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Camera
{
    /// <summary>
    /// Handles the feedback result from a request
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CameraFeedback
    {
        #region MEMBERS

        private int _requestId;
        private FeedbackResultType _result;
        private System.Collections.Generic.List<Camera> _camerasList;

        #endregion MEMBERS

        #region PROPERTIES

        /// <summary>
        /// The request id that raised the feedback
        /// </summary>
        [DataMember]
        public int RequestId
        {
            get { return _requestId; }
            set { _requestId = value; }
        }

        /// <summary>
        /// The request result
        /// </summary>
        [DataMember]
        public FeedbackResultType Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// May be null unless the sender assigns a list; no list is created by default.
        /// </summary>
        [DataMember]
        public System.Collections.Generic.List<Camera> CamerasList
        {
            get { return _camerasList; }
            set { _camerasList = value; }
        }

        #endregion PROPERTIES
    }
}
