/*
 * Defines four ASN.1 types from the DSRC module, each able to encode and decode itself both as PER
 * bits and as XER XML. OverlayLaneList and Position3D_regional are bounded lists that carry 1 to 5
 * LaneID and 1 to 4 RegionalExtension values; each writes a constrained count and then every item
 * in order. PedestrianBicycleDetect wraps the runtime boolean. Position3D is an extensible
 * sequence with two mandatory coordinates, two optional members flagged by presence bits, and a
 * holder for unknown extension additions; its regional member is a Position3D_regional. Decoding
 * replaces earlier contents rather than merging into them, and the composite types report each
 * nested member to the buffer context's event dispatcher through StartElement and EndElement.
 */
namespace DSRC
{
    using System;

    using System.Collections.Generic;

    using Com.Garlabex.Asn1.Runtime;



    /// <summary>
    /// A SEQUENCE SIZE(1..5) OF LaneID. The PER paths pass the bounds to the buffer through
    /// SetSizeConstraint, and the XER paths check the array length themselves.
    /// </summary>
    public class OverlayLaneList : Asn1SeqOf, Asn1XerDecodeMethod

    {

        /// <summary>
        /// This is null after the parameterless constructor. getLength and both Encode methods
        /// dereference it, so it must be assigned before any of them is called.
        /// </summary>
        public LaneID[] elements;    /* SIZE(1..5) */



        public string AsnTypeName

        {

            get { return "OverlayLaneList"; }

        }



        /// <summary>
        /// Runs once, before the type is first used, and registers the module's runtime key with
        /// the ASN.1 base type.
        /// </summary>
        static OverlayLaneList()

        {

            Asn1Type._SetKey2(_DSRCValues._rtkey);

        }



        public OverlayLaneList()

            : base()

        {

            elements = null;

        }



        /// <summary>
        /// Allocates numRecords null slots. Fill every slot before encoding, because Encode calls
        /// Encode on each entry.
        /// </summary>
        public OverlayLaneList(int numRecords)

            : base()

        {

            elements = new LaneID[numRecords];

        }



        public OverlayLaneList(LaneID[] elements_)

            : base()

        {

            this.elements = elements_;

        }



        public int getLength()

        {

            return elements.Length;

        }



        /// <summary>
        /// Returns the live array through array covariance, not a copy, so writes through the
        /// result land in elements.
        /// </summary>
        public override Asn1Type[] GetElementValues()

        {

            Asn1Type[] values = elements;

            return values;

        }



        public override void Decode(Asn1PerDecodeBuffer buffer)

        {

            // The size range must be set before DecodeLength so the count is read in the same
            // constrained form the encoder wrote. Under PER, the range 1..5 has five values and so
            // takes 3 bits; a count of 3 travels as 3 - 1 = 2.
            buffer.SetSizeConstraint(1, 5);

            int numRead = (int)buffer.DecodeLength();



            // Any previous array is discarded. Each slot gets a fresh LaneID, decoded in wire
            // order.
            elements = new LaneID[numRead];

            for (int i = 0; i < elements.Length; i++)

            {

                // The index argument lets event listeners know which list position is being
                // decoded.
                buffer.Context.EventDispatcher.StartElement("elements", i);

                elements[i] = new LaneID();

                elements[i].Decode(buffer);



                buffer.Context.EventDispatcher.EndElement("elements", i);

            }

            

        }



        

        public override void Encode(Asn1PerEncodeBuffer buffer)

        {

            // Mirrors Decode: the same constraint, then the count, then each item. The array must
            // therefore hold 1 to 5 non-null entries to produce bits that Decode accepts.
            buffer.SetSizeConstraint(1, 5);

            buffer.EncodeLength(elements.Length);



            

            for (int i = 0; i < elements.Length; i++)

            {

                buffer.Context.EventDispatcher.StartElement("element", i);

                elements[i].Encode(buffer);



                buffer.Context.EventDispatcher.EndElement("element", i);

            }

        }



