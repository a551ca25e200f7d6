/*
 * Carries an integer code whose named constants run from unavailable = 0 to blizzard = 6, and
 * converts it to and from PER buffers and XML text. Every path checks 0 to 255, not 0 to 6, so 200
 * is accepted and -1 is rejected.
 */
using Com.Garlabex.Asn1.Runtime;


namespace Spatem
{
	public class AdverseWeatherCondition_ExtremeWeatherConditionSubCauseCode : Asn1Integer, Asn1XerDecodeMethod
	{
		public const int unavailable = 0;
		public const int strongWinds = 1;
		public const int damagingHail = 2;
		public const int hurricane = 3;
		public const int thunderstorm = 4;
		public const int tornado = 5;
		public const int blizzard = 6;


		#region Properties
		public string AsnTypeName { get { return "AdverseWeatherCondition-ExtremeWeatherConditionSubCauseCode"; } }
		#endregion


		static AdverseWeatherCondition_ExtremeWeatherConditionSubCauseCode()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public AdverseWeatherCondition_ExtremeWeatherConditionSubCauseCode() : base() { }

		public AdverseWeatherCondition_ExtremeWeatherConditionSubCauseCode(long value_) : base(value_) { }

		#region codec

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			// Uses the same 0 to 255 bounds as Encode, so a value written by one side is read with
			// the same range.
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
			// The text is read and the end tag consumed whatever asGroup is; mValue is
			// range-checked only after DecodeXER parses it.
			var valStr = reader.ReadElementContentAsString();
			DecodeXER(valStr, null);
			if ((mValue < 0L) || (mValue > 255L))
			{
				throw new Asn1ConsVioException("mValue", mValue);
			}
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			// The base encoder receives no bounds here, so an out-of-range value such as 256
			// throws before output.
			if ((mValue < 0L) || (mValue > 255L))
			{
				throw new Asn1ConsVioException("mValue", mValue);
			}
			base.Encode(buffer, elemName);
		}
		#endregion
	}
}
