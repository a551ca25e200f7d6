/*
 * Defines two Lpr unit messages, a state carrying LprUnitStatusData and an alarm carrying
 * LprUnitAlarmData, each with its AdapterIdentity. Both use the Lpr class. PrepareToSend picks
 * STATUS or ALARM as the subtype, the same subtype values the camera, park sign and VMS messages
 * use under their own classes.
 */
using Calrara.Communication.Interop.Data.LprUnit;
using Calrara.Communication.Interop.Data;

namespace Calrara.Server.OmniaIP
{
    #region OmniaMsgLprState
    public class OmniaMsgLprState : OmniaMsgHeader
    {
        public LprUnitStatusData state; //LprUnitStatusData
        public AdapterIdentity adapter; 


        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.Lpr;
            bType = (byte)(eOmniaServerMsgSubType.STATUS);
        }
    }

    #endregion // OmniaMsgLprState

    #region OmniaMsgLprAlarm
    public class OmniaMsgLprAlarm : OmniaMsgHeader
    {
        public LprUnitAlarmData alarm; //LprUnitAlarmData
        public AdapterIdentity adapter; 

        /// <summary>
        /// Only the header bytes change; the alarm and adapter fields are left as the caller set
        /// them.
        /// </summary>
        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.Lpr;
            bType = (byte)(eOmniaServerMsgSubType.ALARM);
        }
    }
    #endregion // OmniaMsgLprAlarm
}
