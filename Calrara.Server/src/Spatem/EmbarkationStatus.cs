/*
 * Wraps a boolean and converts it to and from PER and XER. PER decoding and XER writing are handed
 * to the boolean base, and the writer supplies a default element name. XER reading expects the
 * value as an empty child element and passes that child's tag name to DecodeXER for parsing.
 */
namespace Spatem {

using System;
using Com.Garlabex.Asn1.Runtime;

// BOOLEAN --
public class EmbarkationStatus : Asn1Boolean, Asn1XerDecodeMethod {

	public String AsnTypeName {
		get { return "EmbarkationStatus"; }
	}


	static EmbarkationStatus () {
		Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
	}


	public EmbarkationStatus ()
		: base()
	{ }

	public EmbarkationStatus (bool value_)
		: base(value_)
	{ }


	public override void Decode (Asn1PerDecodeBuffer buffer) {
		base.Decode (buffer);
	}

	public void DecodeDocument (System.Xml.XmlReader reader) {
		// force XmlReader to read first token 
		reader.Read();
		if (!reader.IsStartElement())
			throw new Asn1Exception ("start tag expected");
		// decode
		Decode (reader, false);
	}

	public void Decode (System.Xml.XmlReader reader, bool asGroup) {
		// Outside group mode the outer element must not be self-closing and must begin with a
		// child element, as in <status><true/></status>.
		if (!asGroup) {
			if (reader.IsEmptyElement)
				throw new Asn1Exception ("unexpected empty element");
			reader.Read();
			reader.MoveToContent(); 
			if (reader.NodeType != System.Xml.XmlNodeType.Element &&
				reader.NodeType != System.Xml.XmlNodeType.EndElement)
				throw new System.Xml.XmlException ("tag expected");
			if (reader.NodeType != System.Xml.XmlNodeType.Element)
				throw new Asn1Exception ("empty element content");
		}
		String namedValue = reader.LocalName;
		// A child written with separate start and end tags must be empty.
		if (!reader.IsEmptyElement) {
			reader.Read();
			reader.MoveToContent(); 
			if (reader.NodeType != System.Xml.XmlNodeType.Element &&
				reader.NodeType != System.Xml.XmlNodeType.EndElement)
				throw new System.Xml.XmlException ("tag expected");
			if (reader.NodeType != System.Xml.XmlNodeType.EndElement)
				throw new Asn1Exception ("non-empty element content");
		}
		// Then the outer element has to close immediately after the child.
		if (!asGroup) {
			reader.Read();
			reader.MoveToContent(); 
			if (reader.NodeType != System.Xml.XmlNodeType.Element &&
				reader.NodeType != System.Xml.XmlNodeType.EndElement)
				throw new System.Xml.XmlException ("tag expected");
			if (reader.NodeType != System.Xml.XmlNodeType.EndElement)
				throw new Asn1Exception ("end of element content expected");
		}
		reader.Read();
		// The child's name is parsed only after the reader has moved past the consumed tags, so a
		// rejected value leaves the reader beyond the element.
		DecodeXER (namedValue, null);
	}


	/// <exclude/>
	public override void Encode (Asn1XerEncoder buffer, String elemName) {
		if (elemName == null)
			elemName = "EmbarkationStatus";
		base.Encode (buffer, elemName);
	}

}; // EmbarkationStatus

} // End namespace
