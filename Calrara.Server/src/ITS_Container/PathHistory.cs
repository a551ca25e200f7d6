/*
 * Holds up to 40 PathPoint entries and converts them to and from the packed encoding. On the wire
 * it is a length from 0 to 40 followed by each point in order. Unlike EventHistory, an empty list
 * is valid here: a zero-length array encodes and decodes with no points. Encode tags each element
 * with its array index in the start and end element events.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class PathHistory : Asn1Type
    {
        
        public PathPoint[] elements;

        static PathHistory() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public PathHistory() {
            elements = null;
        }
        
        public PathHistory(int numRecords) {
            elements = new PathPoint[numRecords];
        }
        
        public PathHistory(PathPoint[] elements_) {
            elements = elements_;
        }

        /// <summary>
        /// Throws NullReferenceException if elements is still null from the parameterless
        /// constructor.
        /// </summary>
        public int getLength() {
            return elements.Length;
        }

        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            int elementsLength;
            elementsLength = (int) buffer.DecodeLength(0, 40);
            elements = new PathPoint[elementsLength];
            for (int elementsCtr = 0; (elementsCtr < elements.Length); elementsCtr += 1) {
                elements[elementsCtr] = new PathPoint();
                elements[elementsCtr].Decode(buffer);
            }
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            buffer.EncodeLength(elements.Length, 0, 40);
            for (int elementsCtr = 0; (elementsCtr < elements.Length); elementsCtr += 1) {
                buffer.Context.EventDispatcher.StartElement( "element", elementsCtr);
                elements[elementsCtr].Encode(buffer);
                buffer.Context.EventDispatcher.EndElement( "element", elementsCtr);
            }
        }
    }
}
