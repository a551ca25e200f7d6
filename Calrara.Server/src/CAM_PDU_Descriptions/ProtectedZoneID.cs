/*
 * A zone identifier integer constrained to 0 through 134217727, which is 2^27 - 1, on both encode
 * and decode; CenDsrcTollingZoneID inherits these bounds.
 */
using Com.Garlabex.Asn1.Runtime;
using static CAM_PDU_Descriptions._ITS_ContainerValues;
namespace CAM_PDU_Descriptions {
public class ProtectedZoneID : Asn1Integer {
    static ProtectedZoneID() {
      _SetKey2(_rtkey);
    }

    public ProtectedZoneID () : base() {
    }

    public ProtectedZoneID (long value_) : base(value_) {
    }

    public override void Decode (Asn1PerDecodeBuffer buffer)  {
        base.Decode(buffer, 0, 134217727);
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)  {
        base.Encode(buffer, 0, 134217727);
    }

} // ProtectedZoneID

} // CAM-PDU-Descriptions
