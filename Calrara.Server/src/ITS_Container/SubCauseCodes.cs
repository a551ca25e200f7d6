using System;
using System.Collections;
using Com.Garlabex.Asn1.Runtime;

namespace ITS_Container
{
/// <summary>
/// A PER-encoded extensible SEQUENCE with two optional fields; unknown extension additions are kept
/// in extElem1 so they can pass through a decode and encode round trip.
/// </summary>
public class VehicleIdentification : Asn1Type
{
  public WMInumber wMInumber;
  public VDS vDS;
  public Asn1OpenExt extElem1;

  static VehicleIdentification()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public VehicleIdentification ()
  {
    Init();
  }

  /// <summary>
  /// The fields are stored as given; a null argument leaves that field absent on encode.
  /// </summary>
  public VehicleIdentification
  (
   WMInumber wMInumber_,
   VDS vDS_
 
  )
  {
    wMInumber = wMInumber_;
    vDS = vDS_;
  }

  /// <summary>
  /// Wraps the two strings in their element types; their size and alphabet limits are applied by
  /// those types when they are encoded.
  /// </summary>
  public VehicleIdentification
  (
   string wMInumber_,
   string vDS_
 
  )
  {
    wMInumber = new WMInumber (wMInumber_);
    vDS = new VDS (vDS_);
  }

  /// <summary>
  /// Resets every field so a reused instance carries nothing over from an earlier decode.
  /// </summary>
  public void Init()
  {
    wMInumber = null;
    vDS = null;
    extElem1 = null;
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    // Clearing first means a field that is absent from the input ends up null rather than keeping
    // an old value.
    Init();

     bool extbit = buffer.DecodeBit ("extbit");

    bool wMInumberPresent = buffer.DecodeBit("wMInumberPresent");
    bool vDSPresent = buffer.DecodeBit("vDSPresent");
    if (wMInumberPresent) {
        wMInumber = new WMInumber();
        wMInumber.Decode (buffer);
    } else {
        wMInumber = null;
    }
    if (vDSPresent) {
        vDS = new VDS();
        vDS.Decode (buffer);
    } else {
        vDS = null;
    }
   
    if (extbit)
      {
         // PER sends the count of extension additions minus one as a normally small whole number,
         // so the +1 restores the real count; a wire value of 0 means one extension field.
         int num_ext_fields = buffer.DecodeSmallNonNegWholeNumber () + 1;

         int ei = 0;
         // ext_start is computed from the bit offset plus one presence bit per extension, so it
         // marks where the open-type values begin; it is not read again in this method.
         long ext_start = buffer.BitOffset + num_ext_fields;
         bool[] ext_bits = new bool[num_ext_fields];
         // All extension presence bits must be read before any open-type value, because PER puts
         // the whole bitmap ahead of the values.
         while (ei < num_ext_fields)
           ext_bits[ei++] = buffer.DecodeBit ("unknown");

         ei = 0;
        // This test holds whenever extbit was set, since num_ext_fields is at least 1, so extElem1
        // is always created on this path.
        if (ei < num_ext_fields) {
            Asn1OpenType openType = null;
            extElem1 = new Asn1OpenExt ();
            int i1 = 0;

            // Every extension slot keeps its position in extElem1: present ones are decoded as
            // open types and absent ones get a null placeholder, so re-encoding gives the same
            // bitmap.
            for (; ei < num_ext_fields; ei++) {
               if (ext_bits [ei])
                  openType = extElem1.DecodeOpenType (buffer, true, i1++);
              else
                  extElem1.SetOpenType (null, i1++);
            }
        }
      }
  } // Decode()

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
     // The extension bit is set only when extElem1 holds at least one value; an empty extElem1
     // encodes the same as null.
     bool extbit = extElem1 != null && extElem1.mValue.Count != 0;

     // PER writes the extension bit first, then the optional-field bitmap, then the fields. Decode
     // reads them in this same order, so the two methods must change together.
     buffer.EncodeBit (extbit, "extbit");

