/*
 * Provides PER encoders and decoders for ASN.1 value types: bounded integers, enumerations,
 * fixed-size bit strings and size-limited IA5 strings. Each class extends a runtime base type and
 * overrides Encode and Decode. The integer, bit-string and string classes pass fixed bounds to
 * their base, and the enumerations map mValue to and from a constrained whole number. Every static
 * constructor passes _ITS_ContainerValues._rtkey to _SetKey2, so that call is made once per type
 * before any instance or static member is used. Each enumeration keeps one lazily created shared
 * instance per value, reached through named accessors or ValueOf. To write a value, a caller
 * builds or obtains an instance and calls Encode; to read one, it calls Decode on a fresh
 * instance, which fills mValue from the buffer.
 */
#pragma warning disable 1591

namespace CAM_PDU_Descriptions
{
	
	using System;
	using Com.Garlabex.Asn1.Runtime;
	
	/// <summary>
	/// Classname: VehicleBreakdownSubCauseCode<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1Integer"/><br>
	/// Type ID: CAM_PDU_Descriptions.VehicleBreakdownSubCauseCode<br>
	/// </summary>
	public class VehicleBreakdownSubCauseCode : Asn1Integer
	{
		static VehicleBreakdownSubCauseCode()
		{
			// C# runs a static constructor once, before the first instance is created or any
			// static member is used, so _SetKey2 has already run by the time Encode or Decode is
			// reached on any object of this type.
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// Named values inside the 0..255 range that Encode and Decode pass to the base; codes 9 to
		/// 255 also fall inside those bounds but have no name here.
		/// </summary>
		public const int unavailable = 0;
		public const int lackOfFuel = 1;
		public const int lackOfBatteryPower = 2;
		public const int engineProblem = 3;
		public const int transmissionProblem = 4;
		public const int engineCoolingProblem = 5;
		public const int brakingSystemProblem = 6;
		public const int steeringProblem = 7;
		public const int tyrePuncture = 8;
		 
		public VehicleBreakdownSubCauseCode() : base() {}
		public VehicleBreakdownSubCauseCode(long value_) : base(value_) {}
		
		/// <summary>
		/// Bounds 0..255 cover 256 values, which under PER take eight bits; a stored engineProblem
		/// (3) is read back from the pattern 00000011.
		/// </summary>
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, (long) 0, (long) 255);
		}
		
