/*
 * A timestamp integer constrained to 0 through 4398046511103, which is 2^42 - 1, on both encode
 * and decode. The bound is written as a long literal because it exceeds the int range, and the two
 * constants name the values 0 and 1.
 */
using Com.Garlabex.Asn1.Runtime;
using static CAM_PDU_Descriptions._ITS_ContainerValues;
namespace CAM_PDU_Descriptions {
public class TimestampIts : Asn1Integer {
    public const int utcStartOf2004 = 0;
    public const int oneMillisecAfterUTCStartOf2004 = 1;

    static TimestampIts() {
      _SetKey2(_rtkey);
    }

    public TimestampIts () : base() {
    }

    public TimestampIts (long value_) : base(value_) {
    }

    public override void Decode (Asn1PerDecodeBuffer buffer)  {
        base.Decode(buffer, 0, 4398046511103L);
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)  {
        base.Encode(buffer, 0, 4398046511103L);
    }

} // TimestampIts

} // CAM-PDU-Descriptions
