/*
 * An extensible integer with a root range of 1 to 255. One extension bit states whether the value
 * lies in the root range and is sent bounded, or lies outside it and is sent unconstrained.
 */
using Com.Garlabex.Asn1.Runtime;

namespace ITS_Container {
public class ProtectedZoneRadius
    : Asn1Integer
{
    /* Literal Symbols */
    public const int oneMeter = 1;

    static ProtectedZoneRadius()
    {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public ProtectedZoneRadius()
    {
    }

    public ProtectedZoneRadius(long value_)
        : base(value_)
    {
    }

    /* decoder */
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
        bool extbit_ = buffer.DecodeBit("extbit");

        if (!extbit_)
        {
            base.Decode(buffer, 1, 255);
            return;
        }

        base.Decode(buffer);
    }

    /* encoder */
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
        bool extbit_ = false;
        // For example, 0 or 300 set the bit and are written unconstrained, while 1 or 255 clear it
        // and use the bounded 1 to 255 form.
        if (mValue < 1 || mValue > 255) extbit_ = true;

        buffer.EncodeBit(extbit_, "extbit");

        if (extbit_)
        {
            base.Encode(buffer);
            return;
        }

        base.Encode(buffer, 1, 255);
    }


} // ProtectedZoneRadius
}
