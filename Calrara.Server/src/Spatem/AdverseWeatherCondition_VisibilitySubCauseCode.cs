/*
 * Carries an integer code with named constants from unavailable = 0 to swarmsOfInsects = 8, and
 * converts it to and from PER buffers and XML text. All paths enforce 0 to 255 rather than 0 to 8,
 * so 9 round-trips unnamed while 1000 is rejected.
 */
using Com.Garlabex.Asn1.Runtime;


namespace Spatem
{
	public class AdverseWeatherCondition_VisibilitySubCauseCode : Asn1Integer, Asn1XerDecodeMethod
	{
		public const int unavailable = 0;
		public const int fog = 1;
		public const int smoke = 2;
		public const int heavySnowfall = 3;
		public const int heavyRain = 4;
		public const int heavyHail = 5;
		public const int lowSunGlare = 6;
		public const int sandstorms = 7;
		public const int swarmsOfInsects = 8;


		#region Properties
		public string AsnTypeName { get { return "AdverseWeatherCondition-VisibilitySubCauseCode"; } }
		#endregion


		static AdverseWeatherCondition_VisibilitySubCauseCode()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public AdverseWeatherCondition_VisibilitySubCauseCode() : base() { }

		public AdverseWeatherCondition_VisibilitySubCauseCode(long value_) : base(value_) { }

		#region codec

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			// The same 0 to 255 pair is used by Encode; changing one without the other breaks
			// round-trips.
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
			// Reads the text and moves past the end tag regardless of asGroup, then range-checks
			// the value DecodeXER produced.
			var valStr = reader.ReadElementContentAsString();
			DecodeXER(valStr, null);
			if ((mValue < 0L) || (mValue > 255L))
			{
				throw new Asn1ConsVioException("mValue", mValue);
			}
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			// The base encoder gets no bounds, so the range is enforced here; 256 throws before
			// output.
			if ((mValue < 0L) || (mValue > 255L))
			{
				throw new Asn1ConsVioException("mValue", mValue);
			}
			base.Encode(buffer, elemName);
		}
		#endregion
	}
}
