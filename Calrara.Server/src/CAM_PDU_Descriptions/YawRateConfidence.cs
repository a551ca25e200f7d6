/*
 * A non-extensible ASN.1 enumeration with nine values, 0 to 8: seven graded levels, then
 * outOfRange and unavailable. Each value is a lazily created shared instance behind its own
 * accessor. Decode writes into an existing instance, DecodeEnumValue returns the decoded int
 * without touching any instance, and ValueOf maps such an int to its shared instance. Decode,
 * DecodeEnumValue, ValueOf and Encode each throw Asn1InvalidEnumException for values outside 0..8.
 */
namespace CAM_PDU_Descriptions
{
	public class YawRateConfidence : Com.Garlabex.Asn1.Runtime.Asn1Enumerated
	{
		// Fields
		private static YawRateConfidence _degSec_000_01;

		private static YawRateConfidence _degSec_000_05;

		private static YawRateConfidence _degSec_000_10;

		private static YawRateConfidence _degSec_001_00;

		private static YawRateConfidence _degSec_005_00;

		private static YawRateConfidence _degSec_010_00;

		private static YawRateConfidence _degSec_100_00;

		private static YawRateConfidence _outOfRange;

		private static YawRateConfidence _unavailable;

		// Constructors
		static YawRateConfidence()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		/// <summary>
		/// The constructor is protected, so outside code gets values only through the accessors and
		/// ValueOf.
		/// </summary>
		protected YawRateConfidence(int value_)
			: base(value_)
		{
		}
		// Methods
		public static YawRateConfidence degSec_000_01()
		{
			// The instance is created on the first call and returned as the same object later; the
			// other eight accessors follow the same pattern with 1 to 8.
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
		/// For example, 6 returns degSec_100_00 and 8 returns unavailable. There is no undefined
		/// fallback, so 9 or any negative value throws.
		/// </summary>
		public static YawRateConfidence ValueOf(int _value)
		{
			switch (_value)
			{
				case 0:
					return degSec_000_01();
				case 1:
					return degSec_000_05();
				case 2:
					return degSec_000_10();
				case 3:
					return degSec_001_00();
				case 4:
					return degSec_005_00();
				case 5:
					return degSec_010_00();
				case 6:
					return degSec_100_00();
				case 7:
					return outOfRange();
				case 8:
					return unavailable();
				default:
					throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(_value);
			}
		}

		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			// The argument 9 is the count of values, one per case below, and no extension bit is
			// read first.
			int val = (int)buffer.DecodeConsWholeNumber(9L);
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
			case 5:
				mValue = 5;
				break;
			case 6:
				mValue = 6;
				break;
			case 7:
				mValue = 7;
				break;
			case 8:
				mValue = 8;
				break;
			default:
				throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(val);
			}
		}

		/// <summary>
		/// Reads the same bits as Decode, but returns the result as an int for ValueOf instead of
		/// storing it in mValue.
		/// </summary>
		public static int DecodeEnumValue(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			int val = (int)buffer.DecodeConsWholeNumber(9L);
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
			case 5:
				result = 5;
				break;
			case 6:
				result = 6;
				break;
			case 7:
				result = 7;
				break;
			case 8:
				result = 8;
				break;
			default:
				throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(val);
			}
			return result;
		}

		/// <summary>
		/// mValue is checked before any bits are written, so mValue 9 throws with the buffer
		/// untouched. mValue 7 (outOfRange) is written as 7 over nine values.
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
				case 5:
					val = 5;
					break;
				case 6:
					val = 6;
					break;
				case 7:
					val = 7;
					break;
				case 8:
					val = 8;
					break;
				default:
					throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(mValue);
			}
			buffer.EncodeConsWholeNumber(val, 9L);
		}
	}
}
