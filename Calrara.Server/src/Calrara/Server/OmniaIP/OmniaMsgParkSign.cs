/*
 * Request and result messages for park signs: the request carries one ParkSign, a GUID, the
 * adapter identity and a RequestId, with its operation type cast to byte as bType, and the result
 * returns msgParkSignAck with a feedback type and a sign list.
 */
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.ParkSign;
using System;
using System.Collections.Generic;

namespace Calrara.Server.OmniaIP
{
    [Serializable]
    public class OmniaMsgParkSignOperation : OmniaMsgHeader
    {
        public int RequestId;
        public ParkSign Device;
        public Guid GUID;
        private ParkSignOperationType _msgType;
        public AdapterIdentity adapter;

        public ParkSignOperationType MsgType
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
            bClass = OmniaMsgClasses.MSG_PARKSIGN;
            // Values above 255 would be truncated by this unchecked cast.
            bType = (byte)_msgType;
        }
    }

    [Serializable]
    public class OmniaMsgParkSignOperationResult : OmniaMsgHeader
    {
        public int RequestId;
        public FeedbackResultType ResultType;
        public List<ParkSign> List;
        public AdapterIdentity adapter;
        public override void PrepareToSend()
        {
            bClass = OmniaMsgClasses.MSG_PARKSIGN;
            bType = OmniaParkSignMessageTypes.msgParkSignAck;
        }
    }
}
