/*
 * Request and result messages for variable message signs: the request carries one sign, a GUID,
 * the adapter identity and a RequestId, with its VmsOperationType cast to byte as bType, and the
 * result returns msgVmsAck with a feedback type and a sign list.
 */
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.VariableMessageSign;
using System;
using System.Collections.Generic;

namespace Calrara.Server.OmniaIP
{
    [Serializable]
    public class OmniaMsgVmsOperation : OmniaMsgHeader
    {
        public int RequestId;
        public VariableMessageSign Device;
        public Guid GUID;
        private VmsOperationType _msgType;
        public AdapterIdentity adapter;

        public VmsOperationType MsgType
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
            bClass = OmniaMsgClasses.MSG_VMS;
            // Values above 255 would be truncated by this unchecked cast.
            bType = (byte)_msgType;
        }
    }

    [Serializable]
    public class OmniaMsgVmsOperationResult : OmniaMsgHeader
    {
        public int RequestId;
        public FeedbackResultType ResultType;
        public List<VariableMessageSign> List;
        public AdapterIdentity adapter;
        public override void PrepareToSend()
        {
            bClass = OmniaMsgClasses.MSG_VMS;
            bType = OmniaVmsMessageTypes.msgVmsAck;
        }
    }
}
