/*
 * Holds a heading as a value-plus-confidence pair and codes it under PER as a sequence:
 * HeadingValue first, then HeadingConfidence, which is bounded 1 to 127. Decode clears both fields
 * and builds fresh objects in that order. Encode writes them in the same order and throws
 * Asn1MissingRequiredException at the first field left null.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions
{
// // // // // // // // // // 
// 
//  ASN.1 DEFINITION
//      Heading ::= SEQUENCE {
//          headingValue HeadingValue,
//          headingConfidence HeadingConfidence
//      }
// 
// // // // // // // // // //
    
    public class Heading : Asn1Type {
        
        public HeadingValue headingValue;
        public HeadingConfidence headingConfidence;

        static Heading () {
            _SetKey2 (_ITS_ContainerValues._rtkey);
        }
    
        public Heading() {
            Init();
        }
        
        public Heading (HeadingValue headingValue_, HeadingConfidence headingConfidence_)
        {
            headingValue = headingValue_;
            headingConfidence = headingConfidence_;
        }
        
        /// <summary>
        /// Builds both members from raw integers; in the code shown, the 1 to 127 bounds of
        /// HeadingConfidence are applied only in its Encode and Decode.
        /// </summary>
        public Heading (long headingValue_, long headingConfidence_)
        {
            headingValue      = new HeadingValue(headingValue_);
            headingConfidence = new HeadingConfidence(headingConfidence_);
        }

        public void Init() {
            headingValue = null;
            headingConfidence = null;
        }

        public override void Decode (Asn1PerDecodeBuffer buffer)
        {
            // Init clears both fields first, so if a read fails partway, headingValue may be set
            // while headingConfidence stays null.
            this.Init();
            headingValue = new HeadingValue ();
            headingValue.Decode (buffer);
            headingConfidence = new HeadingConfidence ();
            headingConfidence.Decode (buffer);
        }

        /// <summary>
        /// A null headingConfidence is caught only after headingValue is already in the buffer.
        /// </summary>
        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            if (headingValue != null) {
                buffer.Context.EventDispatcher.StartElement ("headingValue", -1);
                headingValue.Encode (buffer);
                buffer.Context.EventDispatcher.EndElement ("headingValue", -1);
            }
            else { 
                throw new Asn1MissingRequiredException ("headingValue");
            }
            if (headingConfidence != null) {
                buffer.Context.EventDispatcher.StartElement ("headingConfidence", -1);
                headingConfidence.Encode (buffer);
                buffer.Context.EventDispatcher.EndElement ("headingConfidence", -1);
            }
            else { 
                throw new Asn1MissingRequiredException ("headingConfidence");
            }
        }
    }
}
