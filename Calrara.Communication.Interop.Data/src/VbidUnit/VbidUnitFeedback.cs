using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Collections.Generic;

namespace Calrara.Communication.Interop.Data.VbidUnit
{
    /// <summary>
    /// Class that represents a feedback to a ListVbidUnits request
    /// </summary>
    [DataContract]
    public class VbidUnitFeedback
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
        /// Class field. List of VBID Units
        /// </summary>
        private List<VbidUnit> _list;
        #endregion // member variables

        #region properties
        /// <summary>
        /// Property for the RequestId field
        /// </summary>
        /// <value>RequestId</value>
        [DataMember]
        public Int32 RequestId
        {
            // Echoes the sequence number of the list request, so the reply can be matched to its
            // request.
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
        /// Property for the VBID units field
        /// </summary>
        /// <value>VBID units field</value>
        [DataMember]
        public List<VbidUnit> VbidUnitsList
        {
            // This list has no initializer and is null until set, including when the reply carries
            // no units.
            get { return _list; }
            set { _list = value; }
        }
        #endregion // properties
    }
}
