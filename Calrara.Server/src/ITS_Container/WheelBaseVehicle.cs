/*
 * Wraps a wheel base integer bounded to 1–127 on both decode and encode, in tenCentimeters steps,
 * with 127 reserved as unavailable.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class WheelBaseVehicle : Asn1Integer
    {
        
        public const int tenCentimeters = 1;

        /// <summary>
        /// Example: a wheel base of 2.7 metres is 27 tenCentimeters steps, so the stored value is
        /// 27.
        /// </summary>
        public const int unavailable = 127;

        static WheelBaseVehicle() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public WheelBaseVehicle() {
        }
        
        public WheelBaseVehicle(long value_) 
                    : base(value_) {
        }
        
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, 1, 127);
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 1, 127);
        }
    }
}
