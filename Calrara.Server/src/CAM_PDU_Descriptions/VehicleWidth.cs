/*
 * An ASN.1 integer coded with the bounds 1 and 62, so zero lies outside the range. outOfRange (61)
 * and unavailable (62) take the top two places above the measured widths.
 */
namespace CAM_PDU_Descriptions
{
	public class VehicleWidth : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		// Fields
		public const int tenCentimeters = 1;

		public const int outOfRange = 61;

		public const int unavailable = 62;

		// Constructors
		static VehicleWidth()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}

		public VehicleWidth()
		{
		}

		public VehicleWidth(long value_)
			: base(value_)
		{
		}

		// Methods
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			Decode(buffer, 1L, 62L);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
		{
			Encode(buffer, 1L, 62L);
		}
	}
}
