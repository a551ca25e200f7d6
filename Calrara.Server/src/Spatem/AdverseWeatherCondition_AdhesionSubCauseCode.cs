/*
 * Carries an integer code whose named constants run from unavailable = 0 to roadsSalted = 10, and
 * converts it to and from PER buffers and XML text. Every codec path enforces 0 to 255 rather than
 * 0 to 10, so an unnamed value such as 42 round-trips while 256 is rejected.
 */
using Com.Garlabex.Asn1.Runtime;


namespace Spatem
{
	public class AdverseWeatherCondition_AdhesionSubCauseCode : Asn1Integer, Asn1XerDecodeMethod
	{
		public const int unavailable = 0;
		public const int heavyFrostOnRoad = 1;
		public const int fuelOnRoad = 2;
		public const int mudOnRoad = 3;
		public const int snowOnRoad = 4;
		public const int iceOnRoad = 5;
		public const int blackIceOnRoad = 6;
		public const int oilOnRoad = 7;
		public const int looseChippings = 8;
		public const int instantBlackIce = 9;
		public const int roadsSalted = 10;


		#region Properties
		public string AsnTypeName { get { return "AdverseWeatherCondition-AdhesionSubCauseCode"; } }
		#endregion


		static AdverseWeatherCondition_AdhesionSubCauseCode()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public AdverseWeatherCondition_AdhesionSubCauseCode() : base() { }

		public AdverseWeatherCondition_AdhesionSubCauseCode(long value_) : base(value_) { }

		#region codec

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			// Encode passes the same 0 to 255 bounds, so both directions agree on the range.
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
			// ReadElementContentAsString takes the text and moves past the end tag, so asGroup
			// changes nothing; the range is checked only after DecodeXER sets mValue.
			var valStr = reader.ReadElementContentAsString();
			DecodeXER(valStr, null);
			if ((mValue < 0L) || (mValue > 255L))
			{
				throw new Asn1ConsVioException("mValue", mValue);
			}
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			// The base XER encoder gets no bounds, so the range is checked here; 300 throws before
			// any text is written.
			if ((mValue < 0L) || (mValue > 255L))
			{
				throw new Asn1ConsVioException("mValue", mValue);
			}
			base.Encode(buffer, elemName);
		}
		#endregion
	}
}
