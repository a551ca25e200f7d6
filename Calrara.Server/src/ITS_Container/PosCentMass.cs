/*
 * Wraps an integer bounded to 1–63 on both decode and encode, counted in steps named
 * tenCentimeters, with 63 reserved as unavailable.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class PosCentMass : Asn1Integer
    {
        
        public const int tenCentimeters = 1;

        /// <summary>
        /// With 1 named tenCentimeters, a value of 5 reads as 50 centimetres; 63 itself carries no
        /// measurement.
        /// </summary>
        public const int unavailable = 63;

        static PosCentMass() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public PosCentMass() {
        }
        
        public PosCentMass(long value_) 
                    : base(value_) {
        }
        
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, 1, 63);
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 1, 63);
        }
    }
}
