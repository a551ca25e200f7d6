/*
 * Holds a list of EventPoint entries and converts it to and from the packed encoding. On the wire
 * it is a length from 1 to 23 followed by each point in order. Decode replaces the whole array
 * with newly decoded points. Encode walks the array and wraps each point in start and end element
 * events tagged with its index.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class EventHistory : Asn1Type
    {
        
        public EventPoint[] elements;

        static EventHistory() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public EventHistory() {
            elements = null;
        }
        
        public EventHistory(int numRecords) {
            elements = new EventPoint[numRecords];
        }
        
        public EventHistory(EventPoint[] elements_) {
            elements = elements_;
        }

        /// <summary>
        /// Reads the current array, so elements must be assigned first; after the parameterless
        /// constructor it is null and this throws NullReferenceException.
        /// </summary>
        public int getLength() {
            return elements.Length;
        }

        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            int elementsLength;
            elementsLength = (int) buffer.DecodeLength(1, 23);
            elements = new EventPoint[elementsLength];
            for (int elementsCtr = 0; (elementsCtr < elements.Length); elementsCtr += 1) {
                elements[elementsCtr] = new EventPoint();
                elements[elementsCtr].Decode(buffer);
            }
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            buffer.EncodeLength(elements.Length, 1, 23);
            for (int elementsCtr = 0; (elementsCtr < elements.Length); elementsCtr += 1) {
                buffer.Context.EventDispatcher.StartElement( "element", elementsCtr);
                elements[elementsCtr].Encode(buffer);
                buffer.Context.EventDispatcher.EndElement( "element", elementsCtr);
            }
        }
    }
}
