/*
 * Holds a speed as a value-plus-confidence pair coded under PER as a sequence: SpeedValue, bounded
 * 0 to 16383, then SpeedConfidence, bounded 1 to 127. Decode clears both fields with Init and
 * reads fresh objects in that order. Encode writes them in the same order and throws
 * Asn1MissingRequiredException at the first null field.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions
{
// // // // // // // // // // 
// 
//  ASN.1 DEFINITION
//      Speed ::= SEQUENCE {
//          speedValue SpeedValue,
//          speedConfidence SpeedConfidence
//      }
// 
// // // // // // // // // //
    
    public class Speed : Asn1Type {
        
        public SpeedValue speedValue;
        public SpeedConfidence speedConfidence;

        static Speed () {
            _SetKey2 (_ITS_ContainerValues._rtkey);
        }
    
        public Speed() {
            Init();
        }
        
        public Speed (SpeedValue speedValue_, SpeedConfidence speedConfidence_)
        {
            speedValue = speedValue_;
            speedConfidence = speedConfidence_;
        }
        
        /// <summary>
        /// Builds both members from raw integers, so new Speed(0, 127) gives the standstill value
        /// with the unavailable confidence; the bounds are applied only by each member's Encode and
        /// Decode.
        /// </summary>
        public Speed (long speedValue_, long speedConfidence_)
        {
            speedValue      = new SpeedValue(speedValue_);
            speedConfidence = new SpeedConfidence(speedConfidence_);
        }

        public void Init() {
            speedValue = null;
            speedConfidence = null;
        }

        public override void Decode (Asn1PerDecodeBuffer buffer)
        {
            this.Init();
            speedValue = new SpeedValue ();
            speedValue.Decode (buffer);
            speedConfidence = new SpeedConfidence ();
            speedConfidence.Decode (buffer);
        }

        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            // A null speedValue stops encoding before anything is written for this sequence; a
            // null speedConfidence is caught only after the value is already in the buffer.
            if (speedValue != null) {
                buffer.Context.EventDispatcher.StartElement ("speedValue", -1);
                speedValue.Encode (buffer);
                buffer.Context.EventDispatcher.EndElement ("speedValue", -1);
            }
            else { 
                throw new Asn1MissingRequiredException ("speedValue");
            }
            if (speedConfidence != null) {
                buffer.Context.EventDispatcher.StartElement ("speedConfidence", -1);
                speedConfidence.Encode (buffer);
                buffer.Context.EventDispatcher.EndElement ("speedConfidence", -1);
            }
            else { 
                throw new Asn1MissingRequiredException ("speedConfidence");
            }
        }
    }
}
