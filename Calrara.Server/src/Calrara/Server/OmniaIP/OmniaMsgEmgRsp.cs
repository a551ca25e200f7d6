/*
 * Emergency-vehicle response pairing a code with a request id, stamped EmergencyVehicle /
 * EMERGENCY_RESPONSE by PrepareToSend.
 */
using System;

namespace Calrara.Server.OmniaIP
{
    public class OmniaMsgEmgRsp : OmniaMsgHeader
    {
        public int idCode;
        public int idRequest;

        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.EmergencyVehicle;
            bType = (Byte)(eOmniaServerMsgSubType.EMERGENCY_RESPONSE);
        }
    }
}
