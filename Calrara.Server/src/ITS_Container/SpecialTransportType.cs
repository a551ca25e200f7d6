/*
 * Holds four named flags as a bit string whose length Decode and Encode fix at exactly four bits
 * by passing 4 as both size bounds; the constants give bit positions 0 to 3. Every constructor
 * calls Asn1Type._SetKey2 with the shared key.
 */
namespace ITS_Container {
    using System.Collections;
    using Com.Garlabex.Asn1.Runtime;
    
    public class SpecialTransportType : Asn1BitString {
        /// <summary>
        /// Bit positions for the indexer; for example this[excessHeight] addresses bit 3.
        /// </summary>
        public static readonly int heavyLoad = (int)(0);
        
        public static readonly int excessWidth = (int)(1);
        
        public static readonly int excessLength = (int)(2);
        
        public static readonly int excessHeight = (int)(3);
        
        static SpecialTransportType() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public SpecialTransportType() {
            // One byte holds all four flags with bits to spare.
            mValue = new byte[1];
            this[4] = false;
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public SpecialTransportType(int numbits_, byte[] data) : 
                base(numbits_, data) {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public SpecialTransportType(bool[] bitValues) : 
                base(bitValues) {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public SpecialTransportType(string value_) : 
                base(value_) {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public SpecialTransportType(BitArray bitArray) : 
                base(bitArray) {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            // Equal bounds of 4 mean no length is read, only the four flag bits.
            base.Decode(buffer, 4, 4);
        }
        
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 4, 4);
        }
    }
}
