/*
 * Request and result messages for parking houses: the request carries one ParkingHouse, a GUID,
 * the adapter identity and a RequestId, with its operation type cast to byte as bType, and the
 * result returns a feedback type and a list under the parking-house class.
 */
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.ParkingHouse;
using System;
using System.Collections.Generic;

namespace Calrara.Server.OmniaIP
{
    [Serializable]
    public class OmniaMsgParkingHouseOperation : OmniaMsgHeader
    {
        public int RequestId;
        public Guid GUID;
        public ParkingHouse Device;
        private ParkingHouseOperationType _msgType;
        public AdapterIdentity adapter;

        public ParkingHouseOperationType MsgType
        {
            get
            {
                return this._msgType;
            }
            set
            {
                this._msgType = value;
            }
        }
        public override void PrepareToSend()
        {
            bClass = OmniaMsgClasses.MSG_PARKINGHOUSE;
            bType = (byte)_msgType;
        }
    }

    [Serializable]
    public class OmniaMsgParkingHouseOperationResult : OmniaMsgHeader
    {
        public int RequestId;
        public FeedbackResultType ResultType;
        public List<ParkingHouse> List;
        public AdapterIdentity adapter;
        public override void PrepareToSend()
        {
            bClass = OmniaMsgClasses.MSG_PARKINGHOUSE;
            // The result's type code is the msgCamAck member of OmniaParkingHouseMessageTypes, not
            // of the camera type set.
            bType = OmniaParkingHouseMessageTypes.msgCamAck;
        }
    }
}
