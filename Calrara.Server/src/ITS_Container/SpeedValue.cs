/*
 * Wraps a speed integer bounded to 0–16383 on both decode and encode; unlike most of these integer
 * types, the range starts at 0, so standstill has its own value.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class SpeedValue : Asn1Integer
    {
        
        public const int standstill = 0;

        public const int oneCentimeterPerSec = 1;

        /// <summary>
        /// The upper bound itself is reserved as unavailable.
        /// </summary>
        public const int unavailable = 16383;

        static SpeedValue() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public SpeedValue() {
        }

        public SpeedValue(long value_) 
                    : base(value_) {
        }

        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, 0, 16383);
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 0, 16383);
        }
    }
}
