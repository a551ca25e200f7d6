/*
 * A non-extensible ASN.1 enumeration of eight confidence levels, 0 to 7, each exposed as a lazily
 * created shared instance through its own accessor. Decode sets the value of an existing instance,
 * DecodeEnumValue reads the same bits and returns the int, and ValueOf turns that int back into
 * the shared instance. Curvature uses DecodeEnumValue and ValueOf together. Decode,
 * DecodeEnumValue, ValueOf and Encode each reject any value outside 0..7 with
 * Asn1InvalidEnumException.
 */
namespace CAM_PDU_Descriptions
{
	public class CurvatureConfidence : Com.Garlabex.Asn1.Runtime.Asn1Enumerated
	{
		// Fields
		private static CurvatureConfidence _onePerMeter_0_00002;

		private static CurvatureConfidence _onePerMeter_0_0001;

		private static CurvatureConfidence _onePerMeter_0_0005;

		private static CurvatureConfidence _onePerMeter_0_002;

		private static CurvatureConfidence _onePerMeter_0_01;

		private static CurvatureConfidence _onePerMeter_0_1;

		private static CurvatureConfidence _outOfRange;

		private static CurvatureConfidence _unavailable;

		// Constructors
		static CurvatureConfidence()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}
		/// <summary>
		/// The constructor is protected, so outside code gets instances only through the accessors
		/// or ValueOf, which hand out the cached objects.
		/// </summary>
		protected CurvatureConfidence(int value_)
			: base(value_)
		{
		}
		// Methods
		public static CurvatureConfidence onePerMeter_0_00002()
		{
			// The instance is made on the first call and the same object is returned afterwards;
			// the other seven accessors follow this pattern with values 1 to 7.
			if (_onePerMeter_0_00002 == null)
			{
				_onePerMeter_0_00002 = new CurvatureConfidence(0);
			}
			return _onePerMeter_0_00002;
		}

		public static CurvatureConfidence onePerMeter_0_0001()
		{
			if (_onePerMeter_0_0001 == null)
			{
				_onePerMeter_0_0001 = new CurvatureConfidence(1);
			}
			return _onePerMeter_0_0001;
		}

		public static CurvatureConfidence onePerMeter_0_0005()
		{
			if (_onePerMeter_0_0005 == null)
			{
				_onePerMeter_0_0005 = new CurvatureConfidence(2);
			}
			return _onePerMeter_0_0005;
		}

		public static CurvatureConfidence onePerMeter_0_002()
		{
			if (_onePerMeter_0_002 == null)
			{
				_onePerMeter_0_002 = new CurvatureConfidence(3);
			}
			return _onePerMeter_0_002;
		}

		public static CurvatureConfidence onePerMeter_0_01()
		{
			if (_onePerMeter_0_01 == null)
			{
				_onePerMeter_0_01 = new CurvatureConfidence(4);
			}
			return _onePerMeter_0_01;
		}

		public static CurvatureConfidence onePerMeter_0_1()
		{
			if (_onePerMeter_0_1 == null)
			{
				_onePerMeter_0_1 = new CurvatureConfidence(5);
			}
			return _onePerMeter_0_1;
		}

		public static CurvatureConfidence outOfRange()
		{
			if (_outOfRange == null)
			{
				_outOfRange = new CurvatureConfidence(6);
			}
			return _outOfRange;
		}

		public static CurvatureConfidence unavailable()
		{
			if (_unavailable == null)
			{
				_unavailable = new CurvatureConfidence(7);
			}
			return _unavailable;
		}

		/// <summary>
		/// Maps 0..7 to the matching accessor, for example 3 to onePerMeter_0_002. There is no
		/// undefined fallback, so 8 or -1 throws.
		/// </summary>
		public static CurvatureConfidence ValueOf(int _value)
		{
			switch (_value)
			{
				case 0:
					return onePerMeter_0_00002();
				case 1:
					return onePerMeter_0_0001();
				case 2:
					return onePerMeter_0_0005();
				case 3:
					return onePerMeter_0_002();
				case 4:
					return onePerMeter_0_01();
				case 5:
					return onePerMeter_0_1();
				case 6:
					return outOfRange();
				case 7:
					return unavailable();
				default:
					throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(_value);
			}
		}

		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			// Reads a constrained whole number over eight values, with no extension bit before it,
			// unlike CurvatureCalculationMode.
			int val = (int)buffer.DecodeConsWholeNumber(8L);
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
			default:
				throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(val);
			}
		}

		/// <summary>
		/// Reads the same encoding as Decode but changes no instance, and returns the int so the
		/// caller can pass it to ValueOf.
		/// </summary>
		public static int DecodeEnumValue(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			int val = (int)buffer.DecodeConsWholeNumber(8L);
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
			default:
				throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(val);
			}
			return result;
		}

		/// <summary>
		/// mValue is checked before anything is written, so an out-of-range value throws with the
		/// buffer untouched. For example, mValue 6 (outOfRange) is written as 6 over eight values.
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
				default:
					throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(mValue);
			}
			buffer.EncodeConsWholeNumber(val, 8L);
		}
	}
}
