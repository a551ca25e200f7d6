/*
 * Wraps an integer bounded to 1–20 for both decode and encode, in steps named tenCentimeters, with
 * the top value 20 reserved as unavailable.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class PosFrontAx : Asn1Integer
    {
        
        public const int tenCentimeters = 1;

        public const int unavailable = 20;

        static PosFrontAx() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public PosFrontAx() {
        }
        
        public PosFrontAx(long value_) : 
                base(value_) {
        }
        
        /// <summary>
        /// Encode uses the same 1–20 bounds; the two must share them for values to round-trip.
        /// </summary>
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, 1, 20);
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 1, 20);
        }
    }
}
