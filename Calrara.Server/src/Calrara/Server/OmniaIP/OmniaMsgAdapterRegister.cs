/*
 * Carries one OmniaMsgAdapter and, in PrepareToSend, stamps the header with the adapter message
 * class and the register type.
 */
using System;

namespace Calrara.Server.OmniaIP
{
    [Serializable]
    public class OmniaMsgAdapterRegister : OmniaMsgHeader
    {
        public OmniaMsgAdapter Adapter;
        public override void PrepareToSend()
        {
            bClass = Calrara.Server.OmniaIP.OmniaMsgClasses.MSG_ADAPTER;
            bType = Calrara.Server.OmniaIP.OmniaAdapterMessageTypes.MSG_ADAPTER_REGISTER;
        }
    }
}
