using System;
using System.IO;
using Com.Garlabex.Asn1.Runtime;
using Xunit;

namespace Calrara.Tests.Asn1
{
    // Unaligned PER (X.691) pieces of the runtime that the licence check does not gate: the bit
    // buffers under the PER buffers, field widths, fixed-size bit strings, extension bitmaps.
    public class UperBitBufferTests
    {
        private static byte[] Bytes(Asn1EncodeBitBuffer buffer)
        {
            byte[] msg = new byte[buffer.MsgByteCnt];
            Array.Copy(buffer.Buffer, msg, msg.Length);
            return msg;
        }

        [Fact]
        public void FieldsArePackedMostSignificantBitFirstWithoutPadding()
        {
            Asn1EncodeBitBuffer buffer = new Asn1EncodeBitBuffer(1);
            buffer.EncodeBit(true);                                   // 1
            buffer.EncodeBits((byte) 0xA0, 3);                        // 101
            buffer.EncodeBits(new byte[] { 0xFF, 0x5A }, 1, 2, 5);    // bits 2..6 of 0x5A: 01101
            buffer.EncodeBits(new byte[] { 0xC3 }, 0, 8);             // 11000011
            Assert.Equal(17, buffer.MsgBitCnt);
            Assert.Equal(new byte[] { 0xD6, 0xE1, 0x80 }, Bytes(buffer));

            buffer.ByteAlign();
            Assert.Equal(24, buffer.MsgBitCnt);
            buffer.Reset();
            Assert.Equal(0, buffer.MsgByteCnt);
        }

        [Fact]
        public void DecodeBufferReadsFieldsAcrossOctetBoundaries()
        {
            Asn1DecodeBitBuffer buffer = new Asn1DecodeBitBuffer(new byte[] { 0xD6, 0xE1, 0x80 });
            Assert.True(buffer.DecodeBit());
            Assert.Equal(5, buffer.DecodeBitsToInt(3));
            buffer.Mark();
            byte[] bits = new byte[2];
            buffer.DecodeBitsToOctetArray(bits, 0, 3, 5);
            Assert.Equal(new byte[] { 0x0D, 0x00 }, bits);
            buffer.Reset();
            // An octet read in the middle of an octet (as a length-prefixed integer does) takes
            // the next 8 bits.
            Assert.Equal(0x6E, buffer.ReadByte());
            Assert.Equal(12, buffer.BitOffset);
            buffer.ByteAlign();
            Assert.Equal(16, buffer.BitOffset);
            Assert.Equal(0x80L, buffer.DecodeBitsToLong(8));
            Assert.Throws<Asn1EndOfBufferException>(() => buffer.DecodeBit());
        }

        [Theory]
        // range (ub - lb + 1) -> bits of a constrained whole number (X.691 11.6, unaligned)
        [InlineData(1L, 0)]      // a single value takes no bits
        [InlineData(2L, 1)]      // BOOLEAN-like
        [InlineData(7L, 3)]      // choice index of 7 root alternatives
        [InlineData(8L, 3)]
        [InlineData(9L, 4)]
        [InlineData(256L, 8)]
        [InlineData(65536L, 16)] // Elevation -4096..61439
        [InlineData(4398046511104L, 42)] // TimestampIts 0..2^42-1
        public void ConstrainedWholeNumberTakesTheBitsOfItsRange(long range, int bits)
        {
            Assert.Equal(bits, Asn1Integer.GetUnsignedBitCount(range - 1));
        }

        [Fact]
        public void ConstrainedWholeNumberIsTheOffsetFromTheLowerBound()
        {
            // Elevation (-4096..61439) = 100 -> 4196 in 16 bits; StationID (0..4294967295) = 100000
            // in 32 bits; choice index 0 of 7 in 3 bits.
            Asn1PerEncodeBuffer buffer = new Asn1PerEncodeBuffer(false);
            buffer.EncodeInt(100 - (-4096), Asn1Integer.GetUnsignedBitCount(65535));
            buffer.EncodeInt(100000, Asn1Integer.GetUnsignedBitCount(4294967295L));
            buffer.EncodeInt(0, Asn1Integer.GetUnsignedBitCount(6));
            Assert.Equal(51, buffer.MsgBitCnt);
            Assert.Equal(new byte[] { 0x10, 0x64, 0x00, 0x01, 0x86, 0xA0, 0x00 }, Bytes(buffer));
        }

        [Theory]
        // significant bits and two's complement octets of an unconstrained INTEGER (X.691 12.2.6)
        [InlineData(0L, 1, 1)]
        [InlineData(127L, 7, 1)]
        [InlineData(128L, 8, 2)]
        [InlineData(-128L, 8, 1)]
        [InlineData(-129L, 9, 2)]
        public void UnconstrainedIntegerTakesItsMinimalTwosComplementOctets(long value, int bits, int octets)
        {
            Assert.Equal(bits, Asn1Integer.GetBitCount(value));
            Assert.Equal(octets, Asn1EncodeBitBuffer.GetMinimalOctetsSigned(value));
        }

        [Fact]
        public void FixedSizeBitStringHasNoLengthAndFollowsItsExtensionBit()
        {
            // LaneAttributes-Vehicle ::= BIT STRING {...} (SIZE(8, ...)): extension bit 0, then
            // the 8 bits, no length (X.691 16.9). Bits 0 and 3 set: 0 10010000.
            DSRC.LaneAttributes_Vehicle lane = new DSRC.LaneAttributes_Vehicle();
            Assert.Equal(8, lane.Length);
            lane.Set(DSRC.LaneAttributes_Vehicle.isVehicleRevocableLane, true);
            lane.Set(DSRC.LaneAttributes_Vehicle.restrictedToBusUse, true);

            Asn1PerEncodeBuffer buffer = new Asn1PerEncodeBuffer(false);
            lane.Encode(buffer);
            Assert.Equal(9, buffer.MsgBitCnt);
            Assert.Equal(new byte[] { 0x48, 0x00 }, Bytes(buffer));

            // Trailing zero bits are trimmed but never below the fixed size.
            lane = new DSRC.LaneAttributes_Vehicle();
            buffer.Reset();
            lane.Encode(buffer);
            Assert.Equal(9, buffer.MsgBitCnt);
        }

        [Fact]
        public void ExtensionAdditionsGetOnePresenceBitPerSlot()
        {
            // X.691 19.8: after the count, one bit per extension addition, set when present.
            Asn1OpenExt ext = new Asn1OpenExt();
            ext.SetOpenType(new Asn1OpenType(new byte[] { 0x2A }), 2);
            ext.SetOpenType(new Asn1OpenType(new byte[] { 0x01 }), 3);
            Assert.Equal(4, ext.mValue.Count);

            Asn1PerEncodeBuffer buffer = new Asn1PerEncodeBuffer(false);
            ext.EncodeExtBits(buffer);
            Assert.Equal(4, buffer.MsgBitCnt);
            Assert.Equal(new byte[] { 0x30 }, Bytes(buffer));
        }
    }
}
