/*
 * An ASN.1 integer coded with the bounds -160 and 161. The sign gives the direction in the steps
 * named by the -1 and 1 constants, and unavailable (161) is the value just above the forward
 * limit.
 */
namespace CAM_PDU_Descriptions
{
	public class LongitudinalAccelerationValue : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		// Fields
		public const int pointOneMeterPerSecSquaredBackward = -1;

		public const int pointOneMeterPerSecSquaredForward = 1;

		public const int unavailable = 161;

		// Constructors
		static LongitudinalAccelerationValue()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}

		public LongitudinalAccelerationValue()
		{
		}

		public LongitudinalAccelerationValue(long value_)
			: base(value_)
		{
		}

		// Methods
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			Decode(buffer, -160L, 161L);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
		{
			Encode(buffer, -160L, 161L);
		}
	}
}
