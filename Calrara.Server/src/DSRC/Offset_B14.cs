/*
 * Wraps one integer limited to -8192..8191, a span of 16384 = 2^14 values, which Node_XY_28b uses
 * for both coordinates. For PER it passes those bounds to the base Asn1Integer routines; for XER
 * it reads or writes the value as element text.
 */
namespace DSRC
{
	using System.Xml;
	using Com.Garlabex.Asn1.Runtime;

	public class Offset_B14 : Asn1Integer, Asn1XerDecodeMethod
	{
		public string AsnTypeName {
			get {
				return "Offset-B14";
			}
		}

		/// <summary>
		/// Runs once before the type is first used and passes _DSRCValues._rtkey to
		/// Asn1Type._SetKey2.
		/// </summary>
		static Offset_B14()
		{
			Asn1Type._SetKey2(_DSRCValues._rtkey);
		}

		public Offset_B14()
		{
		}

		public Offset_B14(long value_) : base(value_)
		{
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, (long)-8192, (long)8191);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, (long)-8192, (long)8191);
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
		/// check. Text "8192" therefore throws Asn1ConsVioException.
		/// </summary>
		public void Decode(XmlReader reader, bool asGroup)
		{
			string v = reader.ReadElementContentAsString();
			DecodeXER(v, (string)null);
			if ((mValue < -8192) || (mValue > 8191))	{
				throw new Asn1ConsVioException("mValue", mValue);
			}
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			if ((mValue < -8192) || (mValue > 8191))	{
				throw new Asn1ConsVioException("mValue", mValue);
			}
			base.Encode(buffer, elemName);
		}
	}
}
