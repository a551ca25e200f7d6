using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Collections.Generic;

namespace Calrara.Communication.Interop.Data.VariableMessageSign
{
    /// <summary>
    /// Class that represents a feedback to a ListVariableMessageSigns request
    /// </summary>
    [DataContract]
    public class VariableMessageSignFeedback
    {
        #region member variables
        /// <summary>
        /// Class field - Message sequence Number
        /// </summary>
        private Int32 _requestId;

        /// <summary>
        /// Class field - Result
        /// </summary>
        private FeedbackResultType _result;

        /// <summary>
        /// Class field. List of VMS's
        /// </summary>
        private List<VariableMessageSign> _list;
        #endregion // member variables

        #region properties
        /// <summary>
        /// Property for the RequestId field
        /// </summary>
        /// <value>RequestId</value>
        [DataMember]
        public Int32 RequestId
        {
            // Echoes the sequence number of the originating list request.
            get { return _requestId; }
            set { _requestId = value; }
        }

        /// <summary>
        /// Property for the Result field
        /// </summary>
        /// <value>Result</value>
        [DataMember]
        public FeedbackResultType Result
        {
            get { return _result; }
            set { _result = value; }
        }

        /// <summary>
        /// Property for the VMS field
        /// </summary>
        /// <value>VMS field</value>
        [DataMember]
        public List<VariableMessageSign> VariableMessageSignsList
        {
            // Null until set; this class has no initializer for the list.
            get { return _list; }
            set { _list = value; }
        }
        #endregion // properties
    }
}
