/*
 * Holds a list of PosPillar values whose size is expected to be 1–3 but can go beyond that through
 * an extension bit. When the count is within 1–3, Encode writes the bit as false followed by a
 * constrained length. Otherwise it writes true followed by an unconstrained length. Decode reads
 * the bit to choose which length form follows, then each pillar is read or written in order.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class PositionOfPillars : Asn1Type
    {
        
        public PosPillar[] elements;

        static PositionOfPillars() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public PositionOfPillars() {
            elements = null;
        }
        
        public PositionOfPillars(int numRecords) {
            elements = new PosPillar[numRecords];
        }
        
        public PositionOfPillars(PosPillar[] elements_) {
            elements = elements_;
        }

        public int getLength() {
            return elements.Length;
        }

        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            int elementsLength;
            bool extbit;
            extbit = buffer.DecodeBit( "extbit");
            if (!extbit) {
                elementsLength = (int) buffer.DecodeLength(1, 3);
            }
            else {
                // Extension case: the count is read without bounds, so more than three pillars can
                // arrive.
                elementsLength = (int) buffer.DecodeLength();
            }
            elements = new PosPillar[elementsLength];
            for (int elementsCtr = 0; (elementsCtr < elements.Length); elementsCtr += 1) {
                elements[elementsCtr] = new PosPillar();
                ((Asn1Type)elements[elementsCtr]).Decode(buffer);
            }
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            // Example: 2 pillars write a false bit and then length 2 in the 1–3 form. 5 pillars
            // write a true bit and then length 5 unconstrained, and an empty array does the same
            // with length 0.
            if (((elements.Length >= 1) 
                        && (elements.Length <= 3))) {
                buffer.EncodeBit(false, "extbit");
            }
            else {
                buffer.EncodeBit(true, "extbit");
            }
            if (((elements.Length >= 1) 
                        && (elements.Length <= 3))) {
                buffer.EncodeLength(elements.Length, 1, 3);
            }
            else {
                buffer.EncodeLength(elements.Length);
            }
            for (int elementsCtr = 0; (elementsCtr < elements.Length); elementsCtr += 1) {
                buffer.Context.EventDispatcher.StartElement( "element", elementsCtr);
                ((Asn1Type)elements[elementsCtr]).Encode(buffer);
                buffer.Context.EventDispatcher.EndElement( "element", elementsCtr);
            }
        }
    }
}
