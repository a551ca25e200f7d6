using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions {
/// <summary>
/// Enumerated value with eight members. Each member is a lazily built shared instance, and its
/// ordinal 0 to 7 is the value that goes on the wire.
/// </summary>
public class RelevanceDistance : Asn1Enumerated	{
private static RelevanceDistance _lessThan50m;
private static RelevanceDistance _lessThan100m;
private static RelevanceDistance _lessThan200m;
private static RelevanceDistance _lessThan500m;
private static RelevanceDistance _lessThan1000m;
private static RelevanceDistance _lessThan5km;
private static RelevanceDistance _lessThan10km;
private static RelevanceDistance _over10km;

/// <summary>
/// Runs once, before the type is first used. It passes the key held by _ITS_ContainerValues to the
/// runtime, and every type here does the same in its own static constructor.
/// </summary>
static RelevanceDistance() {
	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
}

/// <summary>
/// Protected, so outside code gets instances only through the named factories or ValueOf, not by
/// building arbitrary values.
/// </summary>
protected RelevanceDistance (int value_) : base (value_)
{
}

/// <summary>
/// The instance is created on the first call and cached in the static field, so later calls return
/// the same object.
/// </summary>
public static RelevanceDistance lessThan50m()
{
  if (_lessThan50m == null) {
	  _lessThan50m = new RelevanceDistance (0);
  }
  return _lessThan50m;
}
public static RelevanceDistance lessThan100m()
{
  if (_lessThan100m == null) {
	  _lessThan100m = new RelevanceDistance (1);
  }
  return _lessThan100m;
}
public static RelevanceDistance lessThan200m()
{
  if (_lessThan200m == null) {
	  _lessThan200m = new RelevanceDistance (2);
  }
  return _lessThan200m;
}
public static RelevanceDistance lessThan500m()
{
  if (_lessThan500m == null) {
	  _lessThan500m = new RelevanceDistance (3);
  }
  return _lessThan500m;
}
public static RelevanceDistance lessThan1000m()
{
  if (_lessThan1000m == null) {
	  _lessThan1000m = new RelevanceDistance (4);
  }
  return _lessThan1000m;
}
public static RelevanceDistance lessThan5km()
{
  if (_lessThan5km == null) {
	  _lessThan5km = new RelevanceDistance (5);
  }
  return _lessThan5km;
}
public static RelevanceDistance lessThan10km()
{
  if (_lessThan10km == null) {
	  _lessThan10km = new RelevanceDistance (6);
  }
  return _lessThan10km;
}
public static RelevanceDistance over10km()
{
  if (_over10km == null) {
	  _over10km = new RelevanceDistance (7);
  }
  return _over10km;
}

/// <summary>
/// Maps a decoded ordinal back to its shared instance. For example, 3 returns lessThan500m(). Any
/// value outside 0 to 7 throws Asn1InvalidEnumException instead of producing an unnamed value.
/// </summary>
public static RelevanceDistance ValueOf (int _value) {
	switch (_value) {
	case 0:
		return lessThan50m();
	case 1:
		return lessThan100m();
	case 2:
		return lessThan200m();
	case 3:
		return lessThan500m();
	case 4:
		return lessThan1000m();
	case 5:
		return lessThan5km();
	case 6:
		return lessThan10km();
	case 7:
		return over10km();
	default:
		throw new Asn1InvalidEnumException (_value);
	}
}

/// <summary>
/// Reads a constrained whole number whose range holds 8 values and stores it in the inherited
/// mValue. The switch rejects anything above 7 before it is kept.
/// </summary>
public override void Decode (Asn1PerDecodeBuffer buffer)
{
	// The 8 here must match the 8 in Encode and DecodeEnumValue, or reader and writer would
	// disagree on the width of the field.
	int decval = (int)buffer.DecodeConsWholeNumber(8);
   
	switch (decval)
	{
	case 0: mValue = 0; break;
	case 1: mValue = 1; break;
	case 2: mValue = 2; break;
	case 3: mValue = 3; break;
	case 4: mValue = 4; break;
	case 5: mValue = 5; break;
	case 6: mValue = 6; break;
	case 7: mValue = 7; break;
	default: 
		throw new Asn1InvalidEnumException (decval);
	}
} /* Decode() */

/// <summary>
/// Static variant that returns the bare ordinal without needing an instance. Containers pair it
/// with ValueOf to get the shared member, as DangerousGoodsExtended does with DangerousGoodsBasic.
/// </summary>
static public int DecodeEnumValue (Asn1PerDecodeBuffer buffer)
{
	int decval = (int)buffer.DecodeConsWholeNumber(8);

	switch (decval)
	{
	case 0: return 0;
	case 1: return 1;
	case 2: return 2;
	case 3: return 3;
	case 4: return 4;
	case 5: return 5;
	case 6: return 6;
	case 7: return 7;
	default: 
		throw new Asn1InvalidEnumException (decval);
	}
} /* DecodeEnumValue() */

/// <summary>
/// Checks mValue against the eight known ordinals before writing anything. An out-of-range value
/// therefore throws and leaves the buffer untouched by this field.
/// </summary>
public override void Encode (Asn1PerEncodeBuffer buffer)
{
	int encval = 0;
  
	switch (mValue)
	{
	case 0: encval = 0; break;
	case 1: encval = 1; break;
	case 2: encval = 2; break;
	case 3: encval = 3; break;
	case 4: encval = 4; break;
	case 5: encval = 5; break;
	case 6: encval = 6; break;
	case 7: encval = 7; break;
	default:
		throw new Asn1InvalidEnumException (mValue);
	}

	buffer.EncodeConsWholeNumber(encval, 8);
} /* Encode() */

} /* end of class RelevanceDistance */
} /* end of package */

