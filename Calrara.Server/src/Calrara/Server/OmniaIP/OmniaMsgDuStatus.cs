using System;


namespace Calrara.Server.OmniaIP
{
    /// <summary>
    /// Messaggio OmniaIP per stato du   (DU-> OmniaServer)
    /// </summary>
    public class OmniaMsgDuStatus : OmniaMsgHeader
    {
        /// <summary>
        /// Sent under the MsgLog class, not a device class.
        /// </summary>
        public Byte bState;

        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.MsgLog;
            bType = (byte)(eOmniaServerMsgSubType.DU_Status);
        }
    }
}
