/*
 * Defines two constrained integers, one for a steering wheel angle and one for its confidence.
 * Each PER-encodes and decodes with fixed bounds and carries named constants for special values.
 */
using Com.Garlabex.Asn1.Runtime;

namespace ITS_Container {
public class SteeringWheelAngleValue
    : Asn1Integer
{
    /* Literal Symbols */
    public const int onePointFiveDegreesToRight = -1;
    public const int straight = 0;
    public const int onePointFiveDegreesToLeft = 1;
    /// <summary>
    /// 512 is the top of the -511 to 512 range, so unavailable lies inside the encoded range and
    /// not outside it.
    /// </summary>
    public const int unavailable = 512;

    static SteeringWheelAngleValue()
    {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public SteeringWheelAngleValue()
    {
    }

    public SteeringWheelAngleValue(long value_)
        : base(value_)
    {
    }

    /* decoder */
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
        // The range -511 to 512 holds 1024 values, which is exactly 10 bits.
        base.Decode(buffer, -511, 512);
    }

    /* encoder */
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
            base.Encode(buffer, -511, 512);
    }


} // SteeringWheelAngleValue

public class SteeringWheelAngleConfidence
    : Asn1Integer
{
    /* Literal Symbols */
    public const int equalOrWithinOnePointFiveDegree = 1;
    public const int outOfRange = 126;
    public const int unavailable = 127;

    static SteeringWheelAngleConfidence()
    {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public SteeringWheelAngleConfidence()
    {
    }

    public SteeringWheelAngleConfidence(long value_)
        : base(value_)
    {
    }

    /* decoder */
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
        // The range 1 to 127 holds 127 values, and outOfRange and unavailable are its two highest
        // codes.
        base.Decode(buffer, 1, 127);
    }

    /* encoder */
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
            base.Encode(buffer, 1, 127);
    }


} // SteeringWheelAngleConfidence
}