        /// <summary>
        /// Entry point for a whole XML document. Read and IsStartElement move past the prolog to
        /// the first content node, which must be a start tag; that tag is then decoded as the
        /// list's own wrapper.
        /// </summary>
        public void DecodeDocument(System.Xml.XmlReader reader)

        {

            reader.Read();

            if (!reader.IsStartElement())

                throw new Asn1Exception("start tag expected");



            Decode(reader, false);

        }



        

        /// <summary>
        /// With asGroup false, the reader sits on the list's wrapper element, and both it and its
        /// end tag are consumed. With asGroup true, items are read directly at the current
        /// position, and the first element not named LaneID ends the list and is left for the
        /// caller.
        /// </summary>
        public void Decode(System.Xml.XmlReader reader, bool asGroup)

        {

            if (asGroup || (!reader.IsEmptyElement))

            {

                if (!asGroup)

                {

                    // Steps inside the wrapper to the first child or the closing tag; text or any
                    // other node kind is rejected.
                    reader.Read();

                    reader.MoveToContent();



                    if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&

                        (reader.NodeType != System.Xml.XmlNodeType.EndElement))

                        throw new System.Xml.XmlException("tag expected");

                }



                List<LaneID> valueList = new List<LaneID>();

                // Runs while the reader is on a start tag. Each LaneID decode leaves the reader
                // past its element, and MoveToContent then skips whitespace to the next tag.
                while (reader.NodeType == System.Xml.XmlNodeType.Element)

                {

                    string name = reader.LocalName;



                    if (name.Equals("LaneID"))

                    {

                        LaneID value_ = new LaneID();

                        value_.Decode(reader, false);

                        reader.MoveToContent();



                        if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&

                            (reader.NodeType != System.Xml.XmlNodeType.EndElement))

                            throw new System.Xml.XmlException("tag expected");



                        valueList.Add(value_);

                    }

                    else

                    {

                        // In group mode, an unknown element ends the list instead of failing.
                        if (asGroup)

                            break;



                        throw new Asn1XmlUnexpElemExc(name);

                    }

                }

                // For example, three LaneID children give a three-slot array in document order.
                elements = new LaneID[valueList.Count];

                valueList.CopyTo(elements);



                if (!asGroup)

                {

                    // After the loop, the reader must be on the wrapper's end tag; any leftover
                    // element is reported by name, and Read consumes the end tag.
                    if (reader.NodeType == System.Xml.XmlNodeType.Element)

                        throw new Asn1XmlUnexpElemExc(reader.LocalName);



                    reader.Read();

                }

            }

            else

            {

                // An empty element gives an empty array, so the length check below reports a size
                // violation.
                elements = new LaneID[0];
                reader.Read();

            }

            // The check covers both modes and the empty case. Six or more children fail here only
            // after all of them have been decoded, and the exception carries the actual count.
            if (elements.Length < 1 ||

            elements.Length > 5)

                throw new Asn1ConsVioException("elements.Length", elements.Length);



            

        }



        /// <summary>
        /// A null elemName falls back to the type name. The start tag is written before the size
        /// check, so an out-of-range array throws after output has already gone into the buffer.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName)

        {

            if (elemName == null)

                elemName = "OverlayLaneList";



            buffer.EncodeStartElement(elemName);

            buffer.IncrLevel();



            if (elements.Length < 1 ||

                elements.Length > 5)

                throw new Asn1ConsVioException("elements.Length", elements.Length);



            for (int i = 0; i < elements.Length; i++)

            {

                // XER events carry the index inside the name, such as elements[2], and pass -1 as
                // the index argument, unlike the PER paths.
                buffer.Context.EventDispatcher.StartElement("elements[" + i + "]", -1);

                // Each item is written under the tag LaneID, which is the exact name the XER
                // decoder matches.
                elements[i].Encode(buffer, "LaneID");

                buffer.Context.EventDispatcher.EndElement("elements[" + i + "]", -1);

            }

            buffer.DecrLevel();



            buffer.EncodeEndElement(elemName);

        }

    }

}

namespace DSRC
{
    using System;



