/*
 * Stores a speed confidence as an integer kept to 1–127 on both decode and encode, with named
 * levels for one centimetre and one metre per second.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class SpeedConfidence : Asn1Integer
    {
        
        public const int equalOrWithinOneCentimeterPerSec = 1;

        public const int equalOrWithinOneMeterPerSec = 100;

        /// <summary>
        /// As with HeadingConfidence, the top two values are reserved: 126 for out of range and 127
        /// for unavailable.
        /// </summary>
        public const int outOfRange = 126;

        public const int unavailable = 127;
       
        static SpeedConfidence() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public SpeedConfidence() {
        }
        
        public SpeedConfidence(long value_) : base(value_) {
        }
        
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, 1, 127);
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 1, 127);
        }
    }
}
