/*
 * A zone identifier type that takes its value handling unchanged from ProtectedZoneID for PER and
 * for the value constructor; it differs only in its own type name and its default XML element
 * name.
 */
namespace Spatem {
    using Com.Garlabex.Asn1.Runtime;
    
    
    public class CenDsrcTollingZoneID : ProtectedZoneID {
        public CenDsrcTollingZoneID() {
        }
        
        static CenDsrcTollingZoneID() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public CenDsrcTollingZoneID(long value_) : 
                base(value_) {
        }
        
        public string AsnTypeName {
            get {
                return "CenDsrcTollingZoneID";
            }
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer);
        }
        
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer);
        }
        
        /// <summary>
        /// A null elemName becomes "CenDsrcTollingZoneID" before the call is passed to the base, so
        /// the base never chooses the name.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName) {
            if ((elemName == null)) {
                elemName = "CenDsrcTollingZoneID";
            }
            base.Encode(buffer, elemName);
        }
    }
}