    using Com.Garlabex.Asn1.Runtime;



    /// <summary>
    /// Wraps the runtime boolean. PER handling is left to the base type. In XER, the value is
    /// expected as the name of a single child element inside the wrapper, for example
    /// &lt;true/&gt;.
    /// </summary>
    public class PedestrianBicycleDetect : Asn1Boolean, Asn1XerDecodeMethod

    {

        public string AsnTypeName

        {

            get { return "PedestrianBicycleDetect"; }

        }



        static PedestrianBicycleDetect()

        {

            Asn1Type._SetKey2(_DSRCValues._rtkey);

        }



        public PedestrianBicycleDetect() : base()

        {

        }



        public PedestrianBicycleDetect(bool value_)

            : base(value_)

        {

        }



        public override void Decode(Asn1PerDecodeBuffer buffer)

        {

            base.Decode(buffer);

        }



        public void DecodeDocument(System.Xml.XmlReader reader)

        {

            reader.Read();

            if (!reader.IsStartElement())

                throw new Asn1Exception("start tag expected");



            Decode(reader, false);

        }



        

        public void Decode(System.Xml.XmlReader reader, bool asGroup)

        {

            // Outside group mode, the reader is on the wrapper. An empty wrapper has no value, and
            // text or an immediate end tag is rejected, so a child element must come next.
            if (!asGroup)

            {

                if (reader.IsEmptyElement)

                    throw new Asn1Exception("unexpected empty element");



                reader.Read();

                reader.MoveToContent();



                if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&

                    (reader.NodeType != System.Xml.XmlNodeType.EndElement))

                    throw new System.Xml.XmlException("tag expected");



                if (reader.NodeType != System.Xml.XmlNodeType.Element)

                    throw new Asn1Exception("empty element content");

            }



            // The value is taken from the child's name, not its text, so the name is saved before
            // the reader moves on.
            string elemName_ = reader.LocalName;



            // A non-empty child may contain only whitespace: the next content node must be its own
            // end tag.
            if (!reader.IsEmptyElement)

            {

                reader.Read();

                reader.MoveToContent();



                if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&

                    (reader.NodeType != System.Xml.XmlNodeType.EndElement))

                    throw new System.Xml.XmlException("tag expected");



                if (reader.NodeType != System.Xml.XmlNodeType.EndElement)

                    throw new Asn1Exception("non-empty element content");

            }



            // Moves past the child, or past its end tag, and requires the wrapper's end tag next,
            // so a second value element is rejected.
            if (!asGroup)

            {

                reader.Read();

                reader.MoveToContent();



                if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&

                    (reader.NodeType != System.Xml.XmlNodeType.EndElement))

                    throw new System.Xml.XmlException("tag expected");



                if (reader.NodeType != System.Xml.XmlNodeType.EndElement)

                    throw new Asn1Exception("end of element content expected");

            }



            // Consumes the wrapper's end tag, or in group mode the child itself. The saved name,
            // for example true, is then handed to DecodeXER to set the value.
            reader.Read();

            DecodeXER(elemName_, null);

        }



        /// <summary>
        /// A null elemName defaults to the type name; the base type writes the value under that
        /// tag.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName)

        {

            if (elemName == null)

                elemName = "PedestrianBicycleDetect";



            base.Encode(buffer, elemName);

        }

    }

}

namespace DSRC
{
    using System;



    using Com.Garlabex.Asn1.Runtime;



    /// <summary>
    /// Extensible SEQUENCE with mandatory lat and long_, optional elevation and regional, and
    /// unknown extension additions kept in extElem1. In PER, an extension bit and two presence bits
    /// come before the members.
    /// </summary>
    public class Position3D : Asn1Seq, Asn1XerDecodeMethod

    {

        public Spatem.Latitude lat;    /* Mandatory */

        public Spatem.Longitude long_;    /* Mandatory */

        public Elevation elevation;    /* Optional */

        public Position3D_regional regional;    /* Optional */

