/*
 * An ASN.1 integer coded with the bounds -32766 and 32767. Negative values go right and positive
 * values go left in the steps named by the -1 and 1 constants, with straight at 0 and unavailable
 * (32767) as the top value.
 */
namespace CAM_PDU_Descriptions
{
	public class YawRateValue : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		// Fields
		public const int degSec_000_01ToRight = -1;

		public const int straight = 0;

		public const int degSec_000_01ToLeft = 1;

		public const int unavailable = 32767;

		// Constructors
		static YawRateValue()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}

		public YawRateValue()
		{
		}

		public YawRateValue(long value_)
			: base(value_)
		{
		}

		// Methods
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			Decode(buffer, -32766L, 32767L);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
		{
			Encode(buffer, -32766L, 32767L);
		}
	}
}
