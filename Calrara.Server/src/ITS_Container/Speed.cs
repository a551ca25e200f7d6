/*
 * Pairs a speed value with its confidence as two required fields, encoded one after the other with
 * no presence bits. Decode creates and reads the value and then the confidence. Encode writes them
 * in the same order and wraps each in start and end element events. If either is null, Encode
 * throws Asn1MissingRequiredException naming the first null field it finds.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class Speed : Asn1Type
    {
        
        public SpeedValue speedValue;
        
        public SpeedConfidence speedConfidence;

        static Speed() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public Speed() {
            Init();
        }
        
        public Speed(SpeedValue speedValue_, SpeedConfidence speedConfidence_) {
            this.speedValue = speedValue_;
            this.speedConfidence = speedConfidence_;
        }
        
        /// <summary>
        /// Example: new Speed(1500, 100) holds a SpeedValue of 1500 and a SpeedConfidence of 100,
        /// which is the named equalOrWithinOneMeterPerSec.
        /// </summary>
        public Speed(long speedValue_, long speedConfidence_) {
            this.speedValue = new SpeedValue(speedValue_);
            this.speedConfidence = new SpeedConfidence(speedConfidence_);
        }

        public void Init() {
            speedValue = null;
            speedConfidence = null;
        }

        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            // Clears both fields, so a failed read of the value leaves the confidence null rather
            // than stale.
            this.Init();
            speedValue = new SpeedValue();
            ((Asn1Type) speedValue).Decode(buffer);
            speedConfidence = new SpeedConfidence();
            ((Asn1Type) speedConfidence).Decode(buffer);
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            if (speedValue != null) {
                buffer.Context.EventDispatcher.StartElement( "speedValue", - 1);
                ((Asn1Type)speedValue).Encode(buffer);
                buffer.Context.EventDispatcher.EndElement( "speedValue", - 1);
            }
            else {
                throw new Asn1MissingRequiredException( "speedValue");
            }
            if (speedConfidence != null) {
                buffer.Context.EventDispatcher.StartElement( "speedConfidence", - 1);
                ((Asn1Type)speedConfidence).Encode(buffer);
                buffer.Context.EventDispatcher.EndElement( "speedConfidence", - 1);
            }
            else {
                throw new Asn1MissingRequiredException( "speedConfidence");
            }
        }
    }
}
