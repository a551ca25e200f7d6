/*
 * Defines a yaw rate value and its confidence. YawRateValue is a constrained integer from -32766
 * to 32767, with named constants for straight, one step to either side, and unavailable.
 * YawRateConfidence is a closed enumeration of nine levels with indexes 0 to 8. Its instances are
 * created lazily by one factory per level and looked up by ValueOf. Its Decode, DecodeEnumValue
 * and Encode all use a constrained whole number over nine values and reject any other index.
 */
using Com.Garlabex.Asn1.Runtime;

namespace ITS_Container {
public class YawRateValue
    : Asn1Integer
{
    /* Literal Symbols */
    public const int degSec_000_01ToRight = -1;
    public const int straight = 0;
    public const int degSec_000_01ToLeft = 1;
    /// <summary>
    /// 32767 is the upper bound itself, so unavailable lies inside the encoded range.
    /// </summary>
    public const int unavailable = 32767;

    static YawRateValue()
    {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public YawRateValue()
    {
    }

    public YawRateValue(long value_)
        : base(value_)
    {
    }

    /* decoder */
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
        // The range -32766 to 32767 holds 65534 values, which needs 16 bits.
        base.Decode(buffer, -32766, 32767);
    }

    /* encoder */
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
            base.Encode(buffer, -32766, 32767);
    }


} // YawRateValue

public class YawRateConfidence
    : Asn1Enumerated
{
    /// <summary>
    /// One cache field per level, each filled by its factory on the first call.
    /// </summary>
    private static YawRateConfidence _degSec_000_01;
    private static YawRateConfidence _degSec_000_05;
    private static YawRateConfidence _degSec_000_10;
    private static YawRateConfidence _degSec_001_00;
    private static YawRateConfidence _degSec_005_00;
    private static YawRateConfidence _degSec_010_00;
    private static YawRateConfidence _degSec_100_00;
    private static YawRateConfidence _outOfRange;
    private static YawRateConfidence _unavailable;

    static YawRateConfidence()
    {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    /// <summary>
    /// This constructor is protected, so instances come only from the factories below or from
    /// ValueOf.
    /// </summary>
    protected YawRateConfidence(int value_)
        : base(value_)
    {
    }

    /// <summary>
    /// Index 0. Each factory creates its instance once and from then on returns that same object.
    /// </summary>
    public static YawRateConfidence degSec_000_01()
    {
        if (_degSec_000_01 == null)
        {
            _degSec_000_01 = new YawRateConfidence(0);
        }
        return _degSec_000_01;
    }

    public static YawRateConfidence degSec_000_05()
    {
        if (_degSec_000_05 == null)
        {
            _degSec_000_05 = new YawRateConfidence(1);
        }
        return _degSec_000_05;
    }

    public static YawRateConfidence degSec_000_10()
    {
        if (_degSec_000_10 == null)
        {
            _degSec_000_10 = new YawRateConfidence(2);
        }
        return _degSec_000_10;
    }

    public static YawRateConfidence degSec_001_00()
    {
        if (_degSec_001_00 == null)
        {
            _degSec_001_00 = new YawRateConfidence(3);
        }
        return _degSec_001_00;
    }

    public static YawRateConfidence degSec_005_00()
    {
        if (_degSec_005_00 == null)
        {
            _degSec_005_00 = new YawRateConfidence(4);
        }
        return _degSec_005_00;
    }

    public static YawRateConfidence degSec_010_00()
    {
        if (_degSec_010_00 == null)
        {
            _degSec_010_00 = new YawRateConfidence(5);
        }
        return _degSec_010_00;
    }

    public static YawRateConfidence degSec_100_00()
    {
        if (_degSec_100_00 == null)
        {
            _degSec_100_00 = new YawRateConfidence(6);
        }
        return _degSec_100_00;
    }

    /// <summary>
    /// outOfRange and unavailable take the two highest indexes, 7 and 8, after the seven numeric
    /// levels.
    /// </summary>
    public static YawRateConfidence outOfRange()
    {
        if (_outOfRange == null)
        {
            _outOfRange = new YawRateConfidence(7);
        }
        return _outOfRange;
    }

    public static YawRateConfidence unavailable()
    {
        if (_unavailable == null)
        {
            _unavailable = new YawRateConfidence(8);
        }
        return _unavailable;
    }

    /// <summary>
    /// For example, ValueOf(8) returns unavailable, and ValueOf(9) throws Asn1InvalidEnumException.
    /// </summary>
    public static YawRateConfidence ValueOf(int _value)
    {
        switch (_value)
        {
            case 0: return degSec_000_01();
            case 1: return degSec_000_05();
            case 2: return degSec_000_10();
            case 3: return degSec_001_00();
            case 4: return degSec_005_00();
            case 5: return degSec_010_00();
            case 6: return degSec_100_00();
            case 7: return outOfRange();
            case 8: return unavailable();
        }
        throw new Asn1InvalidEnumException(_value);
    }

    /* decoder */
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
        // 9 is the count of values, so the index lies in 0 to 8 and takes 4 bits.
        int value_ = (int)buffer.DecodeConsWholeNumber(9);
        switch (value_)
        {
            case 0: mValue = 0; break;
            case 1: mValue = 1; break;
            case 2: mValue = 2; break;
            case 3: mValue = 3; break;
            case 4: mValue = 4; break;
            case 5: mValue = 5; break;
            case 6: mValue = 6; break;
            case 7: mValue = 7; break;
            case 8: mValue = 8; break;

            // An index with no level, such as 9, throws here and leaves mValue unchanged.
            default: throw new Asn1InvalidEnumException(value_);
        }

    }

    /// <summary>
    /// Reads the same field as Decode but only returns the index, leaving the caller to map it with
    /// ValueOf.
    /// </summary>
    public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
    {
        int value_ = (int)buffer.DecodeConsWholeNumber(9);
        int ret_ = 0;
        switch (value_)
        {
            case 0: ret_ = 0; break;
            case 1: ret_ = 1; break;
            case 2: ret_ = 2; break;
            case 3: ret_ = 3; break;
            case 4: ret_ = 4; break;
            case 5: ret_ = 5; break;
            case 6: ret_ = 6; break;
            case 7: ret_ = 7; break;
            case 8: ret_ = 8; break;

            default: throw new Asn1InvalidEnumException(value_);
        }
        return ret_;
    }

    /* encoder */
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
        // Any mValue outside 0 to 8 is rejected before writing, so it never reaches the buffer.
        int value_ = 0;
        switch (mValue)
        {
            case 0: value_ = 0; break;
            case 1: value_ = 1; break;
            case 2: value_ = 2; break;
            case 3: value_ = 3; break;
            case 4: value_ = 4; break;
            case 5: value_ = 5; break;
            case 6: value_ = 6; break;
            case 7: value_ = 7; break;
            case 8: value_ = 8; break;

            default: throw new Asn1InvalidEnumException(mValue);
        }
        // The count of 9 has to match the one used by the decoders, or the field widths would
        // differ.
        buffer.EncodeConsWholeNumber(value_, 9);
    }

} // YawRateConfidence
}