        /// <summary>
        /// Null when no additions were decoded or set. PER Encode treats null and an empty holder
        /// the same way and writes a 0 extension bit for both.
        /// </summary>
        public Asn1OpenExt extElem1; /* Extension Quantity */



        public string AsnTypeName

        {

            get { return "Position3D"; }

        }



        static Position3D()

        {

            Asn1Type._SetKey2(_DSRCValues._rtkey);

        }



        /// <summary>
        /// Starts with every member null, so lat and long_ must be set before either Encode runs.
        /// </summary>
        public Position3D()

        {

            Init();

        }





        public Position3D(Spatem.Latitude lat_, Spatem.Longitude long__,

                          Elevation elevation_, Position3D_regional regional_)

        {

            this.lat = lat_;

            this.long_ = long__;

            this.elevation = elevation_;

            this.regional = regional_;

        }



        /// <summary>
        /// Leaves elevation, regional and extElem1 at null, so neither optional member and no
        /// extension gets encoded.
        /// </summary>
        public Position3D(Spatem.Latitude lat_, Spatem.Longitude long__)

        {

            this.lat = lat_;

            this.long_ = long__;

        }



        /// <summary>
        /// These overloads wrap raw numbers in the member types. Elevation is always built here, so
        /// to omit it, use the typed overload with null instead.
        /// </summary>
        public Position3D(long lat_, long long__,

                          long elevation_, Position3D_regional regional_)

        {

            this.lat = new Spatem.Latitude(lat_);

            this.long_ = new Spatem.Longitude(long__);

            this.elevation = new Elevation(elevation_);

            this.regional = regional_;

        }



        public Position3D(long lat_, long long__)

        {

            this.lat = new Spatem.Latitude(lat_);

            this.long_ = new Spatem.Longitude(long__);

        }







        public void Init()

        {

            lat = null;

            long_ = null;

            elevation = null;

            regional = null;

            this.extElem1 = null;

        }



        /// <summary>
        /// Four named members plus the extension slot at index 4, matching the indexes used by
        /// GetElementValue and GetElementName.
        /// </summary>
        public override int GetElementCount()

        {

            return 5;

        }



        public override Object GetElementValue(int index)

        {

            {

                switch (index)

                {

                    case (0):

                        return lat;



                    case (1):

                        return long_;



                    case (2):

                        return elevation;



                    case (3):

                        return regional;



                    case (4):

                        return extElem1;



                    default:

                        return null;

                }

            }

        }



        /// <summary>
        /// Index 1 maps to long, the name used for the XML tag, while the field itself is long_.
        /// The extension slot has no name.
        /// </summary>
        public override String GetElementName(int index)

        {

            switch (index)

            {

                case (0):

                    return "lat";



                case (1):

                    return "long";



                case (2):

                    return "elevation";



                case (3):

                    return "regional";



                case (4):

                    return null;



                default:

                    return null;

            }

        }



        /// <summary>
        /// Reads the three preamble bits in the order Encode writes them: extension flag, elevation
        /// present, regional present. Then it reads lat and long_ unconditionally, each optional
        /// member only when its bit is set, and finally the extension additions.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)

