/*
 * Wraps one integer limited to -4096..4095, a span of 8192 = 2^13 values, which Node_XY_26b uses
 * for both coordinates. For PER it passes those bounds to the base Asn1Integer routines; for XER
 * it reads or writes the value as element text.
 */
namespace DSRC
{
	using System.Xml;
	using Com.Garlabex.Asn1.Runtime;

	public class Offset_B13 : Asn1Integer, Asn1XerDecodeMethod
	{
		public string AsnTypeName {
			get {
				return "Offset-B13";
			}
		}

		/// <summary>
		/// Runs once before the type is first used and passes _DSRCValues._rtkey to
		/// Asn1Type._SetKey2.
		/// </summary>
		static Offset_B13()
		{
			Asn1Type._SetKey2(_DSRCValues._rtkey);
		}

		public Offset_B13()
		{
		}

		public Offset_B13(long value_) : base(value_)
		{
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, (long)-4096, (long)4095);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, (long)-4096, (long)4095);
		}

		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())	{
				throw new Asn1Exception("start tag expected");
			}
			Decode(reader, false);
		}

		/// <summary>
		/// The element is read in full, up to its end tag, and the value is stored before the range
		/// check. Text "4096" therefore throws Asn1ConsVioException.
		/// </summary>
		public void Decode(XmlReader reader, bool asGroup)
		{
			string v = reader.ReadElementContentAsString();
			DecodeXER(v, (string)null);
			if ((mValue < -4096) || (mValue > 4095))	{
				throw new Asn1ConsVioException("mValue", mValue);
			}
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			if ((mValue < -4096) || (mValue > 4095))	{
				throw new Asn1ConsVioException("mValue", mValue);
			}
			base.Encode(buffer, elemName);
		}
	}
}
