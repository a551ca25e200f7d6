/*
 * An ASN.1 integer whose PER coding uses the bounds -30000 and 30001. The named constants mark the
 * right end, straight at 0 and the left end, and unavailable (30001) is the one value past the
 * left end.
 */
namespace CAM_PDU_Descriptions
{
	public class CurvatureValue : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		// Fields
		public const int reciprocalOf1MeterRadiusToRight = -30000;

		public const int straight = 0;

		public const int reciprocalOf1MeterRadiusToLeft = 30000;

		public const int unavailable = 30001;

		// Constructors
		static CurvatureValue()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}

		public CurvatureValue()
		{
		}

		public CurvatureValue(long value_)
			: base(value_)
		{
		}

		// Methods
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			Decode(buffer, -30000L, 30001L);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
		{
			Encode(buffer, -30000L, 30001L);
		}
	}
}
