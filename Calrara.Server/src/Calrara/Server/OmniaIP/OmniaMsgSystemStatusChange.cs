/*
 * Reports a system status change as two unchecked strings, Status and ModuleName, under the
 * status-change class and the system-status type.
 */
using System;

namespace Calrara.Server.OmniaIP
{
    [Serializable]
    public class OmniaMsgSystemStatusChange : OmniaMsgHeader
    {
        public string Status;
        public string ModuleName;
        public override void PrepareToSend()
        {
            bClass = Calrara.Server.OmniaIP.OmniaMsgClasses.MSG_STATUS_CHANGE;
            bType = Calrara.Server.OmniaIP.OmniaStatusChangeMessageTypes.MSG_SYS_STATUS_CHANGE;
        }
    }
}
