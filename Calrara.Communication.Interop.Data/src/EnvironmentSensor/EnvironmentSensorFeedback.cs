/*
 * Pairs a request id and a FeedbackResultType outcome with the list of EnvironmentSensor records
 * that answer that request, as data contract members for transfer between processes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.EnvironmentSensor
{
    [DataContract()]
    public class EnvironmentSensorFeedback
    {
        #region Private Members
        private int _requestId;
        private FeedbackResultType _result;
        /// <summary>
        /// Not initialized, so EnvironmentSensorsList is null until assigned; an empty result and
        /// an unset one can only be told apart by checking for null.
        /// </summary>
        private List<EnvironmentSensor> _list;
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
        public List<EnvironmentSensor> EnvironmentSensorsList
        {
            get { return _list; }
            set { _list = value; }
        }
        #endregion
    }
}