namespace CAM_PDU_Descriptions {

/// <summary>
/// Enumerated value with four members, ordinals 0 to 3, built the same way as RelevanceDistance:
/// cached shared instances, ValueOf, and symmetric Decode and Encode.
/// </summary>
public class RelevanceTrafficDirection : Asn1Enumerated	{
private static RelevanceTrafficDirection _allTrafficDirections;
private static RelevanceTrafficDirection _upstreamTraffic;
private static RelevanceTrafficDirection _downstreamTraffic;
private static RelevanceTrafficDirection _oppositeTraffic;

static RelevanceTrafficDirection() {
	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
}

protected RelevanceTrafficDirection (int value_) : base (value_)
{
}

public static RelevanceTrafficDirection allTrafficDirections()
{
  if (_allTrafficDirections == null) {
	  _allTrafficDirections = new RelevanceTrafficDirection (0);
  }
  return _allTrafficDirections;
}
public static RelevanceTrafficDirection upstreamTraffic()
{
  if (_upstreamTraffic == null) {
	  _upstreamTraffic = new RelevanceTrafficDirection (1);
  }
  return _upstreamTraffic;
}
public static RelevanceTrafficDirection downstreamTraffic()
{
  if (_downstreamTraffic == null) {
	  _downstreamTraffic = new RelevanceTrafficDirection (2);
  }
  return _downstreamTraffic;
}
public static RelevanceTrafficDirection oppositeTraffic()
{
  if (_oppositeTraffic == null) {
	  _oppositeTraffic = new RelevanceTrafficDirection (3);
  }
  return _oppositeTraffic;
}

/// <summary>
/// Returns the shared instance for ordinals 0 to 3. For example, 2 gives downstreamTraffic(), and
/// any other value throws Asn1InvalidEnumException.
/// </summary>
public static RelevanceTrafficDirection ValueOf (int _value) {
	switch (_value) {
	case 0:
		return allTrafficDirections();
	case 1:
		return upstreamTraffic();
	case 2:
		return downstreamTraffic();
	case 3:
		return oppositeTraffic();
	default:
		throw new Asn1InvalidEnumException (_value);
	}
}

public override void Decode (Asn1PerDecodeBuffer buffer)
{
	// The range count is 4 here, matching the four members. Encode and DecodeEnumValue use the
	// same 4, so the three must change together.
	int decval = (int)buffer.DecodeConsWholeNumber(4);
   
	switch (decval)
	{
	case 0: mValue = 0; break;
	case 1: mValue = 1; break;
	case 2: mValue = 2; break;
	case 3: mValue = 3; break;
	default: 
		throw new Asn1InvalidEnumException (decval);
	}
} /* Decode() */

static public int DecodeEnumValue (Asn1PerDecodeBuffer buffer)
{
	int decval = (int)buffer.DecodeConsWholeNumber(4);

	switch (decval)
	{
	case 0: return 0;
	case 1: return 1;
	case 2: return 2;
	case 3: return 3;
	default: 
		throw new Asn1InvalidEnumException (decval);
	}
} /* DecodeEnumValue() */

/// <summary>
/// Validates mValue against 0 to 3 before writing it as a constrained number over 4 values.
/// </summary>
public override void Encode (Asn1PerEncodeBuffer buffer)
{
	int encval = 0;
  
	switch (mValue)
	{
	case 0: encval = 0; break;
	case 1: encval = 1; break;
	case 2: encval = 2; break;
	case 3: encval = 3; break;
	default:
		throw new Asn1InvalidEnumException (mValue);
	}

	buffer.EncodeConsWholeNumber(encval, 4);
} /* Encode() */

} /* end of class RelevanceTrafficDirection */
} /* end of package */

