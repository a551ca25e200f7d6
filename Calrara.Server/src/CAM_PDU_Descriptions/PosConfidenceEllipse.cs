/*
 * Holds a position confidence ellipse as three fields coded under PER in a fixed order: the
 * semi-major length, the semi-minor length and the orientation of the semi-major axis. Both
 * lengths use SemiAxisLength, and the orientation reuses HeadingValue, so it shares that type's
 * bounds. Decode clears all three fields with Init and reads fresh objects in order. Encode writes
 * them in the same order and stops with Asn1MissingRequiredException at the first null field.
 * ReferencePosition decodes and encodes one of these ellipses as its third field.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions
{
// // // // // // // // // // 
// 
//  ASN.1 DEFINITION
//      PosConfidenceEllipse ::= SEQUENCE {
//          semiMajorConfidence SemiAxisLength,
//          semiMinorConfidence SemiAxisLength,
//          semiMajorOrientation HeadingValue
//      }
// 
// // // // // // // // // //
    
    public class PosConfidenceEllipse : Asn1Type {
        
        public SemiAxisLength semiMajorConfidence;
        public SemiAxisLength semiMinorConfidence;
        public HeadingValue semiMajorOrientation;

        static PosConfidenceEllipse () {
            _SetKey2 (_ITS_ContainerValues._rtkey);
        }
    
        public PosConfidenceEllipse() {
            Init();
        }
        
        public PosConfidenceEllipse (SemiAxisLength semiMajorConfidence_, SemiAxisLength semiMinorConfidence_, HeadingValue semiMajorOrientation_)
        {
            semiMajorConfidence = semiMajorConfidence_;
            semiMinorConfidence = semiMinorConfidence_;
            semiMajorOrientation = semiMajorOrientation_;
        }
        
        /// <summary>
        /// Wraps three raw integers; the orientation becomes a HeadingValue, so it is later coded
        /// with the same bounds as a heading.
        /// </summary>
        public PosConfidenceEllipse (long semiMajorConfidence_, long semiMinorConfidence_, long semiMajorOrientation_)
        {
            semiMajorConfidence  = new SemiAxisLength(semiMajorConfidence_);
            semiMinorConfidence  = new SemiAxisLength(semiMinorConfidence_);
            semiMajorOrientation = new HeadingValue(semiMajorOrientation_);
        }

        public void Init() {
            semiMajorConfidence = null;
            semiMinorConfidence = null;
            semiMajorOrientation = null;
        }

        public override void Decode (Asn1PerDecodeBuffer buffer)
        {
            // Reads in declaration order to match Encode; swapping the two SemiAxisLength reads
            // would not fail, since both fields have the same type, but it would silently exchange
            // the major and minor values.
            this.Init();
            semiMajorConfidence = new SemiAxisLength ();
            semiMajorConfidence.Decode (buffer);
            semiMinorConfidence = new SemiAxisLength ();
            semiMinorConfidence.Decode (buffer);
            semiMajorOrientation = new HeadingValue ();
            semiMajorOrientation.Decode (buffer);
        }

        /// <summary>
        /// Fields already written stay in the buffer when a later field is null and the exception
        /// is thrown; for example, a null semiMajorOrientation leaves both lengths written.
        /// </summary>
        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            if (semiMajorConfidence != null) {
                buffer.Context.EventDispatcher.StartElement ("semiMajorConfidence", -1);
                semiMajorConfidence.Encode (buffer);
                buffer.Context.EventDispatcher.EndElement ("semiMajorConfidence", -1);
            }
            else { 
                throw new Asn1MissingRequiredException ("semiMajorConfidence");
            }
            if (semiMinorConfidence != null) {
                buffer.Context.EventDispatcher.StartElement ("semiMinorConfidence", -1);
                semiMinorConfidence.Encode (buffer);
                buffer.Context.EventDispatcher.EndElement ("semiMinorConfidence", -1);
            }
            else { 
                throw new Asn1MissingRequiredException ("semiMinorConfidence");
            }
            if (semiMajorOrientation != null) {
                buffer.Context.EventDispatcher.StartElement ("semiMajorOrientation", -1);
                semiMajorOrientation.Encode (buffer);
                buffer.Context.EventDispatcher.EndElement ("semiMajorOrientation", -1);
            }
            else { 
                throw new Asn1MissingRequiredException ("semiMajorOrientation");
            }
        }
    }
}
