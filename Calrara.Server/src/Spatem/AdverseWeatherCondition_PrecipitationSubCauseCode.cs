/*
 * Carries an integer code with named constants unavailable = 0 through softHail = 3, and converts
 * it to and from PER buffers and XML text. The range enforced everywhere is 0 to 255, so 4 is
 * accepted though unnamed, while 256 is rejected.
 */
using Com.Garlabex.Asn1.Runtime;


namespace Spatem
{
	public class AdverseWeatherCondition_PrecipitationSubCauseCode : Asn1Integer, Asn1XerDecodeMethod
	{
		public const int unavailable = 0;
		public const int heavyRain = 1;
		public const int heavySnowfall = 2;
		public const int softHail = 3;


		#region Properties
		public string AsnTypeName { get { return "AdverseWeatherCondition-PrecipitationSubCauseCode"; } }
		#endregion


		static AdverseWeatherCondition_PrecipitationSubCauseCode()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public AdverseWeatherCondition_PrecipitationSubCauseCode() : base() { }

		public AdverseWeatherCondition_PrecipitationSubCauseCode(long value_) : base(value_) { }

		#region codec

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			// Bounds must stay identical to those in Encode for values to round-trip.
			base.Decode(buffer, 0L, 255L);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}

		public void DecodeDocument(System.Xml.XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
			{
				throw new Asn1Exception("start tag expected");
			}
			Decode(reader, (bool)false);
		}

		public void Decode(System.Xml.XmlReader reader, bool asGroup)
		{
			// Consumes the whole element including its end tag; asGroup is ignored, and the range
			// is checked after parsing.
			var valStr = reader.ReadElementContentAsString();
			DecodeXER(valStr, null);
			if ((mValue < 0L) || (mValue > 255L))
			{
				throw new Asn1ConsVioException("mValue", mValue);
			}
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			// Checked here because the base XER encoder gets no bounds; e.g. -5 throws before
			// writing.
			if ((mValue < 0L) || (mValue > 255L))
			{
				throw new Asn1ConsVioException("mValue", mValue);
			}
			base.Encode(buffer, elemName);
		}
		#endregion
	}
}
