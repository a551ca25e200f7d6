/*
 * Holds a list of 1 to 40 ReferencePosition values and converts it to and from PER and XML (XER).
 * PER writes a size-constrained count followed by each element in order, and decoding rebuilds the
 * array from that count. XML decoding collects ReferencePosition child elements into a list,
 * copies them into the array and then checks the 1..40 size rule, while XML encoding checks the
 * size and wraps the children in one start and end tag. PER and XML encoding report each element
 * to the context's event dispatcher.
 */
using System;
using System.Collections.Generic;
using Com.Garlabex.Asn1.Runtime;

namespace Spatem
{
    public class ItineraryPath : Asn1SeqOf, Asn1XerDecodeMethod
    {
        /**
		 * Element constructor.
		 */
        public ReferencePosition[] elements;

        /**
		 * Initialize from values.
		 */
        public ItineraryPath(ReferencePosition[] elements_)
        {
            elements = elements_;
        }

        /**
		 * Initialize empty array.
		 */
        public ItineraryPath(int numRecords)
        {
            elements = new ReferencePosition[numRecords];
        }

        /**
		 * Default constructor.
		 */
        public ItineraryPath()
            : base()
        {
            // getLength and both Encode methods read elements.Length, so the array must be set by
            // a decode or an assignment before they are called.
            elements = null;
        }

        public string AsnTypeName
        {
            get
            {
                return "ItineraryPath";
            }
        }

        static ItineraryPath()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public int getLength()
        {
            return elements.Length;
        }

        /// <summary>
        /// Returns the elements array itself rather than a copy, relying on array covariance to
        /// pass ReferencePosition[] as Asn1Type[].
        /// </summary>
        public override Asn1Type[] GetElementValues()
        {
             Asn1Type[] tempArray;
            tempArray = elements;
            return tempArray;
        }

    public override void Decode(Asn1PerDecodeBuffer buffer) {
		/* decode the sequence-of bit/byte aligned count */
		buffer.SetSizeConstraint(1, 40);
		int count = (int)buffer.DecodeLength();
		elements = new ReferencePosition[count];
		for (int i = 0; i < elements.Length; i++) {
			buffer.Context.EventDispatcher.StartElement("elements", i);
			elements[i] = new ReferencePosition();
			elements[i].Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("elements", i);
		}
	}

	public override void Encode(Asn1PerEncodeBuffer buffer) {
		buffer.SetSizeConstraint(1, 40);
		buffer.EncodeLength(elements.Length);
		for (int i = 0; i < elements.Length; i++) {
			buffer.Context.EventDispatcher.StartElement("element", i);
			elements[i].Encode(buffer);
			buffer.Context.EventDispatcher.EndElement("element", i);
		}
	}

	public void DecodeDocument (System.Xml.XmlReader reader) {
		// advance to the document element */
		reader.Read ();
		if (reader.IsStartElement() == false)
			throw new Asn1Exception ("start tag expected");
		Decode (reader, false);
	}

	public void Decode(System.Xml.XmlReader reader, bool asGroup) {
		// An empty element such as <ItineraryPath/> skips the loop and leaves elements empty,
		// so the size check below rejects it.
		if (asGroup == true || (reader.IsEmptyElement == false)) {
			// Outside group mode the reader sits on the ItineraryPath start tag, so it steps
			// inward to the first child or to the closing tag.
			if (asGroup == false) {
				// advance to group element */
				reader.Read ();
				reader.MoveToContent ();
				if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
					throw new System.Xml.XmlException ("tag expected");
			}

			List<ReferencePosition> tempList = new List<ReferencePosition>();
			while (reader.NodeType == System.Xml.XmlNodeType.Element) {
				string tagName = reader.LocalName;
				// Only children named ReferencePosition are taken; in group mode the first other
				// tag ends the list, otherwise it is an error.
				if (tagName.Equals ("ReferencePosition")) {
					ReferencePosition val = new ReferencePosition ();
					val.Decode (reader, false);
					reader.MoveToContent ();
					if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
						throw new System.Xml.XmlException ("tag expected");
					tempList.Add (val);
				} else if (asGroup == true) {
					break; 
				} else {
					throw new Asn1XmlUnexpElemExc (tagName);
				} 
			}
			// For example, three ReferencePosition children give a three-slot array in document
			// order.
			elements = new ReferencePosition [tempList.Count];
			tempList.CopyTo (elements);
			if (asGroup == false) {
				if (reader.NodeType == System.Xml.XmlNodeType.Element) {
					throw new Asn1XmlUnexpElemExc (reader.LocalName);
				}
				// advance to the next element after group */
				reader.Read ();
			}
		} else {
		// advance past empty element */
			elements = new ReferencePosition [0];
			reader.Read ();
		}
		// Runs after both the empty and the non-empty branch, so the size rule is enforced once
		// elements has been replaced.
		if (this.getLength() < 1 || this.getLength() > 40)
		throw new Asn1ConsVioException ("elements.Length", this.getLength());
	}

	public override void Encode(Asn1XerEncoder buffer, string elemName) {
		if (elemName == null) {
			elemName = "ItineraryPath";
		}
		buffer.EncodeStartElement(elemName);
		((Asn1XmlXerEncoder)buffer).IncrLevel();
		if (this.getLength() < 1 || this.getLength() > 40)
			throw new Asn1ConsVioException ("elements.Length", this.getLength());
		for (int i = 0; i < elements.Length; i++) {
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("elements[" + i + "]", -1);
			// Each element is written under the tag name ReferencePosition, the same name Decode
			// looks for.
			elements[i].Encode(buffer, "ReferencePosition");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("elements[" + i + "]", -1);
		}
		((Asn1XmlXerEncoder)buffer).DecrLevel();
		buffer.EncodeEndElement (elemName);
	}
}

}
