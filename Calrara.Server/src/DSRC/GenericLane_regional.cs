/*
 * Holds a list of one to four RegionalExtension items and converts it to and from PER bytes and
 * XER XML. Both PER methods set a 1..4 size constraint on the buffer before the length, then hand
 * each item to its own Decode or Encode in array order, with dispatcher start and end events
 * around each item carrying its index. The XML reader collects RegionalExtension child elements
 * into a list, copies them into the array and rejects counts outside 1..4. The XML writer checks
 * the same range before writing any item inside the wrapper tag.
 */
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace DSRC
{
    public class GenericLane_regional : Asn1SeqOf, Asn1XerDecodeMethod
    {
        /// <summary>
        /// Null after the parameterless constructor until a decode or the caller fills it;
        /// getLength, GetElementValues and both encoders read it directly.
        /// </summary>
        public RegionalExtension[] elements;

        public String AsnTypeName { get { return "SEQUENCE OF"; } }

        static  GenericLane_regional()
        {
            _SetKey2(_DSRCValues._rtkey);
        }

        public GenericLane_regional()
        {
          elements = null;
        }

        /// <summary>
        /// Allocates numRecords empty slots for the caller to fill; the count is not checked
        /// against the 1..4 range here.
        /// </summary>
        public GenericLane_regional(System.Int32 numRecords)
        {
          elements = new RegionalExtension[numRecords];
        }

        /// <summary>
        /// Keeps the caller's array reference, so later changes to that array show through this
        /// object.
        /// </summary>
        public GenericLane_regional(RegionalExtension[] elements_)
        {
          this.elements = elements_;
        }

        public int getLength()
        {
          return (int)elements.Length;
        }



        /// <summary>
        /// Returns the same array through its base type: arrays of a class type convert to
        /// Asn1Type[] by covariance, so no copy is made.
        /// </summary>
        public override Asn1Type[] GetElementValues()
        {
            Asn1Type[] av = elements;
            return av;
        }	
       
// decode
// Decode from PER-encoded byte stream	
        public override void Decode (Asn1PerDecodeBuffer buffer)
        {
          // The length is read under the constraint set just before, and the decoded count (for
          // example 2) sizes the array directly.
          buffer.SetSizeConstraint(1, 4);
          int len = (int)buffer.DecodeLength();
          elements = new RegionalExtension[len];

          for (int i = 0; i < elements.Length; i++)
          {
            buffer.Context.EventDispatcher.StartElement("elements", i);
            elements[i] = new RegionalExtension();
            elements[i].Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("elements", i);

          }
        }

// encode
        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            // The same 1..4 constraint must be set before EncodeLength so the length is written in
            // the form Decode reads back.
            buffer.SetSizeConstraint(1, 4);
            buffer.EncodeLength(elements.Length);

            for (int itemCount0 = 0; itemCount0 < elements.Length; itemCount0++)
            {
              buffer.Context.EventDispatcher.StartElement("element", itemCount0);
              elements[itemCount0].Encode(buffer);
              buffer.Context.EventDispatcher.EndElement("element", itemCount0);
            }
        }
        



// decode document
        public void DecodeDocument(XmlReader reader)
        {
          // Moves to the first node, which must be the start tag of the list.
          reader.Read();
          if (!reader.IsStartElement()) {
            throw new Asn1Exception("start tag expected");
          }
          this.Decode(reader, false);
        }	
// decode
        public void Decode(XmlReader reader, bool asGroup)
        {
          // An empty tag holds no items, so the count check runs on an empty array and
          // rejects it.
          if (!asGroup && reader.IsEmptyElement) {
            elements = new RegionalExtension[0];
            reader.Read();
            if (elements.Length < 1 || elements.Length > 4) {
              throw new Asn1ConsVioException("elements.Length", elements.Length);
            }
            return;
          }
          if (!asGroup) {
            // Steps inside the wrapper; after MoveToContent the reader sits on the first item or,
            // for a list written with separate open and close tags and no items, on the closing
            // tag.
            reader.Read();
            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) {
              throw new XmlException("tag expected");
            }
          }
          System.Collections.Generic.List<RegionalExtension> arrayList = new System.Collections.Generic.List<RegionalExtension>();
          // Each pass decodes one RegionalExtension, which leaves the reader on the next tag; in
          // group mode a foreign element ends the list instead of raising an error.
          while (reader.NodeType == XmlNodeType.Element) {
            string elemName = reader.LocalName;
            if (elemName.Equals("RegionalExtension")) {
              RegionalExtension elem = new RegionalExtension();
              elem.Decode(reader, false);
              reader.MoveToContent();
              if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) {
                throw new XmlException("tag expected");
              }
              arrayList.Add(elem);
            } else {
              if (asGroup) {
                break;
              } else {
                throw new Asn1XmlUnexpElemExc(elemName);
              }
            }
          }
          // Example: three items read give a three-element array that passes the range check
          // below, while five items are all read and then rejected.
          elements = new RegionalExtension[arrayList.Count];
          arrayList.CopyTo(elements);
          if (!asGroup) {
            if (reader.NodeType == XmlNodeType.Element) {
              throw new Asn1XmlUnexpElemExc(reader.LocalName);
            }
            // Consumes the wrapper's end tag so the caller resumes after it.
            reader.Read();
          }
          // Group mode skips the wrapper tags but still enforces the 1..4 count.
          if (elements.Length < 1 || elements.Length > 4) {
            throw new Asn1ConsVioException("elements.Length", elements.Length);
          }
        }

        public override void Encode(Asn1XerEncoder buffer, String elemName)
        {
            if (elemName == null)
                elemName = "SEQUENCE_OF";
            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();

            // The range check runs after the start tag is written, so an out-of-range array throws
            // with that tag already emitted.
            if (elements.Length < 1 || elements.Length > 4) {
              throw new Asn1ConsVioException("elements.Length", elements.Length);
            }
            for (int itemCount0 = 0; itemCount0 < elements.Length; itemCount0++)
            {
              // Events here name each item by a bracketed index such as elements[0] and pass -1,
              // unlike the PER methods, which pass the index itself.
              buffer.Context.EventDispatcher.StartElement("elements[" + itemCount0.ToString() + "]", -1);
              elements[itemCount0].Encode(buffer, "RegionalExtension");
              buffer.Context.EventDispatcher.EndElement("elements[" + itemCount0.ToString() + "]", -1);
            }

            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    }
	
}