namespace CAM_PDU_Descriptions {

/// <summary>
/// Integer constrained to 1 through 10000. The two constants name the lower and upper ends of that
/// range.
/// </summary>
public class TransmissionInterval : Asn1Integer {
public const int oneMilliSecond = 1;
public const int tenSeconds = 10000;

static TransmissionInterval() {
	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
}

public TransmissionInterval()
{
}

public TransmissionInterval(long value_) : base(value_)
{
}

public override void Decode (Asn1PerDecodeBuffer buffer)
{
   // Decode and Encode pass the same bounds to the base class. A change to the range has to be
   // made in both places, or encoded values would be read back against a different constraint.
   base.Decode (buffer, 1, 10000);
} /* Decode() */

public override void Encode (Asn1PerEncodeBuffer buffer)
{
 	base.Encode (buffer, 1, 10000);
} /* Encode() */

} /* end of class TransmissionInterval */

} /* end of package CAM_PDU_Descriptions */

namespace CAM_PDU_Descriptions {

/// <summary>
/// Integer constrained to 0 through 86400. The constants name the two smallest values, 0 and 1.
/// </summary>
public class ValidityDuration : Asn1Integer {
public const int timeOfDetection = 0;
public const int oneSecondAfterDetection = 1;

static ValidityDuration() {
	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
}

public ValidityDuration()
{
}

public ValidityDuration(long value_) : base(value_)
{
}

public override void Decode (Asn1PerDecodeBuffer buffer)
{
   // The bounds here must stay identical to those in Encode.
   base.Decode (buffer, 0, 86400);
} /* Decode() */

public override void Encode (Asn1PerEncodeBuffer buffer)
{
 	base.Encode (buffer, 0, 86400);
} /* Encode() */

} /* end of class ValidityDuration */

} /* end of package CAM_PDU_Descriptions */

namespace CAM_PDU_Descriptions {

/// <summary>
/// Integer constrained to 0 through 127. The constant unavailable equals the upper bound, so it is
/// an ordinary in-range value and is encoded like any count.
/// </summary>
public class NumberOfOccupants : Asn1Integer {
public const int oneOccupant = 1;
public const int unavailable = 127;

static NumberOfOccupants() {
	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
}

public NumberOfOccupants()
{
}

public NumberOfOccupants(long value_) : base(value_)
{
}

public override void Decode (Asn1PerDecodeBuffer buffer)
{
   // Uses the same bounds as Encode.
   base.Decode (buffer, 0, 127);
} /* Decode() */

public override void Encode (Asn1PerEncodeBuffer buffer)
{
 	base.Encode (buffer, 0, 127);
} /* Encode() */

} /* end of class NumberOfOccupants */

} /* end of package CAM_PDU_Descriptions */

