/*
 * Request and result messages for LPR units, shaped like the other device operations: the
 * request's bType is its LprOperationType cast to byte, and the result answers with msgLprAck, a
 * feedback type and a unit list, both under the LPR class.
 */
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.LprUnit;
using System;
using System.Collections.Generic;

namespace Calrara.Server.OmniaIP
{
    [Serializable]
    public class OmniaMsgLprOperation : OmniaMsgHeader
    {
        public int RequestId;
        public LprUnit Device;
        public Guid GUID;
        private LprOperationType _msgType;
        public AdapterIdentity adapter;

        public LprOperationType MsgType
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
            bClass = OmniaMsgClasses.MSG_LPR;
            bType = (byte)_msgType;
        }
    }

    [Serializable]
    public class OmniaMsgLprOperationResult : OmniaMsgHeader
    {
        public int RequestId;
        /// <summary>
        /// ResultType and List are set independently; nothing here ties a non-empty list to any
        /// particular result type.
        /// </summary>
        public FeedbackResultType ResultType;
        public List<LprUnit> List;
        public AdapterIdentity adapter;
        public override void PrepareToSend()
        {
            bClass = OmniaMsgClasses.MSG_LPR;
            bType = OmniaLprMessageTypes.msgLprAck;
        }
    }
}
