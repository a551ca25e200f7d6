/*
 * A subtype of ProtectedZoneID that adds no rules of its own: its constructors and its PER encode
 * and decode all defer to the base, so values keep the base's 0 to 134217727 range.
 */
using Com.Garlabex.Asn1.Runtime;

namespace ITS_Container {
public class CenDsrcTollingZoneID
    : ProtectedZoneID
{

    static CenDsrcTollingZoneID()
    {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public CenDsrcTollingZoneID()
    {
    }

    public CenDsrcTollingZoneID(long value_)
        : base(value_)
    {
    }

    /* decoder */
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
        base.Decode(buffer);
    }

    /* encoder */
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
            base.Encode(buffer);
    }


} // CenDsrcTollingZoneID
}
