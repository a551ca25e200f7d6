/*
 * Wraps an integer that Decode and Encode both bound to 1–100, where 1 is named oneCentimeter and
 * the upper bound 100 is reserved as unavailable.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class HeightLonCarr : Asn1Integer
    {
        
        public const int oneCentimeter = 1;

        public const int unavailable = 100;

        static HeightLonCarr() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public HeightLonCarr() {
        }
        
        public HeightLonCarr(long value_) 
                    : base(value_) {
        }
        
        /// <summary>
        /// The bounds here and in Encode must stay identical, or values that are written will not
        /// read back.
        /// </summary>
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, 1, 100);
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 1, 100);
        }
    }
}