		/// <summary>
		/// Must pass the same bounds as Decode, or the writer and reader would disagree on the
		/// field width and every later field in the message would be misread.
		/// </summary>
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, (long) 0, (long) 255);
		}
	}
	
	/// <summary>
	/// Classname: PostCrashSubCauseCode<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1Integer"/><br>
	/// Type ID: CAM_PDU_Descriptions.PostCrashSubCauseCode<br>
	/// </summary>
	public class PostCrashSubCauseCode : Asn1Integer
	{
		static PostCrashSubCauseCode()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// Only 0 to 4 have names, yet the bounds in Encode and Decode still span 0..255, the same
		/// eight-bit field as VehicleBreakdownSubCauseCode.
		/// </summary>
		public const int unavailable = 0;
		public const int accidentWithoutECallTriggered = 1;
		public const int accidentWithECallManuallyTriggered = 2;
		public const int accidentWithECallAutomaticallyTriggered = 3;
		public const int accidentWithECallTriggeredWithoutAccessToCellularNetwork = 4;
		 
		public PostCrashSubCauseCode() : base() {}
		public PostCrashSubCauseCode(long value_) : base(value_) {}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, (long) 0, (long) 255);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, (long) 0, (long) 255);
		}
	}
	
	/// <summary>
	/// Classname: VehicleMass<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1Integer"/><br>
	/// Type ID: CAM_PDU_Descriptions.VehicleMass<br>
	/// </summary>
	public class VehicleMass : Asn1Integer
	{
		static VehicleMass()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// hundredKg marks the scale of one step and unavailable is the top bound itself, so the
		/// marker is an ordinary in-range value rather than an out-of-band one.
		/// </summary>
		public const int hundredKg = 1;
		public const int unavailable = 1024;
		 
		public VehicleMass() : base() {}
		public VehicleMass(long value_) : base(value_) {}
		
		/// <summary>
		/// With a lower bound of 1, PER sends the offset from 1: the 1024 values take ten bits, 25
		/// travels as 24, and unavailable (1024) travels as 1023, the largest ten-bit number.
		/// </summary>
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, (long) 1, (long) 1024);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, (long) 1, (long) 1024);
		}
	}
	
	/// <summary>
	/// Classname: HeightLonCarr<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1Integer"/><br>
	/// Type ID: CAM_PDU_Descriptions.HeightLonCarr<br>
	/// </summary>
	public class HeightLonCarr : Asn1Integer
	{
		static HeightLonCarr()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// Range 1..100 holds 100 values, which needs seven bits under PER; unavailable (100) is
		/// sent as offset 99.
		/// </summary>
		public const int oneCentimeter = 1;
		public const int unavailable = 100;
		 
		public HeightLonCarr() : base() {}
		public HeightLonCarr(long value_) : base(value_) {}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			// Same bounds in Decode and Encode; changing one side alone would shift every field
			// that follows.
			base.Decode(buffer, (long) 1, (long) 100);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, (long) 1, (long) 100);
		}
	}
	
	/// <summary>
	/// Classname: PosLonCarr<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1Integer"/><br>
	/// Type ID: CAM_PDU_Descriptions.PosLonCarr<br>
	/// </summary>
	public class PosLonCarr : Asn1Integer
	{
		static PosLonCarr()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// Range 1..127 holds 127 values, which is seven bits; unavailable (127) is sent as offset
		/// 126 and oneCentimeter (1) as 0.
		/// </summary>
		public const int oneCentimeter = 1;
		public const int unavailable = 127;
		 
		public PosLonCarr() : base() {}
		public PosLonCarr(long value_) : base(value_) {}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, (long) 1, (long) 127);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, (long) 1, (long) 127);
		}
	}
	
	/// <summary>
	/// Classname: PosPillar<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1Integer"/><br>
	/// Type ID: CAM_PDU_Descriptions.PosPillar<br>
	/// </summary>
	public class PosPillar : Asn1Integer
	{
		static PosPillar()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// Range 1..30 holds 30 values, which is five bits under PER; unavailable (30) is sent as
		/// offset 29.
		/// </summary>
		public const int tenCentimeters = 1;
		public const int unavailable = 30;
		 
		public PosPillar() : base() {}
		public PosPillar(long value_) : base(value_) {}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, (long) 1, (long) 30);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, (long) 1, (long) 30);
		}
	}
	
	/// <summary>
	/// Classname: PosCentMass<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1Integer"/><br>
	/// Type ID: CAM_PDU_Descriptions.PosCentMass<br>
	/// </summary>
	public class PosCentMass : Asn1Integer
	{
		static PosCentMass()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// Range 1..63 holds 63 values, which is six bits; unavailable (63) is sent as offset 62.
		/// </summary>
		public const int tenCentimeters = 1;
		public const int unavailable = 63;
		 
		public PosCentMass() : base() {}
		public PosCentMass(long value_) : base(value_) {}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, (long) 1, (long) 63);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, (long) 1, (long) 63);
		}
	}
	
	/// <summary>
	/// Classname: RequestResponseIndication<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1Enumerated"/><br>
	/// Type ID: CAM_PDU_Descriptions.RequestResponseIndication<br>
	/// </summary>
	public class RequestResponseIndication : Asn1Enumerated
	{
		static RequestResponseIndication()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
        }
		
		/// <summary>
		/// The constructor is protected, so outside code gets instances through request(),
		/// response() or ValueOf instead of with new.
		/// </summary>
		protected RequestResponseIndication(int value_) : base(value_) {}
		
		/// <summary>
		/// Left null until request() is first called and then returned on every later call, so all
		/// callers share one object; running Decode on that shared object would change the value
		/// seen by each holder.
		/// </summary>
		private static RequestResponseIndication _request;
		public static RequestResponseIndication request()
		{
			if ((System.Object) _request == null) {
				_request = new RequestResponseIndication(0);
			}
			return _request;
		}
		private static RequestResponseIndication _response;
		public static RequestResponseIndication response()
		{
			if ((System.Object) _response == null) {
				_response = new RequestResponseIndication(1);
			}
			return _response;
		}
		
		/// <summary>
		/// Maps an integer to its shared instance; any value other than 0 or 1 throws
		/// Asn1InvalidEnumException rather than returning null.
		/// </summary>
		public static RequestResponseIndication ValueOf(int _value)
		{
			switch (_value) {
				case 0: return request();
				case 1: return response();
			default:
					throw new Asn1InvalidEnumException((long) _value);
			}
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			// Two values need a single bit under PER; the switch copies 0 or 1 into mValue and
			// throws for anything else.
			int _val_ = (int) buffer.DecodeConsWholeNumber(2);
			switch (_val_) {
				case 0: 
					mValue = 0;
					break;
				case 1: 
					mValue = 1;
					break;
			default:
					throw new Asn1InvalidEnumException((long) _val_);
			}
		}
		
		/// <summary>
		/// Static counterpart of Decode: it reads the same one-bit field but returns the integer
		/// without touching an instance, and new hides the base member of that name because a
		/// static method cannot override.
		/// </summary>
		public static new int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
		{
			int _val_ = (int) buffer.DecodeConsWholeNumber(2);
			int retVal;
			switch (_val_) {
				case 0: 
					retVal = 0;
					break;
				case 1: 
					retVal = 1;
					break;
			default:
					throw new Asn1InvalidEnumException((long) _val_);
			}
			return retVal;
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			int _val_;
			// mValue is checked before anything is written, so an out-of-range value throws while
			// the buffer is still untouched.
			switch (mValue) {
				case 0:  _val_ = 0;
					break;
				case 1:  _val_ = 1;
					break;
			default:
					throw new Asn1InvalidEnumException((long) mValue);
			}
			buffer.EncodeConsWholeNumber(_val_, 2);
		}
	}
	
	/// <summary>
	/// Classname: StationarySince<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1Enumerated"/><br>
	/// Type ID: CAM_PDU_Descriptions.StationarySince<br>
	/// </summary>
	public class StationarySince : Asn1Enumerated
	{
		static StationarySince()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
        }
		
		/// <summary>
		/// Protected as in RequestResponseIndication; instances come from the four accessors or
		/// ValueOf.
		/// </summary>
		protected StationarySince(int value_) : base(value_) {}
		
		private static StationarySince _lessThan1Minute;
		public static StationarySince lessThan1Minute()
		{
			if ((System.Object) _lessThan1Minute == null) {
				_lessThan1Minute = new StationarySince(0);
			}
			return _lessThan1Minute;
		}
		private static StationarySince _lessThan2Minutes;
		public static StationarySince lessThan2Minutes()
		{
			if ((System.Object) _lessThan2Minutes == null) {
				_lessThan2Minutes = new StationarySince(1);
			}
			return _lessThan2Minutes;
		}
		private static StationarySince _lessThan15Minutes;
		public static StationarySince lessThan15Minutes()
		{
			if ((System.Object) _lessThan15Minutes == null) {
				_lessThan15Minutes = new StationarySince(2);
			}
			return _lessThan15Minutes;
		}
		private static StationarySince _equalOrGreater15Minutes;
		public static StationarySince equalOrGreater15Minutes()
		{
			if ((System.Object) _equalOrGreater15Minutes == null) {
				_equalOrGreater15Minutes = new StationarySince(3);
			}
			return _equalOrGreater15Minutes;
		}
		
		/// <summary>
		/// Only 0..3 map to instances; any other integer throws Asn1InvalidEnumException.
		/// </summary>
		public static StationarySince ValueOf(int _value)
		{
			switch (_value) {
				case 0: return lessThan1Minute();
				case 1: return lessThan2Minutes();
				case 2: return lessThan15Minutes();
				case 3: return equalOrGreater15Minutes();
			default:
					throw new Asn1InvalidEnumException((long) _value);
			}
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			// Four values take two bits under PER: bits 10 decode to 2 (lessThan15Minutes) and
			// bits 11 decode to 3 (equalOrGreater15Minutes).
			int _val_ = (int) buffer.DecodeConsWholeNumber(4);
			switch (_val_) {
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
					throw new Asn1InvalidEnumException((long) _val_);
			}
		}
		
		/// <summary>
		/// Same two-bit read as Decode, returning the integer without creating or changing an
		/// instance.
		/// </summary>
		public static new int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
		{
			int _val_ = (int) buffer.DecodeConsWholeNumber(4);
			int retVal;
			switch (_val_) {
				case 0: 
					retVal = 0;
					break;
				case 1: 
					retVal = 1;
					break;
				case 2: 
					retVal = 2;
					break;
				case 3: 
					retVal = 3;
					break;
			default:
					throw new Asn1InvalidEnumException((long) _val_);
			}
			return retVal;
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			int _val_;
			// Validation happens before the write, so a bad mValue leaves the buffer as it was.
			switch (mValue) {
				case 0:  _val_ = 0;
					break;
				case 1:  _val_ = 1;
					break;
				case 2:  _val_ = 2;
					break;
				case 3:  _val_ = 3;
					break;
			default:
					throw new Asn1InvalidEnumException((long) mValue);
			}
			// Must use the same value count of 4 as Decode, or the field width would differ
			// between writer and reader.
			buffer.EncodeConsWholeNumber(_val_, 4);
		}
	}
	
	/// <summary>
	/// Classname: Temperature<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1Integer"/><br>
	/// Type ID: CAM_PDU_Descriptions.Temperature<br>
	/// </summary>
	public class Temperature : Asn1Integer
	{
		static Temperature()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// The two outer constants are the bounds themselves, so a reading below -60 or above 67
		/// has to be clamped to them by the caller before it fits the range.
		/// </summary>
		public const int equalOrSmallerThanMinus60Deg = -60;
		public const int oneDegreeCelsius = 1;
		public const int equalOrGreaterThan67Deg = 67;
		 
		public Temperature() : base() {}
		public Temperature(long value_) : base(value_) {}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			// PER sends the offset from the lower bound: -60 becomes 0, 67 becomes 127, and the
			// 128 values fit exactly in seven bits; a reading of 20 is sent as 80.
			base.Decode(buffer, (long) - 60, (long) 67);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, (long) - 60, (long) 67);
		}
	}
	
	/// <summary>
	/// Classname: WheelBaseVehicle<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1Integer"/><br>
	/// Type ID: CAM_PDU_Descriptions.WheelBaseVehicle<br>
	/// </summary>
	public class WheelBaseVehicle : Asn1Integer
	{
		static WheelBaseVehicle()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// Range 1..127 is seven bits; unavailable (127) is the top value and travels as 126.
		/// </summary>
		public const int tenCentimeters = 1;
		public const int unavailable = 127;
		 
		public WheelBaseVehicle() : base() {}
		public WheelBaseVehicle(long value_) : base(value_) {}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, (long) 1, (long) 127);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, (long) 1, (long) 127);
		}
	}
	
	/// <summary>
	/// Classname: TurningRadius<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1Integer"/><br>
	/// Type ID: CAM_PDU_Descriptions.TurningRadius<br>
	/// </summary>
	public class TurningRadius : Asn1Integer
	{
		static TurningRadius()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// Range 1..255 holds 255 values, which is eight bits; unavailable (255) is sent as offset
		/// 254.
		/// </summary>
		public const int point4Meters = 1;
		public const int unavailable = 255;
		 
		public TurningRadius() : base() {}
		public TurningRadius(long value_) : base(value_) {}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, (long) 1, (long) 255);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, (long) 1, (long) 255);
		}
	}
	
	/// <summary>
	/// Classname: PosFrontAx<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1Integer"/><br>
	/// Type ID: CAM_PDU_Descriptions.PosFrontAx<br>
	/// </summary>
	public class PosFrontAx : Asn1Integer
	{
		static PosFrontAx()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// Range 1..20 holds 20 values, which is five bits; unavailable (20) is sent as 19.
		/// </summary>
		public const int tenCentimeters = 1;
		public const int unavailable = 20;
		 
		public PosFrontAx() : base() {}
		public PosFrontAx(long value_) : base(value_) {}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, (long) 1, (long) 20);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, (long) 1, (long) 20);
		}
	}
	
	/// <summary>
	/// Classname: PositionOfOccupants<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1BitString"/><br>
	/// Type ID: CAM_PDU_Descriptions.PositionOfOccupants<br>
	/// </summary>
	public class PositionOfOccupants : Asn1BitString
	{
		static PositionOfOccupants()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// Each constant is a bit index, not a value: there are five flags per row across four
		/// rows, so the flags of row n start at index 5 × (n − 1), and row3MidOccupied is 5 × 2 + 2
		/// = 12.
		/// </summary>
		public static readonly int row1LeftOccupied = 0;
		public static readonly int row1RightOccupied = 1;
		public static readonly int row1MidOccupied = 2;
		public static readonly int row1NotDetectable = 3;
		public static readonly int row1NotPresent = 4;
		public static readonly int row2LeftOccupied = 5;
		public static readonly int row2RightOccupied = 6;
		public static readonly int row2MidOccupied = 7;
		public static readonly int row2NotDetectable = 8;
		public static readonly int row2NotPresent = 9;
		public static readonly int row3LeftOccupied = 10;
		public static readonly int row3RightOccupied = 11;
		public static readonly int row3MidOccupied = 12;
		public static readonly int row3NotDetectable = 13;
		public static readonly int row3NotPresent = 14;
		public static readonly int row4LeftOccupied = 15;
		public static readonly int row4RightOccupied = 16;
		public static readonly int row4MidOccupied = 17;
		public static readonly int row4NotDetectable = 18;
		public static readonly int row4NotPresent = 19;
		 
		/// <summary>
		/// Allocates three bytes, 24 bits of storage, which covers the 20 indices 0..19 named
		/// above.
		/// </summary>
		public PositionOfOccupants() : base()
		{
			mValue = new byte[3];
			this[20] = false;
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// These overloads pass the caller's data straight to the base type, so the caller decides
		/// the length; Encode and Decode still require exactly 20 bits.
		/// </summary>
		public PositionOfOccupants(int numbits_, byte[] data) : base(numbits_, data)
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public PositionOfOccupants(bool[] bitValues) : base(bitValues)
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public PositionOfOccupants(System.String value_) : base(value_)
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public PositionOfOccupants(System.Collections.BitArray bitArray) : base(bitArray)
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			// The lower and upper size bounds are both 20, which makes this a fixed-size bit
			// string: under PER no length is sent and the field is exactly 20 bits.
			base.Decode(buffer, (long) 20, (long) 20);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, (long) 20, (long) 20);
		}
	}
	
	/// <summary>
	/// Classname: PositioningSolutionType<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1Enumerated"/><br>
	/// Type ID: CAM_PDU_Descriptions.PositioningSolutionType<br>
	/// </summary>
	public class PositioningSolutionType : Asn1Enumerated
	{
		static PositioningSolutionType()
		{
			// The accessor fields start null and are filled lazily. __undefined is built eagerly
			// with -999, so Decode, DecodeEnumValue and ValueOf can read __undefined.mValue
			// without a null check.
			_noPositioningSolution = null;
			_sGNSS = null;
			_dGNSS = null;
			_sGNSSplusDR = null;
			_dGNSSplusDR = null;
			_dR = null;
			__undefined = new PositioningSolutionType(-999);
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// Protected, so named values come only from the six accessors and the -999 placeholder
		/// only from ValueOf or Decode.
		/// </summary>
		protected PositioningSolutionType(int value_) : base(value_) {}
		
		private static PositioningSolutionType _noPositioningSolution;
		public static PositioningSolutionType noPositioningSolution()
		{
			if ((System.Object) _noPositioningSolution == null) {
				_noPositioningSolution = new PositioningSolutionType(0);
			}
			return _noPositioningSolution;
		}
		private static PositioningSolutionType _sGNSS;
		public static PositioningSolutionType sGNSS()
		{
			if ((System.Object) _sGNSS == null) {
				_sGNSS = new PositioningSolutionType(1);
			}
			return _sGNSS;
		}
		private static PositioningSolutionType _dGNSS;
		public static PositioningSolutionType dGNSS()
		{
			if ((System.Object) _dGNSS == null) {
				_dGNSS = new PositioningSolutionType(2);
			}
			return _dGNSS;
		}
		private static PositioningSolutionType _sGNSSplusDR;
		public static PositioningSolutionType sGNSSplusDR()
		{
			if ((System.Object) _sGNSSplusDR == null) {
				_sGNSSplusDR = new PositioningSolutionType(3);
			}
			return _sGNSSplusDR;
		}
		private static PositioningSolutionType _dGNSSplusDR;
		public static PositioningSolutionType dGNSSplusDR()
		{
			if ((System.Object) _dGNSSplusDR == null) {
				_dGNSSplusDR = new PositioningSolutionType(4);
			}
			return _dGNSSplusDR;
		}
		private static PositioningSolutionType _dR;
		public static PositioningSolutionType dR()
		{
			if ((System.Object) _dR == null) {
				_dR = new PositioningSolutionType(5);
			}
			return _dR;
		}
		private static PositioningSolutionType __undefined;
		/// <summary>
		/// Protected, so outside code reaches the -999 instance only through ValueOf with an
		/// unknown integer.
		/// </summary>
		protected static PositioningSolutionType __undefined_()
		{
			return __undefined;
		}
		
		/// <summary>
		/// Unlike the closed enumerations in this file, an unknown integer does not throw:
		/// ValueOf(6) or ValueOf(-1) returns the shared -999 instance.
		/// </summary>
		public static PositioningSolutionType ValueOf(int _value)
		{
			switch (_value) {
				case 0: return noPositioningSolution();
				case 1: return sGNSS();
				case 2: return dGNSS();
				case 3: return sGNSSplusDR();
				case 4: return dGNSSplusDR();
				case 5: return dR();
			default:
					return __undefined_();
			}
		}
		
		/// <summary>
		/// The type is extensible: a leading bit tells whether the value is one of the six root
		/// values or a later addition. Root values are read as a constrained number over 6 values
		/// (0..5, three bits). Extension values are read as a small non-negative number and stored
		/// as the undefined value -999, which has no named accessor.
		/// </summary>
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			
			int xx_0;
			bool _extbit_ = buffer.DecodeBit("extbit");
			if (_extbit_) {
				// The number read here is an index among later additions, but mValue becomes -999
				// whatever it is, so different extension values decode alike.
				xx_0 = buffer.DecodeSmallNonNegWholeNumber();
				mValue = __undefined.mValue;
			}
			else {
				// With the bit clear, six values need three bits: dR (5) arrives as 101, and any
				// result outside 0..5 reaches the default branch and throws.
				xx_0 = (int) buffer.DecodeConsWholeNumber(6);
				switch (xx_0) {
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
					case 4: 
						mValue = 4;
						break;
					case 5: 
						mValue = 5;
						break;
				default:
						throw new Asn1InvalidEnumException((long) xx_0);
				}
			}
		}
		
		public static new int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
		{
			
			int xx_1;
			// Same wire layout and the same -999 result for extensions as Decode, but it returns
			// the integer and sets no mValue.
			bool _extbit_ = buffer.DecodeBit("extbit_1");
			int retVal;
			if (_extbit_) {
				xx_1 = buffer.DecodeSmallNonNegWholeNumber();
				retVal = __undefined.mValue;
			}
			else {
				xx_1 = (int) buffer.DecodeConsWholeNumber(6);
				switch (xx_1) {
					case 0: 
						retVal = 0;
						break;
					case 1: 
						retVal = 1;
						break;
					case 2: 
						retVal = 2;
						break;
					case 3: 
						retVal = 3;
						break;
					case 4: 
						retVal = 4;
						break;
					case 5: 
						retVal = 5;
						break;
				default:
						throw new Asn1InvalidEnumException((long) xx_1);
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// Values 0..5 go out with the extension bit clear, as a three-bit constrained number. Any
		/// other non-negative mValue sets the bit and goes out as a small non-negative number; a
		/// negative one, such as the -999 placeholder, is rejected.
		/// </summary>
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			int xx_2;
			bool _extbit_ = false;
			
			// The switch picks the wire form: mValue 3 produces bit 0 followed by 011, while
			// mValue 8 produces bit 1 followed by the small number 8.
			switch (mValue) {
				case 0:  xx_2 = 0;
					break;
				case 1:  xx_2 = 1;
					break;
				case 2:  xx_2 = 2;
					break;
				case 3:  xx_2 = 3;
					break;
				case 4:  xx_2 = 4;
					break;
				case 5:  xx_2 = 5;
					break;
			default:
					if (mValue < 0)
						throw new Asn1InvalidEnumException(mValue);
					xx_2 = mValue;
					_extbit_ = true;
					break;
			}
			// The extension bit goes out first so that the reader knows which of the two number
			// forms follows it.
			buffer.EncodeBit(_extbit_, "extbit");
			if (_extbit_) {
				buffer.EncodeSmallNonNegWholeNumber(xx_2);
			}
			else {
				buffer.EncodeConsWholeNumber(xx_2, 6);
			}
		}
	}
	
	/// <summary>
	/// Classname: WMInumber<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1IA5String"/><br>
	/// Type ID: CAM_PDU_Descriptions.WMInumber<br>
	/// </summary>
	public class WMInumber : Asn1IA5String
	{
		static WMInumber()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		 
		public WMInumber() : base() {}
		public WMInumber(System.String value_) : base(value_) {}
		
		/// <summary>
		/// Size bounds of 1..3 characters are three lengths, so under PER the length travels as a
		/// two-bit offset from 1 ahead of the characters.
		/// </summary>
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, null, (long) 1, (long) 3);
		}
		
		/// <summary>
		/// Uses the same size bounds as Decode so that both sides agree on the length field.
		/// </summary>
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, null, (long) 1, (long) 3);
		}
	}
	
	/// <summary>
	/// Classname: VDS<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1IA5String"/><br>
	/// Type ID: CAM_PDU_Descriptions.VDS<br>
	/// </summary>
	public class VDS : Asn1IA5String
	{
		static VDS()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		 
		public VDS() : base() {}
		public VDS(System.String value_) : base(value_) {}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			// Lower and upper bounds are both 6, a fixed size, so under PER no length is sent and
			// exactly six characters are expected.
			base.Decode(buffer, null, (long) 6, (long) 6);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, null, (long) 6, (long) 6);
		}
	}
	
	/// <summary>
	/// Classname: EnergyStorageType<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1BitString"/><br>
	/// Type ID: CAM_PDU_Descriptions.EnergyStorageType<br>
	/// </summary>
	public class EnergyStorageType : Asn1BitString
	{
		static EnergyStorageType()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// Bit indices 0..6, one per storage kind; several bits can be set at once, since each
		/// index is a separate flag in the string.
		/// </summary>
		public static readonly int hydrogenStorage = 0;
		public static readonly int electricEnergyStorage = 1;
		public static readonly int liquidPropaneGas = 2;
		public static readonly int compressedNaturalGas = 3;
		public static readonly int diesel = 4;
		public static readonly int gasoline = 5;
		public static readonly int ammonia = 6;
		 
		/// <summary>
		/// Allocates one byte, room for the seven flags at indices 0..6.
		/// </summary>
		public EnergyStorageType() : base()
		{
			mValue = new byte[1];
			this[7] = false;
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public EnergyStorageType(int numbits_, byte[] data) : base(numbits_, data)
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public EnergyStorageType(bool[] bitValues) : base(bitValues)
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public EnergyStorageType(System.String value_) : base(value_)
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public EnergyStorageType(System.Collections.BitArray bitArray) : base(bitArray)
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			// Fixed size of 7 bits, so no length is sent; the seven flags travel as they stand.
			base.Decode(buffer, (long) 7, (long) 7);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, (long) 7, (long) 7);
		}
	}
	
	/// <summary>
	/// Classname: InformationQuality<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1Integer"/><br>
	/// Type ID: CAM_PDU_Descriptions.InformationQuality<br>
	/// </summary>
	public class InformationQuality : Asn1Integer
	{
		static InformationQuality()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// Here the lower bound is 0, so values travel unshifted in three bits: unavailable is 000
		/// and highest (7) is 111.
		/// </summary>
		public const int unavailable = 0;
		public const int lowest = 1;
		public const int highest = 7;
		 
		public InformationQuality() : base() {}
		public InformationQuality(long value_) : base(value_) {}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, (long) 0, (long) 7);
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, (long) 0, (long) 7);
		}
	}
	
	/// <summary>
	/// Classname: RoadType<br>
	/// Parent Type: <see cref="Com.Garlabex.Asn1.Runtime.Asn1Enumerated"/><br>
	/// Type ID: CAM_PDU_Descriptions.RoadType<br>
	/// </summary>
	public class RoadType : Asn1Enumerated
	{
		static RoadType()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		
		/// <summary>
		/// Protected as in the other enumerations; the four accessors and ValueOf are the only
		/// routes to instances.
		/// </summary>
		protected RoadType(int value_) : base(value_) {}
		
		private static RoadType _urban_NoStructuralSeparationToOppositeLanes;
		public static RoadType urban_NoStructuralSeparationToOppositeLanes()
		{
			if ((System.Object) _urban_NoStructuralSeparationToOppositeLanes == null) {
				_urban_NoStructuralSeparationToOppositeLanes = new RoadType(0);
			}
			return _urban_NoStructuralSeparationToOppositeLanes;
		}
		private static RoadType _urban_WithStructuralSeparationToOppositeLanes;
		public static RoadType urban_WithStructuralSeparationToOppositeLanes()
		{
			if ((System.Object) _urban_WithStructuralSeparationToOppositeLanes == null) {
				_urban_WithStructuralSeparationToOppositeLanes = new RoadType(1);
			}
			return _urban_WithStructuralSeparationToOppositeLanes;
		}
		private static RoadType _nonUrban_NoStructuralSeparationToOppositeLanes;
		public static RoadType nonUrban_NoStructuralSeparationToOppositeLanes()
		{
			if ((System.Object) _nonUrban_NoStructuralSeparationToOppositeLanes == null) {
				_nonUrban_NoStructuralSeparationToOppositeLanes = new RoadType(2);
			}
			return _nonUrban_NoStructuralSeparationToOppositeLanes;
		}
		private static RoadType _nonUrban_WithStructuralSeparationToOppositeLanes;
		public static RoadType nonUrban_WithStructuralSeparationToOppositeLanes()
		{
			if ((System.Object) _nonUrban_WithStructuralSeparationToOppositeLanes == null) {
				_nonUrban_WithStructuralSeparationToOppositeLanes = new RoadType(3);
			}
			return _nonUrban_WithStructuralSeparationToOppositeLanes;
		}
		
		/// <summary>
		/// Accepts only 0..3; any other integer throws Asn1InvalidEnumException.
		/// </summary>
		public static RoadType ValueOf(int _value)
		{
			switch (_value) {
				case 0: return urban_NoStructuralSeparationToOppositeLanes();
				case 1: return urban_WithStructuralSeparationToOppositeLanes();
				case 2: return nonUrban_NoStructuralSeparationToOppositeLanes();
				case 3: return nonUrban_WithStructuralSeparationToOppositeLanes();
			default:
					throw new Asn1InvalidEnumException((long) _value);
			}
		}
		
		public override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			// A closed list with no extension bit, unlike PositioningSolutionType: four values
			// take two bits, so nonUrban_NoStructuralSeparationToOppositeLanes (2) arrives as 10.
			int _val_ = (int) buffer.DecodeConsWholeNumber(4);
			switch (_val_) {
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
					throw new Asn1InvalidEnumException((long) _val_);
			}
		}
		
		/// <summary>
		/// Reads the same two-bit field as Decode and returns the integer without touching an
		/// instance.
		/// </summary>
		public static new int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
		{
			int _val_ = (int) buffer.DecodeConsWholeNumber(4);
			int retVal;
			switch (_val_) {
				case 0: 
					retVal = 0;
					break;
				case 1: 
					retVal = 1;
					break;
				case 2: 
					retVal = 2;
					break;
				case 3: 
					retVal = 3;
					break;
			default:
					throw new Asn1InvalidEnumException((long) _val_);
			}
			return retVal;
		}
		
		public override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			int _val_;
			// The check comes before the write, so an mValue outside 0..3 throws and leaves the
			// buffer unchanged.
			switch (mValue) {
				case 0:  _val_ = 0;
					break;
				case 1:  _val_ = 1;
					break;
				case 2:  _val_ = 2;
					break;
				case 3:  _val_ = 3;
					break;
			default:
					throw new Asn1InvalidEnumException((long) mValue);
			}
			buffer.EncodeConsWholeNumber(_val_, 4);
		}
	}
}

#pragma warning restore 1591
