/*
 * A zone identifier type for tolling zones that adds nothing to ProtectedZoneID: its Encode and
 * Decode only call the base, so values keep the same 0 to 134217727 range.
 */
using Com.Garlabex.Asn1.Runtime;
using static CAM_PDU_Descriptions._ITS_ContainerValues;
namespace CAM_PDU_Descriptions {
public class CenDsrcTollingZoneID : ProtectedZoneID {
    static CenDsrcTollingZoneID() {
      _SetKey2(_rtkey);
    }

    public CenDsrcTollingZoneID () : base() {
    }

    public CenDsrcTollingZoneID (long value_) : base(value_) {
    }

    public override void Decode (Asn1PerDecodeBuffer buffer)  {
        base.Decode(buffer);
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)  {
        base.Encode(buffer);
    }

} // CenDsrcTollingZoneID

} // CAM-PDU-Descriptions
