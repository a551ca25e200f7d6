/*
 * A radius integer with an extensible range: 1 through 255 is written as a constrained number, and
 * any other value is written unconstrained after a leading flag bit.
 */
using Com.Garlabex.Asn1.Runtime;
using static CAM_PDU_Descriptions._ITS_ContainerValues;
namespace CAM_PDU_Descriptions {
public class ProtectedZoneRadius : Asn1Integer {
    public const int oneMeter = 1;

    static ProtectedZoneRadius() {
      _SetKey2(_rtkey);
    }

    public ProtectedZoneRadius () : base() {
    }

    public ProtectedZoneRadius (long value_) : base(value_) {
    }

    public override void Decode (Asn1PerDecodeBuffer buffer)  {
        bool extbit = buffer.DecodeBit("extbit");
        if (!extbit) {
            base.Decode(buffer, 1, 255);
            return;
        }
        base.Decode(buffer);
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)  {
        bool extbit;
        // For example, 100 gives a false flag and a value constrained to 1..255, while 0 or 300
        // set the flag and go through the unbounded base encoder.
        if ((mValue >= 1) && (mValue <= 255)) {
            extbit = false;
        } else {
            extbit = true;
        }
        buffer.EncodeBit(extbit, "extbit");
        if (extbit) {
            base.Encode(buffer);
            return;
        }
        base.Encode(buffer, 1, 255);
    }

} // ProtectedZoneRadius

} // CAM-PDU-Descriptions
