using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Area
{
    /// <summary>
    /// Handles the feedback result from a request
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class AreaFeedback
    {
        #region MEMBERS

        private int _requestId;
        private FeedbackResultType _result;
        private List<Area> _list;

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
        /// Serialized under the property name AreasList even though the field is _list; no list is
        /// created by default, so it may be null.
        /// </summary>
        [DataMember]
        public List<Area> AreasList
        {
            get { return _list; }
            set { _list = value; }
        }

        #endregion PROPERTIES
    }
}
