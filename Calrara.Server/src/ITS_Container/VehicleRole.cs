/*
 * An enumeration of sixteen vehicle roles, with indexes 0 to 15 and no extension bit. Each role is
 * a static instance created lazily by its own factory method, and ValueOf maps an index to that
 * instance. Decode and the static DecodeEnumValue read a constrained whole number over 16 values
 * and reject anything outside 0 to 15, and Encode writes mValue back in the same way. Decode sets
 * mValue in place, while DecodeEnumValue only returns the index for a caller that then uses
 * ValueOf.
 */
using Com.Garlabex.Asn1.Runtime;

namespace ITS_Container {
public class VehicleRole
    : Asn1Enumerated
{
    /// <summary>
    /// One cache field per role, each filled on the first call to its factory and reused after
    /// that.
    /// </summary>
    private static VehicleRole _default_;
    private static VehicleRole _publicTransport;
    private static VehicleRole _specialTransport;
    private static VehicleRole _dangerousGoods;
    private static VehicleRole _roadWork;
    private static VehicleRole _rescue;
    private static VehicleRole _emergency;
    private static VehicleRole _safetyCar;
    private static VehicleRole _agriculture;
    private static VehicleRole _commercial;
    private static VehicleRole _military;
    private static VehicleRole _roadOperator;
    private static VehicleRole _taxi;
    private static VehicleRole _reserved1;
    private static VehicleRole _reserved2;
    private static VehicleRole _reserved3;

    static VehicleRole()
    {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    /// <summary>
    /// This constructor is protected, so outside code gets instances only through the factories or
    /// ValueOf.
    /// </summary>
    protected VehicleRole(int value_)
        : base(value_)
    {
    }

    /// <summary>
    /// Index 0. Every factory below follows the same pattern: it creates its instance on the first
    /// call and then returns that cached object, so repeated calls give the same reference.
    /// </summary>
    public static VehicleRole default_()
    {
        if (_default_ == null)
        {
            _default_ = new VehicleRole(0);
        }
        return _default_;
    }

    public static VehicleRole publicTransport()
    {
        if (_publicTransport == null)
        {
            _publicTransport = new VehicleRole(1);
        }
        return _publicTransport;
    }

    public static VehicleRole specialTransport()
    {
        if (_specialTransport == null)
        {
            _specialTransport = new VehicleRole(2);
        }
        return _specialTransport;
    }

    public static VehicleRole dangerousGoods()
    {
        if (_dangerousGoods == null)
        {
            _dangerousGoods = new VehicleRole(3);
        }
        return _dangerousGoods;
    }

    public static VehicleRole roadWork()
    {
        if (_roadWork == null)
        {
            _roadWork = new VehicleRole(4);
        }
        return _roadWork;
    }

    public static VehicleRole rescue()
    {
        if (_rescue == null)
        {
            _rescue = new VehicleRole(5);
        }
        return _rescue;
    }

    public static VehicleRole emergency()
    {
        if (_emergency == null)
        {
            _emergency = new VehicleRole(6);
        }
        return _emergency;
    }

    public static VehicleRole safetyCar()
    {
        if (_safetyCar == null)
        {
            _safetyCar = new VehicleRole(7);
        }
        return _safetyCar;
    }

    public static VehicleRole agriculture()
    {
        if (_agriculture == null)
        {
            _agriculture = new VehicleRole(8);
        }
        return _agriculture;
    }

    public static VehicleRole commercial()
    {
        if (_commercial == null)
        {
            _commercial = new VehicleRole(9);
        }
        return _commercial;
    }

    public static VehicleRole military()
    {
        if (_military == null)
        {
            _military = new VehicleRole(10);
        }
        return _military;
    }

    public static VehicleRole roadOperator()
    {
        if (_roadOperator == null)
        {
            _roadOperator = new VehicleRole(11);
        }
        return _roadOperator;
    }

    public static VehicleRole taxi()
    {
        if (_taxi == null)
        {
            _taxi = new VehicleRole(12);
        }
        return _taxi;
    }

    /// <summary>
    /// The three reserved roles, at indexes 13 to 15, are full members that ValueOf, Decode and
    /// Encode all accept.
    /// </summary>
    public static VehicleRole reserved1()
    {
        if (_reserved1 == null)
        {
            _reserved1 = new VehicleRole(13);
        }
        return _reserved1;
    }

    public static VehicleRole reserved2()
    {
        if (_reserved2 == null)
        {
            _reserved2 = new VehicleRole(14);
        }
        return _reserved2;
    }

    public static VehicleRole reserved3()
    {
        if (_reserved3 == null)
        {
            _reserved3 = new VehicleRole(15);
        }
        return _reserved3;
    }

    /// <summary>
    /// For example, ValueOf(6) returns the emergency instance, and ValueOf(16) or ValueOf(-1)
    /// throws Asn1InvalidEnumException.
    /// </summary>
    public static VehicleRole ValueOf(int _value)
    {
        switch (_value)
        {
            case 0: return default_();
            case 1: return publicTransport();
            case 2: return specialTransport();
            case 3: return dangerousGoods();
            case 4: return roadWork();
            case 5: return rescue();
            case 6: return emergency();
            case 7: return safetyCar();
            case 8: return agriculture();
            case 9: return commercial();
            case 10: return military();
            case 11: return roadOperator();
            case 12: return taxi();
            case 13: return reserved1();
            case 14: return reserved2();
            case 15: return reserved3();
        }
        throw new Asn1InvalidEnumException(_value);
    }

    /* decoder */
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
        // 16 is the count of values, so the index read lies in 0 to 15 and fits in 4 bits.
        int value_ = (int)buffer.DecodeConsWholeNumber(16);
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
            case 9: mValue = 9; break;
            case 10: mValue = 10; break;
            case 11: mValue = 11; break;
            case 12: mValue = 12; break;
            case 13: mValue = 13; break;
            case 14: mValue = 14; break;
            case 15: mValue = 15; break;

            // Every index from 0 to 15 is mapped, so only a value outside that range reaches this
            // throw.
            default: throw new Asn1InvalidEnumException(value_);
        }

    }

    /// <summary>
    /// Reads the same field as Decode but returns the index without creating or changing any
    /// instance, so a containing type can pass it to ValueOf.
    /// </summary>
    public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
    {
        int value_ = (int)buffer.DecodeConsWholeNumber(16);
        // The starting 0 is always overwritten, or else the method throws.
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
            case 9: ret_ = 9; break;
            case 10: ret_ = 10; break;
            case 11: ret_ = 11; break;
            case 12: ret_ = 12; break;
            case 13: ret_ = 13; break;
            case 14: ret_ = 14; break;
            case 15: ret_ = 15; break;

            default: throw new Asn1InvalidEnumException(value_);
        }
        return ret_;
    }

    /* encoder */
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
        // Maps mValue one to one, and any value outside 0 to 15 throws before any bits are
        // written.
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
            case 9: value_ = 9; break;
            case 10: value_ = 10; break;
            case 11: value_ = 11; break;
            case 12: value_ = 12; break;
            case 13: value_ = 13; break;
            case 14: value_ = 14; break;
            case 15: value_ = 15; break;

            default: throw new Asn1InvalidEnumException(mValue);
        }
        // This uses the same count of 16 as both decoders, so the bit width matches on both sides.
        buffer.EncodeConsWholeNumber(value_, 16);
    }

} // VehicleRole
}
