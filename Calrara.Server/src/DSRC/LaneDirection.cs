/*
 * Holds a two-bit flag set whose bit positions are ingressPath (0) and egressPath (1), and
 * converts it to and from PER and XER. PER calls the base bit-string coder with both size bounds
 * set to 2. XML decoding and encoding both write egressPath as false when fewer than two bits are
 * held, and throw Asn1ConsVioException when more than two are held.
 */
using System;
using System.Collections;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
public class LaneDirection: Asn1BitString, Asn1XerDecodeMethod {


    public string AsnTypeName { get { return "LaneDirection"; } }

// Constructors 

    static LaneDirection () {
        _SetKey2(_DSRCValues._rtkey);
    }

    public LaneDirection ()
    {
        mValue = new byte[1];
        this[2] = false;
        trimZeroBits = true;     /* true unless subclass is fixed */
        _SetKey2(_DSRCValues._rtkey);
    }

    public LaneDirection (byte[] data) : this (data.Length * 8, data) {}

    public LaneDirection (int numbits_, byte[] data):base(numbits_, data) {
        trimZeroBits = true;     /* true unless subclass is fixed */
        _SetKey2(_DSRCValues._rtkey);
    }

    public LaneDirection (bool[] bitValues) : base (bitValues) {
        trimZeroBits = true;     /* true unless subclass is fixed */
        _SetKey2(_DSRCValues._rtkey);
    }

    public LaneDirection (String value_) : base (value_) {
        trimZeroBits = true;     /* true unless subclass is fixed */
        _SetKey2(_DSRCValues._rtkey);
    }

    public LaneDirection(BitArray bitArray) : base(bitArray) {
        _SetKey2(_DSRCValues._rtkey);
    }

    public override void Decode (Asn1PerDecodeBuffer buffer)
    {
        // The lower and upper size bounds are both 2, making this a fixed two-bit string.
        base.Decode(buffer, 2, 2);
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)
    {
        base.Encode(buffer, 2, 2);
    }

    public void DecodeDocument (XmlReader reader)
    {
        reader.Read(); // move past XMLDecl and any PIs and comments
        if (!reader.IsStartElement())
            throw new Asn1Exception("start tag expected");
        Decode(reader, false);
    }
    public void Decode (XmlReader reader, bool asGroup)
    {
        // The element text holds the bit digits, which DecodeXER parses; for example, "11" sets
        // both flags.
        String strValue = reader.ReadElementContentAsString();
        DecodeXER(strValue, null);

        // Zero-bit trimming can leave fewer than two bits: "1" has Length 1. Writing bit 1 as
        // false gives the second position an explicit value before the size check.
        if (Length < 2) {
            Set(egressPath, false);
        }
        else if(Length > 2) {
            throw new Asn1ConsVioException("Length", Length);
        }

    }

    public override void Encode (Asn1XerEncoder buffer, String elemName)
    {
        if (elemName == null)
            elemName = "LaneDirection";

        // Applies the same adjustment as XML decoding before the base encoder writes the bits, so
        // a value built from "1" has its egressPath bit set to false.
        if (Length < 2) {
            Set(egressPath, false);
        }
        else if(Length > 2) {
            throw new Asn1ConsVioException("Length", Length);
        }
        base.Encode(buffer, elemName);
    }

    /// <summary>
    /// Bit positions for use with Set and the indexer: ingressPath is bit 0 and egressPath is bit
    /// 1.
    /// </summary>
    public static readonly int ingressPath = 0;
    public static readonly int egressPath = 1;
}
}
