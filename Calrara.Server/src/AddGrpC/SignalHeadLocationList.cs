/*
 * Holds a SEQUENCE OF SignalHeadLocation limited to 1 to 64 entries, kept in the public array
 * elements. PER Decode and Encode set that size constraint on the buffer, then read or write the
 * length followed by each entry in order. XML Decode gathers SignalHeadLocation child elements
 * into a list, copies them into a new array and rejects a count outside 1 to 64. XML Encode makes
 * the same count check before writing each entry.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace AddGrpC {
 public class SignalHeadLocationList:Asn1SeqOf ,Asn1XerDecodeMethod {

	static SignalHeadLocationList() {
		Asn1Type._SetKey2(_AddGrpCValues._rtkey);
	}

	public SignalHeadLocationList () {
		// Leaves elements null; getLength and both Encode methods read elements.Length, so
		// elements must be assigned first.
		elements = null;
	}

    /// <summary>
    /// Creates numRecords null slots, and each one must be filled before encoding.
    /// </summary>
    public SignalHeadLocationList(int numRecords)
    {
        elements = new SignalHeadLocation[numRecords];
    }

    public SignalHeadLocationList (SignalHeadLocation[] elements_) {
		elements = elements_;
	}

    public int getLength()
    {
        return elements.Length;
    }
    public SignalHeadLocation[] elements;

	/// <summary>
	/// Returns the same array rather than a copy, so changes made through the result show up in
	/// elements.
	/// </summary>
	public override Asn1Type[] GetElementValues() {
 		Asn1Type[] tmp = elements;
		return tmp;
	}

	public String AsnTypeName {
		get {
			return "SignalHeadLocationList"; 
   		}
	}

	/*
		Decode function
	*/
	public override void Decode (Asn1PerDecodeBuffer buffer) {
  		// The 1..64 constraint must be set before DecodeLength so the length is read in its
  		// constrained form. A decoded count of 3, for example, allocates three slots and decodes
  		// three entries in sequence.
  		buffer.SetSizeConstraint(1,64);
  		int count = (int)buffer.DecodeLength();
		elements = new SignalHeadLocation[count];
		for (int i = 0; i < elements.Length; i++) {
			buffer.Context.EventDispatcher.StartElement("elements", i);
			elements[i] = new SignalHeadLocation();
			((Asn1Type)elements[i]).Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("elements", i);
		}
	}

	/*
		Encode function
	*/
	public override void Encode (Asn1PerEncodeBuffer buffer) {
		// Sets the same constraint as Decode so the length is written in the form Decode expects
		// to read.
		buffer.SetSizeConstraint(1,64);
  		buffer.EncodeLength(elements.Length);
		for (int i = 0; i < elements.Length; i++) {
			buffer.Context.EventDispatcher.StartElement("element", i);
		((Asn1Type)elements[i]).Encode(buffer);
			buffer.Context.EventDispatcher.EndElement("element", i);
		}
	}

	// decode routine using XML Encoding Rules
	public void DecodeDocument (XmlReader reader) {
		reader.Read();
		if (!reader.IsStartElement()) {
			throw new Asn1Exception("start tag expected");
		}
		this.Decode(reader, false);
	}

	// decode routine using XML Encoding Rules
	public void Decode(XmlReader reader, bool asGroup) {
		// An empty element produces an empty array, which the check below then rejects.
		if (asGroup || !reader.IsEmptyElement) {
			if (!asGroup) {
				reader.Read();
				reader.MoveToContent();
				if ((reader.NodeType !=XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
					throw new XmlException("tag expected");
			}
			List<SignalHeadLocation> _locValue19 = new List<SignalHeadLocation>();
			// In group mode a foreign element ends the list and is left for the caller; otherwise
			// it throws.
			while (reader.NodeType ==XmlNodeType.Element ) {
				string _locTag = reader.LocalName;
				if (_locTag.Equals("SignalHeadLocation")) {
					SignalHeadLocation _tmpval = new SignalHeadLocation();
					_tmpval.Decode(reader, false); // decode  
					reader.MoveToContent();
					if ((reader.NodeType !=XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						throw new XmlException("tag expected");
					_locValue19.Add(_tmpval);
				}
				else {
					if (asGroup) {
						break;
					}
					throw new Asn1XmlUnexpElemExc(_locTag);
				}
			}
			elements = new SignalHeadLocation[_locValue19.Count];
			_locValue19.CopyTo(elements);
			if (!asGroup) {
				if (reader.NodeType ==XmlNodeType.Element) {
					throw new Asn1XmlUnexpElemExc(reader.LocalName);
				}
				reader.Read();  // pick up closing tag if necessary
			}
		} // end if (asGroup...
		else {
			elements = new SignalHeadLocation[0];
			reader.Read();
		}
		// Runs after both paths, so an empty or oversized list fails even though parsing
		// succeeded. For example, 65 entries throw Asn1ConsVioException with 65.
		if (elements.Length < 1 || elements.Length > 64) {
			throw new Asn1ConsVioException("elements.Length", elements.Length);
		}

	} // end of Decode()

	// encode Routine, XML Encoding Rules
	public override void Encode (Asn1XerEncoder buffer, String elemName) {
		if (elemName == null)
			elemName = "SignalHeadLocationList";
  		buffer.EncodeStartElement(elemName);
  		buffer.IncrLevel();
		// This check runs after the start tag has been written, so on failure the encoder already
		// holds an open element.
		if (elements.Length < 1 || elements.Length > 64) {
			throw new Asn1ConsVioException("elements.Length", elements.Length);
		}
		for (int i = 0; i < elements.Length; i++) {
			buffer.Context.EventDispatcher.StartElement("elements[" + i + "]", -1);
			((Asn1Type)elements[i]).Encode(buffer, "SignalHeadLocation");
			buffer.Context.EventDispatcher.EndElement("elements[" + i + "]", -1);
		}
  		buffer.DecrLevel();
  		buffer.EncodeEndElement(elemName);
 	} // end of Encode()
} // end of Class SignalHeadLocationList



} // end of namespace AddGrpC
