/*
 * Defines the variable message sign state and alarm messages, each holding its VariableMessageSign
 * payload and AdapterIdentity. PrepareToSend stamps the VMS class with the shared STATUS or ALARM
 * subtype. The class byte is therefore what separates these messages from camera, Lpr or park sign
 * messages that carry the same subtype.
 */
using Calrara.Communication.Interop.Data.VariableMessageSign;
using Calrara.Communication.Interop.Data;


namespace Calrara.Server.OmniaIP
{
    #region OmniaMsgVariableMessageSignState

    public class OmniaMsgVariableMessageSignState : OmniaMsgHeader
    {
        public VariableMessageSignStatusData state; //VariableMessageSignStatusData
        public AdapterIdentity adapter;


        /// <summary>
        /// Only the header class and subtype are set; the state and adapter fields are left as the
        /// caller set them.
        /// </summary>
        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.VMS;
            bType = (byte)(eOmniaServerMsgSubType.STATUS);
        }
    }


    #endregion // OmniaMsgVariableMessageSignState
    #region OmniaMsgVariableMessageSignAlarm

    public class OmniaMsgVariableMessageSignAlarm : OmniaMsgHeader
    {
        public VariableMessageSignAlarmData alarm; //VariableMessageSignAlarmData
        public AdapterIdentity adapter;


        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.VMS;
            bType = (byte)(eOmniaServerMsgSubType.ALARM);
        }
    }

    #endregion // OmniaMsgVariableMessageSignAlarm
}
