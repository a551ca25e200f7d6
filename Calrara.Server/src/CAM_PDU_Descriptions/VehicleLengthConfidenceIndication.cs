/*
 * A non-extensible ASN.1 enumeration with five values, 0 to 4, each handed out as a lazily created
 * shared instance. Decode sets an instance's value from a PER constrained number over five values,
 * DecodeEnumValue reads the same bits into an int, and ValueOf maps the int to the shared
 * instance. VehicleLength uses DecodeEnumValue and ValueOf. Decode, DecodeEnumValue, ValueOf and
 * Encode each throw Asn1InvalidEnumException outside 0..4.
 */
namespace CAM_PDU_Descriptions
{
	public class VehicleLengthConfidenceIndication : Com.Garlabex.Asn1.Runtime.Asn1Enumerated
	{
		// Fields
		private static VehicleLengthConfidenceIndication _noTrailerPresent;

		private static VehicleLengthConfidenceIndication _trailerPresentWithKnownLength;

		private static VehicleLengthConfidenceIndication _trailerPresentWithUnknownLength;

		private static VehicleLengthConfidenceIndication _trailerPresenceIsUnknown;

		private static VehicleLengthConfidenceIndication _unavailable;

		// Constructors
		static VehicleLengthConfidenceIndication()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		/// <summary>
		/// The constructor is protected, so other code obtains instances through the accessors or
		/// ValueOf.
		/// </summary>
		protected VehicleLengthConfidenceIndication(int value_)
			: base(value_)
		{
		}
		// Methods
		public static VehicleLengthConfidenceIndication noTrailerPresent()
		{
			// The instance is built on the first call, and the same object is returned later; the
			// four other accessors repeat this with 1 to 4.
			if (_noTrailerPresent == null)
			{
				_noTrailerPresent = new VehicleLengthConfidenceIndication(0);
			}
			return _noTrailerPresent;
		}

		public static VehicleLengthConfidenceIndication trailerPresentWithKnownLength()
		{
			if (_trailerPresentWithKnownLength == null)
			{
				_trailerPresentWithKnownLength = new VehicleLengthConfidenceIndication(1);
			}
			return _trailerPresentWithKnownLength;
		}

		public static VehicleLengthConfidenceIndication trailerPresentWithUnknownLength()
		{
			if (_trailerPresentWithUnknownLength == null)
			{
				_trailerPresentWithUnknownLength = new VehicleLengthConfidenceIndication(2);
			}
			return _trailerPresentWithUnknownLength;
		}

		public static VehicleLengthConfidenceIndication trailerPresenceIsUnknown()
		{
			if (_trailerPresenceIsUnknown == null)
			{
				_trailerPresenceIsUnknown = new VehicleLengthConfidenceIndication(3);
			}
			return _trailerPresenceIsUnknown;
		}

		public static VehicleLengthConfidenceIndication unavailable()
		{
			if (_unavailable == null)
			{
				_unavailable = new VehicleLengthConfidenceIndication(4);
			}
			return _unavailable;
		}

		/// <summary>
		/// For example, 2 returns trailerPresentWithUnknownLength. There is no undefined fallback,
		/// so 5 throws.
		/// </summary>
		public static VehicleLengthConfidenceIndication ValueOf(int _value)
		{
			switch (_value)
			{
				case 0:
					return noTrailerPresent();
				case 1:
					return trailerPresentWithKnownLength();
				case 2:
					return trailerPresentWithUnknownLength();
				case 3:
					return trailerPresenceIsUnknown();
				case 4:
					return unavailable();
				default:
					throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(_value);
			}
		}

		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			// The argument 5 is the number of values, matching the five cases below.
			int val = (int)buffer.DecodeConsWholeNumber(5L);
			switch (val)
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
			case 4:
				mValue = 4;
				break;
			default:
				throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(val);
			}
		}

		/// <summary>
		/// Mirrors Decode but changes no instance and returns the int.
		/// </summary>
		public static int DecodeEnumValue(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			int val = (int)buffer.DecodeConsWholeNumber(5L);
			int result;
			switch (val)
			{
			case 0:
				result = 0;
				break;
			case 1:
				result = 1;
				break;
			case 2:
				result = 2;
				break;
			case 3:
				result = 3;
				break;
			case 4:
				result = 4;
				break;
			default:
				throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(val);
			}
			return result;
		}

		/// <summary>
		/// The value is validated before the write, so an invalid mValue such as 5 throws with
		/// nothing written. mValue 4 (unavailable) is written as 4 over five values.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
		{
			int val;
			switch (mValue)
			{
				case 0:
					val = 0;
					break;
				case 1:
					val = 1;
					break;
				case 2:
					val = 2;
					break;
				case 3:
					val = 3;
					break;
				case 4:
					val = 4;
					break;
				default:
					throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(mValue);
			}
			buffer.EncodeConsWholeNumber(val, 5L);
		}
	}
}
