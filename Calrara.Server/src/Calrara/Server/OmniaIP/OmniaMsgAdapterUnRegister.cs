/*
 * Carries the same adapter payload as the register message but stamps the unregister type, so only
 * bType tells the two apart.
 */
using System;

namespace Calrara.Server.OmniaIP
{
    [Serializable]
    public class OmniaMsgAdapterUnRegister : OmniaMsgHeader
    {
        public OmniaMsgAdapter Adapter;
        public override void PrepareToSend()
        {
            bClass = Calrara.Server.OmniaIP.OmniaMsgClasses.MSG_ADAPTER;
            bType = Calrara.Server.OmniaIP.OmniaAdapterMessageTypes.MSG_ADAPTER_UNREGISTER;
        }
    }
}
