/*
 * Holds one of seven root alternatives for a lane data attribute, or an unknown extension, and
 * converts it between PER bit streams and XER XML. choiceID is the shared state: the setters, the
 * constructors and the decoders store it together with element, and the encoders switch on it to
 * cast element back to its concrete type. PER decoding reads an extension bit, then either a root
 * index or an extension index followed by byte-aligned open-type content. The extension index is
 * kept in _decodedExtIndex so that Encode can write it back. XML decoding picks the alternative
 * from the child tag name, and XML encoding writes it inside an optional outer element.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
public class LaneDataAttribute: Asn1Choice, Asn1XerDecodeMethod {

    public string AsnTypeName { get { return "LaneDataAttribute"; } }
    /// <summary>
    /// Choice ids 1 to 7 are the root alternatives in declaration order, and PER writes each id
    /// minus one as its index. Id 8 stands for every extension alternative, whatever its index.
    /// </summary>
    public const byte _PATHENDPOINTANGLE = 1;
    public const byte _LANECROWNPOINTCENTER = 2;
    public const byte _LANECROWNPOINTLEFT = 3;
    public const byte _LANECROWNPOINTRIGHT = 4;
    public const byte _LANEANGLE = 5;
    public const byte _SPEEDLIMITS = 6;
    public const byte _REGIONAL = 7;
    public const byte _EXTELEM1 = 8;

    /// <summary>
    /// Holds the extension index read by PER Decode (0 for the first extension). PER Encode adds it
    /// back because choiceID itself is reset to 8. It stays 0 for values built by the setters or by
    /// XML decoding.
    /// </summary>
    private int _decodedExtIndex = 0;


// Constructors 

    static LaneDataAttribute () {
        _SetKey2(_DSRCValues._rtkey);
    }

    public LaneDataAttribute () {
        return;
    }

    /// <summary>
    /// choiceId_ should be one of the constants above, and element_ must be the matching type. The
    /// encoders cast element by choiceID, and a mismatch throws InvalidCastException there.
    /// </summary>
    public LaneDataAttribute (
        byte choiceId_,
        Asn1Type element_) {
        SetElement((int)choiceId_, element_);
    }


    /// <summary>
    /// Maps choiceID to the alternative's XML and event name. Ids outside 1 to 8 give "UNDEFINED",
    /// which the PER extension branch can reach before SetElement resets the id: extension index 2
    /// briefly gives id 10.
    /// </summary>
    public override string ElemName {
        get { 
            switch (choiceID)
            {
            case _PATHENDPOINTANGLE:
                return "pathEndPointAngle";
            case _LANECROWNPOINTCENTER:
                return "laneCrownPointCenter";
            case _LANECROWNPOINTLEFT:
                return "laneCrownPointLeft";
            case _LANECROWNPOINTRIGHT:
                return "laneCrownPointRight";
            case _LANEANGLE:
                return "laneAngle";
            case _SPEEDLIMITS:
                return "speedLimits";
            case _REGIONAL:
                return "regional";
            case _EXTELEM1:
                return "...";
            default:
                return "UNDEFINED";
            }
        }
    }

    /// <summary>
    /// Each setter stores the value under its fixed choice id and replaces any alternative held
    /// before. The three crown-point setters share RoadwayCrownAngle and differ only by id.
    /// </summary>
    public void Set_pathEndPointAngle (DeltaAngle value)
    {
        SetElement(_PATHENDPOINTANGLE, value);
    }

    public void Set_laneCrownPointCenter (RoadwayCrownAngle value)
    {
        SetElement(_LANECROWNPOINTCENTER, value);
    }

    public void Set_laneCrownPointLeft (RoadwayCrownAngle value)
    {
        SetElement(_LANECROWNPOINTLEFT, value);
    }

    public void Set_laneCrownPointRight (RoadwayCrownAngle value)
    {
        SetElement(_LANECROWNPOINTRIGHT, value);
    }

    public void Set_laneAngle (MergeDivergeNodeAngle value)
    {
        SetElement(_LANEANGLE, value);
    }

    public void Set_speedLimits (SpeedLimitList value)
    {
        SetElement(_SPEEDLIMITS, value);
    }

    public void Set_regional (LaneDataAttribute_regional value)
    {
        SetElement(_REGIONAL, value);
    }

    /// <summary>
    /// Reads one PER-encoded choice: a single extension bit, then the alternative. A root index
    /// that has no matching case throws Asn1InvalidChoiceOptionException.
    /// </summary>
    public override void Decode (Asn1PerDecodeBuffer buffer)
    {
        Asn1PerDecodeBuffer mbuffer = null;
        bool extbit = buffer.DecodeBit("extbit");
        if (extbit == false)
        {
            // Reads the root index with 7 as the bound. Index 0 gives choiceID 1
            // (pathEndPointAngle), and index 6 gives choiceID 7 (regional).
            int idx = (int)buffer.DecodeConsWholeNumber(7, "index");
            choiceID = idx+(int)_PATHENDPOINTANGLE;      
    
            // The event starts only after choiceID is set, so ElemName reports the chosen
            // alternative's name.
            buffer.Context.EventDispatcher.StartElement(ElemName, -1);

            switch (idx)
            {
            case _PATHENDPOINTANGLE-1:
                // element is assigned before the nested Decode runs, so if that decode throws,
                // element still holds the partly filled object.
                DeltaAngle pathendpointangle = new DeltaAngle();
                element = pathendpointangle;
                pathendpointangle.Decode(buffer);
                    break;
            case _LANECROWNPOINTCENTER-1:
                RoadwayCrownAngle lanecrownpointcenter = new RoadwayCrownAngle();
                element = lanecrownpointcenter;
                lanecrownpointcenter.Decode(buffer);
                    break;
            case _LANECROWNPOINTLEFT-1:
                RoadwayCrownAngle lanecrownpointleft = new RoadwayCrownAngle();
                element = lanecrownpointleft;
                lanecrownpointleft.Decode(buffer);
                    break;
            case _LANECROWNPOINTRIGHT-1:
                RoadwayCrownAngle lanecrownpointright = new RoadwayCrownAngle();
                element = lanecrownpointright;
                lanecrownpointright.Decode(buffer);
                    break;
            case _LANEANGLE-1:
                MergeDivergeNodeAngle laneangle = new MergeDivergeNodeAngle();
                element = laneangle;
                laneangle.Decode(buffer);
                    break;
            case _SPEEDLIMITS-1:
                SpeedLimitList speedlimits = new SpeedLimitList();
                element = speedlimits;
                speedlimits.Decode(buffer);
                    break;
            case _REGIONAL-1:
                LaneDataAttribute_regional regional = new LaneDataAttribute_regional();
                element = regional;
                regional.Decode(buffer);
                    break;
            default:
                throw new Asn1InvalidChoiceOptionException(buffer, idx);
            }
        }
        else
        {
            // The extension index is offset by 8: index 0 becomes choiceID 8, and index 3 becomes
            // 11 until SetElement runs.
            int idx = buffer.DecodeSmallNonNegWholeNumber();
            choiceID = idx+(int)_EXTELEM1;      

            buffer.Context.EventDispatcher.StartElement(ElemName, -1);

            // dec type=open         
            buffer.ByteAlign();
            // The extension content is kept as an opaque open type after byte alignment. Encode
            // writes it back the same way, so an unknown extension can be passed on without being
            // understood.
            Asn1OpenType ext = new Asn1OpenType();
            ext.Decode(buffer);
            // SetElement resets choiceID to 8 and drops the extension index worked out above, so
            // the extension number is saved separately.
            SetElement((int)_EXTELEM1, ext);
            _decodedExtIndex = idx;
        }

        buffer.Context.EventDispatcher.EndElement(ElemName, -1);
        if (mbuffer != null)
        {
             buffer = mbuffer;
        }
    }

    /// <summary>
    /// Mirrors PER Decode: ids 1 to 7 take the root branch and any id above 7 takes the extension
    /// branch. An id of 0 or below ends in an exception.
    /// </summary>
    public override void Encode (Asn1PerEncodeBuffer buffer)
    {
        bool extbit = (choiceID > (int)_REGIONAL);
        buffer.EncodeBit(extbit, "extbit");

        if (extbit == false)
        {
            // The index is the id minus one; for example, speedLimits (6) is written as 5.
            buffer.EncodeConsWholeNumber(choiceID-(int)_PATHENDPOINTANGLE, 7, "index");
            buffer.Context.EventDispatcher.StartElement("ElemName", -1);

            switch (choiceID)
            {
            case _PATHENDPOINTANGLE:
                DeltaAngle pathendpointangle = (DeltaAngle)element;
                pathendpointangle.Encode(buffer);
                    break;
            case _LANECROWNPOINTCENTER:
                RoadwayCrownAngle lanecrownpointcenter = (RoadwayCrownAngle)element;
                lanecrownpointcenter.Encode(buffer);
                    break;
            case _LANECROWNPOINTLEFT:
                RoadwayCrownAngle lanecrownpointleft = (RoadwayCrownAngle)element;
                lanecrownpointleft.Encode(buffer);
                    break;
            case _LANECROWNPOINTRIGHT:
                RoadwayCrownAngle lanecrownpointright = (RoadwayCrownAngle)element;
                lanecrownpointright.Encode(buffer);
                    break;
            case _LANEANGLE:
                MergeDivergeNodeAngle laneangle = (MergeDivergeNodeAngle)element;
                laneangle.Encode(buffer);
                    break;
            case _SPEEDLIMITS:
                SpeedLimitList speedlimits = (SpeedLimitList)element;
                speedlimits.Encode(buffer);
                    break;
            case _REGIONAL:
                LaneDataAttribute_regional regional = (LaneDataAttribute_regional)element;
                regional.Encode(buffer);
                    break;
            default:
                throw new Asn1InvalidChoiceOptionException();
            }
        }
        else
        {
            // For the placeholder id 8 this writes the saved extension index.
            buffer.EncodeSmallNonNegWholeNumber(choiceID-(int)_EXTELEM1+_decodedExtIndex);
            buffer.Context.EventDispatcher.StartElement("ElemName", -1);

            // The extension element must be an Asn1OpenType, which is what PER Decode stores. It
            // is written after byte alignment, matching the decoder.
            Asn1OpenType ext = (Asn1OpenType)element;
            buffer.ByteAlign();
            ext.Encode(buffer);
        }

        buffer.Context.EventDispatcher.EndElement("ElemName", -1);
    }

    /// <summary>
    /// Entry point for a whole XML document. After one Read the reader must be on the outer start
    /// tag, which Decode then consumes.
    /// </summary>
    public void DecodeDocument (XmlReader reader)
    {
        reader.Read(); // move past XMLDecl and any PIs and comments
        if (!reader.IsStartElement())
            throw new Asn1Exception("start tag expected");
        Decode(reader, false);
    }
    /// <summary>
    /// With asGroup false, the reader is on a wrapper element whose single child names the
    /// alternative. With asGroup true, as LaneDataAttributeList calls it, the reader is already on
    /// the alternative's tag and no wrapper is consumed.
    /// </summary>
    public void Decode (XmlReader reader, bool asGroup)
    {
        // A wrapper with no child cannot name an alternative, so an empty element is rejected.
        if (asGroup == false && reader.IsEmptyElement == true)
            throw new Asn1InvalidChoiceOptionException();

        if (asGroup == false) {
            reader.Read();    /* move to next tag */
            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.Element &&
                reader.NodeType != XmlNodeType.EndElement)
                throw new XmlException("tag expected");
        }
        String tag = null;
        // Only one child is read, and its tag must match an ElemName string exactly. Each nested
        // Decode is passed false, so it handles that child's own tag.
        if (reader.NodeType == XmlNodeType.Element) {
            tag = reader.LocalName;
            if (tag.Equals("pathEndPointAngle"))
            {   DeltaAngle e1;
                e1 = new DeltaAngle();
                e1.Decode(reader, false);
                Set_pathEndPointAngle (e1);
            }
            else if (tag.Equals("laneCrownPointCenter"))
            {   RoadwayCrownAngle e2;
                e2 = new RoadwayCrownAngle();
                e2.Decode(reader, false);
                Set_laneCrownPointCenter (e2);
            }
            else if (tag.Equals("laneCrownPointLeft"))
            {   RoadwayCrownAngle e3;
                e3 = new RoadwayCrownAngle();
                e3.Decode(reader, false);
                Set_laneCrownPointLeft (e3);
            }
            else if (tag.Equals("laneCrownPointRight"))
            {   RoadwayCrownAngle e4;
                e4 = new RoadwayCrownAngle();
                e4.Decode(reader, false);
                Set_laneCrownPointRight (e4);
            }
            else if (tag.Equals("laneAngle"))
            {   MergeDivergeNodeAngle e5;
                e5 = new MergeDivergeNodeAngle();
                e5.Decode(reader, false);
                Set_laneAngle (e5);
            }
            else if (tag.Equals("speedLimits"))
            {   SpeedLimitList e6;
                e6 = new SpeedLimitList();
                e6.Decode(reader, false);
                Set_speedLimits (e6);
            }
            else if (tag.Equals("regional"))
            {   LaneDataAttribute_regional e7;
                e7 = new LaneDataAttribute_regional();
                e7.Decode(reader, false);
                Set_regional (e7);
            }
            else 
            {
                // reading an open type
                Asn1ChoiceExt openType = new Asn1ChoiceExt();
                // An unrecognised tag is captured as raw XML and stored under extension id 8, so a
                // foreign alternative is kept rather than rejected.
                openType.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 
                    3);
                SetElement(_EXTELEM1, openType);
            }

            // After the alternative, the reader must be on a tag: the wrapper's end tag, or in
            // group mode the next sibling or the list's end tag.
            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.Element &&
                reader.NodeType != XmlNodeType.EndElement)
                throw new XmlException("tag expected");
        }
        else {
            // invalid choice option
            throw new Asn1InvalidChoiceOptionException();
        }

        // Steps past the wrapper's end tag. In group mode the caller keeps control of the reader
        // position.
        if (asGroup == false)
            reader.Read();
    }

    /// <summary>
    /// A null elemName falls back to the type name. An empty one writes the alternative with no
    /// wrapper, which LaneDataAttributeList relies on so that the alternatives sit directly inside
    /// the list.
    /// </summary>
    public override void Encode (Asn1XerEncoder buffer, String elemName)
    {
        if (elemName == null)
            elemName = "LaneDataAttribute";
        if (elemName.Length > 0) {
            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
        }
        // Each case surrounds the child encode with start and end events and uses the
        // alternative's name as the child's element name.
        switch (choiceID) {
            case _PATHENDPOINTANGLE:
            {
                DeltaAngle e1 = (DeltaAngle)GetElement();
                buffer.Context.EventDispatcher.StartElement("pathEndPointAngle", -1);
                e1.Encode(buffer, "pathEndPointAngle");
                buffer.Context.EventDispatcher.EndElement("pathEndPointAngle", -1);
            }
            break;
            case _LANECROWNPOINTCENTER:
            {
                RoadwayCrownAngle e2 = (RoadwayCrownAngle)GetElement();
                buffer.Context.EventDispatcher.StartElement("laneCrownPointCenter", -1);
                e2.Encode(buffer, "laneCrownPointCenter");
                buffer.Context.EventDispatcher.EndElement("laneCrownPointCenter", -1);
            }
            break;
            case _LANECROWNPOINTLEFT:
            {
                RoadwayCrownAngle e3 = (RoadwayCrownAngle)GetElement();
                buffer.Context.EventDispatcher.StartElement("laneCrownPointLeft", -1);
                e3.Encode(buffer, "laneCrownPointLeft");
                buffer.Context.EventDispatcher.EndElement("laneCrownPointLeft", -1);
            }
            break;
            case _LANECROWNPOINTRIGHT:
            {
                RoadwayCrownAngle e4 = (RoadwayCrownAngle)GetElement();
                buffer.Context.EventDispatcher.StartElement("laneCrownPointRight", -1);
                e4.Encode(buffer, "laneCrownPointRight");
                buffer.Context.EventDispatcher.EndElement("laneCrownPointRight", -1);
            }
            break;
            case _LANEANGLE:
            {
                MergeDivergeNodeAngle e5 = (MergeDivergeNodeAngle)GetElement();
                buffer.Context.EventDispatcher.StartElement("laneAngle", -1);
                e5.Encode(buffer, "laneAngle");
                buffer.Context.EventDispatcher.EndElement("laneAngle", -1);
            }
            break;
            case _SPEEDLIMITS:
            {
                SpeedLimitList e6 = (SpeedLimitList)GetElement();
                buffer.Context.EventDispatcher.StartElement("speedLimits", -1);
                e6.Encode(buffer, "speedLimits");
                buffer.Context.EventDispatcher.EndElement("speedLimits", -1);
            }
            break;
            case _REGIONAL:
            {
                LaneDataAttribute_regional e7 = (LaneDataAttribute_regional)GetElement();
                buffer.Context.EventDispatcher.StartElement("regional", -1);
                e7.Encode(buffer, "regional");
                buffer.Context.EventDispatcher.EndElement("regional", -1);
            }
            break;
            case _EXTELEM1:
            {
                // Extension content goes through EncodeAsExtension and is not given an element
                // name here.
                Asn1OpenType extElem = (Asn1OpenType)GetElement();
                extElem.EncodeAsExtension(buffer);
            }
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
