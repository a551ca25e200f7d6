/*
 * Holds one movement event: a required phase state, optional timing, advisory speeds and regional
 * data, and a slot for extension additions that this type does not name. It converts the event to
 * and from PER bits and XER XML. Both decoders first clear every field through Init and then fill
 * the fields in declared order, and both encoders write that same order, so the two halves must be
 * changed together. GetElementCount, GetElementValue and GetElementName expose the five slots by
 * index to generic runtime code. Unrecognised extension content is stored in extElem1 on decode
 * and written back on encode, so it passes through unchanged.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
public class MovementEvent : Asn1Seq, Asn1XerDecodeMethod
{
    /// <summary>
    /// The only required field; both encoders write it unconditionally, and the PER encoder throws
    /// Asn1MissingRequiredException when it is null.
    /// </summary>
    public MovementPhaseState eventState;
    public TimeChangeDetails timing;
    public AdvisorySpeedList speeds;
    public MovementEvent_regional regional;
    /// <summary>
    /// Holds extension additions by index; it stays null unless decoding found extension content or
    /// a caller set it.
    /// </summary>
    public Asn1OpenExt extElem1;
    public string AsnTypeName { get { return "MovementEvent"; } }
    /// <summary>
    /// Runs once per type before first use and hands the shared key from _DSRCValues to the base
    /// class.
    /// </summary>
    static MovementEvent()
    {
        _SetKey2(_DSRCValues._rtkey);
    }

    public MovementEvent() { Init(); }
    /// <summary>
    /// Leaves extElem1 at its default null, so an event built here encodes without an extension
    /// part.
    /// </summary>
    public MovementEvent(
        MovementPhaseState eventState_,
        TimeChangeDetails timing_,
        AdvisorySpeedList speeds_,
        MovementEvent_regional regional_)
    {
        eventState = eventState_;
        timing = timing_;
        speeds = speeds_;
        regional = regional_;
    }
    /// <summary>
    /// Sets only the required field; the optional fields stay null and encode as absent.
    /// </summary>
    public MovementEvent(
        MovementPhaseState eventState_)
    {
        eventState = eventState_;
    }

    /// <summary>
    /// Both decoders call this first, so a reused instance cannot keep optional fields from an
    /// earlier decode.
    /// </summary>
    public void Init()
    {
        eventState = null;
        timing = null;
        speeds = null;
        regional = null;
        extElem1 = null;
    }

    /// <summary>
    /// The count is 5 because it includes the extension slot at index 4 as well as the four named
    /// fields.
    /// </summary>
    public override int GetElementCount() { 
        return 5; 
    }
    public override Object GetElementValue( int index ) {
        switch (index) {

        case 0: return eventState;
        case 1: return timing;
        case 2: return speeds;
        case 3: return regional;
        case 4: return extElem1;

        default: return null;
        }
    }
    public override string GetElementName( int index ) {
        switch (index) {

        case 0: return "eventState";
        case 1: return "timing";
        case 2: return "speeds";
        case 3: return "regional";
        // The extension slot has no ASN.1 name, so index 4 returns null just like an out-of-range
        // index.
        case 4: return null;

        default: return null;
        }
    }


    /// <summary>
    /// Reads the preamble bits, then the fields, then any extension additions, in exactly the order
    /// that Encode(Asn1PerEncodeBuffer) writes them.
    /// </summary>
    public override void Decode ( Asn1PerDecodeBuffer buffer)
    {
        Init();

        // The first bit says whether extension additions follow the root fields; it is read now
        // but acted on only after all root fields are done.
        bool _extbit = buffer.DecodeBit("extbit");

        // One presence bit per optional field, in declared order. For example, bits 1,0,1 mean
        // timing present, speeds absent and regional present.
        bool timingPresent = buffer.DecodeBit("timingPresent");

        bool speedsPresent = buffer.DecodeBit("speedsPresent");

        bool regionalPresent = buffer.DecodeBit("regionalPresent");


        buffer.Context.EventDispatcher.StartElement( "eventState", -1 );
        // eventState has no presence bit because it is required; its encoded index is mapped back
        // to a MovementPhaseState instance.
        int eventStateIndex = MovementPhaseState.DecodeEnumValue(buffer);
        eventState = MovementPhaseState.ValueOf(eventStateIndex);
        buffer.Context.EventDispatcher.EndElement( "eventState", -1 );

        if (timingPresent) {
            buffer.Context.EventDispatcher.StartElement( "timing", -1 );
            timing = new TimeChangeDetails();
            timing.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement( "timing", -1 );
        } else
            timing = null;

        if (speedsPresent) {
            buffer.Context.EventDispatcher.StartElement( "speeds", -1 );
            speeds = new AdvisorySpeedList();
            speeds.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement( "speeds", -1 );
        } else
            speeds = null;

        if (regionalPresent) {
            buffer.Context.EventDispatcher.StartElement( "regional", -1 );
            regional = new MovementEvent_regional();
            regional.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement( "regional", -1 );
        } else
            regional = null;

        if (_extbit) {
            // The extension part begins with a small length n giving the number of extension
            // presence bits that follow.
            int _extbit_length = buffer.DecodeSmallLength();

            int i1 = 0;
            long e1 = buffer.BitOffset + _extbit_length;

            // All n presence bits come before any extension value, so they are buffered first and
            // consulted while the values are read.
            bool[] _extbit_save = new bool[_extbit_length];
            for ( ; i1 < _extbit_length ; ) {
                _extbit_save[i1++] = buffer.DecodeBit("unknown");
            }

            i1 = 0;
            if (i1 < _extbit_length) {

                Asn1OpenType openType = null;

                extElem1 = new Asn1OpenExt();

                int extId = 0;
                // extId follows the bit position. For example, with n = 3 and bits 1,0,1, open
                // types are decoded for ids 0 and 2, and id 1 is set to null so the slot indices
                // still line up.
                for ( ; i1 < _extbit_length ; extId++ , i1++) {
                    if (_extbit_save[i1]) {
                        buffer.Context.EventDispatcher.StartElement("...", -1 );
                        openType = extElem1.DecodeOpenType(buffer, true, extId);
                        buffer.Context.EventDispatcher.EndElement("...", -1 );
                    } else
                        extElem1.SetOpenType(null, extId);
                }
            }
        }
    }

    /// <summary>
    /// Writes the extension bit, the three presence bits, eventState, the present optionals, and
    /// then any extension additions.
    /// </summary>
    public override void Encode ( Asn1PerEncodeBuffer buffer)
    {
        // An extElem1 that exists but is empty counts as no extension, so the extension bit is 0
        // and nothing further is written for it.
        bool hasExtElem1 = (extElem1 != null) && (extElem1.mValue.Count != 0);
        buffer.EncodeBit(hasExtElem1, "extbit");

    // encode presence bits 
        buffer.EncodeBit(timing != null, null);

        // These presence bits must match the later field writes: a field is written only when its
        // bit was 1, which is what Decode relies on.
        buffer.EncodeBit(speeds != null, null);

        buffer.EncodeBit(regional != null, null);


    // encode field eventState
        if (eventState != null) {
            buffer.Context.EventDispatcher.StartElement( "eventState", -1 );
            eventState.Encode(buffer);
            buffer.Context.EventDispatcher.EndElement( "eventState", -1 );
        } else
            throw new Asn1MissingRequiredException("eventState");

    // encode field timing
        if (timing != null) {
            buffer.Context.EventDispatcher.StartElement( "timing", -1 );
            timing.Encode(buffer);
            buffer.Context.EventDispatcher.EndElement( "timing", -1 );
        }

    // encode field speeds
        if (speeds != null) {
            buffer.Context.EventDispatcher.StartElement( "speeds", -1 );
            speeds.Encode(buffer);
            buffer.Context.EventDispatcher.EndElement( "speeds", -1 );
        }

    // encode field regional
        if (regional != null) {
            buffer.Context.EventDispatcher.StartElement( "regional", -1 );
            regional.Encode(buffer);
            buffer.Context.EventDispatcher.EndElement( "regional", -1 );
        }

        // The extension part is the count of slots, then one presence bit per slot, then the
        // open-type values.
        if (hasExtElem1) {
            int _totSize = 0;

            {

                if (extElem1 != null)
                    _totSize += extElem1.mValue.Count;
                buffer.EncodeSmallLength(_totSize);
                if (extElem1 != null && (extElem1.mValue.Count > 0)) {
                    extElem1.EncodeExtBits(buffer);
                }
                if (extElem1 != null && (extElem1.mValue.Count > 0)) {
                    extElem1.Encode(buffer);
                }
            }
        }
    }

    /// <summary>
    /// Moves the reader onto the document's first start tag and decodes it as a complete element,
    /// tags included.
    /// </summary>
    public void DecodeDocument(XmlReader reader)
    {
        reader.Read();
        if (!reader.IsStartElement())
            throw new Asn1Exception("start tag expected");

        Decode(reader, false);
    }

    /// <summary>
    /// With asGroup false, the reader sits on this type's own start tag, which is consumed here
    /// along with its end tag. With asGroup true, the reader already sits on the first child, and
    /// the enclosing tags are left to the caller.
    /// </summary>
    public void Decode(XmlReader reader, bool asGroup)
    {
        Init();

        // An empty element cannot hold the required eventState.
        if ((!asGroup) && reader.IsEmptyElement)
            throw new Asn1MissingRequiredException("eventState");

        string elemLName = null;

        if (!asGroup) {
    // position XMLReader at start tag
            reader.Read();
            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                throw new XmlException("tag expected");
        }

    // decode field start tag
        if (reader.NodeType != XmlNodeType.Element)
            throw new Asn1MissingRequiredException("eventState");
        elemLName = reader.LocalName;

        // The first child must be eventState; any other name throws Asn1XmlUnexpElemExc.
        if (elemLName.Equals("eventState")) {
            if (reader.IsEmptyElement)
                throw new Asn1Exception("unexpected empty element");
            // position XmlReader after start tag
            reader.Read();

            // position at element content or end tag
            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                throw new XmlException("tag expected");
            
        // get value
            if (reader.NodeType != XmlNodeType.Element)
                throw new Asn1Exception("empty element content");
            // The enumerated value is written as a child element whose local name is the value,
            // for example <eventState><name/></eventState>, so the name is taken here.
            string elemStrVal = reader.LocalName;

            if (!reader.IsEmptyElement) {
                // position XmlReader after start tag
                reader.Read();

                // position at element content or end tag
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    throw new XmlException("tag expected");

                // The value element may be written either as an empty tag or as a start tag
                // followed at once by its end tag; any content inside it is rejected.
                if (reader.NodeType != XmlNodeType.EndElement)
                    throw new Asn1Exception("non-empty element content");
            }

            // position XmlReader after start tag or past end tag if empty.
            reader.Read();

            // position at next start tag or end tag
            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                throw new XmlException("tag expected");

            if (reader.NodeType != XmlNodeType.EndElement)
                throw new Asn1Exception("end of element content expected");

            // position XmlReader after start tag or past end tag if empty.
            reader.Read();

            // decode value or enum
            int eventStateIndex = MovementPhaseState.ParseValue(elemStrVal);
            eventState = MovementPhaseState.ValueOf(eventStateIndex);

            // position XmlReader after start tag
            reader.MoveToContent();

            if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                throw new XmlException("tag expected");
        } else
            throw new Asn1XmlUnexpElemExc(elemLName);

    // decode field start tag
        if (reader.NodeType == XmlNodeType.Element)
            elemLName = reader.LocalName;

        // Optional fields are matched only in declared order. If the reader is at the end tag,
        // elemLName still holds the previous name, so none of these checks match and the field
        // stays null.
        if (elemLName.Equals("timing")) {
            timing = new TimeChangeDetails();
            timing.Decode(reader, false);

            // position XmlReader after end tag
            reader.MoveToContent();

            if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                throw new XmlException("tag expected");

        // decode field start tag
            if (reader.NodeType == XmlNodeType.Element)
                elemLName = reader.LocalName;
        } else
            timing = null;

        if (elemLName.Equals("speeds")) {
            speeds = new AdvisorySpeedList();
            speeds.Decode(reader, false);

            // position XmlReader after end tag
            reader.MoveToContent();

            if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                throw new XmlException("tag expected");

        // decode field start tag
            if (reader.NodeType == XmlNodeType.Element)
                elemLName = reader.LocalName;
        } else
            speeds = null;

        if (elemLName.Equals("regional")) {
            regional = new MovementEvent_regional();
            regional.Decode(reader, false);

            // position XmlReader after end tag
            reader.MoveToContent();

            if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                throw new XmlException("tag expected");

            if (reader.NodeType == XmlNodeType.Element)
                elemLName = reader.LocalName;
        } else
            regional = null;


        // Any elements left after regional are treated as extension additions. Each one is stored
        // as captured character data under a sequential index, starting at 0.
        int _extbit_length = 0;

        for ( ; reader.NodeType == XmlNodeType.Element; _extbit_length++) {
            Asn1OpenType openType = new Asn1OpenType();

            openType.SetCharData(
                Asn1XmlUtil.CaptureElement( reader, false, false ),
                3 );
            reader.MoveToContent();
            
            if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                throw new XmlException("tag expected");

            if (extElem1 == null)
                extElem1 = new Asn1OpenExt();

            extElem1.SetOpenType(openType, _extbit_length);
        }


        // A child element still present here was matched by nothing above, so it is rejected
        // rather than skipped.
        if (!asGroup) {
            if (reader.NodeType == XmlNodeType.Element)
                throw new Asn1XmlUnexpElemExc(reader.LocalName);
            // position XmlReader after end tag
            reader.Read();
        }
    }


    /// <summary>
    /// elemName defaults to "MovementEvent". Children are written in declared order, with absent
    /// optionals left out.
    /// </summary>
    public override void Encode(Asn1XerEncoder buffer, string elemName)
    {
        if (elemName == null) elemName = "MovementEvent";
        buffer.EncodeStartElement(elemName);

        buffer.IncrLevel();
        buffer.Context.EventDispatcher.StartElement( "eventState", -1 );
        eventState.Encode(buffer, "eventState");
        buffer.Context.EventDispatcher.EndElement( "eventState", -1 );

        if (timing != null) {
            buffer.Context.EventDispatcher.StartElement( "timing", -1 );
            timing.Encode(buffer, "timing");
            buffer.Context.EventDispatcher.EndElement( "timing", -1 );
        }

        if (speeds != null) {
            buffer.Context.EventDispatcher.StartElement( "speeds", -1 );
            speeds.Encode(buffer, "speeds");
            buffer.Context.EventDispatcher.EndElement( "speeds", -1 );
        }

        if (regional != null) {
            buffer.Context.EventDispatcher.StartElement( "regional", -1 );
            regional.Encode(buffer, "regional");
            buffer.Context.EventDispatcher.EndElement( "regional", -1 );
        }

        // Extension content is written after the named fields, matching the position where
        // Decode(XmlReader, bool) collects it.
        if (extElem1 != null) {
            extElem1.Encode(buffer);
        }

        buffer.DecrLevel();
        buffer.EncodeEndElement(elemName);
    }
}

}
