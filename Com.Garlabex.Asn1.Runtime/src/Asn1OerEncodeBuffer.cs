/*
 * Extends the bit buffer with OER primitives: fixed-width and length-prefixed integers, the length
 * determinant, base-128 identifiers and tags. It also supports canonical SET OF ordering. In
 * canonical mode, BeginSetOf hands out a child buffer, and the caller encodes each element into it
 * and calls SetOfRepDone after each one. EndSetOf then copies the recorded elements into the
 * parent in sorted byte order and returns the parent, so callers must continue with whichever
 * buffer these calls return. Outside canonical mode the three calls return this or do nothing, and
 * elements stay in the order written.
 */
using System.IO;
using Com.Garlabex.Asn1.Runtime;
using System;
using System.Collections;

namespace Com.Garlabex.Asn1.Runtime
{
  /// <summary>OER Encode Buffer</summary>

public class Asn1OerEncodeBuffer  :  Asn1EncodeBitBuffer
  {

    /// <summary>
    /// Default constructor
    /// </summary>
    public Asn1OerEncodeBuffer()
    {
    }

    /// <summary>
    /// Constructor specifying buffer size
    /// </summary>
    public Asn1OerEncodeBuffer(int size) : base(size)
    {
    }

    /// <summary>
    /// Off by default; buffers made by NewBuffer copy it, and BeginSetOf children always have it
    /// on.
    /// </summary>
    private bool m_bCanonicalMode = false;
    private Asn1OerEncodeBuffer theParentBuffer; // not null if in setOf coding
    /// <summary>
    /// Kept sorted by compareElementBuffers; each entry is a byte range of this buffer's mData, not
    /// a separate copy.
    /// </summary>
    private ArrayList theElementBuffers;
    /// <summary>
    /// Range of the element being encoded now; its start is the byte count at the last
    /// SetOfRepDone, or 0 at first.
    /// </summary>
    private ElementBufferIndex currentElement;

    /// <summary>
    /// Created once and shared by every instance; EncodeLength calls it before writing each length.
    /// </summary>
    static Asn1RunTime theRunTime = Asn1RunTime.qt();

    public override void BinDump(StreamWriter outs,
                          string varName)
    {
       HexDump();
    }

    /// <summary>
    /// The child starts empty, so the element offsets it records are relative to its own data.
    /// </summary>
    public Asn1OerEncodeBuffer BeginSetOf()
    {
      if(!m_bCanonicalMode)
        return this;
      Asn1OerEncodeBuffer newBuf = new Asn1OerEncodeBuffer();
      newBuf.theParentBuffer = this;
      newBuf.m_bCanonicalMode = true;
      newBuf.theElementBuffers = new ArrayList();
      newBuf.currentElement = new ElementBufferIndex();
      newBuf.currentElement.start = 0;
      return newBuf;
    }

    /// <summary>
    /// Bytes written after the last SetOfRepDone have no recorded range and are not copied to the
    /// parent.
    /// </summary>
    public Asn1OerEncodeBuffer EndSetOf()
    {
      if(!m_bCanonicalMode)
        return this;
      System.Collections.IEnumerator e = theElementBuffers.GetEnumerator(); 
      while(e.MoveNext())
      {
        ElementBufferIndex ebi = (ElementBufferIndex) e.Current;
        theParentBuffer.Copy(mData, ebi.start, ebi.len);
      }
      return theParentBuffer;
    }

    public void SetOfRepDone()
    {
      if(!m_bCanonicalMode)
        return;
      // MsgByteCnt is the byte count so far: for example, an element starting at byte 5 with the
      // count now 9 gets length 4, and the next element starts at 9.
      currentElement.len = MsgByteCnt - currentElement.start;
      addElementBuffer(currentElement);
      currentElement = new ElementBufferIndex();
      currentElement.start = MsgByteCnt;
    }

    /// <summary>
    /// Compares two ranges byte by byte as unsigned values. If the first range is longer, it swaps
    /// the arguments and negates the result, so the loop always sees len1 &lt;= len2. A shorter
    /// range that is a prefix of the longer one sorts first: 01 against 01 00 passes the loop and
    /// returns -1 from the length test. It returns 0 only when both lengths and all bytes are
    /// equal.
    /// </summary>
    private int compareElementBuffers(ElementBufferIndex ebi1, ElementBufferIndex ebi2)
    {
      if(ebi1.len>ebi2.len)
        return -compareElementBuffers(ebi2, ebi1);
      int len1 = ebi1.len; int len2 = ebi2.len;
      for(int i=0; i<len2; i++)
      {
        if(i<len1)
        {
          byte b1 = mData[ebi1.start + i];
          byte b2 = mData[ebi2.start + i];
          if(b1 < b2)
            return -1;
          if(b1 > b2)
            return 1;
        }
        else
        {
          // trailing zeros 
          if(mData[ebi2.start + i] != 0) 
            return -1;
        }
      }
      if(len1 < len2)
      {
        // trailing zeros
        return -1;
      }
      return 0;
    }

