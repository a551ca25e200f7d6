/*
 * Pairs a vehicle length value with a trailer-related confidence indication as a two-field ASN.1
 * sequence. Decode reads the value, then reads the indication as an int and maps it through
 * ValueOf to its shared instance. Encode writes both fields in the same order after checking each
 * for null.
 */
namespace CAM_PDU_Descriptions
{
	public class VehicleLength : Com.Garlabex.Asn1.Runtime.Asn1Type
	{
		// Fields
		public VehicleLengthValue vehicleLengthValue;

		public VehicleLengthConfidenceIndication vehicleLengthConfidenceIndication;

		// Constructors
		static VehicleLength()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}

		public VehicleLength()
		{
			// Both fields are left null, so an object built this way throws from Encode until both
			// are set.
			Init();
		}

		public VehicleLength(VehicleLengthValue vehicleLengthValue_, VehicleLengthConfidenceIndication vehicleLengthConfidenceIndication_)
		{
			vehicleLengthValue = vehicleLengthValue_;
			vehicleLengthConfidenceIndication = vehicleLengthConfidenceIndication_;
		}

		/// <summary>
		/// Only the length is wrapped; the indication is stored as given, possibly null.
		/// </summary>
		public VehicleLength(long vehicleLengthValue_, VehicleLengthConfidenceIndication vehicleLengthConfidenceIndication_)
		{
			vehicleLengthValue = new VehicleLengthValue(vehicleLengthValue_);
			vehicleLengthConfidenceIndication = vehicleLengthConfidenceIndication_;
		}

		// Methods
		public void Init()
		{
			vehicleLengthValue = null;
			vehicleLengthConfidenceIndication = null;
		}

		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			Init();
			vehicleLengthValue = new VehicleLengthValue();
			vehicleLengthValue.Decode(buffer);
			// A value outside 0..4 throws inside DecodeEnumValue, before ValueOf is reached.
			int val = VehicleLengthConfidenceIndication.DecodeEnumValue(buffer);
			vehicleLengthConfidenceIndication = VehicleLengthConfidenceIndication.ValueOf(val);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
		{
			if (vehicleLengthValue == null)
			{
				throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("vehicleLengthValue");
			}
			buffer.Context.EventDispatcher.StartElement("vehicleLengthValue", -1);
			vehicleLengthValue.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement("vehicleLengthValue", -1);
			// This is checked only after vehicleLengthValue has been written, so a missing
			// indication throws with that field already in the buffer.
			if (vehicleLengthConfidenceIndication == null)
			{
				throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("vehicleLengthConfidenceIndication");
			}
			buffer.Context.EventDispatcher.StartElement("vehicleLengthConfidenceIndication", -1);
			vehicleLengthConfidenceIndication.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement("vehicleLengthConfidenceIndication", -1);
		}
	}
}