namespace CAM_PDU_Descriptions {

/// <summary>
/// Integer constrained to 0 through 65535. ActionID uses it as its second field.
/// </summary>
public class SequenceNumber : Asn1Integer {
static SequenceNumber() {
	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
}

public SequenceNumber()
{
}

public SequenceNumber(long value_) : base(value_)
{
}

public override void Decode (Asn1PerDecodeBuffer buffer)
{
   // Decode and Encode share the bounds 0 and 65535.
   base.Decode (buffer, 0, 65535);
} /* Decode() */

public override void Encode (Asn1PerEncodeBuffer buffer)
{
 	base.Encode (buffer, 0, 65535);
} /* Encode() */

} /* end of class SequenceNumber */

} /* end of package CAM_PDU_Descriptions */

namespace CAM_PDU_Descriptions {

/// <summary>
/// Record with five required fields followed by three optional strings. It has no extension marker,
/// so the encoding starts directly with one presence bit per optional field.
/// </summary>
public class DangerousGoodsExtended : Asn1Type	{
public DangerousGoodsBasic dangerousGoodsType;
public Asn1Integer unNumber;
public Asn1Boolean elevatedTemperature;
public Asn1Boolean tunnelsRestricted;
public Asn1Boolean limitedQuantity;
public Asn1IA5String emergencyActionCode;
public Asn1IA5String phoneNumber;
public Asn1UTF8String companyName;

static DangerousGoodsExtended() {
	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
}
	
/// <summary>
/// Leaves every field null through Init. The caller must set the five required fields before
/// Encode, or it throws.
/// </summary>
public DangerousGoodsExtended ()
{
	Init ();
}

public DangerousGoodsExtended (DangerousGoodsBasic dangerousGoodsType_, Asn1Integer unNumber_, Asn1Boolean elevatedTemperature_, Asn1Boolean tunnelsRestricted_, Asn1Boolean limitedQuantity_, Asn1IA5String emergencyActionCode_, Asn1IA5String phoneNumber_, Asn1UTF8String companyName_)
{
	dangerousGoodsType = dangerousGoodsType_;
	unNumber = unNumber_;
	elevatedTemperature = elevatedTemperature_;
	tunnelsRestricted = tunnelsRestricted_;
	limitedQuantity = limitedQuantity_;
	emergencyActionCode = emergencyActionCode_;
	phoneNumber = phoneNumber_;
	companyName = companyName_;
}

/// <summary>
/// Leaves the three optional strings null, so Encode marks them absent and writes only the required
/// fields.
/// </summary>
public DangerousGoodsExtended (DangerousGoodsBasic dangerousGoodsType_, Asn1Integer unNumber_, Asn1Boolean elevatedTemperature_, Asn1Boolean tunnelsRestricted_, Asn1Boolean limitedQuantity_)
{
	dangerousGoodsType = dangerousGoodsType_;
	unNumber = unNumber_;
	elevatedTemperature = elevatedTemperature_;
	tunnelsRestricted = tunnelsRestricted_;
	limitedQuantity = limitedQuantity_;
}

/// <summary>
/// Wraps plain values in the runtime types. The three string arguments always become present
/// optional fields, because each one is wrapped in an object, even if the string itself is empty.
/// </summary>
public DangerousGoodsExtended (DangerousGoodsBasic dangerousGoodsType_, long unNumber_, bool elevatedTemperature_, bool tunnelsRestricted_, bool limitedQuantity_, string emergencyActionCode_, string phoneNumber_, string companyName_)
{
	dangerousGoodsType = dangerousGoodsType_;
	unNumber = new Asn1Integer(unNumber_);
	elevatedTemperature = new Asn1Boolean(elevatedTemperature_);
	tunnelsRestricted = new Asn1Boolean(tunnelsRestricted_);
	limitedQuantity = new Asn1Boolean(limitedQuantity_);
	emergencyActionCode = new Asn1IA5String(emergencyActionCode_);
	phoneNumber = new Asn1IA5String(phoneNumber_);
	companyName = new Asn1UTF8String(companyName_);
}

public DangerousGoodsExtended (DangerousGoodsBasic dangerousGoodsType_, long unNumber_, bool elevatedTemperature_, bool tunnelsRestricted_, bool limitedQuantity_)
{
	dangerousGoodsType = dangerousGoodsType_;
	unNumber = new Asn1Integer(unNumber_);
	elevatedTemperature = new Asn1Boolean(elevatedTemperature_);
	tunnelsRestricted = new Asn1Boolean(tunnelsRestricted_);
	limitedQuantity = new Asn1Boolean(limitedQuantity_);
}

/// <summary>
/// Resets all eight fields to null. Decode calls it first, so nothing from an earlier decode
/// survives into the new value.
/// </summary>
public void Init ()
{
	dangerousGoodsType = null;
	unNumber = null;
	elevatedTemperature = null;
	tunnelsRestricted = null;
	limitedQuantity = null;
	emergencyActionCode = null;
	phoneNumber = null;
	companyName = null;
}

/// <summary>
/// Mirrors Encode step for step. It reads the three presence bits, then the required fields in
/// their fixed order, then each optional string only if its bit was set.
/// </summary>
public override void Decode (Asn1PerDecodeBuffer buffer)
{
	bool emergencyActionCode_present;
	bool phoneNumber_present;
	bool companyName_present;
	int decval;

	Init ();
	// The order of these three bits must match the order Encode writes them. Swapping two would
	// attach each string to the wrong field.
	emergencyActionCode_present = buffer.DecodeBit("emergencyActionCodePresent");
	phoneNumber_present = buffer.DecodeBit("phoneNumberPresent");
	companyName_present = buffer.DecodeBit("companyNamePresent");

	// Reads the bare ordinal and then takes the shared DangerousGoodsBasic instance for it, so an
	// unknown ordinal throws here.
	decval = DangerousGoodsBasic.DecodeEnumValue (buffer);
	dangerousGoodsType = DangerousGoodsBasic.ValueOf (decval);

	unNumber = new Asn1Integer();
	// unNumber is constrained to 0 through 9999, the same bounds Encode uses.
	unNumber.Decode (buffer, 0, 9999);

	elevatedTemperature = new Asn1Boolean();
	elevatedTemperature.Decode (buffer);

	tunnelsRestricted = new Asn1Boolean();
	tunnelsRestricted.Decode (buffer);

	limitedQuantity = new Asn1Boolean();
	limitedQuantity.Decode (buffer);

	// Each optional string is decoded only when its presence bit was set, with a size of 1 to 24.
	// The null passed here is also passed in Encode.
	if (emergencyActionCode_present) {
		emergencyActionCode = new Asn1IA5String();
		emergencyActionCode.Decode (buffer, null, 1, 24);
	}
	else emergencyActionCode = null;

	if (phoneNumber_present) {
		phoneNumber = new Asn1IA5String();
		phoneNumber.Decode (buffer, null, 1, 24);
	}
	else phoneNumber = null;

	if (companyName_present) {
		companyName = new Asn1UTF8String();
		companyName.Decode (buffer, 1, 24);
	}
	else companyName = null;
} /* Decode() */
  
/// <summary>
/// Writes the three presence bits first, computed from whether each optional field is non-null. The
/// required fields follow, and then only the optional fields whose bit was set.
/// </summary>
public override void Encode (Asn1PerEncodeBuffer buffer)
{
	buffer.EncodeBit(emergencyActionCode != null, null);
	buffer.EncodeBit(phoneNumber != null, null);
	buffer.EncodeBit(companyName != null, null);

	// Each required field is bracketed by start and end events carrying its name. Index -1 is used
	// because the field is not a list element. A null required field throws
	// Asn1MissingRequiredException, possibly after earlier bits have already been written.
	if (dangerousGoodsType != null) {
		buffer.Context.EventDispatcher.StartElement ("dangerousGoodsType", -1);
		dangerousGoodsType.Encode(buffer);
		buffer.Context.EventDispatcher.EndElement ("dangerousGoodsType", -1);
	}
	else throw new Asn1MissingRequiredException("dangerousGoodsType");

	if (unNumber != null) {
		buffer.Context.EventDispatcher.StartElement ("unNumber", -1);
		// The unNumber bounds 0 and 9999 must match Decode.
		unNumber.Encode(buffer, 0, 9999);
		buffer.Context.EventDispatcher.EndElement ("unNumber", -1);
	}
	else throw new Asn1MissingRequiredException("unNumber");

	if (elevatedTemperature != null) {
		buffer.Context.EventDispatcher.StartElement ("elevatedTemperature", -1);
		elevatedTemperature.Encode(buffer);
		buffer.Context.EventDispatcher.EndElement ("elevatedTemperature", -1);
	}
	else throw new Asn1MissingRequiredException("elevatedTemperature");

	if (tunnelsRestricted != null) {
		buffer.Context.EventDispatcher.StartElement ("tunnelsRestricted", -1);
		tunnelsRestricted.Encode(buffer);
		buffer.Context.EventDispatcher.EndElement ("tunnelsRestricted", -1);
	}
	else throw new Asn1MissingRequiredException("tunnelsRestricted");

	if (limitedQuantity != null) {
		buffer.Context.EventDispatcher.StartElement ("limitedQuantity", -1);
		limitedQuantity.Encode(buffer);
		buffer.Context.EventDispatcher.EndElement ("limitedQuantity", -1);
	}
	else throw new Asn1MissingRequiredException("limitedQuantity");

	// Optional fields throw nothing when null. Their absence was already signalled by the presence
	// bit written at the start.
	if (emergencyActionCode != null) {
		buffer.Context.EventDispatcher.StartElement ("emergencyActionCode", -1);
		emergencyActionCode.Encode(buffer, null, 1, 24);
		buffer.Context.EventDispatcher.EndElement ("emergencyActionCode", -1);
	}

	if (phoneNumber != null) {
		buffer.Context.EventDispatcher.StartElement ("phoneNumber", -1);
		phoneNumber.Encode(buffer, null, 1, 24);
		buffer.Context.EventDispatcher.EndElement ("phoneNumber", -1);
	}

	if (companyName != null) {
		buffer.Context.EventDispatcher.StartElement ("companyName", -1);
		companyName.Encode(buffer, 1, 24);
		buffer.Context.EventDispatcher.EndElement ("companyName", -1);
	}

} /* Encode() */

} /* end of class DangerousGoodsExtended */
} /* end of package */

