/*
 * Pairs a heading value with its confidence and encodes them back to back with no presence bits,
 * since both are required. Decode always creates and reads both, in that order. Encode wraps each
 * part it writes in start and end element events. If a part is null, Encode throws
 * Asn1MissingRequiredException naming the missing field.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;

    public class Heading : Asn1Type
    {
        
        public HeadingValue headingValue;
        
        public HeadingConfidence headingConfidence;

        static Heading() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public Heading() {
            Init();
        }
        
        public Heading(HeadingValue headingValue_, HeadingConfidence headingConfidence_) {
            this.headingValue = headingValue_;
            this.headingConfidence = headingConfidence_;
        }
        
        /// <summary>
        /// Builds both parts from plain longs; nothing here checks their ranges.
        /// </summary>
        public Heading(long headingValue_, long headingConfidence_) {
            this.headingValue = new HeadingValue(headingValue_);
            this.headingConfidence = new HeadingConfidence(headingConfidence_);
        }

        public void Init() {
            headingValue = null;
            headingConfidence = null;
        }

        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            // Resets both fields before reading, so a throw from the second read leaves
            // headingConfidence null rather than holding a stale value.
            this.Init();
            headingValue = new HeadingValue();
            ((Asn1Type) headingValue).Decode(buffer);
            headingConfidence = new HeadingConfidence();
            ((Asn1Type) headingConfidence).Decode(buffer);
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            // headingValue is checked and written before headingConfidence is examined, so when
            // both are null the exception names headingValue.
            if (headingValue != null) {
                buffer.Context.EventDispatcher.StartElement( "headingValue", - 1);
                ((Asn1Type)headingValue).Encode(buffer);
                buffer.Context.EventDispatcher.EndElement( "headingValue", - 1);
            }
            else {
                throw new Asn1MissingRequiredException( "headingValue");
            }
            if (headingConfidence != null) {
                buffer.Context.EventDispatcher.StartElement( "headingConfidence", - 1);
                ((Asn1Type)headingConfidence).Encode(buffer);
                buffer.Context.EventDispatcher.EndElement( "headingConfidence", - 1);
            }
            else {
                throw new Asn1MissingRequiredException( "headingConfidence");
            }
        }
    }
}
