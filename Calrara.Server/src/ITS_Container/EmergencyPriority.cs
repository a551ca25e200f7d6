/*
 * A two-bit PER bit string whose named positions are bit 0 for request for right of way and bit 1
 * for request for free crossing at a traffic light. Every constructor, as well as the static one,
 * sets the runtime key, and Encode and Decode fix the size at two bits.
 */
using Com.Garlabex.Asn1.Runtime;
using System;
using System.Collections;

namespace ITS_Container {
public class EmergencyPriority
    : Asn1BitString
{
    public static readonly int requestForRightOfWay;
    public static readonly int requestForFreeCrossingAtATrafficLight;

    static EmergencyPriority()
    {
        requestForRightOfWay = 0;
        requestForFreeCrossingAtATrafficLight = 1;
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public EmergencyPriority()
    {
        // 2 >> 3 is 0, plus 1 gives a one-byte array for the bits.
        mValue = new byte[(2 >> 3) + 1];

        this[2] = false;

        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public EmergencyPriority(int numbits_, byte[] data)
        : base(numbits_, data)
    {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public EmergencyPriority(bool[] bitValues)
        : base(bitValues)
    {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public EmergencyPriority(String value_)
        : base(value_)
    {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public EmergencyPriority(BitArray bitArray)
        : base(bitArray)
    {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    /* decoder */
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
        // The lower and upper bounds are both 2, so the size is fixed at exactly two bits.
        base.Decode(buffer, 2, 2);
    }

    /* encoder */
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
        base.Encode(buffer, 2, 2);
    }


} // EmergencyPriority
}
