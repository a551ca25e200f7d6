/*
 * Emergency-vehicle command with an action code and two 16-bit values named delay and duration,
 * stamped EmergencyVehicle / EMERGENCY_COMMAND by PrepareToSend.
 */
using System;

namespace Calrara.Server.OmniaIP
{
    public class OmniaMsgEmgCmd : OmniaMsgHeader
    {
        public int iAction;
        public Int16 iDelay;
        public Int16 iDuration;

        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.EmergencyVehicle;
            bType = (Byte)(eOmniaServerMsgSubType.EMERGENCY_COMMAND);
        }

    }
}
