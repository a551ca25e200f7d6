using System;
using System.Xml;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
/// <summary>
/// Ordered list of one to eight node attributes; elements stays null until a constructor or decode
/// sets it, and getLength and the encoders dereference it.
/// </summary>
[Serializable]
public class NodeAttributeXYList : Asn1SeqOf, Asn1XerDecodeMethod {

  public NodeAttributeXY[] elements;

  static /* constructor */ NodeAttributeXYList() {
    Asn1Type._SetKey2(_DSRCValues._rtkey);
  }

  public NodeAttributeXYList () {
    elements= null;
  }

  /// <summary>
  /// Slots are left null; every one must be filled before encoding, since Encode calls each
  /// element.
  /// </summary>
  public NodeAttributeXYList (int numRecords) {
    elements = new NodeAttributeXY[numRecords];
  }

  public NodeAttributeXYList (NodeAttributeXY[] elements_) {
    this.elements= elements_;
  }

  public int getLength() {
    return this.elements.Length;
  }

  public new string AsnTypeName {
    get {
      return "NodeAttributeXYList";
    }
  }

  public override Asn1Type[] GetElementValues() {
    Asn1Type[] values = elements;
    return values;
  }

  /// <summary>
  /// Size is constrained to 1..8, so the count is packed as (count - 1) in 3 bits; e.g. 8 elements
  /// are sent as 7.
  /// </summary>
  public override void Decode
(Asn1PerDecodeBuffer buffer) {
    buffer.SetSizeConstraint ( 1, 8 ); 
    int count = (int)buffer.DecodeLength();

    elements = new NodeAttributeXY[count];

    for (int i = 0; i < elements.Length; i++) {
      buffer.Context.EventDispatcher.StartElement("elements", i);
   
      // Extension values decode to the undefined instance here, so re-encoding one writes the
      // undefined marker rather than the number received.
      int val = NodeAttributeXY.DecodeEnumValue(buffer);
      elements[ i] =NodeAttributeXY.ValueOf ( val ) ;
   
      buffer.Context.EventDispatcher.EndElement("elements", i);
    }
   

   }// decode

   /// <summary>
   /// The 1..8 constraint is set before the length is written; a list outside that range is left to
   /// the runtime to reject.
   /// </summary>
   public override void Encode(Asn1PerEncodeBuffer buffer) {
    buffer.SetSizeConstraint ( 1, 8 ); 
    buffer.EncodeLength( elements.Length );

    for (int i = 0; i < elements.Length; i++) {
      buffer.Context.EventDispatcher.StartElement("element", i);
      {
        elements[ i ].Encode ( buffer );
       }
   
      buffer.Context.EventDispatcher.EndElement("element", i);
    }
   


   }// encode

   public void DecodeDocument (XmlReader reader) {
     reader.Read();

     if (reader.IsStartElement() == false) {
       throw new Asn1Exception ("start tag expected");
     }

     Decode (reader, false);

  }

  /// <summary>
  /// Each child element's name is one attribute value; children are collected into a list first
  /// because the count is only known at the end.
  /// </summary>
  public void Decode (XmlReader reader, bool asGroup)
    {   

    // position on the start tag: 
    //   - As a non-keyed sequence of, find out if the next tag is 
    //     the element name or container name.  If this is a 
    //     SEQUENCE OF or SET OF, check the first two letters of 
    //     element name.

    if (reader.IsEmptyElement == false) {
      reader.Read();   // read start tag;
      reader.MoveToContent();

      if (reader.NodeType != XmlNodeType.Element && 
          reader.NodeType != XmlNodeType.EndElement) {
        throw new XmlException (
          "tag expected");
      }

      List<NodeAttributeXY> listOffelements_ = new List<NodeAttributeXY>();

      while (reader.NodeType == XmlNodeType.Element) {
        {  // this is needed to avoid duplicate variable names for case statements

        NodeAttributeXY elem;

        String tagValue_ = reader.LocalName;  
        if (reader.IsEmptyElement == false) {
          reader.Read();  // read end tag
          reader.MoveToContent();

          if (reader.NodeType != XmlNodeType.Element && 
              reader.NodeType != XmlNodeType.EndElement) {
            throw new XmlException (
              "tag expected");
          }
          else if (reader.NodeType != XmlNodeType.EndElement) {
            throw new Asn1Exception (
              "non-empty element content");
          }
        }

        // Moves past the child, whether it was empty or had a separate end tag.
        reader.Read();  // read end tag or comma or whatever

        int index = NodeAttributeXY.ParseValue(tagValue_);

        elem = NodeAttributeXY.ValueOf(index);
        // keep scanning
        reader.MoveToContent();  // position on a start or end tag

        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) {
          throw new XmlException ("tag expected");
        }
        listOffelements_.Add(elem);
        }
      }  // while loop

      elements = new NodeAttributeXY[listOffelements_.Count];
      listOffelements_.CopyTo(elements);

      // if the next tag is an element, it's an unexpected extension
      if (reader.NodeType == XmlNodeType.Element) {
        throw new Asn1XmlUnexpElemExc(reader.LocalName);
      }

      reader.Read(); // read closing tag of the element list
    }
    else { 
      // An empty list element gives an empty list, which then fails the size check below.
      elements = new NodeAttributeXY[0];
      reader.Read(); // read empty element
    }


    // Size is checked only after the whole list is read, so an over-long list is fully parsed
    // before being rejected.
    if (elements.Length < 1 || elements.Length > 8) {
      throw new Asn1ConsVioException ( 
        "elements.Length", (long)elements.Length);
    }


    } // Decode   

  public override void Encode(Asn1XerEncoder buffer, String elemName)
    {

    if (elemName == null) {
      elemName = "NodeAttributeXYList";
    }
    
    buffer.EncodeStartElement(elemName);
    buffer.IncrLevel();


     
     // Checked before anything but the start tag is written, so a list that is too long leaves an
     // unclosed start element in the output.
     if (elements.Length < (uint)1 || elements.Length > (uint)8) {
     throw new Asn1ConsVioException ( 
       "elements.Length", 
        (long) elements.Length);
   }
   for (int i=0; i < elements.Length; i++) {
     buffer.Context.EventDispatcher.StartElement("elements["+i.ToString()+"]", -1); 
     // An empty element name makes each value write only its own named element.
     elements[i].Encode(buffer, "");
     buffer.Context.EventDispatcher.EndElement("elements["+i.ToString()+"]", -1); 
   } 


    buffer.DecrLevel();
    buffer.EncodeEndElement(elemName);
  }
}
}
