/*
 * Holds a reference position as four fields coded under PER in a fixed order: latitude, longitude,
 * a PosConfidenceEllipse and an Altitude. The last two are nested sequences, so Decode and Encode
 * recurse into them and, through Altitude, into AltitudeValue and AltitudeConfidence. Decode
 * clears all fields with Init and then builds fresh objects in order. Encode writes them in the
 * same order and throws Asn1MissingRequiredException, naming the field, at the first null one,
 * including a null inside a nested sequence.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions
{
// // // // // // // // // // 
// 
//  ASN.1 DEFINITION
//      ReferencePosition ::= SEQUENCE {
//          latitude Latitude,
//          longitude Longitude,
//          positionConfidenceEllipse PosConfidenceEllipse,
//          altitude Altitude
//      }
// 
// // // // // // // // // //
    
    public class ReferencePosition : Asn1Type {
        
        public Latitude latitude;
        public Longitude longitude;
        public PosConfidenceEllipse positionConfidenceEllipse;
        public Altitude altitude;

        static ReferencePosition () {
            _SetKey2 (_ITS_ContainerValues._rtkey);
        }
    
        public ReferencePosition() {
            Init();
        }
        
        public ReferencePosition (Latitude latitude_, Longitude longitude_, PosConfidenceEllipse positionConfidenceEllipse_, Altitude altitude_)
        {
            latitude = latitude_;
            longitude = longitude_;
            positionConfidenceEllipse = positionConfidenceEllipse_;
            altitude = altitude_;
        }
        
        /// <summary>
        /// Wraps latitude and longitude from raw integers but takes the ellipse and altitude as
        /// built objects stored by reference; a null here passes construction and fails only in
        /// Encode.
        /// </summary>
        public ReferencePosition (long latitude_, long longitude_, PosConfidenceEllipse positionConfidenceEllipse_, Altitude altitude_)
        {
            latitude  = new Latitude(latitude_);
            longitude = new Longitude(longitude_);
            positionConfidenceEllipse = positionConfidenceEllipse_;
            altitude = altitude_;
        }

        public void Init() {
            latitude = null;
            longitude = null;
            positionConfidenceEllipse = null;
            altitude = null;
        }

        /// <summary>
        /// Every field is replaced by a newly created object, so decoding into a used
        /// ReferencePosition keeps nothing from before, and objects that were handed to a
        /// constructor are not written into.
        /// </summary>
        public override void Decode (Asn1PerDecodeBuffer buffer)
        {
            this.Init();
            latitude = new Latitude ();
            latitude.Decode (buffer);
            longitude = new Longitude ();
            longitude.Decode (buffer);
            positionConfidenceEllipse = new PosConfidenceEllipse ();
            positionConfidenceEllipse.Decode (buffer);
            altitude = new Altitude ();
            altitude.Decode (buffer);
        }

        /// <summary>
        /// The StartElement and EndElement pairs bracket each field by name for the buffer's event
        /// dispatcher, so nested sequences produce nested pairs; for example, the altitude pair
        /// encloses the pairs for altitudeValue and altitudeConfidence.
        /// </summary>
        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            if (latitude != null) {
                buffer.Context.EventDispatcher.StartElement ("latitude", -1);
                latitude.Encode (buffer);
                buffer.Context.EventDispatcher.EndElement ("latitude", -1);
            }
            else { 
                throw new Asn1MissingRequiredException ("latitude");
            }
            if (longitude != null) {
                buffer.Context.EventDispatcher.StartElement ("longitude", -1);
                longitude.Encode (buffer);
                buffer.Context.EventDispatcher.EndElement ("longitude", -1);
            }
            else { 
                throw new Asn1MissingRequiredException ("longitude");
            }
            if (positionConfidenceEllipse != null) {
                buffer.Context.EventDispatcher.StartElement ("positionConfidenceEllipse", -1);
                positionConfidenceEllipse.Encode (buffer);
                buffer.Context.EventDispatcher.EndElement ("positionConfidenceEllipse", -1);
            }
            else { 
                throw new Asn1MissingRequiredException ("positionConfidenceEllipse");
            }
            if (altitude != null) {
                buffer.Context.EventDispatcher.StartElement ("altitude", -1);
                altitude.Encode (buffer);
                buffer.Context.EventDispatcher.EndElement ("altitude", -1);
            }
            else { 
                throw new Asn1MissingRequiredException ("altitude");
            }
        }
    }
}