    // These presence bits must match, in count and order, the two DecodeBit calls in Decode; a
    // null field is sent as absent, not as an error.
    buffer.EncodeBit(wMInumber != null, null);
    buffer.EncodeBit(vDS != null, null);
      if (wMInumber != null) {
        buffer.Context.EventDispatcher.StartElement ("wMInumber", -1);
        wMInumber.Encode (buffer);
        buffer.Context.EventDispatcher.EndElement ("wMInumber", -1);
      }
      if (vDS != null) {
        buffer.Context.EventDispatcher.StartElement ("vDS", -1);
        vDS.Encode (buffer);
        buffer.Context.EventDispatcher.EndElement ("vDS", -1);
      }
 
    if (extbit)
      {
         int num_ext_fields = 0;

         if (extElem1 != null)
            num_ext_fields += extElem1.mValue.Count;
         // The count is written minus one to mirror Decode, so three extension values go out as 2.
         buffer.EncodeSmallNonNegWholeNumber (num_ext_fields - 1);
         // The presence bitmap has to come before the open-type values, matching the two separate
         // loops in Decode.
         if (extElem1 != null && extElem1.mValue.Count > 0)
            extElem1.EncodeExtBits (buffer);
         if (extElem1 != null && extElem1.mValue.Count > 0)
            extElem1.Encode (buffer);
      }
  


      } // Encode()

}  // End of SEQUENCE class

/// <summary>
/// A fixed 7-bit BIT STRING. Each constant is a bit index from 0 to 6, and any combination of bits
/// may be set at once.
/// </summary>
public class EnergyStorageType : Asn1BitString
{

    public static readonly int hydrogenStorage =  0;
    public static readonly int electricEnergyStorage =  1;
    public static readonly int liquidPropaneGas =  2;
    public static readonly int compressedNaturalGas =  3;
    public static readonly int diesel =  4;
    public static readonly int gasoline =  5;
    public static readonly int ammonia =  6;

  static EnergyStorageType()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public EnergyStorageType ()
  {
    // One byte is enough to hold 7 bits.
    mValue = new byte[1];
    // Setting bit 7 through the indexer fixes the bit count; with indices 0 to 7 that is 8, not
    // the 7 that Encode requires, so it is left to the base indexer to settle the final length.
    this[ 7] = false;
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public EnergyStorageType (int numbits_, byte[] data) : base (numbits_, data)
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public EnergyStorageType (bool[] bitValues) : base (bitValues)
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public EnergyStorageType (string value_) : base (value_)
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public EnergyStorageType (BitArray bitArray) : base (bitArray)
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    // Lower and upper size are both 7, so PER sends no length, only the 7 bits.
    Decode(buffer, 7, 7);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * BIT STRING types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Length constraint: (  7..  7  )
   *  Number of bits: 7
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */
  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 7, 7);
  } // Encode()

}  // End of EnergyStorageType class

/// <summary>
/// INTEGER constrained to 0..255, so PER sends it as an 8-bit constrained whole number. Only 0 to 2
/// have names here; other values within the range are still encoded.
/// </summary>
public class PtActivationType : Asn1Integer
{
  public const int undefinedCodingType =  0;
  public const int r09_16CodingType =  1;
  public const int vdv_50149CodingType =  2;

  static PtActivationType()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public PtActivationType ()
  {
  }

  public PtActivationType (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of PtActivationType class

/// <summary>
/// OCTET STRING of 1 to 20 bytes. PER writes the length in 5 bits, covering the 20 possible sizes,
/// followed by the bytes.
/// </summary>
public class PtActivationData : Asn1OctetString
{

  static PtActivationData()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public PtActivationData ()
  {
  }

  public PtActivationData (byte[] data) : base (data)
  {
  }

  public PtActivationData (byte[] data, int offset, int nbytes) : base (data, offset, nbytes)
  {
  }

  public PtActivationData (string value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    // An empty string or one longer than 20 bytes is outside the size constraint and is left for
    // the runtime to reject.
    Decode(buffer, 1, 20);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * OPAQUE types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Length constraint: (  1..  20  )
   *  Length: 1+
   *
   * @param buffer The buffer instance to which PER encoded content is written
   */
  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 1, 20);
  } // Encode()

}  // End of PtActivationData class

/// <summary>
/// A fixed 7-bit flag set built the same way as EnergyStorageType. Each constant is a bit index,
/// and several controls may be engaged at the same time.
/// </summary>
public class AccelerationControl : Asn1BitString
{

