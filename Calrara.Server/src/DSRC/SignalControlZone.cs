/*
 * Holds a required RegionalExtension named zone and any unknown extension additions, and codes
 * them in PER and XML. In PER, an extension bit comes first and then zone. If that bit is set, a
 * small length, one presence bit per addition and then the open-type values follow, stored into
 * extElem1 by index. In XML, zone must be the first child, and every later child element is
 * captured as raw text into an open type. Init clears both fields and runs at the start of each
 * decode, so values from an earlier decode do not carry over.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
  public class SignalControlZone : Asn1Seq, Asn1XerDecodeMethod
  {
    public RegionalExtension zone;
    /// <summary>
    /// Holds the extension additions in index order. When it is null or empty, PER encoding writes
    /// the extension bit as false and no extension data.
    /// </summary>
    public Com.Garlabex.Asn1.Runtime.Asn1OpenExt extElem1 = null;

    public string AsnTypeName
    {
      get { return "SignalControlZone"; }
    }

    static SignalControlZone ()
    {
      Asn1Type._SetKey2 (_DSRCValues._rtkey);
    }

    public SignalControlZone ()
    {
      Init ();
    }

    /// <summary>
    /// This constructor skips Init, and extElem1 stays null through its field initializer.
    /// </summary>
    public SignalControlZone (RegionalExtension zone_)
    {
      zone = zone_;
    }


    public void Init ()
    {
      zone = null;
      extElem1 = null;
    }

    /// <summary>
    /// There are two slots, zone and the extension holder; slot 1 has no name, so GetElementName
    /// returns null for it.
    /// </summary>
    public override int GetElementCount ()
    {
      return 2;
    }

    public override object GetElementValue (int index)
    {
      switch (index)
      {
        case 0: return zone;
        case 1: return extElem1;
        default: return null;
      }
    }

    public override string GetElementName (int index)
    {
      switch (index)
      {
        case 0: return "zone";
        case 1: return null;
        default: return null;
      }
    }


    public override void Decode (Asn1PerDecodeBuffer buffer)
    {
      Init ();
      bool extbit1__;
      // In PER an extensible sequence starts with its extension bit, so the bit is read before
      // zone.
      extbit1__ = buffer.DecodeBit ("extbit");




      buffer.Context.EventDispatcher.StartElement ("zone", -1);
      zone = new RegionalExtension ();
      zone.Decode (buffer);
      buffer.Context.EventDispatcher.EndElement ("zone", -1);

      if (extbit1__)
      {
        // numExtElems__ is the number of additions, and one presence bit per addition follows
        // before any value.
        int numExtElems__ = buffer.DecodeSmallLength ();
        int extIndex__ = 0;
        long extPos__ = buffer.BitOffset + numExtElems__;
        bool[] extBits__ = new bool[numExtElems__];

        while (extIndex__ < numExtElems__)
        {
          extBits__[extIndex__++] = buffer.DecodeBit ("unknown");
        }

        // Walks the saved presence bits in order. An absent addition still gets a null slot so
        // later additions keep their index: bits true,false,true decode slots 0 and 2 and leave
        // slot 1 null.
        extIndex__ = 0;
        if (extIndex__ < numExtElems__)
        {
          Asn1OpenType extElem_;
          extElem1 = new Asn1OpenExt ();
          int extElemIndex__ = 0;
          while (extIndex__ < numExtElems__)
          {
            if (extBits__[extIndex__])
                    {
              buffer.Context.EventDispatcher.StartElement ("...", -1);
              extElem_ = extElem1.DecodeOpenType (buffer, true, extElemIndex__++);
              buffer.Context.EventDispatcher.EndElement ("...", -1);
            }
            else
            {
              extElem1.SetOpenType (null, extElemIndex__++);
            }

            extIndex__++;
          }
        }
      }
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)
    {
      bool extbit1__ = false;
      // The extension bit is set only when extElem1 holds at least one item.
      if (extElem1 != null && extElem1.mValue.Count != 0)
        extbit1__ = true;

      buffer.EncodeBit (extbit1__, "extbit");



      // zone is required, so a null zone throws after the extension bit has already been written
      // to the buffer.
      if (zone != null)
      {
        buffer.Context.EventDispatcher.StartElement ("zone", -1);
        zone.Encode (buffer);
        buffer.Context.EventDispatcher.EndElement ("zone", -1);
      }
      else
        throw new Asn1MissingRequiredException ("zone");

      if (extbit1__)
      {
        int numExtElems__ = 0;

        if (extElem1 != null)
        {
          numExtElems__ += extElem1.mValue.Count;
        }
        // Writes the count, then the presence bits through EncodeExtBits, then the values, in the
        // same order Decode reads them.
        buffer.EncodeSmallLength (numExtElems__);

        if (extElem1 != null && extElem1.mValue.Count > 0)
        {
          extElem1.EncodeExtBits (buffer);
        }

        if (extElem1 != null && extElem1.mValue.Count > 0)
        {
          extElem1.Encode (buffer);
        }
      }
    }

    public void DecodeDocument (XmlReader reader)
    {
      reader.Read ();
      if (!reader.IsStartElement ())
      {
        throw new Asn1Exception ("start tag expected");
      }
      Decode (reader, false);
    }

    public void Decode (XmlReader reader, bool asGroup)
    {
      Init ();
      // In group mode the reader already sits on the children and there is no wrapper. A non-group
      // empty element has no zone and falls through to the final else, which throws.
      if (asGroup || !reader.IsEmptyElement)
      {
        string localName;
        if (!asGroup)
        {
          reader.Read ();
          reader.MoveToContent ();
          if (reader.NodeType != XmlNodeType.Element &&
              reader.NodeType != XmlNodeType.EndElement)
          {
            throw new XmlException ("tag expected");
          }
        }

        if (reader.NodeType == XmlNodeType.Element)
        {
          localName = reader.LocalName;
          // The first child must be named zone, and any other name is rejected as unexpected.
          if (localName.Equals ("zone"))
          {
            zone = new RegionalExtension ();
            zone.Decode (reader, false);

            reader.MoveToContent ();
            if (reader.NodeType != XmlNodeType.Element &&
                reader.NodeType != XmlNodeType.EndElement)
            {
              throw new XmlException ("tag expected");
            }
          }
          else
            throw new Asn1XmlUnexpElemExc (localName);
        }
        else throw new Asn1MissingRequiredException ("zone");
        int extElemIndex__ = 0;
        // Each element after zone is an unknown extension, captured as character data at the next
        // index; two trailing children fill slots 0 and 1.
        while (reader.NodeType == XmlNodeType.Element)
        {
          Asn1OpenType extElem_ = new Asn1OpenType ();
          extElem_.SetCharData (Asn1XmlUtil.CaptureElement (reader, false, false), 3);

          reader.MoveToContent ();

          if (reader.NodeType != XmlNodeType.Element &&
              reader.NodeType != XmlNodeType.EndElement)
          {
            throw new XmlException ("tag expected");
          }
          // Created only when needed, so a document holding just zone leaves extElem1 null.
          if (extElem1 == null)
            extElem1 = new Asn1OpenExt ();
          extElem1.SetOpenType (extElem_, extElemIndex__);
          extElemIndex__++;
        }

        // Only the wrapped form checks for and consumes its own end tag; in group mode the caller
        // handles what follows.
        if (!asGroup)
        {
          if (reader.NodeType == XmlNodeType.Element)
          {
            throw new Asn1XmlUnexpElemExc (reader.LocalName);
          }
          reader.Read ();
        }
      }

      else
        throw new Asn1MissingRequiredException ("zone");
    }

    public override void Encode (Asn1XerEncoder buffer, string elemName)
    {
      if (elemName == null)
        elemName = "SignalControlZone";
      buffer.EncodeStartElement (elemName);
      buffer.IncrLevel();

      buffer.Context.EventDispatcher.StartElement ("zone", -1);
      // zone is written under the element name "zone", which is the name the XML decoder requires.
      zone.Encode (buffer, "zone");
      buffer.Context.EventDispatcher.EndElement ("zone", -1);

      // Extensions are written after zone, which is the order the decoder reads them in.
      if (extElem1 != null)
      {
        extElem1.Encode(buffer);
      }

      buffer.DecrLevel();
      buffer.EncodeEndElement (elemName);
    }
  }
}
