/*
 * Answers one request, matched by its int id, with a FeedbackResultType result and the list of
 * LprUnit records, exposed as data contract members.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.LprUnit
{
    [DataContract()]
    public class LprUnitFeedback
    {
        #region Private Members
        private int _requestId;
        private FeedbackResultType _result;
        /// <summary>
        /// This list starts out null, and LprUnitsList returns it unchanged, so readers must check
        /// for null.
        /// </summary>
        private List<LprUnit> _list;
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
        public List<LprUnit> LprUnitsList
        {
            get { return _list; }
            set { _list = value; }
        }
        #endregion
    }
}
