using System.Linq;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    /// Class that represents a command result from a controller
    /// </summary>
    [DataContract]
    public class ControllerCommandResultData
    {
        #region member variables
        /// <summary>
        /// Class field - RequestId
        /// </summary>
        private int _requestId;

        /// <summary>
        /// Class field - Result
        /// </summary>
        private ControllerCommandResultType _result;

        /// <summary>
        /// Class field - Additional Information
        /// </summary>
        private string _additionalInformation;
        #endregion // member variables

        #region properties
        /// <summary>
        /// Property for the RequestId field
        /// </summary>
        /// <value>RequestId</value>
        [DataMember]
        public int RequestId
        {
            // Carries the id of the command request this result answers.
            get { return _requestId; }
            set { _requestId = value; }
        }

        /// <summary>
        /// Property for the Result field
        /// </summary>
        /// <value>Result</value>
        [DataMember]
        public ControllerCommandResultType Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Property for the AdditionalInformation field
        /// </summary>
        /// <value>AdditionalInformation</value>
        [DataMember]
        public string AdditionalInformation
        {
            // The getter never returns null, so serialization always sends "" rather than nil for
            // this member, and callers need no null check.
            get { return _additionalInformation == null ? "" : _additionalInformation; }
            set { _additionalInformation = value; }
        }
        #endregion // properties
    }
}