        {

            // Clears every member, so values from an earlier decode, including additions, do not
            // survive into this one.
            Init();



            Boolean extbit = buffer.DecodeBit("extbit");

            Boolean elevationPresent = buffer.DecodeBit("elevationPresent");

            Boolean regionalPresent = buffer.DecodeBit("regionalPresent");



            buffer.Context.EventDispatcher.StartElement("lat", -1);

            lat = new Spatem.Latitude();

            lat.Decode(buffer);

            buffer.Context.EventDispatcher.EndElement("lat", -1);



            buffer.Context.EventDispatcher.StartElement("long_", -1);

            long_ = new Spatem.Longitude();

            long_.Decode(buffer);

            buffer.Context.EventDispatcher.EndElement("long_", -1);





            if (elevationPresent)

            {

                buffer.Context.EventDispatcher.StartElement("elevation", -1);

                elevation = new Elevation();

                elevation.Decode(buffer);

                buffer.Context.EventDispatcher.EndElement("elevation", -1);

            }

            else

            {

                elevation = null;

            }





            if (regionalPresent)

            {

                buffer.Context.EventDispatcher.StartElement("regional", -1);

                regional = new Position3D_regional();

                regional.Decode(buffer);

                buffer.Context.EventDispatcher.EndElement("regional", -1);

            }

            else

            {

                regional = null;

            }



            // With the extension bit set, a small length gives the number of additions, followed
            // by one bit per addition. For example, a length of 2 with bits 1 and 0 decodes one
            // open type at position 0 and records null at position 1.
            if (extbit)

            {

                int extbits_len = (int)buffer.DecodeSmallLength();

                int extbits_index = 0;

                long extbitsStart;



                extbitsStart = buffer.BitOffset + extbits_len;



                Boolean[] extbits = new Boolean[extbits_len];



                while (extbits_index < extbits_len)

                {

                    extbits[extbits_index++] = buffer.DecodeBit("unknown");

                }



                // The bitmap is walked again from the start, this time reading the payload for
                // each set bit.
                extbits_index = 0;



                if (extbits_index < extbits_len)

                {

                    Asn1OpenType item = null;



                    extElem1 = new Asn1OpenExt();



                    // count_1 advances for every bit, set or not, so each addition keeps its wire
                    // position inside the holder.
                    int count_1 = 0;

                    for (; extbits_index < extbits_len; extbits_index++)

                    {

                        if (extbits[extbits_index])

                        {

                            buffer.Context.EventDispatcher.StartElement("...", -1);

                            item = extElem1.DecodeOpenType(buffer, true, count_1++);

                            buffer.Context.EventDispatcher.EndElement("...", -1);

                        }

                        else

                        {

                            extElem1.SetOpenType(null, count_1++);

                        }

                    }

                }

            }

        }



        public override void Encode(Asn1PerEncodeBuffer buffer)

        {

            // The extension bit is set only when extElem1 holds at least one entry.
            bool extbit = ((extElem1 != null) && (extElem1.mValue.Count != 0));



            buffer.EncodeBit(extbit, "extbit");



            // Presence bits come from nullness alone. For example, elevation set and regional null
            // write 1 and then 0.
            buffer.EncodeBit(elevation != null, null);

            buffer.EncodeBit(regional != null, null);



            // A null mandatory member throws Asn1MissingRequiredException; by that point the
            // preamble bits are already in the buffer.
            if (lat != null)

            {

                buffer.Context.EventDispatcher.StartElement("lat", -1);

                lat.Encode(buffer);

                buffer.Context.EventDispatcher.EndElement("lat", -1);

            }

            else

            {

                throw new Asn1MissingRequiredException("lat");

            }



            if (long_ != null)

            {

                buffer.Context.EventDispatcher.StartElement("long_", -1);

                long_.Encode(buffer);

                buffer.Context.EventDispatcher.EndElement("long_", -1);

            }

            else

            {

                throw new Asn1MissingRequiredException("long_");

            }



            if (elevation != null)

            {

                buffer.Context.EventDispatcher.StartElement("elevation", -1);

                elevation.Encode(buffer);

                buffer.Context.EventDispatcher.EndElement("elevation", -1);

            }



            if (regional != null)

            {

                buffer.Context.EventDispatcher.StartElement("regional", -1);

                regional.Encode(buffer);

                buffer.Context.EventDispatcher.EndElement("regional", -1);

            }



            // Writes the number of additions as a small length, then the holder's addition bitmap,
            // then the additions themselves. This is the layout Decode reads back.
            if (extbit)

            {

                int extbits_len = 0;

                if (extElem1 != null)

                    extbits_len += extElem1.mValue.Count;

                buffer.EncodeSmallLength(extbits_len);



                if ((extElem1 != null) && (extElem1.mValue.Count > 0))

                {

                    extElem1.EncodeExtBits(buffer);

                }

                if ((extElem1 != null) && (extElem1.mValue.Count > 0))

                {

                    extElem1.Encode(buffer);

                }

            }

        }





