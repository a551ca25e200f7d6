/*
 * Holds between 1 and 7 PathHistory lists and encodes them as a constrained length followed by
 * each history. Each history carries its own 0–40 length and its points. Decode replaces elements
 * with a new array of newly decoded histories. Encode tags each history with its index in start
 * and end element events.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class Traces : Asn1Type
    {        
        public PathHistory[] elements;

        static Traces() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public Traces() {
            elements = null;
        }
        
        public Traces(int numRecords) {
            elements = new PathHistory[numRecords];
        }
        
        public Traces(PathHistory[] elements_) {
            elements = elements_;
        }

        /// <summary>
        /// Needs elements to be set; after the parameterless constructor it is null and this throws
        /// NullReferenceException.
        /// </summary>
        public int getLength() {
            return elements.Length;
        }

        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            int elementsLength;
            elementsLength = (int) buffer.DecodeLength(1, 7);
            elements = new PathHistory[elementsLength];
            for (int elementsCtr = 0; (elementsCtr < elements.Length); elementsCtr += 1) {
                elements[elementsCtr] = new PathHistory();
                elements[elementsCtr].Decode(buffer);
            }
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            buffer.EncodeLength(elements.Length, 1, 7);
            for (int elementsCtr = 0; (elementsCtr < elements.Length); elementsCtr += 1) {
                buffer.Context.EventDispatcher.StartElement( "element", elementsCtr);
                elements[elementsCtr].Encode(buffer);
                buffer.Context.EventDispatcher.EndElement( "element", elementsCtr);
            }
        }
    }
}
