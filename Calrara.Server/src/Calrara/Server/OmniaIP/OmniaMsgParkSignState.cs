/*
 * Defines the park sign state and alarm messages, each holding its ParkSign payload and
 * AdapterIdentity. PrepareToSend stamps the ParkSign class with the shared STATUS or ALARM
 * subtype. The class byte is therefore what separates them from camera or VMS messages that carry
 * the same subtype.
 */
using Calrara.Communication.Interop.Data.ParkSign;
using Calrara.Communication.Interop.Data;


namespace Calrara.Server.OmniaIP
{
    #region OmniaMsgParkSignState

    public class OmniaMsgParkSignState : OmniaMsgHeader
    {
        public ParkSignStatusData state; //ParkSignStatusData
        public AdapterIdentity adapter;


        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.ParkSign;
            bType = (byte)(eOmniaServerMsgSubType.STATUS);
        }
    }


    #endregion // OmniaMsgParkSignState


    #region OmniaMsgParkSignAlarm

    public class OmniaMsgParkSignAlarm : OmniaMsgHeader
    {
        public ParkSignAlarmData alarm; //ParkSignAlarmData
        public AdapterIdentity adapter;


        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.ParkSign;
            bType = (byte)(eOmniaServerMsgSubType.ALARM);
        }
    }


    #endregion // OmniaMsgParkSignAlarm


}
