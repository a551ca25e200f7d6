/*
 * Declares PER-coded value types: a two-field cause record, a fixed two-bit flag string, an
 * extensible four-value enumeration, and integer types bounded to one octet with named codes. The
 * static constructor of each type passes the same _ITS_ContainerValues._rtkey to _SetKey2 before
 * any instance is used. Each Decode reads fields in exactly the order its Encode writes them, so
 * changing one side without the other breaks round-trips. CauseCode hands its work to its two
 * component types in a fixed order, and the integer types differ only in their named constants and
 * bounds.
 */
using System;
using Com.Garlabex.Asn1.Runtime;
namespace CAM_PDU_Descriptions
{
	/// <summary>
	/// Sequence of two required components with no optional fields and no extension marker, so both
	/// components are always present on the wire, causeCode first and subCauseCode second.
	/// </summary>
	public class CauseCode : Com.Garlabex.Asn1.Runtime.Asn1Type
	{
		/// <summary>
		/// Public and null after Init or the parameterless constructor; Encode throws
		/// Asn1MissingRequiredException while it is null.
		/// </summary>
		public CauseCodeType causeCode;
		/// <summary>
		/// Same rule as causeCode: must be set before Encode or Asn1MissingRequiredException is
		/// thrown.
		/// </summary>
		public SubCauseCodeType subCauseCode;
		
		/// <summary>
		/// Runs once per type before first use; every type in this namespace makes the same call
		/// with the same key.
		/// </summary>
		static CauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// Leaves both components null, so the caller must assign both before calling Encode.
		/// </summary>
		public CauseCode()
		{
			Init();
		}
		
		/// <summary>
		/// Stores the given references without copying, so later changes to those objects show up
		/// in this record.
		/// </summary>
		public CauseCode(CauseCodeType causeCode_, SubCauseCodeType subCauseCode_)
		{
			this.causeCode = causeCode_;
			this.subCauseCode = subCauseCode_;
		}
		
		/// <summary>
		/// Wraps raw numbers in new component objects; no range check happens here, so out-of-range
		/// numbers only surface when the component types encode.
		/// </summary>
		public CauseCode(long causeCode_, long subCauseCode_)
		{
			this.causeCode = new CauseCodeType(causeCode_);
			this.subCauseCode = new SubCauseCodeType(subCauseCode_);
		}
		
		public void  Init()
		{
			causeCode = null;
			subCauseCode = null;
		}
		
		/// <summary>
		/// Init runs first so that, if decoding throws partway, the component not yet read is null
		/// rather than a value left from an earlier decode. The causeCode-then-subCauseCode order
		/// must match Encode.
		/// </summary>
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			Init();
			causeCode = new CauseCodeType();
			causeCode.Decode(buffer);
			subCauseCode = new SubCauseCodeType();
			subCauseCode.Decode(buffer);
		}
		
