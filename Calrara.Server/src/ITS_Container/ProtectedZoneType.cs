using Com.Garlabex.Asn1.Runtime;

namespace ITS_Container {
/// <summary>
/// Extensible ENUMERATED whose root holds only cenDsrcTolling (0). Values added after the extension
/// marker go through the extension path.
/// </summary>
public class ProtectedZoneType
    : Asn1Enumerated
{
    private static ProtectedZoneType _cenDsrcTolling = null;
    /// <summary>
    /// Shared placeholder holding -999, which ValueOf returns for any index other than 0.
    /// </summary>
    private static ProtectedZoneType __undefined = new ProtectedZoneType(-999);

    static ProtectedZoneType()
    {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    protected ProtectedZoneType(int value_)
        : base(value_)
    {
    }

    public static ProtectedZoneType cenDsrcTolling()
    {
        if (_cenDsrcTolling == null)
        {
            _cenDsrcTolling = new ProtectedZoneType(0);
        }
        return _cenDsrcTolling;
    }

    protected static ProtectedZoneType __undefined_()
    {
        return __undefined;
    }

    /// <summary>
    /// Never throws. Every value other than 0 falls back to the undefined placeholder.
    /// </summary>
    public static ProtectedZoneType ValueOf(int _value)
    {
        if( _value == 0 )
            return cenDsrcTolling();
            return __undefined_();
    }

    /* decoder */
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
        // The extension bit comes first. When it is set, a small non-negative extension index
        // follows instead of a root index, and the value is the undefined placeholder.
        bool extbit_ = buffer.DecodeBit("extbit");

        if (extbit_)
        {
            int ext_ = buffer.DecodeSmallNonNegWholeNumber();
            mValue = __undefined_().mValue;
            return;
        }

        // The root has a single value, so this read takes no bits. Any result other than 0 throws.
        int value_ = (int)buffer.DecodeConsWholeNumber(1);
        if (value_ == 0)
        {
            mValue = 0;
            return;
        }

        throw new Asn1InvalidEnumException(value_);
    }

    /// <summary>
    /// Same layout as Decode but returns the index. An extension value comes back as -999.
    /// </summary>
    public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
    {
        bool extbit_ = buffer.DecodeBit("extbit_1");
        int value_, ret_;

        if (extbit_)
        {
            int ext_ = buffer.DecodeSmallNonNegWholeNumber();
            ret_ = __undefined_().mValue; 
        }
        else 
        {
            value_ = (int)buffer.DecodeConsWholeNumber(1);
            if (value_ == 0)
            {
                ret_ = 0;
            }
            else
            {
                throw new Asn1InvalidEnumException(value_);
            }
        }
        return ret_;
    }

    /* encoder */
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
        int value_ = 0;
        bool extbit_ = false;

        // Only 0 stays in the root. Every other stored value sets the extension bit and is written
        // as a small non-negative number; a negative one such as -999 is rejected.
        switch (mValue)
        {
            case 0: value_ = 0; break;
            default:
                if (mValue < 0) throw new Asn1InvalidEnumException(mValue);
                value_ = mValue; extbit_ = true; break;
        }

        buffer.EncodeBit(extbit_, "extbit");

        if (extbit_)
        {
            buffer.EncodeSmallNonNegWholeNumber(value_);
            return;
        }

        // With one root value this writes no bits, so the extension bit alone carries the
        // encoding.
        buffer.EncodeConsWholeNumber(value_, 1);
    }

} // ProtectedZoneType
}