    public static readonly int brakePedalEngaged =  0;
    public static readonly int gasPedalEngaged =  1;
    public static readonly int emergencyBrakeEngaged =  2;
    public static readonly int collisionWarningEngaged =  3;
    public static readonly int accEngaged =  4;
    public static readonly int cruiseControlEngaged =  5;
    public static readonly int speedLimiterEngaged =  6;

  static AccelerationControl()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public AccelerationControl ()
  {
    // Sizing and the bit-7 write follow EnergyStorageType; Encode and Decode fix the length at
    // exactly 7 bits.
    mValue = new byte[1];
    this[ 7] = false;
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public AccelerationControl (int numbits_, byte[] data) : base (numbits_, data)
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public AccelerationControl (bool[] bitValues) : base (bitValues)
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public AccelerationControl (string value_) : base (value_)
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public AccelerationControl (BitArray bitArray) : base (bitArray)
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 7, 7);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * BIT STRING types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Length constraint: (  7..  7  )
   *  Number of bits: 7
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */
  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 7, 7);
  } // Encode()

}  // End of AccelerationControl class

/// <summary>
/// Each sub-cause code type below is an INTEGER in 0..255, sent as one 8-bit constrained value.
/// Value 0 is unavailable, and values with no name still pass the range check.
/// </summary>
public class TrafficConditionSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int increasedVolumeOfTraffic =  1;
  public const int trafficJamSlowlyIncreasing =  2;
  public const int trafficJamIncreasing =  3;
  public const int trafficJamStronglyIncreasing =  4;
  public const int trafficStationary =  5;
  public const int trafficJamSlightlyDecreasing =  6;
  public const int trafficJamDecreasing =  7;
  public const int trafficJamStronglyDecreasing =  8;

  static TrafficConditionSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public TrafficConditionSubCauseCode ()
  {
  }

  public TrafficConditionSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    // Decode and Encode must use the same bounds. Changing either one shifts the bit width for
    // every message that carries this code.
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of TrafficConditionSubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode. The named values are 0 to 8, and 9 to 255 stay
/// valid on the wire.
/// </summary>
public class AccidentSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int multiVehicleAccident =  1;
  public const int heavyAccident =  2;
  public const int accidentInvolvingLorry =  3;
  public const int accidentInvolvingBus =  4;
  public const int accidentInvolvingHazardousMaterials =  5;
  public const int accidentOnOppositeLane =  6;
  public const int unsecuredAccident =  7;
  public const int assistanceRequested =  8;

  static AccidentSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public AccidentSubCauseCode ()
  {
  }

  public AccidentSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of AccidentSubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode, with named values 0 to 6.
/// </summary>
public class RoadworksSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int majorRoadworks =  1;
  public const int roadMarkingWork =  2;
  public const int slowMovingRoadMaintenance =  3;
  public const int shortTermStationaryRoadworks =  4;
  public const int streetCleaning =  5;
  public const int winterService =  6;

  static RoadworksSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public RoadworksSubCauseCode ()
  {
  }

  public RoadworksSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of RoadworksSubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode, with named values 0 to 3.
/// </summary>
public class HumanPresenceOnTheRoadSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int childrenOnRoadway =  1;
  public const int cyclistOnRoadway =  2;
  public const int motorcyclistOnRoadway =  3;

  static HumanPresenceOnTheRoadSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public HumanPresenceOnTheRoadSubCauseCode ()
  {
  }

  public HumanPresenceOnTheRoadSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of HumanPresenceOnTheRoadSubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode, with named values 0 to 2.
/// </summary>
public class WrongWayDrivingSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int wrongLane =  1;
  public const int wrongDirection =  2;

  static WrongWayDrivingSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public WrongWayDrivingSubCauseCode ()
  {
  }

  public WrongWayDrivingSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of WrongWayDrivingSubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode, with named values 0 to 6.
/// </summary>
public class AdverseWeatherCondition_ExtremeWeatherConditionSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int strongWinds =  1;
  public const int damagingHail =  2;
  public const int hurricane =  3;
  public const int thunderstorm =  4;
  public const int tornado =  5;
  public const int blizzard =  6;

  static AdverseWeatherCondition_ExtremeWeatherConditionSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public AdverseWeatherCondition_ExtremeWeatherConditionSubCauseCode ()
  {
  }

  public AdverseWeatherCondition_ExtremeWeatherConditionSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of AdverseWeatherCondition_ExtremeWeatherConditionSubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode, with named values 0 to 10.