        /// <summary>
        /// Same entry steps as the other types: the first content node must be a start tag, and it
        /// is decoded as the Position3D wrapper.
        /// </summary>
        public void DecodeDocument(System.Xml.XmlReader reader)

        {

            reader.Read();

            if (!reader.IsStartElement())

                throw new Asn1Exception("start tag expected");



            Decode(reader, false);

        }



        

        /// <summary>
        /// Children must appear in schema order: lat, long, then optionally elevation and regional,
        /// then any other elements, which are captured whole as additions. Init runs first, so
        /// members that are not found stay null.
        /// </summary>
        public void Decode(System.Xml.XmlReader reader, bool asGroup)

        {

            Init();



            if (asGroup || (!reader.IsEmptyElement))

            {

                String elemName_ = null;



                if (!asGroup)

                {

                    reader.Read();

                    reader.MoveToContent();



                    if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&

                        (reader.NodeType != System.Xml.XmlNodeType.EndElement))

                        throw new System.Xml.XmlException("tag expected");

                }



                // If no element is found here, for example an immediate end tag, lat is reported
                // missing. Any first element with a different name is rejected.
                if (reader.NodeType == System.Xml.XmlNodeType.Element)

                {

                    elemName_ = reader.LocalName;



                    if (elemName_.Equals("lat"))

                    {

                        lat = new Spatem.Latitude();

                        lat.Decode(reader, false);

                        reader.MoveToContent();



                        if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&

                            (reader.NodeType != System.Xml.XmlNodeType.EndElement))

                            throw new System.Xml.XmlException("tag expected");

                    }

                    else

                    {

                        throw new Asn1XmlUnexpElemExc(elemName_);

                    }

                }

                else

                {

                    throw new Asn1MissingRequiredException("lat");

                }



                // Same pattern for the second child, whose XML name is long.
                if (reader.NodeType == System.Xml.XmlNodeType.Element)

                {

                    elemName_ = reader.LocalName;



                    if (elemName_.Equals("long"))

                    {

                        long_ = new Spatem.Longitude();

                        long_.Decode(reader, false);

                        reader.MoveToContent();



                        if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&

                            (reader.NodeType != System.Xml.XmlNodeType.EndElement))

                            throw new System.Xml.XmlException("tag expected");

                    }

                    else

                    {

                        throw new Asn1XmlUnexpElemExc(elemName_);

                    }

                }

                else

                {

                    throw new Asn1MissingRequiredException("long");

                }



                // Optional members are matched by the current element's name. elemName_ is
                // refreshed after elevation so that regional can follow it. If an end tag comes
                // next, elemName_ keeps the old name, and the regional test fails.
                if (reader.NodeType == System.Xml.XmlNodeType.Element)

                {

                    elemName_ = reader.LocalName;



                    if (elemName_.Equals("elevation"))

                    {

                        elevation = new Elevation();

                        elevation.Decode(reader, false);

                        reader.MoveToContent();



                        if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&

                            (reader.NodeType != System.Xml.XmlNodeType.EndElement))

                            throw new System.Xml.XmlException("tag expected");



                        if (reader.NodeType == System.Xml.XmlNodeType.Element)

                            elemName_ = reader.LocalName;

                    }



                    if (elemName_.Equals("regional"))

                    {

                        regional = new Position3D_regional();

                        regional.Decode(reader, false);

                        reader.MoveToContent();



                        if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&

                            (reader.NodeType != System.Xml.XmlNodeType.EndElement))

                            throw new System.Xml.XmlException("tag expected");



                        if (reader.NodeType == System.Xml.XmlNodeType.Element)

