/*
 * Holds a vertical acceleration as a constrained integer. The Asn1Integer PER routines encode and
 * decode it with the same bounds on both sides.
 */
using Com.Garlabex.Asn1.Runtime;
using static CAM_PDU_Descriptions._ITS_ContainerValues;
namespace CAM_PDU_Descriptions {
/// <summary>
/// Range -160 to 161 covers 322 values, encoded in 9 bits. 161 is reserved to mean unavailable.
/// </summary>
public class VerticalAccelerationValue : Asn1Integer {
    public const int pointOneMeterPerSecSquaredDown = -1;
    public const int pointOneMeterPerSecSquaredUp = 1;
    public const int unavailable = 161;

    static VerticalAccelerationValue() {
      _SetKey2(_rtkey);
    }

    public VerticalAccelerationValue () : base() {
    }

    public VerticalAccelerationValue (long value_) : base(value_) {
    }

    public override void Decode (Asn1PerDecodeBuffer buffer)  {
        // Values are sent as their offset from -160. One step down (-1) is 159 and unavailable
        // (161) is 321. Encode must keep identical bounds, or every later field in the buffer
        // shifts.
        base.Decode(buffer, -160, 161);
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)  {
        base.Encode(buffer, -160, 161);
    }

} // VerticalAccelerationValue

} // CAM-PDU-Descriptions
