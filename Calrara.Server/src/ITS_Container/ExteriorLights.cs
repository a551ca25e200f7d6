/*
 * Holds eight named flags as a bit string, each constant giving a bit position from 0 to 7. Every
 * constructor calls Asn1Type._SetKey2 with the shared key, and Decode and Encode pass 8 as both
 * the lower and upper size bound to the base, so the string has exactly eight bits on the wire.
 */
namespace ITS_Container {
    using System.Collections;
    using Com.Garlabex.Asn1.Runtime;

    public class ExteriorLights : Asn1BitString {

        /// <summary>
        /// Bit positions for the indexer; for example this[leftTurnSignalOn] reads or sets bit 2.
        /// </summary>
        public static readonly int lowBeamHeadlightsOn = (int)(0);
        
        public static readonly int highBeamHeadlightsOn = (int)(1);
        
        public static readonly int leftTurnSignalOn = (int)(2);
        
        public static readonly int rightTurnSignalOn = (int)(3);
        
        public static readonly int daytimeRunningLightsOn = (int)(4);
        
        public static readonly int reverseLightOn = (int)(5);
        
        public static readonly int fogLightOn = (int)(6);
        
        public static readonly int parkingLightsOn = (int)(7);
        
        static ExteriorLights() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        /// <summary>
        /// Starts from a single zero byte, which has room for all eight flags.
        /// </summary>
        public ExteriorLights() {
            mValue = new byte[1];
            this[8] = false;
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public ExteriorLights(int numbits_, byte[] data) : 
                base(numbits_, data) {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public ExteriorLights(bool[] bitValues) : 
                base(bitValues) {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public ExteriorLights(string value_) : 
                base(value_) {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public ExteriorLights(BitArray bitArray) : 
                base(bitArray) {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            // Equal size bounds fix the length, so there is no length prefix to read, only the
            // eight flag bits.
            base.Decode(buffer, 8, 8);
        }
        
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 8, 8);
        }
    }
}
