using System;
using System.Collections.Generic;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

namespace DSRC {
// Generic list of signal status packages
public class SignalStatusPackageList : Asn1SeqOf, Asn1XerDecodeMethod
{
	/// <summary>
	/// The size must be between 1 and 32. Decode enforces this, and so does XML encode, but PER
	/// encode leaves the check to the runtime size constraint.
	/// </summary>
	public SignalStatusPackage[] elements;

	public string AsnTypeName {
		get { return "SignalStatusPackageList";	 }
	}

	static SignalStatusPackageList ()
	{
		_SetKey2 (_DSRCValues._rtkey);
	}

	/**
	 * Default constructor for class: DSRC.SignalStatusPackageList
	 */
	public SignalStatusPackageList ()
	{
		elements = null;
	}

	/**
	 * Constructor for class: DSRC.SignalStatusPackageList
	 */
	public SignalStatusPackageList (int numRecords)
	{
		// Slots start out null, so each one must be filled before encoding.
		elements = new SignalStatusPackage[numRecords];
	}

	/**
	 * Constructor for class: DSRC.SignalStatusPackageList
	 */
	public SignalStatusPackageList (SignalStatusPackage[] elements_)
	{
		elements = elements_;
	}

	/**
	 * Get the number of elements in the sequence.
	 */
	public int getLength ()
	{
		// Throws when elements is null, for example after the default constructor.
		return elements.Length;
	}

	/**
	 * Get the values for all instances.
	 */
	public override Asn1Type[] GetElementValues ()
	{
		// Returns the array itself, not a copy, so callers that change it also change this list.
		Asn1Type[] values = elements;
		return (values);
	}

	/*
	 * This function decodes an instance of this class from a PER buffer.
	 */
	public override void Decode (Asn1PerDecodeBuffer buffer)
	{
		// The SIZE(1..32) constraint shapes how the length is encoded, so it must be set
		// immediately before the length read. Encode must set the same bounds.
		buffer.SetSizeConstraint (1, 32);
		int numFiles = (int)buffer.DecodeLength ();
		elements = new SignalStatusPackage[numFiles];

		for (int i = 0; i < elements.Length; i++) {
			buffer.Context.EventDispatcher.StartElement ("elements", i);
			elements[i] = new SignalStatusPackage ();
			elements[i].Decode (buffer);
			buffer.Context.EventDispatcher.EndElement ("elements", i);
		}

	}	// end of Decode ()


	/*
	 * This function encodes an instance of this class into a PER buffer.
	 */
	public override void Encode (Asn1PerEncodeBuffer buffer)
	{
		buffer.SetSizeConstraint (1, 32);
		buffer.EncodeLength (elements.Length);

		for (int i = 0; i < elements.Length; i++) {
			// The trace name here is "element", while Decode uses "elements". This only changes
			// event names, not the encoding.
			buffer.Context.EventDispatcher.StartElement ("element", i);
			elements[i].Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("element", i);
		}

	}	// end of Encode ()

	public void DecodeDocument (XmlReader reader)
	{
		reader.Read ();
		if (!reader.IsStartElement ())
		{
			throw new Asn1Exception ("start tag expected");
		}
		Decode (reader, false);
	}

	/*
	 * Move to the current content node and make sure it is a tag.
	 */
	private static void CheckTag (XmlReader reader)
	{
		reader.MoveToContent ();
		if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) {
			throw new XmlException ("tag expected");
		}
	}

	/* 
	 * This method decodes an XML document into this object representation.
	 */
	public void Decode (XmlReader reader, bool asGroup)
	{

		string elemName;

		// An empty <SignalStatusPackageList/> yields zero entries, and the size check below then
		// rejects it.
		if (asGroup || !reader.IsEmptyElement) {

			if (!asGroup) {
				reader.Read ();
				CheckTag (reader);
			}

			List<SignalStatusPackage> listElems = new List<SignalStatusPackage>();
			SignalStatusPackage new_elems;

			while (reader.NodeType == XmlNodeType.Element) {

				elemName = reader.LocalName;
				if (elemName.Equals ("SignalStatusPackage")) {
					new_elems = new SignalStatusPackage ();
					new_elems.Decode (reader, false);
					CheckTag (reader);
					listElems.Add (new_elems);
				} else {
					// In group mode, an element with an unknown name ends the list and is left for
					// the caller. At top level it is an error.
					if (asGroup) {
						break;
					}
					throw new Asn1XmlUnexpElemExc (elemName);
				}
			}	// end while

			elements = new SignalStatusPackage[listElems.Count];
			listElems.CopyTo (elements);

			if (!asGroup) {
				// ensure we are at the end of this element
				if (reader.NodeType == XmlNodeType.Element) {
					throw new Asn1XmlUnexpElemExc (reader.LocalName);
				}
				reader.Read ();
			}
		} else {
			reader.Read ();
			elements = new SignalStatusPackage[0];
		}

		// Applied after parsing, so a list of 33 entries is fully read before it is rejected.
		if (elements.Length < 1 || elements.Length > 32)
		{
			throw new Asn1ConsVioException ("elements.Length", elements.Length);
		}

	}	// end of Decode ()

	/* 
	 * This method encodes this object representation into an XML document.
	 */
	public override void Encode (Asn1XerEncoder buffer, string elemName)
	{
		if (elemName == null) {
			elemName = "SignalStatusPackageList";
		}

		buffer.EncodeStartElement (elemName);
		((Asn1XmlXerEncoder)buffer).IncrLevel ();

		// Checked after the start tag has been written, so a violation leaves partial output in
		// the buffer.
		if (elements.Length < 1 || elements.Length > 32)
		{
			throw new Asn1ConsVioException ("elements.Length", elements.Length);
		}

		for (int i = 0; i < elements.Length; i++) {

			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement (
					"elements[" + i + "]", -1);
			// Every entry is written under the fixed tag SignalStatusPackage, which is the only
			// name the XML decoder accepts.
			elements[i].Encode (buffer, "SignalStatusPackage");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement (
					"elements[" + i + "]", -1);
		}

		((Asn1XmlXerEncoder)buffer).DecrLevel ();
		buffer.EncodeEndElement (elemName);
	}	// end of Encode ()

}

}
