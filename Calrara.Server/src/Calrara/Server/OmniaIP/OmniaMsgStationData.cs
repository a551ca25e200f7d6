using System;
using Calrara.Communication.Interop.Data;


namespace Calrara.Server.OmniaIP
{
    /// <summary>
    /// Messaggio OmniaIP per dati di transito (BMWS -> OmniaServer).
    /// I dati possono essere classificati o semplici
    /// </summary>
    public class OmniaMsgStationData : OmniaMsgHeader
    {
        /// <summary>
        /// Each total is -1 when unmeasured. Per-class figures go in Data when the data is
        /// classified.
        /// </summary>
        public Int32 count = -1;
        public float speed = -1;
        public float occupancy = -1;
        public float accuracy = -1;        // [0.0f ... 1.0f]  0.0=n.v, 1.0f=assolutamente preciso
        public float gap = -1;
        public float headway = -1;
        public float vlength = -1;  // average vehicle length

        public AdapterIdentity Adapter;
        public Byte nClasses;
        public CClassSensor Data;

        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.TrafficDevice;
            bType = (byte)(eOmniaServerMsgSubType.CLASSIFIED_STATION);
        }
    }
}
