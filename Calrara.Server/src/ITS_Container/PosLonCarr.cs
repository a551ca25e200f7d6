/*
 * Wraps an integer bounded to 1–127 on both decode and encode, with 1 named oneCentimeter and the
 * top value 127 named unavailable.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class PosLonCarr : Asn1Integer
    {
        
        public const int oneCentimeter = 1;

        public const int unavailable = 127;

        static PosLonCarr() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public PosLonCarr() {
        }

        public PosLonCarr(long value_) 
                    : base(value_) {
        }
        
        /// <summary>
        /// A range of 127 values from a lower bound of 1 fits in seven bits under the packed
        /// encoding.
        /// </summary>
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, 1, 127);
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 1, 127);
        }
    }
}
