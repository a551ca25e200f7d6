/*
 * Holds one to four RegionalExtension values in the public elements array and converts them to and
 * from PER and XML. PER writes a count under a 1..4 size constraint and then each element in
 * order, and decoding sizes the array from that count. XML decoding collects consecutive
 * RegionalExtension children in a list, copies them into the array, and then checks the size
 * range. XML encoding checks the range before writing any element.
 */
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Collections.Generic;
using System.Xml;

namespace DSRC {
public class ComputedLane_regional : Asn1SeqOf, Asn1XerDecodeMethod {

	public  String AsnTypeName
	{
		get { return "SEQUENCE OF"; }
	}
	/// <summary>
	/// Null after the parameterless constructor; getLength and every encoder read its Length, so it
	/// must be assigned first.
	/// </summary>
	public RegionalExtension[] elements;

	// constructors
	static ComputedLane_regional()
	{
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	public ComputedLane_regional()
	{
		elements = null;
	}

	public ComputedLane_regional(int numRecords)
	{
		// Creates numRecords null slots that must each be filled before encoding.
		elements = new RegionalExtension [numRecords];
	}

	public ComputedLane_regional(RegionalExtension[] elements_)
	{
		elements = elements_;
	}

	public int getLength()
	{
		return elements.Length;
	}

	// encoding/decoding methods

	public override Asn1Type[] GetElementValues()
	{
		// Returns the same array reference, so writes through the result change this object.
		Asn1Type[] valuesArray = elements;
		return valuesArray;
	}

	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		// The constraint is set before DecodeLength so the count is read as a value in 1..4.
		buffer.SetSizeConstraint(1, 4);
		long len = buffer.DecodeLength();
		elements = new RegionalExtension [len];
		for (int i = 0; i < elements.Length; i++) {
			buffer.Context.EventDispatcher.StartElement("elements", i);
			elements[i] = new RegionalExtension();
elements[i].Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("elements", i);
		}
	}
	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		// Mirrors Decode: the constraint, then the count, then each element in index order.
		buffer.SetSizeConstraint(1, 4);
		buffer.EncodeLength(elements.Length);
		for (int i = 0; i < elements.Length; i++) {
			buffer.Context.EventDispatcher.StartElement("element", i);
			((Asn1Type)elements[i]).Encode(buffer);
			buffer.Context.EventDispatcher.EndElement("element", i);
		}
	}

	public void DecodeDocument(XmlReader reader)
	{
		// perform read ahead
		reader.Read();

		if (! reader.IsStartElement())
			throw new Asn1Exception("start tag expected");

		Decode(reader, false);
	}

	public void Decode(XmlReader reader, bool asGroup)
	{
		// An empty element yields an empty array, which the size check at the end then rejects.
		if (!asGroup && reader.IsEmptyElement) {
			elements = new RegionalExtension [0];
			reader.Read();
		}
		else {
			if (! asGroup) {
				// go to beginning of the first child tag
				reader.Read();
				reader.MoveToContent();

				if (reader.NodeType != XmlNodeType.Element &&
reader.NodeType != XmlNodeType.EndElement)
					throw new XmlException("tag expected");
			}

			List<RegionalExtension> __array = new List<RegionalExtension>() ;
			// Stops at the first node that is not an element, normally the wrapper's end tag.
			while (reader.NodeType == XmlNodeType.Element) {
				String __tag = reader.LocalName;
				if (__tag.Equals("RegionalExtension")) {
					RegionalExtension __element = new RegionalExtension();
__element.Decode(reader, false);
					{
						// go to beginning of next tag
						reader.MoveToContent();

						if (reader.NodeType != XmlNodeType.Element &&
reader.NodeType != XmlNodeType.EndElement)
							throw new XmlException("tag expected");

					}
					__array.Add (__element);
				}
				else {
					// In group mode a foreign tag ends the list and is left for the caller;
					// otherwise it is an error.
					if (asGroup)
						break;
					throw new Asn1XmlUnexpElemExc(__tag);
				}
			}
			// The list is copied into a fixed array; the 1..4 check that follows applies to this
			// final count.
			elements = new RegionalExtension [__array.Count];
			__array.CopyTo (elements);

			// Outside group mode only the end tag may remain, and it is consumed here.
			if (!asGroup) {
				if (reader.NodeType == XmlNodeType.Element)
					throw new Asn1XmlUnexpElemExc(reader.LocalName);
				reader.Read();
			}
		}

		// SIZE constraints

		if (elements.Length < 1 || elements.Length > 4)
			throw new Asn1ConsVioException("elements.Length", elements.Length);
	}

	public override void Encode(Asn1XerEncoder buffer, String elemName)
	{
		// A null name defaults to "SEQUENCE_OF".
		if (elemName == null)
			elemName = "SEQUENCE_OF";

		// The start tag is written before the size check, so a count outside 1..4 throws after
		// output has begun.
		buffer.EncodeStartElement(elemName);
		((Asn1XmlXerEncoder)buffer).IncrLevel();

		// SIZE constraints
		if (elements.Length < 1 || elements.Length > 4)
			throw new Asn1ConsVioException("elements.Length", elements.Length);

		for (int i = 0; i < elements.Length; i++) {
			// Events are named by index, such as "elements[0]", while each item's XML tag is
			// RegionalExtension.
			buffer.Context.EventDispatcher.StartElement("elements[" + i + "]", -1);
((Asn1Type)elements[i]).Encode(buffer, "RegionalExtension");
buffer.Context.EventDispatcher.EndElement("elements[" + i + "]", -1);
		}

		((Asn1XmlXerEncoder)buffer).DecrLevel();
		buffer.EncodeEndElement(elemName);
	}
}
}
