/*
 * An integer cause detail limited to 0–255, with named constants for the values 0 to 4. Values
 * from 5 to 255 still pass the range check even though no constant names them. PER encoding and
 * decoding pass these bounds to the base integer codec, and the XML paths check them explicitly.
 */
namespace Spatem {
    using Com.Garlabex.Asn1.Runtime;
    using System.Xml;
    
    
    public class CollisionRiskSubCauseCode : Asn1Integer, Asn1XerDecodeMethod {
        public const int unavailable = 0;
        public const int longitudinalCollisionRisk = 1;
        public const int crossingCollisionRisk = 2;
        public const int lateralCollisionRisk = 3;
        public const int vulnerableRoadUser = 4;
        
        static CollisionRiskSubCauseCode() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public CollisionRiskSubCauseCode() {
        }
        
        public string AsnTypeName {
            get {
                return "CollisionRiskSubCauseCode";
            }
        }
        
        public CollisionRiskSubCauseCode(long value_) : 
                base(value_) {
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, 0, 255);
        }
        
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 0, 255);
        }
        
        public void DecodeDocument(XmlReader reader) {
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Asn1Exception("start tag expected");
            }
            Decode(reader, false);
        }
        
        /// <summary>
        /// Reads the whole element text, parses it, and then rejects values outside 0–255. For
        /// example, text "300" throws Asn1ConsVioException after mValue has already been set to
        /// 300.
        /// </summary>
        public void Decode(XmlReader reader, bool asGroup) {
            string txt = reader.ReadElementContentAsString();
            DecodeXER(txt, null);
            if (((mValue < 0) 
                        || (mValue > 255))) {
                throw new Asn1ConsVioException("mValue", mValue);
            }
        }
        
        /// <summary>
        /// The range is checked before anything is written, so an out-of-range value throws without
        /// touching the encoder.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName) {
            if (((mValue < 0) 
                        || (mValue > 255))) {
                throw new Asn1ConsVioException("mValue", mValue);
            }
            base.Encode(buffer, elemName);
        }
    }
}
