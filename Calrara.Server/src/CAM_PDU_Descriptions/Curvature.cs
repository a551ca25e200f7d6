/*
 * Pairs a curvature value with its confidence as a two-field ASN.1 sequence. Decode reads the
 * value and then the confidence from the PER buffer, and Encode writes them in the same order, so
 * changing the order on one side breaks the other.
 */
namespace CAM_PDU_Descriptions
{
	public class Curvature : Com.Garlabex.Asn1.Runtime.Asn1Type
	{
		// Fields
		public CurvatureValue curvatureValue;

		public CurvatureConfidence curvatureConfidence;

		// Constructors
		static Curvature()
		{
			_SetKey2(_ITS_ContainerValues._rtkey);
		}

		public Curvature()
		{
			Init();
		}

		public Curvature(CurvatureValue curvatureValue_, CurvatureConfidence curvatureConfidence_)
		{
			curvatureValue = curvatureValue_;
			curvatureConfidence = curvatureConfidence_;
		}

		/// <summary>
		/// Wraps the long in a new CurvatureValue and stores the confidence as given, which may be
		/// null until Encode checks it.
		/// </summary>
		public Curvature(long curvatureValue_, CurvatureConfidence curvatureConfidence_)
		{
			curvatureValue = new CurvatureValue(curvatureValue_);
			curvatureConfidence = curvatureConfidence_;
		}

		// Methods
		public void Init()
		{
			curvatureValue = null;
			curvatureConfidence = null;
		}

		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			Init();
			curvatureValue = new CurvatureValue();
			curvatureValue.Decode(buffer);
			// The confidence is read as an int and mapped through ValueOf, so the field holds the
			// shared cached instance for that value.
			int val = CurvatureConfidence.DecodeEnumValue(buffer);
			curvatureConfidence = CurvatureConfidence.ValueOf(val);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
		{
			if (curvatureValue == null)
			{
				throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("curvatureValue");
			}
			buffer.Context.EventDispatcher.StartElement("curvatureValue", -1);
			curvatureValue.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement("curvatureValue", -1);
			// This check runs only after curvatureValue has been written, so a null confidence
			// throws with the value's bits already in the buffer.
			if (curvatureConfidence == null)
			{
				throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("curvatureConfidence");
			}
			buffer.Context.EventDispatcher.StartElement("curvatureConfidence", -1);
			curvatureConfidence.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement("curvatureConfidence", -1);
		}
	}
}
