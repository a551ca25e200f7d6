/*
 * An ASN.1 integer with constants for its named values. PER decoding and encoding both pass the
 * bounds 0 and 102, so unavailable (102) is the largest value in range and outOfRange (101) sits
 * just below it.
 */
namespace CAM_PDU_Descriptions
{
	public class AccelerationConfidence : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		// Fields
		public const int pointOneMeterPerSecSquared = 1;

		public const int outOfRange = 101;

		public const int unavailable = 102;

		// Constructors
		static AccelerationConfidence()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}

		public AccelerationConfidence()
		{
		}

		public AccelerationConfidence(long value_)
			: base(value_)
		{
		}

		// Methods
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			Decode(buffer, 0L, 102L);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
		{
			Encode(buffer, 0L, 102L);
		}
	}
}