namespace CAM_PDU_Descriptions {

/// <summary>
/// Extensible record with two optional fields. Any extension additions found while decoding are
/// kept in extElem1, so Encode can write them back out.
/// </summary>
public class VehicleIdentification : Asn1Type {
public WMInumber wMInumber;
public VDS vDS;
public Asn1OpenExt extElem1;

static VehicleIdentification() {
	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
}
	
public VehicleIdentification ()
{
	Init ();
}

public VehicleIdentification (WMInumber wMInumber_, VDS vDS_)
{
	wMInumber = wMInumber_;
	vDS = vDS_;
}
	
/// <summary>
/// Wraps the two strings in their field types. Both fields are then present when encoded.
/// </summary>
public VehicleIdentification (string wMInumber_, string vDS_)
{
	wMInumber = new WMInumber(wMInumber_);
	vDS = new VDS(vDS_);
}
	
public void Init ()
{
	wMInumber = null;
	vDS = null;
	extElem1 = null;
}

/// <summary>
/// Reads the extension bit, then one presence bit per optional field, then the present fields in
/// order. Only if the extension bit was set does it read the additions.
/// </summary>
public override void Decode (Asn1PerDecodeBuffer buffer)
{
    bool extBit;
	bool[] extbits = null;
	bool[] optionals = new bool[2];

	Init ();
	 
	extBit = buffer.DecodeBit ("extbit");
    optionals[0] = buffer.DecodeBit ("wMInumberPresent");
    optionals[1] = buffer.DecodeBit ("vDSPresent");

	 if (optionals[0]) {
   		wMInumber = new WMInumber();
   		wMInumber.Decode (buffer);
	 }
	 else wMInumber = null;

	 if (optionals[1]) {
   		vDS = new VDS();
   		vDS.Decode (buffer);
	 }
	 else vDS = null;

	if (extBit) {
		// The count of additions is stored minus one, so a raw 0 means one addition. For example,
		// raw 2 gives extLen 3.
		int extLen = buffer.DecodeSmallNonNegWholeNumber() + 1;
		int extIndex = 0;
		long save = buffer.BitOffset + extLen;
		extbits = new bool[extLen];
		// Reads one bit per addition, recording which of the extLen additions are actually
		// present.
		for (extIndex = 0; extIndex < extLen; extIndex++) 
			extbits[extIndex] = buffer.DecodeBit ("unknown");
		extIndex = 0;
		if (extIndex < extLen) {
			Asn1OpenType openType = null;
			extElem1 = new Asn1OpenExt();
			int ix = 0;
			// Present additions are decoded as open types into extElem1 at position ix. Absent
			// ones store a null, so positions in extElem1 stay aligned with the bits just read.
			for (; extIndex < extLen; extIndex++) {
				if (extbits[extIndex])
					openType = extElem1.DecodeOpenType(buffer, true, ix++);
				else	
					extElem1.SetOpenType ((Asn1OpenType) null, ix++);
			}
		}
	} /* end extension processing */
	
} /* Decode() */

/// <summary>
/// Sets the extension bit only when extElem1 holds at least one entry. Both optional fields are
/// written only when non-null, and neither is required.
/// </summary>
public override void Encode (Asn1PerEncodeBuffer buffer)
{
	bool hasOpenType;
	
	hasOpenType = (extElem1 != null && extElem1.mValue.Count != 0);
	buffer.EncodeBit(hasOpenType, "extbit");
	buffer.EncodeBit(wMInumber != null, null);
	buffer.EncodeBit(vDS != null, null);

	if (wMInumber != null){
		buffer.Context.EventDispatcher.StartElement ("wMInumber", -1);
		wMInumber.Encode(buffer);
		buffer.Context.EventDispatcher.EndElement ("wMInumber", -1);
	}

	if (vDS != null){
		buffer.Context.EventDispatcher.StartElement ("vDS", -1);
		vDS.Encode(buffer);
		buffer.Context.EventDispatcher.EndElement ("vDS", -1);
	}

	if (hasOpenType) {
		int extLen = 0;
		if (extElem1 != null) extLen += extElem1.mValue.Count;
		// Writes the count minus one, the inverse of the +1 in Decode. With three stored additions
		// it writes 2.
		buffer.EncodeSmallNonNegWholeNumber(extLen - 1);
		// Writes the per-addition presence bits first and then the addition values, the same order
		// Decode reads them.
		if (extElem1 !=  null && extElem1.mValue.Count > 0) extElem1.EncodeExtBits(buffer);
		if (extElem1 !=  null && extElem1.mValue.Count > 0) extElem1.Encode(buffer);
	} /* end extension processing */
} /* Encode() */

} /* end of class VehicleIdentification */
} /* end of package */

