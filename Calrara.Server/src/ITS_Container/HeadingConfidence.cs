/*
 * Stores a heading confidence as an integer kept to 1–127 on both decode and encode, with named
 * values for 0.1 degree, one degree, out of range and unavailable.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class HeadingConfidence : Asn1Integer
    {
        
        public const int equalOrWithinZeroPointOneDegree = 1;

        public const int equalOrWithinOneDegree = 10;

        /// <summary>
        /// The two top values of the range are reserved: 126 for out of range and 127 for
        /// unavailable.
        /// </summary>
        public const int outOfRange = 126;

        public const int unavailable = 127;

        static HeadingConfidence() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public HeadingConfidence() {
        }
        
        public HeadingConfidence(long value_) : base(value_) {
        }
        
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, 1, 127);
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 1, 127);
        }
    }
}
