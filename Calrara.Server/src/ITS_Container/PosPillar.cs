/*
 * Wraps an integer bounded to 1–30 on both decode and encode, in tenCentimeters steps, with 30
 * reserved as unavailable; PositionOfPillars holds arrays of these.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class PosPillar : Asn1Integer
    {
        
        public const int tenCentimeters = 1;

        public const int unavailable = 30;

        static PosPillar() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public PosPillar() {
        }

        public PosPillar(long value_) 
                    : base(value_) {
        }
        
        /// <summary>
        /// Decode and Encode must keep the same bounds, 1 and 30, so that values written can be
        /// read back.
        /// </summary>
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, 1, 30);
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 1, 30);
        }
    }
}