    /// <summary>
    /// Binary insertion that keeps low &lt;= high, since mid &lt; high whenever low &lt; high. When
    /// the new element equals the probed one, it is inserted directly after it.
    /// </summary>
    private void addElementBuffer(ElementBufferIndex newEle)
    {
      if(theElementBuffers.Count == 0)
      {
        theElementBuffers.Add(newEle);
        return;
      }
      int low = 0; int high = theElementBuffers.Count-1;
      int mid, comp;
      while(true)
      {
        if(low == high)
        {
          comp = compareElementBuffers(newEle, (ElementBufferIndex) theElementBuffers[low]);
          theElementBuffers.Insert(comp < 0 ? low : low+1, newEle);
          return;
        }
        mid = low + (high-low)/2;
        comp = compareElementBuffers(newEle, (ElementBufferIndex) theElementBuffers[mid]);
        if(comp < 0)
        {
          if(mid == low)
          {
            theElementBuffers.Insert(mid, newEle);
            return;
          }
          high = mid-1;
        }
        else if(comp > 0) low = mid+1;
        else break;
      }
      theElementBuffers.Insert(mid+1, newEle);
      return;
    }

    /// <summary>
    /// Encode signed integer in the given number of octets
    /// </summary>
    public void EncodeIntSigned(long value, int octets)
    {
      // octets must be 1 to 8. Below 8, the value must fit n-byte two's complement; for example, 2
      // octets allow -32768 to 32767. At 8 every long fits, so no range check runs.
      if(octets<=0 || octets>8)
        throw new Asn1InvalidArgException(Asn1Messages.IntegerFieldLength, octets.ToString());
      if(octets <8)
      {
        if(value >= ((long)1 << (octets*8)-1) || value < -((long)1 << (octets*8)-1)) 
          throw new Asn1Exception(Asn1Messages.IntegerOutOfRange);
      }
      // Writes big-endian from the most significant octet, and the byte cast keeps the low 8 bits:
      // -2 in 2 octets gives FF then FE.
      int shiftAmt = (octets-1)*8;
      while(true)
      {
        // encode 8 bits at a time
        EncodeBits((byte) (value >> shiftAmt), 8);
        if(octets==1)
          break;
        octets--; shiftAmt -=8;
      }
    }

    /// <summary>
    /// Encode unsigned integer in the given number of octets
    /// </summary>
    public void EncodeIntUnsigned(long value, int octets)
    {
      if(value<0)
        throw new Asn1InvalidArgException(Asn1Messages.UnsignedIntegerInvalid , value.ToString());
      if(octets<0 || octets>8)
        throw new Asn1InvalidArgException(Asn1Messages.IntegerFieldLength, octets.ToString());
      if(octets <8)
      {
        // Below 8 octets the value must be under 2^(8n); for example, 2 octets allow up to 65535.
        if(value >= ((long)1 << (octets*8))) 
          throw new Asn1Exception(Asn1Messages.IntegerOutOfRange);
      }
      int shiftAmt = (octets-1)*8;
      while(true)
      {
        // encode 8 bits at a time
        EncodeBits((byte) (value >> shiftAmt), 8);
        if(octets==1)
          break;
        octets--; shiftAmt -=8;
      }
    }

    public void EncodeIntSigned(long value)
    {
      // Length-prefixed form: the octet count goes out as a length determinant, followed by the
      // value in exactly that many octets.
      int octets = GetMinimalOctetsSigned(value);
      // encode the length
      EncodeLength(octets);
      EncodeIntSigned(value, octets);
    }

    public void EncodeIntUnsigned(long value)
    {
      int octets = GetMinimalOctetsUnsigned(value);
      // encode the length
      EncodeLength(octets);
      EncodeIntUnsigned(value, octets);
    }

    public void EncodeLength(long length)
    {
      theRunTime.qm(0);
      if(length < 0)
        throw new Asn1Exception(Asn1Messages.OERindefiniteLengthNotAllowed);
      // Short form: lengths 0 to 127 fit in one octet with the top bit clear, so 127 gives 7F.
      if(length <= 127)
      {
        EncodeBits((byte)length, 8);
        return;
      }
      int octets = GetMinimalOctetsUnsigned(length);
      if(octets > 127)
        throw new Asn1Exception(Asn1Messages.OERlengthTooLong);
      // Long form: a leading 1 bit, then a 7-bit field built from the octet count, then the length
      // as an unsigned integer in that many octets.
      EncodeBits((byte) 128, 1);
      EncodeBits((byte) (octets<<1), 7);
      // encode the actual length
      EncodeIntUnsigned(length, octets);
    }

