using Com.Garlabex.Asn1.Runtime;
using Xunit;

namespace Calrara.Tests.Asn1
{
    // BER (X.690) as the licence code uses it for its requests and licence data.
    public class BerTests
    {
        [Fact]
        public void CheckOutRequestIsDefiniteLengthTlvAndDecodesBack()
        {
            RunTimeLicCheckOutReq req = new RunTimeLicCheckOutReq(5, 0, new Asn1BigInteger(new BigInteger(300)));
            Asn1BerEncodeBuffer encBuf = new Asn1BerEncodeBuffer();
            req.Encode(encBuf, true);
            // SEQUENCE { [0] 5, [1] 0, [2] 300 }
            byte[] expected = { 0x30, 0x0A, 0x80, 0x01, 0x05, 0x81, 0x01, 0x00, 0x82, 0x02, 0x01, 0x2C };
            Assert.Equal(expected, encBuf.MsgCopy);

            RunTimeLicCheckOutReq back = new RunTimeLicCheckOutReq();
            back.Decode(new Asn1BerDecodeBuffer(expected));
            Assert.Equal(5, back.key.mValue);
            Assert.Equal(0, back.pid.mValue);
            Assert.Equal("300", back.timestamp.mValue.ToString());
            Assert.Null(back.version);
        }

        [Fact]
        public void IndefiniteLengthAndUnknownExtensionsAreRead()
        {
            // SEQUENCE (indefinite) { [0] 7, [1] 1, [2] 2, [9] 'AB'H (unknown addition) } EOC
            byte[] data = { 0x30, 0x80, 0x80, 0x01, 0x07, 0x81, 0x01, 0x01, 0x82, 0x01, 0x02, 0x89, 0x01, 0xAB, 0x00, 0x00 };
            RunTimeLicCheckOutReq req = new RunTimeLicCheckOutReq();
            Asn1BerDecodeBuffer decBuf = new Asn1BerDecodeBuffer(data);
            req.Decode(decBuf);
            Assert.Equal(7, req.key.mValue);
            Assert.Equal(new byte[] { 0x89, 0x01, 0xAB }, req.extElem1.mValue[0].mValue);
            Assert.Equal(data.Length, decBuf.ByteCount);

            Assert.Throws<Asn1Exception>(() => new RunTimeLicCheckOutReq().Decode(new Asn1BerDecodeBuffer(new byte[] { 0x31, 0x00 })));
        }
    }
}
