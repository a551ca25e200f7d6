/*
 * Defines two camera messages that carry device data together with an AdapterIdentity.
 * PrepareToSend stamps both with the Camera class and differs only in the subtype, STATUS for the
 * state message and ALARM for the alarm, so a receiver tells them apart by that byte.
 */
using Calrara.Communication.Interop.Data.Camera;
using Calrara.Communication.Interop.Data;

namespace Calrara.Server.OmniaIP
{
    #region OmniaMsgCameraState
    public class OmniaMsgCameraState : OmniaMsgHeader
    {
        public CameraStatusData state; //CameraStatusData
        public AdapterIdentity adapter; 


        /// <summary>
        /// Sets only the header class and subtype; the state and adapter fields stay as the caller
        /// set them.
        /// </summary>
        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.Camera;
            bType = (byte)(eOmniaServerMsgSubType.STATUS);
        }
    }

    #endregion // OmniaMsgCameraState

    #region OmniaMsgCameraAlarm
    public class OmniaMsgCameraAlarm : OmniaMsgHeader
    {
        public CameraAlarmData alarm; //CameraAlarmData
        public AdapterIdentity adapter;


        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.Camera;
            bType = (byte)(eOmniaServerMsgSubType.ALARM);
        }
    }

    #endregion // OmniaMsgCameraAlarm
}
