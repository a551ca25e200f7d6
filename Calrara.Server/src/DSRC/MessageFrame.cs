/*
 * Holds a message ID and an open-type payload, plus optional extension additions, with PER and XER
 * encode and decode. In PER, an extension bit comes first, then messageId, then the open-type
 * value, then, when the bit is set, a count, presence bits and the present additions. The XER
 * decoder requires a messageId child first and a value child second. It stores the value child as
 * raw captured XML and turns every later child into an extension at consecutive indices. Init
 * clears all three fields, and both decoders call it so a reused instance starts empty.
 */
namespace DSRC
{
   using System;
   using System.Xml;
   using Com.Garlabex.Asn1.Runtime;

public class MessageFrame : Asn1Seq, Asn1XerDecodeMethod
{
    public DSRCmsgID messageId;

    /// <summary>
    /// Holds the payload as an open type; this class never decodes its contents into a specific
    /// type.
    /// </summary>
    public Asn1OpenType value_;

    /// <summary>
    /// Collects extension additions by index; null means there are none, and both encoders then
    /// write no extension data.
    /// </summary>
    public Asn1OpenExt extElem1;

    public string AsnTypeName
    {
        get { return ("MessageFrame"); }
    }

    static MessageFrame()
    {
        Asn1Type._SetKey2(_DSRCValues._rtkey);
    }

    public MessageFrame()
    {
        Init();
    }

    /// <summary>
    /// These constructors skip Init, so extElem1 keeps its default null.
    /// </summary>
    public MessageFrame(DSRCmsgID messageId_, Asn1OpenType value__)
    {
        messageId = messageId_;

        value_ = value__;
    }

    public MessageFrame(long messageId_, Asn1OpenType value__)
    {
        messageId = new DSRCmsgID(messageId_);

        value_ = value__;
    }

    public void Init()
    {
        messageId = null;
        value_ = null;
        extElem1 = null; /* extension field */
    }

    /// <summary>
    /// The count includes the extension field, which GetElementName reports as having no name.
    /// </summary>
    public override int GetElementCount()
    {
        return 3;
    }

    public override System.Object GetElementValue(int index)
    {
        switch (index)
        {
            case 0:
                return messageId;
            case 1:
                return value_;
            case 2:
                return extElem1;
            default:
                return null;
        }
    }

    public override String GetElementName(int index)
    {
        switch (index)
        {
            case 0:
                return "messageId";
            case 1:
                return "value";
            case 2:
                return null;
            default:
                return null;
        }
    }

    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
        // Clears the fields first so an earlier extension set does not survive into this decode.
        Init();

        /* read extension bit */
        bool _extbit = buffer.DecodeBit ("extbit");

        buffer.Context.EventDispatcher.StartElement ("messageId", -1);
        messageId = new DSRCmsgID();
        messageId.Decode(buffer);
        buffer.Context.EventDispatcher.EndElement ("messageId", -1);

        buffer.Context.EventDispatcher.StartElement ("value_", -1);
        value_ = new Asn1OpenType ();
        value_.Decode(buffer);
        buffer.Context.EventDispatcher.EndElement ("value_", -1);

        if (_extbit) {	/* there is an extension */
            // _l is the number of extension presence bits, and all of them are read before any
            // addition content.
            int _l = buffer.DecodeSmallLength ();
            int _x = 0;
            long _startpos = buffer.BitOffset + _l;	/* extstartlength */
            /* decode extension presence bitfield */
            bool[] _bits = new bool[_l];
            while (_x < _l)
            {
                _bits[_x++] = buffer.DecodeBit("unknown");
            }

            // When _l is 0, extElem1 stays null; bits [true, false] decode an open type at index 0
            // and store null at index 1.
            _x = 0;
            if (_x < _l) {
                Asn1OpenType _o = null;
                /* read in known extension additions */
                extElem1 = new Asn1OpenExt ();
                int _oix = 0;	/* open type index */
                for ( ; _x < _l; _x++ ) {
                    if (_bits [_x]) {
                        buffer.Context.EventDispatcher.StartElement ("...", -1);
                        _o = extElem1.DecodeOpenType(buffer, true, _oix ++);
                        buffer.Context.EventDispatcher.EndElement ("...", -1);
                    }
                    else {
                        extElem1.SetOpenType (null, _oix ++);
                    }
                }
            }
        }
    }

    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
        /* encode extension bit */
        bool _extbit = (extElem1 != null && extElem1.mValue.Count != 0);
        buffer.EncodeBit (_extbit, "extbit");

        /* encode required components */

        if (messageId != null) {
            buffer.Context.EventDispatcher.StartElement ("messageId", -1);
            messageId.Encode(buffer);
            buffer.Context.EventDispatcher.EndElement ("messageId", -1);
        }
        else {
            throw new Asn1MissingRequiredException ("messageId");
        }