namespace CAM_PDU_Descriptions {

/// <summary>
/// Record with two required fields and no optional or extension bits. It encodes as the station ID
/// followed directly by the sequence number.
/// </summary>
public class ActionID : Asn1Type
{    public StationID originatingStationID;
	public SequenceNumber sequenceNumber;

	 static ActionID() {
	 	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
	 }

	 public ActionID ()
	 {
		 Init ();
	 }

	 public ActionID (StationID originatingStationID_, SequenceNumber sequenceNumber_)
	 {
		 originatingStationID = originatingStationID_;
		 sequenceNumber = sequenceNumber_;
	 }

	 /// <summary>
	 /// Wraps raw numbers in StationID and SequenceNumber, whose own Encode applies their range
	 /// constraints.
	 /// </summary>
	 public ActionID (long originatingStationID_, long sequenceNumber_)
	 {
		 originatingStationID = new StationID(originatingStationID_);
		 sequenceNumber = new SequenceNumber(sequenceNumber_);
	 }

	 public void Init ()
	 {
		 this.originatingStationID = null;
		 this.sequenceNumber = null;
	 }

	 /// <summary>
	 /// Decode reads the two fields in the same order Encode writes them. There are no presence
	 /// bits to read.
	 /// </summary>
	 public override void Decode (Asn1PerDecodeBuffer buffer)
	 {
		 Init ();

		 originatingStationID = new StationID();
		 originatingStationID.Decode (buffer);

		 sequenceNumber = new SequenceNumber();
		 sequenceNumber.Decode (buffer);

	 } /* Decode() */

