/*
 * Holds an altitude as a value-plus-confidence pair and reads or writes it with ASN.1 PER, the
 * value first and the confidence second. Decode rebuilds both fields from the buffer and takes the
 * confidence as a shared instance from AltitudeConfidence.ValueOf. Encode refuses to write unless
 * both fields are set. The field order must match between Decode and Encode, since PER carries no
 * field tags to tell the fields apart.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions
{
// // // // // // // // // // 
// 
//  ASN.1 DEFINITION
//      Altitude ::= SEQUENCE {
//          altitudeValue AltitudeValue,
//          altitudeConfidence AltitudeConfidence
//      }
// 
// // // // // // // // // //
    
    public class Altitude : Asn1Type {
        
        public AltitudeValue altitudeValue;
        public AltitudeConfidence altitudeConfidence;

        /// <summary>
        /// Runs once before the type is first used and hands the shared _ITS_ContainerValues._rtkey
        /// to _SetKey2, as each type in this group does.
        /// </summary>
        static Altitude () {
            _SetKey2 (_ITS_ContainerValues._rtkey);
        }
    
        public Altitude() {
            Init();
        }
        
        public Altitude (AltitudeValue altitudeValue_, AltitudeConfidence altitudeConfidence_)
        {
            altitudeValue = altitudeValue_;
            altitudeConfidence = altitudeConfidence_;
        }
        
        /// <summary>
        /// Wraps the raw altitude in a new AltitudeValue, but the confidence must still be an
        /// AltitudeConfidence instance, because that enumeration has no public constructor.
        /// </summary>
        public Altitude (long altitudeValue_, AltitudeConfidence altitudeConfidence_)
        {
            altitudeValue      = new AltitudeValue(altitudeValue_);
            altitudeConfidence = altitudeConfidence_;
        }

        public void Init() {
            altitudeValue = null;
            altitudeConfidence = null;
        }

        public override void Decode (Asn1PerDecodeBuffer buffer)
        {
            this.Init();
            altitudeValue = new AltitudeValue ();
            altitudeValue.Decode (buffer);
            // Reads the bare index first and then looks up the cached member, so
            // altitudeConfidence points at the same object as every other holder of that
            // confidence; calling Decode on it would change it for all of them.
            int altitudeConfidenceValue = AltitudeConfidence.DecodeEnumValue (buffer);
            altitudeConfidence = AltitudeConfidence.ValueOf (altitudeConfidenceValue);
        }

        /// <summary>
        /// If altitudeValue is null, nothing is written; if only altitudeConfidence is null, the
        /// value is already in the buffer when the exception is thrown.
        /// </summary>
        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            if (altitudeValue != null) {
                buffer.Context.EventDispatcher.StartElement ("altitudeValue", -1);
                altitudeValue.Encode (buffer);
                buffer.Context.EventDispatcher.EndElement ("altitudeValue", -1);
            }
            else { 
                throw new Asn1MissingRequiredException ("altitudeValue");
            }
            if (altitudeConfidence != null) {
                buffer.Context.EventDispatcher.StartElement ("altitudeConfidence", -1);
                altitudeConfidence.Encode (buffer);
                buffer.Context.EventDispatcher.EndElement ("altitudeConfidence", -1);
            }
            else { 
                throw new Asn1MissingRequiredException ("altitudeConfidence");
            }
        }
    }
}