                            elemName_ = reader.LocalName;

                    }

                }





                int count_ = 0;



                // Every remaining child is stored as captured XML text in an open type, numbered
                // from 0 in document order; for example, two unknown children fill positions 0 and
                // 1.
                while (reader.NodeType == System.Xml.XmlNodeType.Element)

                {

                    Asn1OpenType extElem1_ = new Asn1OpenType();



                    // The loop relies on this capture moving the reader past the element;
                    // otherwise the same start tag would be seen again.
                    extElem1_.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 3);



                    reader.MoveToContent();



                    if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&

                        (reader.NodeType != System.Xml.XmlNodeType.EndElement))

                        throw new System.Xml.XmlException("tag expected");



                    // The holder is created only on the first extra child, so extElem1 stays null
                    // when there are none.
                    if (extElem1 == null)

                        extElem1 = new Asn1OpenExt();



                    extElem1.SetOpenType(extElem1_, count_);



                    count_++;

                }



                // Outside group mode, the wrapper's end tag must come next, and Read consumes it.
                if (!asGroup)

                {

                    if (reader.NodeType == System.Xml.XmlNodeType.Element)

                        throw new Asn1XmlUnexpElemExc(reader.LocalName);



                    reader.Read();

                }

            }

            else

            {

                // An empty Position3D element cannot contain the mandatory lat.
                throw new Asn1MissingRequiredException("lat");

            }



            

        }



        /// <summary>
        /// Writes members in schema order under the XML names lat and long, then each optional
        /// member that is non-null, then any additions. lat and long_ are encoded directly, so both
        /// must be non-null.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName)

        {

            if (elemName == null)

                elemName = "Position3D";



            buffer.EncodeStartElement(elemName);

            buffer.IncrLevel();





            buffer.Context.EventDispatcher.StartElement("lat", -1);

            lat.Encode(buffer, "lat");

            buffer.Context.EventDispatcher.EndElement("lat", -1);





            buffer.Context.EventDispatcher.StartElement("long_", -1);

            long_.Encode(buffer, "long");

            buffer.Context.EventDispatcher.EndElement("long_", -1);





            if (elevation != null)

            {

                buffer.Context.EventDispatcher.StartElement("elevation", -1);

                elevation.Encode(buffer, "elevation");

                buffer.Context.EventDispatcher.EndElement("elevation", -1);

            }





            if (regional != null)

            {

                buffer.Context.EventDispatcher.StartElement("regional", -1);

                regional.Encode(buffer, "regional");

                buffer.Context.EventDispatcher.EndElement("regional", -1);

            }





            if (extElem1 != null)

            {

                extElem1.Encode(buffer);

            }

            buffer.DecrLevel();



            buffer.EncodeEndElement(elemName);

        }

    }

}
namespace DSRC
{
    using System;

    using System.Collections.Generic;

    using Com.Garlabex.Asn1.Runtime;



    /// <summary>
    /// SEQUENCE SIZE(1..4) OF RegionalExtension, the type of Position3D.regional. It follows the
    /// same PER and XER scheme as OverlayLaneList, with an upper bound of 4.
    /// </summary>
    public class Position3D_regional : Asn1SeqOf, Asn1XerDecodeMethod

    {

        public RegionalExtension[] elements;    /* SIZE(1..4) */



        public string AsnTypeName

        {

            get { return "SEQUENCE OF"; }

        }



        static Position3D_regional()

        {

            Asn1Type._SetKey2(_DSRCValues._rtkey);

        }



        public Position3D_regional()

            : base()

        {

            elements = null;

        }



        public Position3D_regional(int numRecords)

            : base()

        {

            elements = new RegionalExtension[numRecords];

        }



        public Position3D_regional(RegionalExtension[] elements_)

            : base()

        {

            this.elements = elements_;

        }



        public int getLength()

        {

            return elements.Length;

        }



        public override Asn1Type[] GetElementValues()

        {

            Asn1Type[] values = elements;

            return values;

        }



        public override void Decode(Asn1PerDecodeBuffer buffer)

        {

            // The range 1..4 has four counts, so under PER the count takes 2 bits; 3 elements
            // travel as 3 - 1 = 2.
            buffer.SetSizeConstraint(1, 4);

            int numRead = (int)buffer.DecodeLength();



            // Any previous array is discarded; each slot gets a fresh RegionalExtension decoded in
            // wire order.
            elements = new RegionalExtension[numRead];

            for (int i = 0; i < elements.Length; i++)

            {

                buffer.Context.EventDispatcher.StartElement("elements", i);

                elements[i] = new RegionalExtension();

                elements[i].Decode(buffer);



                buffer.Context.EventDispatcher.EndElement("elements", i);

            }

            

        }



        

