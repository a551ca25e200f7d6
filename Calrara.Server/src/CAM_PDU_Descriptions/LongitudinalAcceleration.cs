/*
 * Pairs a longitudinal acceleration value with an AccelerationConfidence as a two-field ASN.1
 * sequence. Decode clears both fields, then reads the value and the confidence in that order from
 * the PER buffer. Encode writes them in the same order after a null check on each, so both sides
 * must keep that order.
 */
namespace CAM_PDU_Descriptions
{
	public class LongitudinalAcceleration : Com.Garlabex.Asn1.Runtime.Asn1Type
	{
		// Fields
		public LongitudinalAccelerationValue longitudinalAccelerationValue;

		public AccelerationConfidence longitudinalAccelerationConfidence;

		// Constructors
		static LongitudinalAcceleration()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}

		public LongitudinalAcceleration()
		{
			Init();
		}

		public LongitudinalAcceleration(LongitudinalAccelerationValue longitudinalAccelerationValue_, AccelerationConfidence longitudinalAccelerationConfidence_)
		{
			longitudinalAccelerationValue = longitudinalAccelerationValue_;
			longitudinalAccelerationConfidence = longitudinalAccelerationConfidence_;
		}

		/// <summary>
		/// Both longs are wrapped in new objects with no range check here; the bounds are applied
		/// only when the fields are encoded.
		/// </summary>
		public LongitudinalAcceleration(long longitudinalAccelerationValue_, long longitudinalAccelerationConfidence_)
		{
			longitudinalAccelerationValue = new LongitudinalAccelerationValue(longitudinalAccelerationValue_);
			longitudinalAccelerationConfidence = new AccelerationConfidence(longitudinalAccelerationConfidence_);
		}

		// Methods
		public void Init()
		{
			longitudinalAccelerationValue = null;
			longitudinalAccelerationConfidence = null;
		}

		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			Init();
			longitudinalAccelerationValue = new LongitudinalAccelerationValue();
			longitudinalAccelerationValue.Decode(buffer);
			// The confidence is a plain integer type, so a fresh object is decoded here rather
			// than taken from a shared cache as in Curvature.
			longitudinalAccelerationConfidence = new AccelerationConfidence();
			longitudinalAccelerationConfidence.Decode(buffer);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
		{
			if (longitudinalAccelerationValue == null)
			{
				throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("longitudinalAccelerationValue");
			}
			buffer.Context.EventDispatcher.StartElement("longitudinalAccelerationValue", -1);
			longitudinalAccelerationValue.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement("longitudinalAccelerationValue", -1);
			// This is checked only after the value has been written, so a null confidence throws
			// with the value's bits already in the buffer.
			if (longitudinalAccelerationConfidence == null)
			{
				throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("longitudinalAccelerationConfidence");
			}
			buffer.Context.EventDispatcher.StartElement("longitudinalAccelerationConfidence", -1);
			longitudinalAccelerationConfidence.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement("longitudinalAccelerationConfidence", -1);
		}
	}
}
