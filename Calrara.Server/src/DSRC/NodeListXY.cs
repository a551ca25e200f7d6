/*
 * Holds a choice between a NodeSetXY ("nodes") and a ComputedLane ("computed"), with room for
 * unknown extension options, and converts it to and from PER and XER. choiceID selects the option
 * and element holds its value; the setters and decoders update both through SetElement. Extension
 * options from either format are kept as opaque content under ID 3. The PER path also remembers
 * the received extension index in _decodedExtIndex so that Encode can write it back.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Runtime.CompilerServices;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
[Serializable]
public class NodeListXY : Asn1Choice, Asn1XerDecodeMethod {
  /// <summary>
  /// Option IDs are one more than the PER root index: nodes is index 0 and computed is index 1.
  /// </summary>
  public const byte _NODES = 1;
  public const byte _COMPUTED = 2;

  /// <summary>
  /// Every extension option shares this ID; the received extension index is kept in
  /// _decodedExtIndex.
  /// </summary>
  public const byte _EXTELEM1 = 3;

  /// <summary>
  /// Set only by the PER extension decode and read only by the PER extension encode; it stays 0
  /// otherwise.
  /// </summary>
  private int _decodedExtIndex = 0;

  static /* constructor */ NodeListXY() {
    Asn1Type._SetKey2(_DSRCValues._rtkey);
  }

  public new string AsnTypeName {
    get {
      return "NodeListXY";
    }
  }

  public NodeListXY()
  {
  }
  public NodeListXY(byte choiceId_, Asn1Type element_)
  {
    SetElement((int)choiceId_, element_);
  }

  /// <summary>
  /// Name used for event dispatch; ID 3 reports "..." and any other unlisted ID reports
  /// "UNDEFINED".
  /// </summary>
  public override string ElemName {
    get {
      
      switch (choiceID) {
      
      case _NODES: return "nodes";
      case _COMPUTED: return "computed";
      case _EXTELEM1: return "...";
      default: return "UNDEFINED";
      }
    }
  }

  public void Set_nodes (NodeSetXY value) {
    SetElement(_NODES, value);
  }

  public void Set_computed (ComputedLane value) {
    SetElement(_COMPUTED, value);
  }


   /// <summary>
   /// Reads the extension bit, then either a root index over two values and the chosen type, or an
   /// extension index followed by a byte-aligned open-type value.
   /// </summary>
   public override void Decode(Asn1PerDecodeBuffer inBuffer) {
    bool extbit = inBuffer.DecodeBit("extbit");

    if (!extbit) {
      int index = (int)inBuffer.DecodeConsWholeNumber(2, "index");
      // choiceID must be set before ElemName is read on the next line, since the name is derived
      // from it; index 1 gives ID 2, "computed".
      choiceID = (byte)(index+1); 
      inBuffer.Context.EventDispatcher.StartElement(ElemName, -1);
      switch (index) {
      case _NODES -1: {
        NodeSetXY value = new NodeSetXY();
          value.Decode(inBuffer);
        element = value;
      }break;
      case _COMPUTED -1: {
        ComputedLane value = new ComputedLane();
          value.Decode(inBuffer);
        element = value;
      }break;

      default: {
        // Any index other than 0 or 1 is rejected here.
        throw new Asn1InvalidChoiceOptionException(inBuffer, index);
      }
      }/*switch*/
    } else {
      // The extension index is a small unbounded number, for example 2; the content that follows
      // is read as an open type without knowing its real type, so unknown options survive
      // decoding.
      int length = (int)inBuffer.DecodeSmallNonNegWholeNumber();
      // choiceID is first set from the received index, then reset by SetElement below, so every
      // extension ends up as ID 3 and the index is saved separately.
      choiceID = (byte)(length+_EXTELEM1);
      inBuffer.Context.EventDispatcher.StartElement(ElemName, -1);
      ((Asn1DecodeBitBuffer)inBuffer).ByteAlign();
      Asn1OpenType value = new Asn1OpenType();
      value.Decode(inBuffer);
      SetElement (_EXTELEM1, value);
      // Saved after SetElement so it is not lost when choiceID is reset; with index 2, choiceID
      // briefly becomes 5, ends as 3, and Encode later writes 3 - 3 + 2 = 2.
      _decodedExtIndex = length;
    } // end if
    inBuffer.Context.EventDispatcher.EndElement(ElemName, -1);
  } // Decode() method

  /// <summary>
  /// The extension bit comes from choiceID: IDs 1 and 2 are root options written as index ID-1 over
  /// two values, and any ID above 2 is an extension.
  /// </summary>
  public override void Encode(Asn1PerEncodeBuffer outBuffer) {

    
    bool extbit = (choiceID > _COMPUTED) ? true : false;
    outBuffer.EncodeBit (extbit, "extbit");

    if (!extbit) {
       outBuffer.EncodeConsWholeNumber((long)(((int)choiceID)-1), 2, "index");
      outBuffer.Context.EventDispatcher.StartElement("ElemName", -1);
      switch (choiceID) {
      case _NODES: {

        NodeSetXY tmpElement = (NodeSetXY)element;
        tmpElement.Encode(outBuffer);
      }break;

      case _COMPUTED: {

        ComputedLane tmpElement = (ComputedLane)element;
        tmpElement.Encode(outBuffer);
      }break;

    // An ID of 0 takes the root branch and throws here.
    default: throw new Asn1InvalidChoiceOptionException();
    }/*switch*/
    } else {
       // Written index is choiceID minus 3 plus the saved index; IDs below 3 never reach
       // here.
       outBuffer.EncodeSmallNonNegWholeNumber(((int)choiceID)-_EXTELEM1+_decodedExtIndex);
      outBuffer.Context.EventDispatcher.StartElement("ElemName", -1);
      // The cast expects the extension element to be an Asn1OpenType, which is what PER Decode
      // stores.
      Asn1OpenType tmpElement = (Asn1OpenType)element;
      ((Asn1EncodeBitBuffer)outBuffer).ByteAlign();
      tmpElement.Encode(outBuffer);
    } // end if
    outBuffer.Context.EventDispatcher.EndElement("ElemName", -1);

   }// encode

   public void DecodeDocument (XmlReader reader) {
     reader.Read();

     if (reader.IsStartElement() == false) {
       throw new Asn1Exception ("start tag expected");
     }

     Decode (reader, false);

  }

  /// <summary>
  /// Expects the reader on the NodeListXY start tag, or on the option element when asGroup is true;
  /// the option element's local name picks the type, whose own decoder consumes it. An empty
  /// wrapper or a missing option element throws Asn1InvalidChoiceOptionException.
  /// </summary>
  public void Decode (XmlReader reader, bool asGroup)

    {  
    // position on the start tag 
    if (asGroup || (reader.IsEmptyElement == false)) {
      
      if (asGroup == false) {
        reader.Read();
        reader.MoveToContent();

        if (reader.NodeType != XmlNodeType.Element && 
            reader.NodeType != XmlNodeType.EndElement) {
          throw new XmlException (
            "tag expected");
        }
      }

      String tagValue = null;

      if (reader.NodeType == XmlNodeType.Element) {

        tagValue = reader.LocalName;

        if (tagValue.Equals("nodes")) {

          NodeSetXY child = new NodeSetXY();
          child.Decode(reader, false);
          Set_nodes(child);
        }

        else if (tagValue.Equals("computed")) {

          ComputedLane child = new ComputedLane();
          child.Decode(reader, false);
          Set_computed(child);
        }

        else {
          // an extension
          Asn1ChoiceExt open_d = new Asn1ChoiceExt();
          // Any other name is captured as raw XML and stored under ID 3, so unknown options are
          // kept rather than rejected.
          open_d.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 
            NodeListXY._EXTELEM1);
          
          this.SetElement(NodeListXY._EXTELEM1, open_d);
        }
      
        
        reader.MoveToContent();

        if (reader.NodeType != XmlNodeType.Element && 
            reader.NodeType != XmlNodeType.EndElement) {
          throw new XmlException (
            "tag expected");
        }
      }

      else {
        throw new Asn1InvalidChoiceOptionException();    
      }
    }

    else {
      throw new Asn1InvalidChoiceOptionException();
    }


    // Consumes the wrapper's end tag in the non-group form, leaving the reader on whatever
    // follows.
    if (asGroup == false) {
      reader.Read();  // read next tag
    }
   }


  /// <summary>
  /// An empty elemName writes the option without a wrapper element, while null falls back to the
  /// default name NodeListXY.
  /// </summary>
  public override void Encode(Asn1XerEncoder buffer, String elemName)
    {

    if (elemName == null) {
      elemName = "NodeListXY";
    }

    if (elemName.Length > 0) {
      //
      // beg. encode object
      //
      buffer.EncodeStartElement(elemName);
      buffer.IncrLevel();
    }


     switch (choiceID)
     {

     case NodeListXY._NODES: {
     
      NodeSetXY item = (NodeSetXY)GetElement();
      buffer.Context.EventDispatcher.StartElement("nodes", -1);
      item.Encode(buffer, "nodes");
      buffer.Context.EventDispatcher.EndElement("nodes", -1);
      break;
      }
     case NodeListXY._COMPUTED: {
     
      ComputedLane item = (ComputedLane)GetElement();
      buffer.Context.EventDispatcher.StartElement("computed", -1);
      item.Encode(buffer, "computed");
      buffer.Context.EventDispatcher.EndElement("computed", -1);
      break;
      }
     // Extension content is written back through EncodeAsExtension instead of under a named
     // element.
     case NodeListXY._EXTELEM1:
       Asn1OpenType open_e = (Asn1OpenType)GetElement();
     open_e.EncodeAsExtension(buffer);
     break;

   default:
       throw new Asn1InvalidChoiceOptionException();
   }


    if (elemName.Length > 0) {
      buffer.DecrLevel();
      buffer.EncodeEndElement(elemName);
    }
  }



}
}
