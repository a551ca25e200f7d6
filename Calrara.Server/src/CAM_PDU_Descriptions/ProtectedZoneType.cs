/*
 * An extensible enumeration whose root holds only the value 0, with shared static instances for 0
 * and for an undefined marker of -999. ValueOf maps 0 to the lazily created shared instance and
 * every other number to the undefined one. Decode and the static DecodeEnumValue read the same
 * layout: a flag bit, then either a constrained number or a small non-negative extension number.
 * Both turn any extension value into the undefined marker. Encode writes 0 in the root and any
 * other non-negative value as an extension.
 */
using Com.Garlabex.Asn1.Runtime;
using static CAM_PDU_Descriptions._ITS_ContainerValues;
namespace CAM_PDU_Descriptions {
public class ProtectedZoneType : Asn1Enumerated {
    private static ProtectedZoneType _cenDsrcTolling = null;
    private static ProtectedZoneType __undefined = new ProtectedZoneType(-999);

    static ProtectedZoneType() {
      _SetKey2(_rtkey);
    }

    protected ProtectedZoneType (int value_) : base (value_) {}

    /// <summary>
    /// Creates the instance on the first call and returns that same object on every later call.
    /// </summary>
    public static ProtectedZoneType cenDsrcTolling() {
        if (_cenDsrcTolling == null) {
            _cenDsrcTolling = new ProtectedZoneType (0);
        }
        return _cenDsrcTolling;
    }

    protected static ProtectedZoneType __undefined_() {
        return __undefined;
    }

    public static ProtectedZoneType ValueOf(int _value) {
        switch (_value) {
        case 0:
            return cenDsrcTolling();
        default:
            return __undefined_();
        }
    }

    public override void Decode (Asn1PerDecodeBuffer buffer)  {
        bool extbit = buffer.DecodeBit("extbit");
        if (extbit) {
            // Extension values are outside the root, so they are stored as the undefined value.
            int value = buffer.DecodeSmallNonNegWholeNumber();
            mValue = __undefined.mValue;
        } else {
            int value = (int)buffer.DecodeConsWholeNumber(1);
            switch (value) {
            case 0:
                  mValue = 0;
                  return;
            default:
                throw new Asn1InvalidEnumException (value);
            }
        }
    }

    /// <summary>
    /// Returns the decoded number instead of filling an instance, so callers can pass it on to
    /// ValueOf; an extension value of 5, for example, returns -999.
    /// </summary>
    public static int DecodeEnumValue (Asn1PerDecodeBuffer buffer) {
        bool extbit = buffer.DecodeBit("extbit_1");
        if (extbit) {
            int value = buffer.DecodeSmallNonNegWholeNumber();
            int _retval = __undefined.mValue;
            return _retval;
        } else {
            int value = (int)buffer.DecodeConsWholeNumber(1);
            switch (value) {
            case 0:
                int _retval = 0;
                return _retval;
            default:
                throw new Asn1InvalidEnumException (value);
            }
        }
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)  {
        int mrev;
        bool _ssm_extbit = false;
        switch (mValue) {
        case 0:
            mrev = 0;
            break;
        default:
            // Every value other than 0 is sent as an extension; a negative value such as the
            // undefined marker is rejected.
            if (mValue < 0)
                throw new Asn1InvalidEnumException (mValue);
            mrev = mValue;
            _ssm_extbit = true;
            break;
        }
        buffer.EncodeBit(_ssm_extbit, "extbit");
        if (_ssm_extbit) {
            buffer.EncodeSmallNonNegWholeNumber(mrev);
        } else {
            buffer.EncodeConsWholeNumber(mrev, 1);
        }
    }

} // ProtectedZoneType

} // CAM-PDU-Descriptions
