/*
 * A tolling zone record built from a latitude, a longitude and an optional zone identifier, read
 * and written through the runtime's PER buffers. Encode and Decode must agree on order: first a
 * presence bit for the identifier, then latitude, then longitude, then the identifier only when
 * that bit is set. The two coordinates are required, so Encode throws if either is null. A null
 * identifier only clears the presence bit. All three fields are public and can be replaced between
 * calls.
 */
using Com.Garlabex.Asn1.Runtime;
using static CAM_PDU_Descriptions._ITS_ContainerValues;
namespace CAM_PDU_Descriptions {
public class CenDsrcTollingZone : Asn1Type {
    public Latitude protectedZoneLatitude;
    public Longitude protectedZoneLongitude;
    public CAM_PDU_Descriptions.CenDsrcTollingZoneID cenDsrcTollingZoneID;

    static CenDsrcTollingZone() {
      _SetKey2(_rtkey);
    }

    public CenDsrcTollingZone () {
        Init();
    }

    /// <summary>
    /// Stores the given objects as they are; no check of any kind is made here.
    /// </summary>
    public CenDsrcTollingZone (Latitude protectedZoneLatitude_, Longitude
       protectedZoneLongitude_, CAM_PDU_Descriptions.CenDsrcTollingZoneID
       cenDsrcTollingZoneID_) {
        protectedZoneLatitude = protectedZoneLatitude_;
        protectedZoneLongitude = protectedZoneLongitude_;
        cenDsrcTollingZoneID = cenDsrcTollingZoneID_;
    }

    /// <summary>
    /// Leaves cenDsrcTollingZoneID null, so Encode writes a false presence bit and omits the
    /// identifier.
    /// </summary>
    public CenDsrcTollingZone (Latitude protectedZoneLatitude_, Longitude
       protectedZoneLongitude_) {
        protectedZoneLatitude = protectedZoneLatitude_;
        protectedZoneLongitude = protectedZoneLongitude_;
    }

    public CenDsrcTollingZone (long protectedZoneLatitude_, long
       protectedZoneLongitude_, long cenDsrcTollingZoneID_) {
        protectedZoneLatitude = new Latitude (protectedZoneLatitude_);
        protectedZoneLongitude = new Longitude (protectedZoneLongitude_);
        cenDsrcTollingZoneID = new CAM_PDU_Descriptions.CenDsrcTollingZoneID
           (cenDsrcTollingZoneID_);
    }

    public CenDsrcTollingZone (long protectedZoneLatitude_, long
       protectedZoneLongitude_) {
        protectedZoneLatitude = new Latitude (protectedZoneLatitude_);
        protectedZoneLongitude = new Longitude (protectedZoneLongitude_);
    }

    public void Init () {
        protectedZoneLatitude = null;
        protectedZoneLongitude = null;
        cenDsrcTollingZoneID = null;
    }

    public override void Decode (Asn1PerDecodeBuffer buffer) {
        // Clearing first means a decode that throws partway leaves null fields rather than values
        // from an earlier message.
        Init();

        // The presence bit comes before both coordinates in the buffer, so it must be read before
        // them.
        bool cenDsrcTollingZoneIDPresent = buffer.DecodeBit("cenDsrcTollingZoneIDPresent");

        protectedZoneLatitude = new Latitude();
        protectedZoneLatitude.Decode (buffer);

        protectedZoneLongitude = new Longitude();
        protectedZoneLongitude.Decode (buffer);

        if (cenDsrcTollingZoneIDPresent) {
            cenDsrcTollingZoneID = new
               CAM_PDU_Descriptions.CenDsrcTollingZoneID();
            cenDsrcTollingZoneID.Decode (buffer);
        } else {
            cenDsrcTollingZoneID = null;
        }
    }

    public override void Encode (Asn1PerEncodeBuffer buffer) {
        // Writes the presence bit before any field, mirroring Decode; the identifier itself is
        // appended last, and only when it is non-null.
        buffer.EncodeBit(cenDsrcTollingZoneID != null, null);

        if (protectedZoneLatitude != null) {
            buffer.Context.EventDispatcher.StartElement ("protectedZoneLatitude", -1);
            protectedZoneLatitude.Encode (buffer);
            buffer.Context.EventDispatcher.EndElement ("protectedZoneLatitude", -1);
        }
        else {
            throw new Asn1MissingRequiredException ("protectedZoneLatitude");
        }

        if (protectedZoneLongitude != null) {
            buffer.Context.EventDispatcher.StartElement ("protectedZoneLongitude", -1);
            protectedZoneLongitude.Encode (buffer);
            buffer.Context.EventDispatcher.EndElement ("protectedZoneLongitude", -1);
        }
        else {
            throw new Asn1MissingRequiredException ("protectedZoneLongitude");
        }

        if (cenDsrcTollingZoneID != null) {
            buffer.Context.EventDispatcher.StartElement ("cenDsrcTollingZoneID", -1);
            cenDsrcTollingZoneID.Encode (buffer);
            buffer.Context.EventDispatcher.EndElement ("cenDsrcTollingZoneID", -1);
        }
    }

} // CenDsrcTollingZone

} // CAM-PDU-Descriptions
