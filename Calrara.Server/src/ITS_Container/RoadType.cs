/*
 * Represents a road type as one of four enumerated values, 0 to 3. Each value has a factory method
 * that creates a single shared instance on first use and then reuses it. ValueOf maps an integer
 * to that shared instance. Decode reads the index from the buffer into the inherited mValue,
 * DecodeEnumValue reads it without creating an object, and Encode writes mValue back. Each of
 * these paths rejects values outside 0–3 with Asn1InvalidEnumException.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class RoadType : Asn1Enumerated
    {
        
        /// <summary>
        /// Stays null until the first call to the matching factory method, which then stores the
        /// instance here for later calls.
        /// </summary>
        private static RoadType _urban_NoStructuralSeparationToOppositeLanes;
        
        public static RoadType urban_NoStructuralSeparationToOppositeLanes() {
            if (_urban_NoStructuralSeparationToOppositeLanes == null)_urban_NoStructuralSeparationToOppositeLanes = new RoadType(0);
            return _urban_NoStructuralSeparationToOppositeLanes;
        }
        
        private static RoadType _urban_WithStructuralSeparationToOppositeLanes;
        
        public static RoadType urban_WithStructuralSeparationToOppositeLanes() {
            if (_urban_WithStructuralSeparationToOppositeLanes == null)_urban_WithStructuralSeparationToOppositeLanes = new RoadType(1);
            return _urban_WithStructuralSeparationToOppositeLanes;
        }
        
        private static RoadType _nonUrban_NoStructuralSeparationToOppositeLanes;
        
        public static RoadType nonUrban_NoStructuralSeparationToOppositeLanes() {
            if (_nonUrban_NoStructuralSeparationToOppositeLanes == null)_nonUrban_NoStructuralSeparationToOppositeLanes = new RoadType(2);
            return _nonUrban_NoStructuralSeparationToOppositeLanes;
        }
        
        private static RoadType _nonUrban_WithStructuralSeparationToOppositeLanes;
        
        public static RoadType nonUrban_WithStructuralSeparationToOppositeLanes() {
            if (_nonUrban_WithStructuralSeparationToOppositeLanes == null)_nonUrban_WithStructuralSeparationToOppositeLanes = new RoadType(3);
            return _nonUrban_WithStructuralSeparationToOppositeLanes;
        }

        static RoadType() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// The constructor is protected, so code outside this type and its subclasses obtains
        /// instances through the factory methods or ValueOf.
        /// </summary>
        protected RoadType(int value_) : base (value_) {
        }

        /// <summary>
        /// Each case returns the cached instance, so two calls with the same value yield the same
        /// object: ValueOf(2) twice returns one nonUrban_NoStructuralSeparationToOppositeLanes
        /// instance.
        /// </summary>
        public static RoadType ValueOf(int _value) {
            switch (_value) {
                case 0:
                    return urban_NoStructuralSeparationToOppositeLanes();
                case 1:
                    return urban_WithStructuralSeparationToOppositeLanes();
                case 2:
                    return nonUrban_NoStructuralSeparationToOppositeLanes();
                case 3:
                    return nonUrban_WithStructuralSeparationToOppositeLanes();
                default:
                    throw new Asn1InvalidEnumException(_value);
            }
        }
        
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            long enumVal;
            // The count 4 passed here matches the four cases below; DecodeEnumValue and Encode
            // pass the same count, so all three agree on the field.
            enumVal = buffer.DecodeConsWholeNumber(4);
            switch (enumVal) {
                case 0 : 
                    // Decode writes mValue in place, so calling it on an instance returned by a
                    // factory method changes that shared instance for every holder of it.
                    mValue = 0;
                    break;
                case 1 : 
                    mValue = 1;
                    break;
                case 2 : 
                    mValue = 2;
                    break;
                case 3 : 
                    mValue = 3;
                    break;
                default:
                    throw new Asn1InvalidEnumException(enumVal);
            }
        }
        
        /// <summary>
        /// Returns the decoded index as an int and creates no RoadType instance; for example, a
        /// wire index of 3 returns 3.
        /// </summary>
        public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer) {
            long enumVal;
            int enumValTemp;
            enumVal = buffer.DecodeConsWholeNumber(4);
            switch (enumVal) {
                case 0 : 
                    enumValTemp = 0;
                    break;
                case 1 : 
                    enumValTemp = 1;
                    break;
                case 2 : 
                    enumValTemp = 2;
                    break;
                case 3 : 
                    enumValTemp = 3;
                    break;
                default:
                    throw new Asn1InvalidEnumException(enumVal);
            }
            return enumValTemp;
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            long enumVal;
            switch (mValue) {
                case 0 : 
                    enumVal = 0;
                    break;
                case 1 : 
                    enumVal = 1;
                    break;
                case 2 : 
                    enumVal = 2;
                    break;
                case 3 : 
                    enumVal = 3;
                    break;
                default:
                    // An mValue outside 0–3 throws before anything is written to the buffer.
                    throw new Asn1InvalidEnumException(mValue);
            }
            buffer.EncodeConsWholeNumber(enumVal, 4);
        }
    }
}
