/*
 * A seven-bit flag set carried as an ASN.1 bit string, where each public constant is the bit index
 * of one flag. The constructors fill the base bit string from raw bytes, bools, a string or a
 * BitArray. Encode and Decode both pass 7 as the two size arguments, matching the indices 0
 * through 6.
 */
using System.Collections;
using Com.Garlabex.Asn1.Runtime;
using static CAM_PDU_Descriptions._ITS_ContainerValues;
namespace CAM_PDU_Descriptions {
public class AccelerationControl : Asn1BitString {
    public static readonly int brakePedalEngaged = 0;
    public static readonly int gasPedalEngaged = 1;
    public static readonly int emergencyBrakeEngaged = 2;
    public static readonly int collisionWarningEngaged = 3;
    public static readonly int accEngaged = 4;
    public static readonly int cruiseControlEngaged = 5;
    public static readonly int speedLimiterEngaged = 6;

    static AccelerationControl() {
      _SetKey2(_rtkey);
    }

    public AccelerationControl () : base() {
        // Allocates one byte, room for eight bit positions, then clears index 7, one past the last
        // named flag.
        mValue = new byte[1];
        this[7] = false;
        _SetKey2(_rtkey);
    }

    public AccelerationControl (int numbits_, byte[] data) : base(numbits_, data) {
        _SetKey2(_rtkey);
    }

    public AccelerationControl (bool[] bitValues) : base(bitValues) {
        _SetKey2(_rtkey);
    }

    public AccelerationControl (string value_) : base(value_) {
        _SetKey2(_rtkey);
    }

    public AccelerationControl (System.Collections.BitArray bitArray) : base(bitArray) {
        _SetKey2(_rtkey);
    }

    public override void Decode (Asn1PerDecodeBuffer buffer)  {
        base.Decode(buffer, 7, 7);
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)  {
        base.Encode(buffer, 7, 7);
    }

} // AccelerationControl

} // CAM-PDU-Descriptions