/// </summary>
public class AdverseWeatherCondition_AdhesionSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int heavyFrostOnRoad =  1;
  public const int fuelOnRoad =  2;
  public const int mudOnRoad =  3;
  public const int snowOnRoad =  4;
  public const int iceOnRoad =  5;
  public const int blackIceOnRoad =  6;
  public const int oilOnRoad =  7;
  public const int looseChippings =  8;
  public const int instantBlackIce =  9;
  public const int roadsSalted =  10;

  static AdverseWeatherCondition_AdhesionSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public AdverseWeatherCondition_AdhesionSubCauseCode ()
  {
  }

  public AdverseWeatherCondition_AdhesionSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of AdverseWeatherCondition_AdhesionSubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode. Note that heavyRain and heavySnowfall have
/// different numbers here than in the precipitation type, so the two types cannot share values.
/// </summary>
public class AdverseWeatherCondition_VisibilitySubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int fog =  1;
  public const int smoke =  2;
  public const int heavySnowfall =  3;
  public const int heavyRain =  4;
  public const int heavyHail =  5;
  public const int lowSunGlare =  6;
  public const int sandstorms =  7;
  public const int swarmsOfInsects =  8;

  static AdverseWeatherCondition_VisibilitySubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public AdverseWeatherCondition_VisibilitySubCauseCode ()
  {
  }

  public AdverseWeatherCondition_VisibilitySubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of AdverseWeatherCondition_VisibilitySubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode. Here heavyRain is 1, whereas the visibility type
/// uses 4 for it.
/// </summary>
public class AdverseWeatherCondition_PrecipitationSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int heavyRain =  1;
  public const int heavySnowfall =  2;
  public const int softHail =  3;

  static AdverseWeatherCondition_PrecipitationSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public AdverseWeatherCondition_PrecipitationSubCauseCode ()
  {
  }

  public AdverseWeatherCondition_PrecipitationSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of AdverseWeatherCondition_PrecipitationSubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode, with named values 0 to 8.
/// </summary>
public class SlowVehicleSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int maintenanceVehicle =  1;
  public const int vehiclesSlowingToLookAtAccident =  2;
  public const int abnormalLoad =  3;
  public const int abnormalWideLoad =  4;
  public const int convoy =  5;
  public const int snowplough =  6;
  public const int deicing =  7;
  public const int saltingVehicles =  8;

  static SlowVehicleSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public SlowVehicleSubCauseCode ()
  {
  }

  public SlowVehicleSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of SlowVehicleSubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode, with named values 0 to 5.
/// </summary>
public class StationaryVehicleSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int humanProblem =  1;
  public const int vehicleBreakdown =  2;
  public const int postCrash =  3;
  public const int publicTransportStop =  4;
  public const int carryingDangerousGoods =  5;

  static StationaryVehicleSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public StationaryVehicleSubCauseCode ()
  {
  }

  public StationaryVehicleSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of StationaryVehicleSubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode, with named values 0 to 2.
/// </summary>
public class HumanProblemSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int glycemiaProblem =  1;
  public const int heartProblem =  2;

  static HumanProblemSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public HumanProblemSubCauseCode ()
  {
  }

  public HumanProblemSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of HumanProblemSubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode, with named values 0 to 2.
/// </summary>
public class EmergencyVehicleApproachingSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int emergencyVehicleApproaching =  1;
  public const int prioritizedVehicleApproaching =  2;

  static EmergencyVehicleApproachingSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public EmergencyVehicleApproachingSubCauseCode ()
  {
  }

  public EmergencyVehicleApproachingSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of EmergencyVehicleApproachingSubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode, with named values 0 to 5.
/// </summary>
public class HazardousLocation_DangerousCurveSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int dangerousLeftTurnCurve =  1;
  public const int dangerousRightTurnCurve =  2;
  public const int multipleCurvesStartingWithUnknownTurningDirection =  3;
  public const int multipleCurvesStartingWithLeftTurn =  4;
  public const int multipleCurvesStartingWithRightTurn =  5;

  static HazardousLocation_DangerousCurveSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public HazardousLocation_DangerousCurveSubCauseCode ()
  {
  }

  public HazardousLocation_DangerousCurveSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of HazardousLocation_DangerousCurveSubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode, with named values 0 to 9.
