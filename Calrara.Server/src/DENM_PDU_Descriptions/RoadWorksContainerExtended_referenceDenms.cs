/*
 * Holds a list of ITS_Container.ActionID values in a plain public array and converts it to and
 * from a PER bit buffer. Encode and Decode write and read an extension bit, then a length, then
 * each element in array order.
 */
using Com.Garlabex.Asn1.Runtime;

namespace DENM_PDU_Descriptions
{
    public class RoadWorksContainerExtended_referenceDenms : Asn1Type
    {
        static RoadWorksContainerExtended_referenceDenms()
        {
            _SetKey2(_DENM_PDU_DescriptionsValues._rtkey);
        }

        public RoadWorksContainerExtended_referenceDenms() 
        {
            elements = null;
        }

        /// <summary>
        /// Creates numRecords null slots. Each slot must be filled before Encode, which calls
        /// Encode on every element.
        /// </summary>
        public RoadWorksContainerExtended_referenceDenms(int numRecords)
        {
            elements = new ITS_Container.ActionID[numRecords];
        }


        public RoadWorksContainerExtended_referenceDenms(ITS_Container.ActionID[] elements_)
        {
            this.elements = elements_;
        }

        public ITS_Container.ActionID[] elements;
		/// <summary>
		/// Throws NullReferenceException when elements is null, as after the default constructor.
		/// </summary>
		public int getLength() { return elements.Length; }


        public override void Decode(
            Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
        {
            bool extbit;
            int elements_len;

            // A clear extension bit means the count was written as a constrained length from 1 to
            // 8. A set bit means it was written as an unconstrained length.
            extbit = buffer.DecodeBit("extbit");
            if (!extbit) {
                elements_len = (int)buffer.DecodeLength(1, 8);
            }
            else {
                elements_len = (int)buffer.DecodeLength();
            }
            this.elements = new ITS_Container.ActionID[elements_len];
            for (int elements_cntr1 = 0; elements_cntr1 < this.elements.Length; elements_cntr1++) {
                this.elements[elements_cntr1] = new ITS_Container.ActionID(); this.elements[elements_cntr1].Decode(buffer);
            }
        }

        public override void Encode(
            Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
        {
            bool extbit;
            // Example: 3 elements give extbit false and a length constrained to 1..8. Zero or 9
            // elements give extbit true and an unconstrained length. A null array throws on
            // elements.Length.
            extbit = (this.elements.Length < 1 || this.elements.Length > 8) ? true : false;
            buffer.EncodeBit((bool)extbit, "extbit");
            if (!extbit) {
                buffer.EncodeLength((long)this.elements.Length, 1, 8);
            }
            else {
                buffer.EncodeLength((long)this.elements.Length);
            }
            for (int elements_cntr1 = 0; elements_cntr1 < this.elements.Length; elements_cntr1++) {
				// Unlike the containers, each element is bracketed with its array index instead of
				// -1.
				buffer.Context.EventDispatcher.StartElement(@"element", elements_cntr1);
                this.elements[elements_cntr1].Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"element", elements_cntr1);
            }
        }
    }
}
