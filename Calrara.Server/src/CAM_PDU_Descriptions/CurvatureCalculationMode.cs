/*
 * An extensible ASN.1 enumeration with three root values, 0 to 2, each held as a lazily created
 * shared instance, plus an eagerly created undefined instance holding -999. PER decoding first
 * reads an extension bit. When that bit is set, a small non-negative index follows and the value
 * becomes -999; otherwise a constrained number over three values follows. DecodeEnumValue and
 * ValueOf give the same mapping as an int or as a shared instance, without decoding into an
 * existing object.
 */
namespace CAM_PDU_Descriptions
{
	public class CurvatureCalculationMode : Com.Garlabex.Asn1.Runtime.Asn1Enumerated
	{
		// Fields
		private static CurvatureCalculationMode _yawRateUsed;

		private static CurvatureCalculationMode _yawRateNotUsed;

		private static CurvatureCalculationMode _unavailable;

		private static CurvatureCalculationMode __undefined;

		// Constructors
		static CurvatureCalculationMode()
		{
			_yawRateUsed = null;
			_yawRateNotUsed = null;
			_unavailable = null;
			// Only the undefined instance is built here; the three named instances stay null until
			// their accessor first runs.
			__undefined = new CurvatureCalculationMode(-999);
			{
				_SetKey2(_ITS_ContainerValues._rtkey);
			}
		}
		protected CurvatureCalculationMode(int value_)
			: base(value_)
		{
		}
		// Methods
		public static CurvatureCalculationMode yawRateUsed()
		{
			// The instance is created on the first call, and later calls return the same object.
			if (_yawRateUsed == null)
			{
				_yawRateUsed = new CurvatureCalculationMode(0);
			}
			return _yawRateUsed;
		}

		public static CurvatureCalculationMode yawRateNotUsed()
		{
			if (_yawRateNotUsed == null)
			{
				_yawRateNotUsed = new CurvatureCalculationMode(1);
			}
			return _yawRateNotUsed;
		}

		public static CurvatureCalculationMode unavailable()
		{
			if (_unavailable == null)
			{
				_unavailable = new CurvatureCalculationMode(2);
			}
			return _unavailable;
		}

		protected static CurvatureCalculationMode __undefined_()
		{
			return __undefined;
		}

		/// <summary>
		/// Unlike the other enumerations, any value outside 0..2, for example 7 or -999, maps to
		/// the undefined instance instead of throwing.
		/// </summary>
		public static CurvatureCalculationMode ValueOf(int _value)
		{
			switch (_value)
			{
				case 0:
					return yawRateUsed();
				case 1:
					return yawRateNotUsed();
				case 2:
					return unavailable();
				default:
					return __undefined_();
			}
		}

		/// <summary>
		/// Extension values are stored as the undefined value, so mValue may hold -999 after
		/// decoding.
		/// </summary>
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			bool extbit = buffer.DecodeBit("extbit");
			if (extbit)
			{
				// Reading the index consumes its bits before the next field, but its value is
				// replaced by -999.
				int val = buffer.DecodeSmallNonNegWholeNumber();
				mValue = __undefined.mValue;
				return;
			}
			// The argument 3 is the count of root values, so only 0, 1 and 2 are accepted and
			// anything else throws.
			int val2 = (int)buffer.DecodeConsWholeNumber(3L);
			switch (val2)
			{
			case 0:
				mValue = 0;
				return;
			case 1:
				mValue = 1;
				return;
			case 2:
				mValue = 2;
				return;
			default:
				throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(val2);
			}
		}

		public static int DecodeEnumValue(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			bool extbit = buffer.DecodeBit("extbit_1");
			int result;
			if (extbit)
			{
				int val = buffer.DecodeSmallNonNegWholeNumber();
				result = __undefined.mValue;
			}
			else
			{
				int val2 = (int)buffer.DecodeConsWholeNumber(3L);
				switch (val2)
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
				default:
					throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(val2);
				}
			}
			return result;
		}

		/// <summary>
		/// Any non-negative mValue other than 0..2 is treated as an extension value and written as
		/// a small non-negative number; a negative mValue, such as the -999 sentinel, is rejected.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
		{
			bool extbit = false;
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
				default:
					if (mValue < 0)
					{
						throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(mValue);
					}
					val = mValue;
					extbit = true;
					break;
			}
			buffer.EncodeBit(extbit, "extbit");
			if (extbit)
			{
				buffer.EncodeSmallNonNegWholeNumber(val);
				return;
			}
			buffer.EncodeConsWholeNumber(val, 3L);
		}
	}
}
