/*
 * Holds the answer to a numbered request: the int request id it matches, a FeedbackResultType
 * outcome and a list of Depot records, exposed as data contract members.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Depot
{
    [DataContract()]
    public class DepotFeedback
    {
        #region Private Members
        private int _requestId;
        private FeedbackResultType _result;
        /// <summary>
        /// Nothing initializes this list, so DepotsList returns null until a list is assigned, and
        /// callers must check for null before reading it.
        /// </summary>
        List<Depot> _list;
        #endregion

        #region Public Members
        [DataMember()]
        public int RequestId
        {
            get { return this._requestId; }
            set { this._requestId = value; }
        }
        [DataMember()]
        public FeedbackResultType Result
        {
            get { return this._result; }
            set { this._result = value; }
        }
        [DataMember()]
        public List<Depot> DepotsList
        {
            get { return _list; }
            set { _list = value; }
        }
        #endregion
    }
}
