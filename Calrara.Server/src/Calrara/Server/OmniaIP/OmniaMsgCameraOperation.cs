/*
 * Pairs a camera operation request, which carries one camera, a GUID, the adapter identity, a
 * RequestId and a CameraOperationType, with a result that carries a feedback type and a camera
 * list. Both use the camera message class. The request's bType is its operation value, and the
 * result's is msgCamAck.
 */
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.Camera;
using System;
using System.Collections.Generic;

namespace Calrara.Server.OmniaIP
{
    [Serializable]
    public class OmniaMsgCameraOperation : OmniaMsgHeader
    {
        public int RequestId;
        public Camera Device;
        public Guid GUID;
        private CameraOperationType _msgType;
        public AdapterIdentity adapter;
        public CameraOperationType MsgType {
            get 
            {
                
                return _msgType; 
            }
            set
            {
                _msgType = value;
            }
        }
        public override void PrepareToSend()
        {
            bClass = Calrara.Server.OmniaIP.OmniaMsgClasses.MSG_CAMERA;
            // Values above 255 would be truncated by this unchecked cast.
            bType = (byte)_msgType;
        }
    }

    [Serializable]
    public class OmniaMsgCameraOperationResult : OmniaMsgHeader
    {
        public int RequestId;
        public FeedbackResultType ResultType;
        public List<Camera> List;
        public AdapterIdentity adapter;
        public override void PrepareToSend()
        {
            bClass = Calrara.Server.OmniaIP.OmniaMsgClasses.MSG_CAMERA;
            bType = Calrara.Server.OmniaIP.OmniaCameraMessageTypes.msgCamAck;
        }
    }
}
