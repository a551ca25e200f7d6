/// <summary>
/// Contains the definition for base ASN.1 type ManeuverAssistList
/// </summary>

namespace DSRC {
using System;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

/// <summary>
/// Definition for sequence-of type ManeuverAssistList
/// </summary>

    public class ManeuverAssistList : Asn1SeqOf, Asn1XerDecodeMethod {
        /* Array of components */
    
        public ConnectionManeuverAssist[] elements;

        /// <summary>
        /// A sequence-of holding 1 to 16 ConnectionManeuverAssist entries.
        /// </summary>
        public string AsnTypeName {
            get { return "ManeuverAssistList"; }
        }

        static ManeuverAssistList() {
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

    public ManeuverAssistList () {
        // elements starts out null, so getLength and both encoders throw until it is assigned.
        elements = null;
    }

    /// <summary>
    /// Constructor for sequence-of type ManeuverAssistList
    /// </summary>
    public ManeuverAssistList (int numRecords) {
        /* Initialize array */
        elements = new ConnectionManeuverAssist[numRecords];
    }

    public ManeuverAssistList (ConnectionManeuverAssist[] elements_) {
        elements = elements_;
    }

    public int getLength () {
        return elements.Length;
    }

    /// <summary>
    /// Retrieve the array of record values
    /// </summary>
    public override Asn1Type[] GetElementValues () {
        Asn1Type[] _temp_ = elements;
        return (_temp_);
    }

    /// <summary>
    /// Decodes the PER encoded data buffer and extracts the individual element values.
    /// </summary>
    /// <param name="buffer">PER encoded data buffer</param>
    public override void Decode (Asn1PerDecodeBuffer buffer) {
        // The size constraint must be set before DecodeLength so that the count is read using the
        // 1..16 bounds.
        buffer.SetSizeConstraint (1L, 16L);
        int numRecordsManeuverAssistList = (int)buffer.DecodeLength ();
        // The array is sized from the decoded count, and each entry is decoded in order in the PER
        // stream.
        elements = new ConnectionManeuverAssist[numRecordsManeuverAssistList];
        int i;
        for (i = 0; i < elements.Length; i++) {
        buffer.Context.EventDispatcher.StartElement("elements",i);

        elements[i] = new ConnectionManeuverAssist();
            elements[i].Decode(buffer);
        buffer.Context.EventDispatcher.EndElement("elements",i);

        }
    } // end Decode()

    /// <summary>
    /// Encodes the element values in the PER format.
    /// </summary>
    /// <param name="buffer">PER encode buffer containing encoded element values</param>
    public override void Encode (Asn1PerEncodeBuffer buffer) {
        // The same 1..16 constraint must be in place before EncodeLength, otherwise the decoder
        // reads the count with a different width.
        buffer.SetSizeConstraint (1L, 16L);

        buffer.EncodeLength (elements.Length);

        int i;

        for (i = 0 ; i < elements.Length; i++) {
        buffer.Context.EventDispatcher.StartElement ("element", i);

            elements[i].Encode(buffer);
        buffer.Context.EventDispatcher.EndElement ("element", i);

        }
    } // end Encode()

    /// <summary>
    /// Decodes the XML encoded data and extracts the element value
    /// </summary>
    public void DecodeDocument (XmlReader reader) {
        reader.Read();
        if (!reader.IsStartElement())
            throw new Asn1Exception ("start tag expected");
        Decode (reader, false);
    }

    /// <summary>
    /// Decodes the XML encoded data and extracts the element values
    /// </summary>
    /// <param name="reader">XML encoded data buffer</param>
        public void Decode (XmlReader reader, bool asGroup) {
                // An empty outer element produces zero entries, which the size check below then
                // rejects.
                if (!asGroup && reader.IsEmptyElement) {
                    elements = new ConnectionManeuverAssist[0];
                    reader.Read();
                }
                else {
                if (!asGroup) {
                    reader.Read();
                    reader.MoveToContent();

                    if (reader.NodeType != XmlNodeType.Element
                            && reader.NodeType != XmlNodeType.EndElement)
                        throw new System.Xml.XmlException ("tag expected");
                }

                System.Collections.Generic.List<ConnectionManeuverAssist> arr = new System.Collections.Generic.List<ConnectionManeuverAssist>();
                // Reads consecutive ConnectionManeuverAssist children. A different tag ends the
                // list in group mode and throws otherwise.
                while (reader.NodeType == XmlNodeType.Element) {
                    String tagName = reader.LocalName;
                    if (tagName.Equals ("ConnectionManeuverAssist")) {
                            ConnectionManeuverAssist item = new ConnectionManeuverAssist();
                        item.Decode(reader, false);

                        // The item decoder leaves the reader after its element; skipping
                        // whitespace positions it on the next tag.
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element
                                && reader.NodeType != XmlNodeType.EndElement)
                            throw new System.Xml.XmlException ("tag expected");

                        arr.Add (item);
                    } else {
                        if (asGroup)
                            break;
                        else
                            throw new Asn1XmlUnexpElemExc (tagName);
                    }
                }
                elements = new ConnectionManeuverAssist[arr.Count];
                arr.CopyTo (elements);

                // Outside group mode the next node must be the list's end tag, which is then
                // consumed.
                if (!asGroup) {
                    if (reader.NodeType == XmlNodeType.Element)
                        throw new Asn1XmlUnexpElemExc (reader.LocalName);
                    reader.Read();
                }
                }

        // The count is checked only after every entry is parsed, so 17 entries are fully decoded
        // and then rejected.
        if ((elements.Length < 1) || (elements.Length > 16)) {
            throw new Asn1ConsVioException ("elements.Length", elements.Length);
        }
    }

    /// <summary>
    /// Encodes the element values in the XER format.
    /// </summary>
    /// <param name="buffer">XML encoded data buffer containing encoded element values</param>
    public override void Encode (Asn1XerEncoder buffer, String elemName)
    {
        if (elemName == null)
            elemName = "ManeuverAssistList";

        buffer.EncodeStartElement (elemName);
        ((Asn1XmlXerEncoder)buffer).IncrLevel();

        // The count is checked after the start tag is written, so a violation leaves the buffer
        // holding an unclosed element.
        if ((elements.Length < 1) || (elements.Length > 16))
            throw new Asn1ConsVioException ("elements.Length", elements.Length);

        for (int cnt = 0; cnt < elements.Length; cnt++) {
            ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement
            ("elements[" + (cnt) + "]", -1);
            // Every entry is written under the fixed tag name the decoder expects.
            elements[cnt].Encode(buffer, "ConnectionManeuverAssist");
            ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement
            ("elements[" + (cnt) + "]", -1);
        }

        ((Asn1XmlXerEncoder)buffer).DecrLevel();
        buffer.EncodeEndElement (elemName);
    }

    } // ManeuverAssistList

} // namespace DSRC namespace
