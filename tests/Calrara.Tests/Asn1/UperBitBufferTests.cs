using System;
using System.IO;
using Com.Garlabex.Asn1.Runtime;
using Xunit;

namespace Calrara.Tests.Asn1
{
    // Unaligned PER (X.691) pieces of the runtime that the licence check does not gate: the bit
    // buffers under the PER buffers, fixed-size bit strings, extension bitmaps.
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
