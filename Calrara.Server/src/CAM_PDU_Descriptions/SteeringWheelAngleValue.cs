/*
 * Holds a steering wheel angle as a constrained integer. It is read and written through the
 * Asn1Integer PER routines with the shared bounds -511 to 512.
 */
using Com.Garlabex.Asn1.Runtime;
using static CAM_PDU_Descriptions._ITS_ContainerValues;
namespace CAM_PDU_Descriptions {
/// <summary>
/// Range -511 to 512 covers 1024 values, encoded in 10 bits. 512 is reserved to mean unavailable.
/// </summary>
public class SteeringWheelAngleValue : Asn1Integer {
    public const int onePointFiveDegreesToRight = -1;
    public const int straight = 0;
    public const int onePointFiveDegreesToLeft = 1;
    public const int unavailable = 512;

    static SteeringWheelAngleValue() {
      _SetKey2(_rtkey);
    }

    public SteeringWheelAngleValue () : base() {
    }

    public SteeringWheelAngleValue (long value_) : base(value_) {
    }

    public override void Decode (Asn1PerDecodeBuffer buffer)  {
        // The value is offset by 511 on the wire. Straight (0) is sent as 511 and unavailable
        // (512) as 1023, the largest 10-bit number.
        base.Decode(buffer, -511, 512);
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)  {
        // These bounds must match Decode, or the field's width and offset would differ between the
        // two directions.
        base.Encode(buffer, -511, 512);
    }

} // SteeringWheelAngleValue

} // CAM-PDU-Descriptions