        public override void Encode(Asn1PerEncodeBuffer buffer)

        {

            // The same constraint and order as Decode, so 1 to 4 non-null entries are needed.
            buffer.SetSizeConstraint(1, 4);

            buffer.EncodeLength(elements.Length);



            for (int i = 0; i < elements.Length; i++)

            {

                buffer.Context.EventDispatcher.StartElement("element", i);

                elements[i].Encode(buffer);



                buffer.Context.EventDispatcher.EndElement("element", i);

            }

        }



        public void DecodeDocument(System.Xml.XmlReader reader)

        {

            reader.Read();

            if (!reader.IsStartElement())

                throw new Asn1Exception("start tag expected");



            Decode(reader, false);

        }



        

        public void Decode(System.Xml.XmlReader reader, bool asGroup)

        {

            if (asGroup || (!reader.IsEmptyElement))

            {

                if (!asGroup)

                {

                    reader.Read();

                    reader.MoveToContent();



                    if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&

                        (reader.NodeType != System.Xml.XmlNodeType.EndElement))

                        throw new System.Xml.XmlException("tag expected");

                }



                // Only children named RegionalExtension are collected. Position3D decodes this
                // list with asGroup false, so an unknown child inside the regional wrapper throws
                // instead of ending the list.
                List<RegionalExtension> valueList = new List<RegionalExtension>();

                while (reader.NodeType == System.Xml.XmlNodeType.Element)

                {

                    string name = reader.LocalName;



                    if (name.Equals("RegionalExtension"))

                    {

                        RegionalExtension value_ = new RegionalExtension();

                        value_.Decode(reader, false);

                        reader.MoveToContent();



                        if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&

                            (reader.NodeType != System.Xml.XmlNodeType.EndElement))

                            throw new System.Xml.XmlException("tag expected");



                        valueList.Add(value_);

                    }

                    else

                    {

                        if (asGroup)

                            break;



                        throw new Asn1XmlUnexpElemExc(name);

                    }

                }

                elements = new RegionalExtension[valueList.Count];

                valueList.CopyTo(elements);



                if (!asGroup)

                {

                    if (reader.NodeType == System.Xml.XmlNodeType.Element)

                        throw new Asn1XmlUnexpElemExc(reader.LocalName);



                    reader.Read();

                }

            }

            else

            {

                // An empty element gives an empty array, and the length check below then
                // rejects it.
                elements = new RegionalExtension[0];
                reader.Read();

            }

            // Applies in both modes, so five children fail here only after all of them have been
            // decoded.
            if (elements.Length < 1 ||

            elements.Length > 4)

                throw new Asn1ConsVioException("elements.Length", elements.Length);



            

        }



        public override void Encode(Asn1XerEncoder buffer, string elemName)

        {

            // Position3D passes regional as the name, so this default applies only when the list
            // is encoded on its own.
            if (elemName == null)

                elemName = "SEQUENCE_OF";



            buffer.EncodeStartElement(elemName);

            buffer.IncrLevel();



            // The check runs after the start tag is written, so a failure leaves a partial element
            // in the buffer.
            if (elements.Length < 1 ||

                elements.Length > 4)

                throw new Asn1ConsVioException("elements.Length", elements.Length);



            for (int i = 0; i < elements.Length; i++)

            {

                buffer.Context.EventDispatcher.StartElement("elements[" + i + "]", -1);

                // Items use the tag RegionalExtension, the name the XER decoder matches.
                elements[i].Encode(buffer, "RegionalExtension");

                buffer.Context.EventDispatcher.EndElement("elements[" + i + "]", -1);

            }

            buffer.DecrLevel();



            buffer.EncodeEndElement(elemName);

        }

    }

}