    public void EncodeQuantity(int quantity)
    {
      // A quantity is a length-prefixed unsigned integer, so a negative quantity throws there.
      EncodeIntUnsigned(quantity);
    }

    /// <summary>
    /// Counts 7-bit groups, with each bound a power of 128: 300 needs 2. Negative input returns 1.
    /// </summary>
    public int GetIdentifierLength(int ident)
    {
      if(ident < 128)
        return 1;
      if(ident < 16384)
        return 2;
      if(ident < 2097152)
        return 3;
      if(ident< 268435456)
        return 4;
      return 5;
    }

    private sealed class ElementBufferIndex
    {
      public int start;
      public int len;
    }
    
    public void EncodeIdentifier(int ident)
    {
      // Base-128, big-endian: the first group is the top 4 bits, followed by four 7-bit groups,
      // and every written octet but the last has 0x80 set. The cast to uint makes a negative value
      // use all five octets.
      uint currOctet, mask = 0xF0000000;
      int shft = 28;
      bool octetWritten = false;
      // special treatment of first octet
      currOctet = (((uint)ident) & mask) >> shft;
      if(currOctet != 0)
      {
        currOctet |= 0x80;
        EncodeBits((byte) currOctet, 8);
        // Once an octet has been written, later zero groups must still be encoded.
        octetWritten = true;
      }
      mask = 0x0FE00000; // 7F (7 bits) shifted 21 bits
      while(true)
      {
        shft -= 7;
        // Compute the current octet
        currOctet = (((uint)ident) & mask) >> shft;
        // Leading zero groups are skipped, but the final group is always written, so 0 encodes as
        // one octet 00. For example, 300 gives 82 2C.
        if(currOctet != 0 || octetWritten || shft ==0)
        {
          // Octet is non-zero or the previous octet was non-zero
          // or this is the last octet; need to encode it
          if(shft>0)
            currOctet |= 0x80;
          EncodeBits((byte) currOctet, 8);
          octetWritten = true;
        }
        if(shft == 0)
          break;
        mask = mask >> 7;
      }
      return;
    }

    public void EncodeTag(short tagClass, int tagNumber)
    {
      uint currOctet;
      // Numbers below 63 share one octet with tagClass through OR. Numbers of 63 and up write
      // tagClass with 0x3F, then the number in base-128 as EncodeIdentifier does.
      if(tagNumber < 63)
      {
        currOctet = (uint) (tagClass | tagNumber);
        EncodeBits((byte) currOctet, 8);
        return;
      }
      currOctet = (uint) (tagClass | 0x3F);
      EncodeBits((byte) currOctet, 8);
      uint mask = 0xF0000000;
      int shft = 28;
      bool octetWritten = false;
      // special treatment of first octet
      currOctet = (((uint)tagNumber) & mask) >> shft;
      if(currOctet != 0)
      {
        currOctet |= 0x80;
        EncodeBits((byte) currOctet, 8);
        octetWritten = true;
      }
      mask = 0x0FE00000; // 7F (7 bits) shifted 21 bits
      while(true)
      {
        shft -= 7;
        // Compute the current octet
        currOctet = (((uint)tagNumber) & mask) >> shft;
        // No shft == 0 test is needed here: tagNumber is at least 63, so some group is non-zero by
        // the last one. For example, 200 gives 81 48 after the first octet.
        if(currOctet != 0 || octetWritten)
        {
          // Octet is non-zero or the previous octet was non-zero
          // or this is the last octet; need to encode it
          if(shft>0)
            currOctet |= 0x80;
          EncodeBits((byte) currOctet, 8);
          octetWritten = true;
        }
        if(shft == 0)
          break;
        mask = mask >> 7;
      }
      return;
    }

    public bool GetCanonicalMode()
    {
      return m_bCanonicalMode;
    }

    /// <summary>
    /// Only the canonical flag carries over; the new buffer has no parent or element list, so
    /// BeginSetOf on it starts a fresh sorting context.
    /// </summary>
    public Asn1OerEncodeBuffer NewBuffer()
    {
      Asn1OerEncodeBuffer newBuf = new Asn1OerEncodeBuffer();
      newBuf.m_bCanonicalMode = this.m_bCanonicalMode;
      return newBuf;
    }

    public void SetCanonicalMode(bool value)
    {
      this.m_bCanonicalMode = value;
    }
  }
}    