		/// <summary>
		/// Checks each component just before writing it. If causeCode is present but subCauseCode
		/// is null, causeCode's bits are already in the buffer when the exception is thrown, so the
		/// buffer should then be discarded.
		/// </summary>
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			if (causeCode != null)
			{
				// StartElement and EndElement bracket each component for the buffer context's
				// event dispatcher; the name passed must match the component being written, and -1
				// is passed unchanged.
				buffer.Context.EventDispatcher.StartElement("causeCode", - 1);
				causeCode.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("causeCode", - 1);
			}
			else
			{
				throw new Asn1MissingRequiredException("causeCode");
			}
			if (subCauseCode != null)
			{
				buffer.Context.EventDispatcher.StartElement("subCauseCode", - 1);
				subCauseCode.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("subCauseCode", - 1);
			}
			else
			{
				throw new Asn1MissingRequiredException("subCauseCode");
			}
		}
	}
	/// <summary>
	/// Bit string with a size fixed at exactly two bits; each named constant is a bit index rather
	/// than a value.
	/// </summary>
	public class EmergencyPriority : Asn1BitString
	{
		/// <summary>
		/// Index of the first flag bit; the second constant names index 1, so setting both bits
		/// gives the string 11.
		/// </summary>
		public static readonly int requestForRightOfWay;
		public static readonly int requestForFreeCrossingAtATrafficLight;
		
		static EmergencyPriority()
		{
			requestForRightOfWay = 0;
			requestForFreeCrossingAtATrafficLight = 1;
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public EmergencyPriority() : base()
		{
			// One byte is enough storage for the two encoded bits.
			mValue = new byte[1];
			this[2] = false;
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public EmergencyPriority(int numbits_, System.Byte[] data) : base(numbits_, data)
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public EmergencyPriority(bool[] bitValues) : base(bitValues)
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public EmergencyPriority(System.String value_) : base(value_)
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public EmergencyPriority(System.Collections.BitArray bitArray) : base(bitArray)
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// Lower and upper size bounds are both 2, so PER treats the size as fixed: no length
		/// determinant is read, only the two bits.
		/// </summary>
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 2L, 2L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			// Same fixed size as Decode, so exactly two bits are written with no length prefix.
			base.Encode(buffer, 2L, 2L);
		}
	}
	/// <summary>
	/// Extensible enumerated type with four root values, 0 to 3, plus a shared placeholder instance
	/// holding -999 for values outside the root set.
	/// </summary>
	public class TrafficRule : Com.Garlabex.Asn1.Runtime.Asn1Enumerated
	{
		/// <summary>
		/// The four named instances are created on first request and then reused; __undefined is
		/// built eagerly because Decode and ValueOf read it directly.
		/// </summary>
		private static TrafficRule _noPassing = null;
		private static TrafficRule _noPassingForTrucks = null;
		private static TrafficRule _passToRight = null;
		private static TrafficRule _passToLeft = null;
		/// <summary>
		/// -999 lies outside the root range and is negative, so Encode rejects this instance with
		/// Asn1InvalidEnumException.
		/// </summary>
		private static TrafficRule __undefined = new TrafficRule(-999);
		
		static TrafficRule()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		protected TrafficRule(int value_) : base(value_)
		{
		}
		
		/// <summary>
		/// Creates the instance on first call and returns that same object afterwards, so values
		/// obtained through this method or ValueOf(0) can be compared by reference.
		/// </summary>
		public static TrafficRule noPassing()
		{
			if (_noPassing == null)
			{
				_noPassing = new TrafficRule(0);
			}
			return _noPassing;
		}
		
		public static TrafficRule noPassingForTrucks()
		{
			if (_noPassingForTrucks == null)
			{
				_noPassingForTrucks = new TrafficRule(1);
			}
			return _noPassingForTrucks;
		}
		
		public static TrafficRule passToRight()
		{
			if (_passToRight == null)
			{
				_passToRight = new TrafficRule(2);
			}
			return _passToRight;
		}
		
		public static TrafficRule passToLeft()
		{
			if (_passToLeft == null)
			{
				_passToLeft = new TrafficRule(3);
			}
			return _passToLeft;
		}
		
		protected static TrafficRule __undefined_()
		{
			return __undefined;
		}
		
		/// <summary>
		/// Maps a raw number to its shared instance. For example, ValueOf(2) returns the
		/// passToRight instance, while ValueOf(7) or ValueOf(-1) returns the single undefined
		/// instance holding -999.
		/// </summary>
		public static TrafficRule ValueOf(int _value)
		{
			switch (_value)
			{
				
				case 0: 
					return noPassing();
				
				case 1: 
					return noPassingForTrucks();
				
				case 2: 
					return passToRight();
				
				case 3: 
					return passToLeft();
				
				default: 
					return __undefined_();
				
			}
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			int val_;
			
			// The leading bit says whether the value is in the root set. When it is set, an extension
			// index follows as a normally small non-negative whole number and the undefined value is
			// stored, so unknown extension values survive decoding.
			bool extbit = buffer.DecodeBit("extbit");
			
			if (extbit == true)
			{
				// The extension index is read only to move the buffer past it; its value is
				// dropped and the instance records -999, so a value decoded this way cannot be
				// encoded again.
				val_ = buffer.DecodeSmallNonNegWholeNumber();
				mValue = __undefined.mValue;
			}
			else
			{
				// With four root values, PER encodes the index in 2 bits; for example, bits 11
				// decode to 3, which is passToLeft.
				val_ = (int) buffer.DecodeConsWholeNumber(4);
				switch (val_)
				{
					
					case 0: 
						mValue = 0;
						break;
					
					case 1: 
						mValue = 1;
						break;
					
					case 2: 
						mValue = 2;
						break;
					
					case 3: 
						mValue = 3;
						break;
					
					default: 
						// A root index outside 0 to 3 has no named value, so decoding stops here
						// with an exception.
						throw new Asn1InvalidEnumException(val_);
					
				}
			}
		}
		
		/// <summary>
		/// Static form of Decode that returns the plain number without building an instance. It
		/// reads the same bits in the same order, yields -999 for an extension value, and labels
		/// the bit "extbit_1" for the buffer.
		/// </summary>
		public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
		{
			int val_;
			int value_;
			
			bool extbit = buffer.DecodeBit("extbit_1");
			
			if (extbit == true)
			{
				val_ = buffer.DecodeSmallNonNegWholeNumber();
				value_ = __undefined.mValue;
			}
			else
			{
				val_ = (int) buffer.DecodeConsWholeNumber(4);
				switch (val_)
				{
					
					case 0: 
						value_ = 0;
						break;
					
					case 1: 
						value_ = 1;
						break;
					
					case 2: 
						value_ = 2;
						break;
					
					case 3: 
						value_ = 3;
						break;
					
					default: 
						throw new Asn1InvalidEnumException(val_);
					
				}
			}
			return value_;
		}
		
		/// <summary>
		/// Writes the extension bit, then either the 2-bit root index or an extension index. For
		/// example, mValue 2 gives bit 0 then bits 10, and mValue 5 gives bit 1 then 5 as a small
		/// non-negative number.
		/// </summary>
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			int value_;
			
			bool extbit = false;
			switch (mValue)
			{
				
				case 0: 
					value_ = 0;
					break;
				
				case 1: 
					value_ = 1;
					break;
				
				case 2: 
					value_ = 2;
					break;
				
				case 3: 
					value_ = 3;
					break;
				
				default: 
					// Negative values, including the undefined -999, cannot be written in either
					// form and are rejected.
					if (mValue < 0)
						throw new Asn1InvalidEnumException(mValue);
					// Any value above 3 is written as the extension index itself, with no offset,
					// which is why the extension bit is set.
					value_ = mValue;
					extbit = true;
					break;
				
			}
			buffer.EncodeBit(extbit, "extbit");
			if (extbit == true)
			{
				buffer.EncodeSmallNonNegWholeNumber(value_);
			}
			else
			{
				buffer.EncodeConsWholeNumber(value_, 4);
			}
		}
	}
	/// <summary>
	/// Integer constrained to 1 through 255. PER encodes it as the offset from the lower bound in 8
	/// bits, so 50 goes on the wire as 49 and 255 as 254.
	/// </summary>
	public class SpeedLimit : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		/// <summary>
		/// The named value 1 is the lowest value the bounds allow.
		/// </summary>
		public const int oneKmPerHour = 1;
		
		static SpeedLimit()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public SpeedLimit() : base()
		{
		}
		public SpeedLimit(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			// The bounds here must match Encode's, or the offset from 1 would be read back wrong.
			base.Decode(buffer, 1L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 1L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 8, but the bounds accept 0 to 255, so unnamed codes such as 9 or 200
	/// still encode and decode. 256 possible values take exactly 8 bits, with no offset because the
	/// lower bound is 0.
	/// </summary>
	public class TrafficConditionSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int increasedVolumeOfTraffic = 1;
		public const int trafficJamSlowlyIncreasing = 2;
		public const int trafficJamIncreasing = 3;
		public const int trafficJamStronglyIncreasing = 4;
		public const int trafficStationary = 5;
		public const int trafficJamSlightlyDecreasing = 6;
		public const int trafficJamDecreasing = 7;
		public const int trafficJamStronglyDecreasing = 8;
		
		static TrafficConditionSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public TrafficConditionSubCauseCode() : base()
		{
		}
		public TrafficConditionSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			// All sub-cause types below use the same 0 to 255 bounds, so every one of them takes a
			// single 8-bit field.
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 8; as with every sub-cause type here, 0 is named unavailable.
	/// </summary>
	public class AccidentSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int multiVehicleAccident = 1;
		public const int heavyAccident = 2;
		public const int accidentInvolvingLorry = 3;
		public const int accidentInvolvingBus = 4;
		public const int accidentInvolvingHazardousMaterials = 5;
		public const int accidentOnOppositeLane = 6;
		public const int unsecuredAccident = 7;
		public const int assistanceRequested = 8;
		
		static AccidentSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public AccidentSubCauseCode() : base()
		{
		}
		public AccidentSubCauseCode(long value_) : base(value_)
		{
		}
		
		/// <summary>
		/// A value of 3 is written as the 8 bits 00000011, since the lower bound 0 adds no offset.
		/// </summary>
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Only 0 to 3 are named; the remaining 252 values in range have no constant but are still
	/// accepted by the bounds.
	/// </summary>
	public class HumanPresenceOnTheRoadSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int childrenOnRoadway = 1;
		public const int cyclistOnRoadway = 2;
		public const int motorcyclistOnRoadway = 3;
		
		static HumanPresenceOnTheRoadSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public HumanPresenceOnTheRoadSubCauseCode() : base()
		{
		}
		public HumanPresenceOnTheRoadSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 2, the smallest named set in this group alongside the human-problem and
	/// emergency-vehicle types.
	/// </summary>
	public class WrongWayDrivingSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int wrongLane = 1;
		public const int wrongDirection = 2;
		
		static WrongWayDrivingSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public WrongWayDrivingSubCauseCode() : base()
		{
		}
		public WrongWayDrivingSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 6 within the shared 0 to 255 range.
	/// </summary>
	public class AdverseWeatherCondition_ExtremeWeatherConditionSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int strongWinds = 1;
		public const int damagingHail = 2;
		public const int hurricane = 3;
		public const int thunderstorm = 4;
		public const int tornado = 5;
		public const int blizzard = 6;
		
		static AdverseWeatherCondition_ExtremeWeatherConditionSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public AdverseWeatherCondition_ExtremeWeatherConditionSubCauseCode() : base()
		{
		}
		public AdverseWeatherCondition_ExtremeWeatherConditionSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 10, the largest named set among these sub-cause types.
	/// </summary>
	public class AdverseWeatherCondition_AdhesionSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int heavyFrostOnRoad = 1;
		public const int fuelOnRoad = 2;
		public const int mudOnRoad = 3;
		public const int snowOnRoad = 4;
		public const int iceOnRoad = 5;
		public const int blackIceOnRoad = 6;
		public const int oilOnRoad = 7;
		public const int looseChippings = 8;
		public const int instantBlackIce = 9;
		public const int roadsSalted = 10;
		
		static AdverseWeatherCondition_AdhesionSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public AdverseWeatherCondition_AdhesionSubCauseCode() : base()
		{
		}
		public AdverseWeatherCondition_AdhesionSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 8. Constant names such as heavyRain also appear in the precipitation
	/// type with a different number (4 here, 1 there), so the containing type decides the meaning.
	/// </summary>
	public class AdverseWeatherCondition_VisibilitySubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int fog = 1;
		public const int smoke = 2;
		public const int heavySnowfall = 3;
		public const int heavyRain = 4;
		public const int heavyHail = 5;
		public const int lowSunGlare = 6;
		public const int sandstorms = 7;
		public const int swarmsOfInsects = 8;
		
		static AdverseWeatherCondition_VisibilitySubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public AdverseWeatherCondition_VisibilitySubCauseCode() : base()
		{
		}
		public AdverseWeatherCondition_VisibilitySubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 3; heavyRain is 1 here and heavySnowfall is 2, the reverse order of the
	/// visibility type's 4 and 3.
	/// </summary>
	public class AdverseWeatherCondition_PrecipitationSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int heavyRain = 1;
		public const int heavySnowfall = 2;
		public const int softHail = 3;
		
		static AdverseWeatherCondition_PrecipitationSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public AdverseWeatherCondition_PrecipitationSubCauseCode() : base()
		{
		}
		public AdverseWeatherCondition_PrecipitationSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 8 within the shared 0 to 255 range.
	/// </summary>
	public class SlowVehicleSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int maintenanceVehicle = 1;
		public const int vehiclesSlowingToLookAtAccident = 2;
		public const int abnormalLoad = 3;
		public const int abnormalWideLoad = 4;
		public const int convoy = 5;
		public const int snowplough = 6;
		public const int deicing = 7;
		public const int saltingVehicles = 8;
		
		static SlowVehicleSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public SlowVehicleSubCauseCode() : base()
		{
		}
		public SlowVehicleSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 5; the constant humanProblem (1) shares its name stem with the separate
	/// HumanProblemSubCauseCode type below.
	/// </summary>
	public class StationaryVehicleSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int humanProblem = 1;
		public const int vehicleBreakdown = 2;
		public const int postCrash = 3;
		public const int publicTransportStop = 4;
		public const int carryingDangerousGoods = 5;
		
		static StationaryVehicleSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public StationaryVehicleSubCauseCode() : base()
		{
		}
		public StationaryVehicleSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 2 within the shared range.
	/// </summary>
	public class HumanProblemSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int glycemiaProblem = 1;
		public const int heartProblem = 2;
		
		static HumanProblemSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public HumanProblemSubCauseCode() : base()
		{
		}
		public HumanProblemSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 2 within the shared range.
	/// </summary>
	public class EmergencyVehicleApproachingSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int emergencyVehicleApproaching = 1;
		public const int prioritizedVehicleApproaching = 2;
		
		static EmergencyVehicleApproachingSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public EmergencyVehicleApproachingSubCauseCode() : base()
		{
		}
		public EmergencyVehicleApproachingSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 5 within the shared range.
	/// </summary>
	public class HazardousLocation_DangerousCurveSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int dangerousLeftTurnCurve = 1;
		public const int dangerousRightTurnCurve = 2;
		public const int multipleCurvesStartingWithUnknownTurningDirection = 3;
		public const int multipleCurvesStartingWithLeftTurn = 4;
		public const int multipleCurvesStartingWithRightTurn = 5;
		
		static HazardousLocation_DangerousCurveSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public HazardousLocation_DangerousCurveSubCauseCode() : base()
		{
		}
		public HazardousLocation_DangerousCurveSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 9 within the shared range.
	/// </summary>
	public class HazardousLocation_SurfaceConditionSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int rockfalls = 1;
		public const int earthquakeDamage = 2;
		public const int sewerCollapse = 3;
		public const int subsidence = 4;
		public const int snowDrifts = 5;
		public const int stormDamage = 6;
		public const int burstPipe = 7;
		public const int volcanoEruption = 8;
		public const int fallingIce = 9;
		
		static HazardousLocation_SurfaceConditionSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public HazardousLocation_SurfaceConditionSubCauseCode() : base()
		{
		}
		public HazardousLocation_SurfaceConditionSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 7 within the shared range.
	/// </summary>
	public class HazardousLocation_ObstacleOnTheRoadSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int shedLoad = 1;
		public const int partsOfVehicles = 2;
		public const int partsOfTyres = 3;
		public const int bigObjects = 4;
		public const int fallenTrees = 5;
		public const int hubCaps = 6;
		public const int waitingVehicles = 7;
		
		static HazardousLocation_ObstacleOnTheRoadSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public HazardousLocation_ObstacleOnTheRoadSubCauseCode() : base()
		{
		}
		public HazardousLocation_ObstacleOnTheRoadSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 4 within the shared range.
	/// </summary>
	public class HazardousLocation_AnimalOnTheRoadSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int wildAnimals = 1;
		public const int herdOfAnimals = 2;
		public const int smallAnimals = 3;
		public const int largeAnimals = 4;
		
		static HazardousLocation_AnimalOnTheRoadSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public HazardousLocation_AnimalOnTheRoadSubCauseCode() : base()
		{
		}
		public HazardousLocation_AnimalOnTheRoadSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 4 within the shared range.
	/// </summary>
	public class CollisionRiskSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int longitudinalCollisionRisk = 1;
		public const int crossingCollisionRisk = 2;
		public const int lateralCollisionRisk = 3;
		public const int vulnerableRoadUser = 4;
		
		static CollisionRiskSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public CollisionRiskSubCauseCode() : base()
		{
		}
		public CollisionRiskSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 3 within the shared range.
	/// </summary>
	public class SignalViolationSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int stopSignViolation = 1;
		public const int trafficLightViolation = 2;
		public const int turningRegulationViolation = 3;
		
		static SignalViolationSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public SignalViolationSubCauseCode() : base()
		{
		}
		public SignalViolationSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 5 within the shared range.
	/// </summary>
	public class RescueAndRecoveryWorkInProgressSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int emergencyVehicles = 1;
		public const int rescueHelicopterLanding = 2;
		public const int policeActivityOngoing = 3;
		public const int medicalEmergencyOngoing = 4;
		public const int childAbductionInProgress = 5;
		
		static RescueAndRecoveryWorkInProgressSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public RescueAndRecoveryWorkInProgressSubCauseCode() : base()
		{
		}
		public RescueAndRecoveryWorkInProgressSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 4 within the shared range.
	/// </summary>
	public class DangerousEndOfQueueSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int suddenEndOfQueue = 1;
		public const int queueOverHill = 2;
		public const int queueAroundBend = 3;
		public const int queueInTunnel = 4;
		
		static DangerousEndOfQueueSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public DangerousEndOfQueueSubCauseCode() : base()
		{
		}
		public DangerousEndOfQueueSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
	/// <summary>
	/// Named codes run 0 to 7. Like every other sub-cause type here, it can be built from any long,
	/// with the 0 to 255 bounds applied only when Encode or Decode runs.
	/// </summary>
	public class DangerousSituationSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		public const int unavailable = 0;
		public const int emergencyElectronicBrakeEngaged = 1;
		public const int preCrashSystemEngaged = 2;
		public const int espEngaged = 3;
		public const int absEngaged = 4;
		public const int aebEngaged = 5;
		public const int brakeWarningEngaged = 6;
		public const int collisionRiskWarningEngaged = 7;
		
		static DangerousSituationSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public DangerousSituationSubCauseCode() : base()
		{
		}
		public DangerousSituationSubCauseCode(long value_) : base(value_)
		{
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			// Same bounds as Encode, so a value written as 7 reads back as 7 with no offset.
			base.Decode(buffer, 0L, 255L);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}
	}
}