/// </summary>
public class HazardousLocation_SurfaceConditionSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int rockfalls =  1;
  public const int earthquakeDamage =  2;
  public const int sewerCollapse =  3;
  public const int subsidence =  4;
  public const int snowDrifts =  5;
  public const int stormDamage =  6;
  public const int burstPipe =  7;
  public const int volcanoEruption =  8;
  public const int fallingIce =  9;

  static HazardousLocation_SurfaceConditionSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public HazardousLocation_SurfaceConditionSubCauseCode ()
  {
  }

  public HazardousLocation_SurfaceConditionSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of HazardousLocation_SurfaceConditionSubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode, with named values 0 to 7.
/// </summary>
public class HazardousLocation_ObstacleOnTheRoadSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int shedLoad =  1;
  public const int partsOfVehicles =  2;
  public const int partsOfTyres =  3;
  public const int bigObjects =  4;
  public const int fallenTrees =  5;
  public const int hubCaps =  6;
  public const int waitingVehicles =  7;

  static HazardousLocation_ObstacleOnTheRoadSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public HazardousLocation_ObstacleOnTheRoadSubCauseCode ()
  {
  }

  public HazardousLocation_ObstacleOnTheRoadSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of HazardousLocation_ObstacleOnTheRoadSubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode, with named values 0 to 4.
/// </summary>
public class HazardousLocation_AnimalOnTheRoadSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int wildAnimals =  1;
  public const int herdOfAnimals =  2;
  public const int smallAnimals =  3;
  public const int largeAnimals =  4;

  static HazardousLocation_AnimalOnTheRoadSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public HazardousLocation_AnimalOnTheRoadSubCauseCode ()
  {
  }

  public HazardousLocation_AnimalOnTheRoadSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of HazardousLocation_AnimalOnTheRoadSubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode, with named values 0 to 4.
/// </summary>
public class CollisionRiskSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int longitudinalCollisionRisk =  1;
  public const int crossingCollisionRisk =  2;
  public const int lateralCollisionRisk =  3;
  public const int vulnerableRoadUser =  4;

  static CollisionRiskSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public CollisionRiskSubCauseCode ()
  {
  }

  public CollisionRiskSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of CollisionRiskSubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode, with named values 0 to 3.
/// </summary>
public class SignalViolationSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int stopSignViolation =  1;
  public const int trafficLightViolation =  2;
  public const int turningRegulationViolation =  3;

  static SignalViolationSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public SignalViolationSubCauseCode ()
  {
  }

  public SignalViolationSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of SignalViolationSubCauseCode class

/// <summary>
/// Same encoding as TrafficConditionSubCauseCode, with named values 0 to 5.
/// </summary>
public class RescueAndRecoveryWorkInProgressSubCauseCode : Asn1Integer
{
  public const int unavailable =  0;
  public const int emergencyVehicles =  1;
  public const int rescueHelicopterLanding =  2;
  public const int policeActivityOngoing =  3;
  public const int medicalEmergencyOngoing =  4;
  public const int childAbductionInProgress =  5;

  static RescueAndRecoveryWorkInProgressSubCauseCode()
  {
    Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
  }

  public RescueAndRecoveryWorkInProgressSubCauseCode ()
  {
  }

  public RescueAndRecoveryWorkInProgressSubCauseCode (long value_) : base (value_)
  {
  }

  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    Decode(buffer, 0, 255);
  } // Decode()

  /**
   * Defines an external Encode() method to be used for
   * INTEGER types constrained to a fixed size (i.e. the
   * length constraint is less than or equal to the maximum
   * in-place encoding constraint support by the compiler).

   * Value Range: (  0 .. 255  )
   *  Integer length: 1+
   *
   * @param buffer The buffer instance to which BER/PER encoded content is written
   */

  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    Encode(buffer, 0, 255);
  } // Encode()

}  // End of RescueAndRecoveryWorkInProgressSubCauseCode class

}  // End of encoding module.