	 /// <summary>
	 /// Either field being null throws Asn1MissingRequiredException. A null sequenceNumber is only
	 /// detected after the station ID has already been written.
	 /// </summary>
	 public override void Encode (Asn1PerEncodeBuffer buffer)
	 {
		if (originatingStationID != null) {
			buffer.Context.EventDispatcher.StartElement ("originatingStationID", -1);
			originatingStationID.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement ("originatingStationID", -1);
		}
		else throw new Asn1MissingRequiredException("originatingStationID");

		if (sequenceNumber != null) {
			buffer.Context.EventDispatcher.StartElement ("sequenceNumber", -1);
			sequenceNumber.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement ("sequenceNumber", -1);
		}
		else throw new Asn1MissingRequiredException("sequenceNumber");
	 } /* Encode() */

} /* end of class ActionID */

} /* end of package */

namespace CAM_PDU_Descriptions {

/// <summary>
/// Sequence of 1 to 40 ReferencePosition entries, encoded as a length followed by each entry in
/// order.
/// </summary>
public class ItineraryPath : Asn1Type
{    public ReferencePosition[] elements;

	 static ItineraryPath() {
	 	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
	 }

	 public ItineraryPath ()
	 {
		 elements = null;
	 }

	 /// <summary>
	 /// Creates an array of numRecords null slots. Every slot must be filled before Encode, because
	 /// each element's Encode is called directly.
	 /// </summary>
	 public ItineraryPath (int numRecords)
	 {
		 elements = new ReferencePosition[numRecords];
	 }

