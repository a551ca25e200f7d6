/*
 * Emergency-vehicle notification carrying a single action code; PrepareToSend stamps it
 * EmergencyVehicle / EMERGENCY_NOTIFICATION.
 */
using System;

namespace Calrara.Server.OmniaIP
{
    public class OmniaMsgEmgNotification : OmniaMsgHeader
    {
        public int Action;

        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.EmergencyVehicle;
            bType = (Byte)(eOmniaServerMsgSubType.EMERGENCY_NOTIFICATION);
        }
    }
}
