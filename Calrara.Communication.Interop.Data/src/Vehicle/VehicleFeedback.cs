/*
 * Carries a reply as a data contract: the request id, a result value and a list of vehicles.
 * Unlike the other classes here it has no [Serializable] attribute, and its vehicle list starts
 * null rather than empty.
 */
using System;
using System.Collections.Generic;
using Calrara.Communication.Interop.Data.Vehicle;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Vehicle
{
    [DataContract]
    public class VehicleFeedback
    {
        #region Constructors

        #endregion Constructors

        #region Properties
        [DataMember]
        public Int32 RequestId
        {
            get { return _requestId; }
            set { _requestId = value; }
        }
        [DataMember]
        public FeedbackResultType Result
        {
            get { return _result; }
            set { _result = value; }
        }
        [DataMember]
        public List<Vehicle> VehiclesList
        {
            get { return _list; }
            set { _list = value; }
        }
        #endregion Properties

        #region Private members
        private Int32 _requestId = new Int32();
        private FeedbackResultType _result = new FeedbackResultType();
        /// <summary>
        /// This field has no initialiser, so VehiclesList returns null until it is set, and callers
        /// must assign a list before adding to it.
        /// </summary>
        private List<Vehicle> _list;
        #endregion Private members
    }
}