	 public ItineraryPath (ReferencePosition[] elements_)
	 {
		 elements = elements_;
	 }

	 /// <summary>
	 /// Requires elements to be set, since the default constructor leaves it null.
	 /// </summary>
	 public int getLength (){   return elements.Length;}

	 public override void Decode (Asn1PerDecodeBuffer buffer)
	 {
		 // Reads the element count under the 1 to 40 constraint, then allocates exactly that many
		 // entries and decodes each one in order.
		 int _xc; _xc = (int) buffer.DecodeLength (1, 40);
		 elements = new ReferencePosition[_xc];
		 for (int _i0 = 0; _i0 < elements.Length; _i0++) {
			 {
				 elements[_i0] = new ReferencePosition();
				 elements[_i0].Decode (buffer);
			 }
		 }
	 } /* Decode() */

	 public override void Encode (Asn1PerEncodeBuffer buffer)
	 {
		// Writes the array length under the same 1 to 40 bounds Decode uses, then each element
		// bracketed by events carrying its index.
		buffer.EncodeLength(elements.Length, 1, 40);
		for (int _i0 = 0; _i0 < elements.Length; _i0++) {
			buffer.Context.EventDispatcher.StartElement ("element", _i0);
			elements[_i0].Encode(buffer);
			buffer.Context.EventDispatcher.EndElement ("element", _i0);
		}
	 } /* Encode() */

} /* end of class ItineraryPath */

} /* end of package */
