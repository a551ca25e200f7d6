/*
 * Carries the reply to a numbered request. It holds the int request id and a FeedbackResultType
 * result, plus the list of ParkingHouse records, all as data contract members.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.ParkingHouse
{
    [DataContract()]
    public class ParkingHouseFeedback
    {
        #region Private Members
        private int _requestId;
        private FeedbackResultType _result;
        /// <summary>
        /// Starts as null; ParkingHousesList does not create a list on read, so it stays null until
        /// one is assigned.
        /// </summary>
        private List<ParkingHouse> _list;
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
        public List<ParkingHouse> ParkingHousesList
        {
            get { return _list; }
            set { _list = value; }
        }
        #endregion
    }
}