        if (value_ != null) {
            buffer.Context.EventDispatcher.StartElement ("value_", -1);
            value_.Encode(buffer);
            buffer.Context.EventDispatcher.EndElement ("value_", -1);
        }
        else {
            throw new Asn1MissingRequiredException ("value_");
        }

        /* encode any extension components */
        if (_extbit) {
            // Writes the count, then the presence bits, then the contents, which is the same order
            // Decode reads them in.
            int _l = 0;
            if (extElem1 != null) {
                _l += extElem1.mValue.Count;
            }

            buffer.EncodeSmallLength (_l);

            if (extElem1 != null && extElem1.mValue.Count > 0) {
                extElem1.EncodeExtBits (buffer);
            }

            if (extElem1 != null && extElem1.mValue.Count > 0) {
                extElem1.Encode (buffer);
            }

        }
    }

    public void DecodeDocument(XmlReader reader)
    {
        reader.Read();
        /* check for start tag */
        if (!reader.IsStartElement()) {
            throw new Asn1Exception("start tag expected");
        }
        Decode(reader, false);
    }

    public void Decode(XmlReader reader, bool asGroup)
    {
        Init();

        // An empty <MessageFrame/> element has no children, so it goes to the else branch and
        // throws for the missing messageId.
        if (asGroup || !reader.IsEmptyElement)
        {
            String _s = null;
            /* ignore outer tag when doing group processing */
            if (!asGroup) {
                /* check for start tag */
                reader.Read();
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element
                        && reader.NodeType != XmlNodeType.EndElement)
                {
                    throw new XmlException("tag expected");
                }
            }
            // messageId must be the first child: another name throws Asn1XmlUnexpElemExc, and no
            // child at all throws Asn1MissingRequiredException.
            if (reader.NodeType == XmlNodeType.Element) {
                _s = reader.LocalName;
                if (_s.Equals("messageId"))
                {
                    messageId = new DSRCmsgID();
                    messageId.Decode(reader, false);
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element
                            && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                }
                else
                {
                    throw new Asn1XmlUnexpElemExc(_s);
                }
            }
            else {
                throw new Asn1MissingRequiredException("messageId");
            }
            if (reader.NodeType == XmlNodeType.Element) {
                _s = reader.LocalName;
                if (_s.Equals("value"))
                {
                    value_ = new Asn1OpenType();
                    // The value child is captured as XML character data and not decoded into a
                    // typed value here.
                    value_.SetCharData(Asn1XmlUtil.CaptureElement(reader, true, true), 3);
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element
                            && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                }
                else
                {
                    throw new Asn1XmlUnexpElemExc(_s);
                }
            }
            else {
                throw new Asn1MissingRequiredException("value");
            }
            // Every child after value becomes an extension at index 0, 1, 2 and so on, in document
            // order, with no check on its name.
            int i = 0;
            while (reader.NodeType == XmlNodeType.Element)
            {
                Asn1OpenType _e = new Asn1OpenType();
                _e.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 3);
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element
                        && reader.NodeType != XmlNodeType.EndElement)
                {
                    throw new XmlException("tag expected");
                }
                if (extElem1 == null)
                {
                    extElem1 = new Asn1OpenExt();
                }
                extElem1.SetOpenType(_e, i);
                i += 1;
            }
            // Outside group mode this consumes the end tag; in group mode the reader is left on
            // whatever follows.
            if (!asGroup) {
                /* look for end tag */
                if (reader.NodeType == XmlNodeType.Element) {
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);
                }
                reader.Read();
                return;
            }
        }
        else {
            throw new Asn1MissingRequiredException("messageId");
        }

    }

    public override void Encode(Asn1XerEncoder buffer, String elemName)
    {

        if (elemName == null)
        {
            elemName = "MessageFrame";
        }

        buffer.EncodeStartElement(elemName);
        buffer.IncrLevel();

        // Calls Encode on messageId and value_ directly, so both must be set before XER encoding.
        buffer.Context.EventDispatcher.StartElement ("messageId", -1);
        messageId.Encode(buffer, "messageId");
        buffer.Context.EventDispatcher.EndElement ("messageId", -1);

        buffer.Context.EventDispatcher.StartElement ("value_", -1);
        value_.Encode(buffer, "value");
        buffer.Context.EventDispatcher.EndElement ("value_", -1);

        // Extensions are written after value with no wrapper element, matching the decoder, which
        // treats trailing children as extensions.
        if (extElem1 != null) {
            extElem1.Encode(buffer);
        }

        buffer.DecrLevel();
        buffer.EncodeEndElement(elemName);
    }
}
}
