/*
 * Defines three VBID messages: an operation request carrying one VbidUnit with its operation type
 * cast to byte as bType, a result with a feedback type and a unit list tagged MSG_VBID_WCM_ACK,
 * and a raw-record message that sends vRec bytes under MSG_VBID. All three share the VBID class,
 * so bType alone separates them.
 */
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.VbidUnit;
using System;
using System.Collections.Generic;

namespace Calrara.Server.OmniaIP
{
    [Serializable]
    public class OmniaMsgVbidOperation : OmniaMsgHeader
    {
        public int RequestId;
        public VbidUnit Device;
        public Guid GUID;
        private VbidOperationType _msgType;
        public AdapterIdentity adapter;

        public VbidOperationType MsgType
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
            bClass = OmniaMsgClasses.MSG_VBID;
            bType = (byte)_msgType;
        }
        /// <summary>
        /// The explicit constructor only chains to the base constructor and adds no setup.
        /// </summary>
        public OmniaMsgVbidOperation() : base()
        {
        }
    }
    
    [Serializable]
    public class OmniaMsgVbidOperationResult : OmniaMsgHeader
    {
        public int RequestId;
        public FeedbackResultType ResultType;
        public List<VbidUnit> List;
        public AdapterIdentity adapter;
        public override void PrepareToSend()
        {
            bClass = OmniaMsgClasses.MSG_VBID;
            bType = OmniaVBidMessageTypes.MSG_VBID_WCM_ACK;
        }
    }

    [Serializable]
    public class OmniaMsgVbidToWCM : OmniaMsgHeader
    {
        /// <summary>
        /// vRec is sent as given, null or of any length; no framing or size limit is applied here.
        /// </summary>
        public byte[] vRec;
        public override void PrepareToSend()
        {
            bClass = OmniaMsgClasses.MSG_VBID;
            bType = OmniaVBidMessageTypes.MSG_VBID;
        }
    }
}
