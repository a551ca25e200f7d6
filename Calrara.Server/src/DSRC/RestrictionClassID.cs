/*
 * An integer limited to 0 to 255. PER writes it as a whole number with those bounds, and XER
 * writes it as element text. In PER the bounds are handed to the base codec. The XML paths check
 * the range themselves: decoding checks after parsing, and encoding checks before writing.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC {
#region ---- RestrictionClassID: definition ----
public class RestrictionClassID : Asn1Integer, Asn1XerDecodeMethod {
	public string AsnTypeName {
		get { return "RestrictionClassID"; }
	}

	static RestrictionClassID() {
		Asn1Type._SetKey2(_DSRCValues._rtkey);
    }

	/// <summary>
	/// The starting value comes from Asn1Integer's parameterless constructor.
	/// </summary>
	public RestrictionClassID() {
    }

	public RestrictionClassID(long value_) : base(value_) {
    }

#endregion ---- end RestrictionClassID definition

#region ---- RestrictionClassID: methods ----

	/*-----------------------------------------------------------------------*/
	/* method Decode                                                         */
	/*-----------------------------------------------------------------------*/
	public override void Decode(Asn1PerDecodeBuffer buffer) {
		// With bounds 0 and 255, the base codec reads a value such as 200 as an offset within a
		// fixed 256-value range instead of a length-prefixed integer.
		base.Decode(buffer, 0, 255);
    }

	/*-----------------------------------------------------------------------*/
	/* method Encode                                                         */
	/*-----------------------------------------------------------------------*/
	public override void Encode(Asn1PerEncodeBuffer buffer) {
		// Must use the same bounds as Decode, or the two sides would read fields of different
		// widths.
		base.Encode(buffer, 0, 255);
    }

	/*-----------------------------------------------------------------------*/
	/* method Decode                                                         */
	/*-----------------------------------------------------------------------*/
	public void DecodeDocument(XmlReader reader) {
		// Moves from the document start to the first start tag, then decodes that element.
		reader.Read();
		if (!reader.IsStartElement()) {
			throw new Asn1Exception("start tag expected");
		}
		Decode(reader, false);
	}


	/*-----------------------------------------------------------------------*/
	/* method Decode                                                         */
	/*-----------------------------------------------------------------------*/
	public void Decode(XmlReader reader, bool asGroup) {
		// Reads the whole element text, so <id>42</id> gives "42", which DecodeXER parses into
		// mValue; the reader ends past the end tag, and asGroup is not used.
		System.String str = reader.ReadElementContentAsString();
		DecodeXER(str, null);
		// A parsed value such as 300 is rejected only after it has been stored in mValue.
		if (mValue < 0 || mValue > 255) { throw new Asn1ConsVioException("mValue", mValue); }

	}

	/*-----------------------------------------------------------------------*/
	/* method Encode                                                         */
	/*-----------------------------------------------------------------------*/
	public override void Encode(Asn1XerEncoder buffer, System.String elemName) {
		// The check runs before the base writes anything, so an out-of-range value emits nothing.
		if (mValue < 0 || mValue > 255) { throw new Asn1ConsVioException("mValue", mValue); }
		base.Encode(buffer, elemName);
    }


#endregion ---- end RestrictionClassID: methods ----
}
} // end namespace DSRC
