/*
 * Holds one to five ItsStationPosition values as an array and converts the list to and from PER
 * bit buffers and XML. Both PER directions set the size bounds 1 to 5 on the buffer before
 * handling the count, then process each entry in order through ItsStationPosition's own Decode or
 * Encode. XML decode collects child elements named ItsStationPosition into a temporary list,
 * copies them into a fresh array and then checks the count. XML encode checks the count before
 * writing any entry.
 */
using System;

using Com.Garlabex.Asn1.Runtime;
using System.Xml;

using Spatem;
using DSRC;

#pragma warning disable 0108

namespace AddGrpC {

  public class ItsStationPositionList : Asn1SeqOf, Asn1XerDecodeMethod {

    /// <summary>
    /// This is null after the parameterless constructor until a decode sets it. The length-taking
    /// constructor fills it with null entries, each of which must be set before encoding.
    /// </summary>
    public ItsStationPosition[] elements;

    public string AsnTypeName {
      get { return "ItsStationPositionList"; }
    }

    static ItsStationPositionList() {
      Asn1Type._SetKey2(_AddGrpCValues._rtkey);
    }

    /* constructors */
    public ItsStationPositionList () {
      this.elements = null;
    }

    public ItsStationPositionList (int numRecords) {
      this.elements = new ItsStationPosition [numRecords];
    }

    public ItsStationPositionList (ItsStationPosition[] elements_) {
      this.elements = elements_;
    }

    public int getLength () {
      return this.elements.Length;
    }

    public override Asn1Type[] GetElementValues() {
        // Array covariance returns the typed array as Asn1Type[] without a copy, so changes
        // through the result reach this list.
        Asn1Type[] arr = elements;
        return arr;
    }

    /* sequence-of methods */
    /* decode */
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
      // Bounds are set before DecodeLength so that the count is read as a value in 1 to 5,
      // matching Encode.
      buffer.SetSizeConstraint(1, 5);
      int nelem = (int)buffer.DecodeLength();
      this.elements = new ItsStationPosition[nelem];
      for (int i = 0; i < this.elements.Length; i++) {
        buffer.Context.EventDispatcher.StartElement("elements", (int)i);
        this.elements[i] = new ItsStationPosition();
        this.elements[i].Decode(buffer);
        buffer.Context.EventDispatcher.EndElement("elements", (int)i);
      }
    }

    /* encode */
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
      // The same bounds as in Decode, set before the count is written, so both sides agree on the
      // length form.
      buffer.SetSizeConstraint(1, 5);
      buffer.EncodeLength(this.elements.Length);
      for (int i = 0; i < this.elements.Length; i++) {
        buffer.Context.EventDispatcher.StartElement("element", (int)i);
        this.elements[i].Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("element", (int)i);
      }
    }

    /* xml decode */
    public void DecodeDocument (XmlReader reader)
    {
      reader.Read ();
      if (!reader.IsStartElement ()) {
		    throw new Asn1Exception ("start tag expected");
	    }
      Decode (reader, false);
    }

    /* Decode method that can be called recursively. */
    public void Decode (XmlReader reader, bool asGroup)
    {
      bool isEmptyElement = reader.IsEmptyElement;
      // An empty element gives an empty list, which fails the size check below, as does any
      // other zero count.
      if (!asGroup && isEmptyElement) {
          this.elements = new ItsStationPosition[0];
          reader.Read();
      }
      else {
      if (!asGroup) {
      reader.Read ();
        reader.MoveToContent ();
        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) {
          throw new XmlException ("tag expected");
        }
      }
      System.Collections.Generic.List<ItsStationPosition> protElements = new System.Collections.Generic.List<ItsStationPosition> ();
      while (reader.NodeType == XmlNodeType.Element) {
        string idStr = reader.LocalName;
        // Only children named ItsStationPosition are entries; in group mode another name ends the
        // list and is left for the caller, otherwise it throws.
        if (idStr.Equals("ItsStationPosition")) {
          ItsStationPosition protElements_tmp = new ItsStationPosition ();
          protElements_tmp.Decode (reader, false);
          reader.MoveToContent ();
          if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) {
            throw new XmlException ("tag expected");
          }
          protElements.Add (protElements_tmp);
        }
        else {
          if (asGroup) {
          break;
        }
        else {
          throw new Asn1XmlUnexpElemExc (idStr);
        }
        }
      }
      // The entries are copied to an array sized to the number found, which replaces any previous
      // array.
      this.elements = new ItsStationPosition[protElements.Count];
      protElements.CopyTo (this.elements);
      if (!asGroup) {
        if (reader.NodeType == XmlNodeType.Element) {
          throw new Asn1XmlUnexpElemExc (reader.LocalName);
        }
        reader.Read();
      }
      }
    // This check runs on every path; six entries, for example, throw Asn1ConsVioException with
    // length 6.
    if (this.elements.Length < 1 || this.elements.Length > 5) {
      throw new Asn1ConsVioException ("elements.Length", this.elements.Length);
    }
    }

    /* encode */
    public override void Encode(Asn1XerEncoder buffer, string elemName)
    {
      if (elemName == null) { elemName = "ItsStationPositionList"; }
      buffer.EncodeStartElement(elemName);
      buffer.IncrLevel();
      // The count is checked after the start tag is written but before any entry, so a list of 0
      // or 6 fails without writing entries.
      if (this.elements.Length < 1 || this.elements.Length > 5) {
        throw new Asn1ConsVioException ("elements.Length", this.elements.Length);
      }
      for (int i = 0; i < this.elements.Length; i++) {
        buffer.Context.EventDispatcher.StartElement("elements[" + i + "]", -1);
        this.elements[i].Encode(buffer, "ItsStationPosition");
        buffer.Context.EventDispatcher.EndElement("elements[" + i + "]", -1);
      }
      buffer.DecrLevel();
      buffer.EncodeEndElement(elemName);
    }
  }
}
