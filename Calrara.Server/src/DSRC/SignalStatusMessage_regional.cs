/*
 * Holds the regional list of a signal status message as an array of one to four RegionalExtension
 * values and converts it to and from PER and XML. The PER paths set the 1 to 4 size constraint on
 * the buffer before the length, so the count is coded within that range. The XML paths read or
 * write one RegionalExtension child per entry and check the count against the same bounds.
 */
using System;
using System.Xml;
using System.Collections;

using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
/**
 * ASN.1 SEQUENCE OF class   : SignalStatusMessage_regional
 * ASN.1 Module              : DSRC
 *
 **/
public class SignalStatusMessage_regional : Asn1SeqOf, Asn1XerDecodeMethod {

	/// <summary>
	/// Null until it is set or decoded; entries are coded in array order.
	/// </summary>
	public RegionalExtension[] elements;

	public string AsnTypeName {
		get { return "SEQUENCE OF"; }
	}

	static SignalStatusMessage_regional ()
	{
		Asn1Type._SetKey2 (_DSRCValues._rtkey);
	}

	public SignalStatusMessage_regional ()
	{
		elements = null;
	}

	public SignalStatusMessage_regional (int numRecords)
	{
		elements = new RegionalExtension[numRecords];
	}

	public SignalStatusMessage_regional
	(
		RegionalExtension[] elements_
	)
	{
		elements = elements_;
	}

	public int getLength ()
	{
		return elements.Length;
	}

	/// <summary>
	/// Returns the elements array itself rather than a copy, so changes made through the result
	/// also change this object.
	/// </summary>
	public override Asn1Type[] GetElementValues ()
	{
		Asn1Type[] tempArray = elements;
		return tempArray;
	}

	/// <summary>
	/// The size constraint is set before the length is read, so the buffer decodes the length
	/// within 1 to 4. Exactly that many entries are then allocated and decoded in turn.
	/// </summary>
	public override void Decode (Asn1PerDecodeBuffer buffer)
	{

		buffer.SetSizeConstraint (1L, 4L);
		int size = (int)buffer.DecodeLength ();
		elements =  new RegionalExtension [size]; 
		for (int i0 = 0; i0 < elements.Length; i0++) {
			buffer.Context.EventDispatcher.StartElement ("elements", i0);
			elements [i0] = new RegionalExtension();
			elements [i0].Decode (buffer);
			buffer.Context.EventDispatcher.EndElement ("elements", i0);
		}
	}
	
	public override void Encode (Asn1PerEncodeBuffer buffer)
	{

		buffer.SetSizeConstraint (1L, 4L);
		buffer.EncodeLength ((long) elements.Length);
		for (int i0 = 0; i0 < elements.Length; i0++) {
			buffer.Context.EventDispatcher.StartElement ("element", i0);
			elements [i0].Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("element", i0);
		}
	}

	public void DecodeDocument (XmlReader reader) 
	{
	    reader.Read ();
		if (!reader.IsStartElement ()) {
			throw new Asn1Exception ("start tag expected");
		}
	    Decode (reader, false);
	}

	/// <summary>
	/// An empty element becomes a zero-length array, which then fails the size check at the end.
	/// Children are collected in a list because the count is unknown until the last one is read.
	/// With asGroup true, a child with another name ends the list instead of throwing and is left
	/// for the caller.
	/// </summary>
	public void Decode (XmlReader reader, bool asGroup) 
	{
		if (!asGroup && reader.IsEmptyElement) {
			elements = new RegionalExtension[0];
			reader.Read ();
		} else {
		if (!asGroup) {
			reader.Read ();
			reader.MoveToContent();
			if ((reader.NodeType != XmlNodeType.Element) &&
				(reader.NodeType != XmlNodeType.EndElement)) {
				throw new  XmlException ("tag expected");
			}
		}

		ArrayList tmplist = new ArrayList ();
		String elemTag;
		while (reader.NodeType == XmlNodeType.Element) {
			elemTag = reader.LocalName;

			if (elemTag.Equals("RegionalExtension")) {
				RegionalExtension tmp = new RegionalExtension();
			tmp.Decode (reader, false);
			reader.MoveToContent();
			if ((reader.NodeType != XmlNodeType.Element) &&
				(reader.NodeType != XmlNodeType.EndElement)) {
				throw new  XmlException ("tag expected");
			}
			tmplist.Add (tmp);
			}
			else {
				if (asGroup) break; 
				else throw new Asn1XmlUnexpElemExc (elemTag);
			}
		}
		elements = new RegionalExtension [tmplist.Count];
		tmplist.CopyTo (elements);

		if (!asGroup) {
			if (reader.NodeType == XmlNodeType.Element) {
				throw new Asn1XmlUnexpElemExc (reader.LocalName);
			}
			reader.Read ();
		}
		}
        // Runs after both branches above; for example, zero or five children throw
        // Asn1ConsVioException carrying the actual count.
        if (elements.Length < 1 || elements.Length > 4) {
            throw new Asn1ConsVioException("elements.Length", (long)elements.Length);
        }
	}
	

	/// <summary>
	/// The default tag name is SEQUENCE_OF, and each entry is written under the tag
	/// RegionalExtension, which is the name Decode looks for. The count check runs after the start
	/// tag has already been written.
	/// </summary>
	public override void Encode (Asn1XerEncoder buffer, String elemName)
	{
		if (elemName == null) {
			elemName = "SEQUENCE_OF";
		}

		buffer.EncodeStartElement (elemName);
			buffer.IncrLevel ();
        if (elements.Length < 1 || elements.Length > 4) {
            throw new Asn1ConsVioException("elements.Length", (long)elements.Length);
        }
		for (int i0 = 0; i0 < elements.Length; i0++) {
			buffer.Context.EventDispatcher.StartElement ("elements[" + i0 + "]", -1);
			elements [i0].Encode (buffer, "RegionalExtension");
			buffer.Context.EventDispatcher.EndElement ("elements[" + i0 + "]", -1);
		}
		buffer.DecrLevel ();
			buffer.EncodeEndElement (elemName);
	}

} /* End of class SignalStatusMessage_regional */

} /* End of package "DSRC" */
