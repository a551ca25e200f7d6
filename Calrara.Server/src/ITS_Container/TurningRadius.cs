/*
 * Wraps a turning radius integer bounded to 1–255 on both decode and encode, in steps named
 * point4Meters, with 255 reserved as unavailable.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class TurningRadius : Asn1Integer
    {
        
        public const int point4Meters = 1;

        public const int unavailable = 255;

        static TurningRadius() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public TurningRadius() {
        }
        
        public TurningRadius(long value_) 
                    : base(value_) {
        }
        
        /// <summary>
        /// The 255 possible values fit in eight bits under the packed encoding.
        /// </summary>
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, 1, 255);
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 1, 255);
        }
    }
}
