/*
 * Carries a steering angle confidence as a constrained integer. Its Decode and Encode pass the
 * same bounds, 1 to 127, to the Asn1Integer PER routines.
 */
using Com.Garlabex.Asn1.Runtime;
using static CAM_PDU_Descriptions._ITS_ContainerValues;
namespace CAM_PDU_Descriptions {
/// <summary>
/// Range 1 to 127 encodes in 7 bits. 126 means out of range and 127 means unavailable.
/// </summary>
public class SteeringWheelAngleConfidence : Asn1Integer {
    public const int equalOrWithinOnePointFiveDegree = 1;
    public const int outOfRange = 126;
    public const int unavailable = 127;

    static SteeringWheelAngleConfidence() {
      _SetKey2(_rtkey);
    }

    public SteeringWheelAngleConfidence () : base() {
    }

    public SteeringWheelAngleConfidence (long value_) : base(value_) {
    }

    public override void Decode (Asn1PerDecodeBuffer buffer)  {
        // The wire holds the value minus 1. So 1 becomes 0000000 and unavailable (127) becomes
        // 1111110, and 0 lies outside the range.
        base.Decode(buffer, 1, 127);
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)  {
        base.Encode(buffer, 1, 127);
    }

} // SteeringWheelAngleConfidence

} // CAM-PDU-Descriptions
