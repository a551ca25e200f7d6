/*
 * Reports one software module's status with the literal class 21 and type 1; softwaremoduleid
 * starts at -1 and keeps that value if the caller never sets it.
 */
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.SoftwareModule;
using System;

namespace Calrara.Server.OmniaIP
{
    [Serializable]
    public class OmniaMsgSoftwareModuleState : OmniaMsgHeader
    {
        public int softwaremoduleid=-1;
        public SoftwareModuleStatusData state;
        public AdapterIdentity adapter;
        public override void PrepareToSend()
        {
            bClass = 21;
            bType = 1;
        }
    }
}
