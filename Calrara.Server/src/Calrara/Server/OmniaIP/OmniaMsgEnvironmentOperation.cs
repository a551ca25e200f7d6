/*
 * Environment-sensor version of the device operation pair: the request sends one EnvironmentSensor
 * with its operation type cast to byte as bType, and the result returns a feedback type and a
 * sensor list under the environment class.
 */
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.EnvironmentSensor;
using System;
using System.Collections.Generic;

namespace Calrara.Server.OmniaIP
{
    [Serializable]
    public class OmniaMsgEnvironmentOperation : OmniaMsgHeader
    {
        public int RequestId;
        public EnvironmentSensor Device;
        public Guid GUID;
        private EnvironmentOperationType _msgType;
        public AdapterIdentity adapter;

        public EnvironmentOperationType MsgType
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
            bClass = OmniaMsgClasses.MSG_ENVIRONMENT;
            bType = (byte)_msgType;
        }
    }

    [Serializable]
    public class OmniaMsgEnvironmentOperationResult : OmniaMsgHeader
    {
        public int RequestId;
        public FeedbackResultType ResultType;
        public List<EnvironmentSensor> List;
        public AdapterIdentity adapter;
        public override void PrepareToSend()
        {
            bClass = OmniaMsgClasses.MSG_ENVIRONMENT;
            // The result's type code is the msgCamAck member of OmniaEnvironmentMessageTypes, not
            // of the camera type set.
            bType = OmniaEnvironmentMessageTypes.msgCamAck;
        }
    }
}
