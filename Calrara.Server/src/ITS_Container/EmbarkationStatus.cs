/*
 * Wraps a boolean value with no encoding of its own, so PER decoding and encoding come from the
 * Asn1Boolean base.
 */
namespace ITS_Container {
    using Com.Garlabex.Asn1.Runtime;

    public class EmbarkationStatus : Asn1Boolean {
        
        static EmbarkationStatus() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public EmbarkationStatus() {
        }
        
        public EmbarkationStatus(bool value_) : 
                base(value_) {
        }
    }
}
