/*
 * Defines integer field types and the header record used by the PDU types in this namespace. Each
 * integer type extends Asn1Integer and passes one fixed pair of lower and upper bounds to both its
 * Decode and its Encode, so both sides agree on the field width; its constants name chosen values
 * inside that range. ItsPduHeader groups protocolVersion, messageID and stationID, decoding fresh
 * instances in that order and encoding them in the same order, with Asn1MissingRequiredException
 * for any null field. Every type here other than _ITS_ContainerValues passes
 * _ITS_ContainerValues._rtkey to _SetKey2 in its static constructor.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions {
/// <summary>
/// Holds the _rtkey that the static constructor of each other type in this file passes to _SetKey2.
/// </summary>
public class _ITS_ContainerValues {
    // Runtime key placeholder
    static public readonly byte[] _rtkey = { 0x00 };
}
// ============================================================================
//                        ItsPduHeader_protocolVersion                        
// ============================================================================

#region ItsPduHeader_protocolVersion


public class ItsPduHeader_protocolVersion : Asn1Integer {

    #region ItsPduHeader_protocolVersion_Constructors
    static ItsPduHeader_protocolVersion() {
    _SetKey2(_ITS_ContainerValues._rtkey);
    } // End of Static
      
    // Default constructor
    public ItsPduHeader_protocolVersion()
    {
    }

    // Value Constructor
    public ItsPduHeader_protocolVersion(long value_)
    : base (value_)
    {
    }
    #endregion

    #region ItsPduHeader_protocolVersion_Encode_Decode
    /// <summary>
    /// Bounds 0 to 255 give 256 possible values, which a PER constrained whole number fits in 8
    /// bits; Encode passes the same bounds so both sides use that width.
    /// </summary>
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
       base.Decode(buffer, 0, 255);
    }

    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
       base.Encode(buffer, 0, 255);
    }
    #endregion

    /// <summary>
    /// Named value only; the Encode and Decode shown pass just the bounds, not this constant.
    /// </summary>
    public const int currentVersion = 1;


} // End of ItsPduHeader_protocolVersion

#endregion


// ============================================================================
//                           ItsPduHeader_messageID                            
// ============================================================================

#region ItsPduHeader_messageID
public class ItsPduHeader_messageID : Asn1Integer {

    #region ItsPduHeader_messageID_Constructors
    static ItsPduHeader_messageID() {
    _SetKey2(_ITS_ContainerValues._rtkey);
    } // End of Static
      
    // Default constructor
    public ItsPduHeader_messageID()
    {
    }

    // Value Constructor
    public ItsPduHeader_messageID(long value_)
    : base (value_)
    {
    }
    #endregion

    #region ItsPduHeader_messageID_Encode_Decode
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
       // Same 0 to 255 range as protocolVersion, so messageID also takes an 8-bit field.
       base.Decode(buffer, 0, 255);
    }

    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
       base.Encode(buffer, 0, 255);
    }
    #endregion

    /// <summary>
    /// Named message kinds within 0 to 255; nothing in this class ties the stored value to one of
    /// them.
    /// </summary>
    public const int denm = 1;
    public const int cam = 2;
    public const int poi = 3;
    public const int spat = 4;
    public const int map = 5;
    public const int ivi = 6;
    public const int ev_rsr = 7;


} // End of ItsPduHeader_messageID
#endregion

// ============================================================================
//                                   StationID                                  
// ============================================================================

public class StationID : Asn1Integer {

    #region StationID_Constructors
    static StationID() {
    _SetKey2(_ITS_ContainerValues._rtkey);
    } // End of Static
      
    // Default constructor
    public StationID()
    {
    }

    // Value Constructor
    public StationID(long value_)
    : base (value_)
    {
    }
    #endregion

    #region StationID_Encode_Decode
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
       // 4294967295 is 2^32 - 1, beyond int, hence the long literal; the range spans 2^32 values
       // and so takes 32 bits.
       base.Decode(buffer, 0, 4294967295L);
    }

    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
       base.Encode(buffer, 0, 4294967295L);
    }
    #endregion

} // End of StationID

// ============================================================================
//                               ItsPduHeader
// ============================================================================
public class ItsPduHeader : Asn1Type {

    #region ItsPduHeader_Constructors
    static ItsPduHeader() {
    _SetKey2(_ITS_ContainerValues._rtkey);
    } // End of Static
      
    // Default constructor
    public ItsPduHeader()
    {
      Init();
    }

    // Value constructor
    public ItsPduHeader(ItsPduHeader_protocolVersion protocolVersion_,
    ItsPduHeader_messageID messageID_,
    StationID stationID_)
    {
    protocolVersion = protocolVersion_;
    messageID = messageID_;
    stationID = stationID_;
    }

    // Value constructor
    public ItsPduHeader(long protocolVersion_,
    long messageID_,
    long stationID_)
    {
    // Wraps each raw number in its field type; in the code shown, the bounds are applied only in
    // Encode and Decode, not here.
    protocolVersion =  new ItsPduHeader_protocolVersion(protocolVersion_);
    messageID =  new ItsPduHeader_messageID(messageID_);
    stationID =  new StationID(stationID_);
    }
    #endregion

    #region ItsPduHeader_Init
    public void Init() {
    // Sequence init routine
    protocolVersion = null;
    messageID = null;
    stationID = null;
    }

    #endregion

    #region ItsPduHeader_Encode_Decode
    /// <summary>
    /// Init clears all three fields, then each is rebuilt and read in the order protocolVersion,
    /// messageID, stationID, matching Encode.
    /// </summary>
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
    Init();
       
       protocolVersion = new ItsPduHeader_protocolVersion();
       protocolVersion.Decode(buffer);

       messageID = new ItsPduHeader_messageID();
       messageID.Decode(buffer);

       stationID = new StationID();
       stationID.Decode(buffer);
    }

    /// <summary>
    /// Each field is required; a null one throws after the earlier fields are already written, so a
    /// failed Encode can leave a partly filled buffer.
    /// </summary>
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
       if (protocolVersion != null) {
       buffer.Context.EventDispatcher.StartElement("protocolVersion");
       protocolVersion.Encode(buffer);
       buffer.Context.EventDispatcher.EndElement("protocolVersion");
       }
       else
         throw new Asn1MissingRequiredException("protocolVersion");

       if (messageID != null) {
       buffer.Context.EventDispatcher.StartElement("messageID");
       messageID.Encode(buffer);
       buffer.Context.EventDispatcher.EndElement("messageID");
       }
       else
         throw new Asn1MissingRequiredException("messageID");

       if (stationID != null) {
       buffer.Context.EventDispatcher.StartElement("stationID");
       stationID.Encode(buffer);
       buffer.Context.EventDispatcher.EndElement("stationID");
       }
       else
         throw new Asn1MissingRequiredException("stationID");
    }

       #endregion

    public ItsPduHeader_protocolVersion protocolVersion;
    public ItsPduHeader_messageID messageID;
    public StationID stationID;
} // End of ItsPduHeader

// ============================================================================
//                                StationType                                 
// ============================================================================
public class StationType : Asn1Integer {

    #region StationType_Constructors
    static StationType() {
    _SetKey2(_ITS_ContainerValues._rtkey);
    } // End of Static
      
    // Default constructor
    public StationType()
    {
    }

    // Value Constructor
    public StationType(long value_)
    : base (value_)
    {
    }
    #endregion

    #region StationType_Encode_Decode
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
       base.Decode(buffer, 0, 255);
    }

    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
       base.Encode(buffer, 0, 255);
    }
    #endregion

    /// <summary>
    /// Named station kinds; numbering skips 12 to 14 and resumes at roadSideUnit = 15, while the
    /// bounds still allow any value from 0 to 255.
    /// </summary>
    public const int unknown = 0;
    public const int pedestrian = 1;
    public const int cyclist = 2;
    public const int moped = 3;
    public const int motorcycle = 4;
    public const int passengerCar = 5;
    public const int bus = 6;
    public const int lightTruck = 7;
    public const int heavyTruck = 8;
    public const int trailer = 9;
    public const int specialVehicles = 10;
    public const int tram = 11;
    public const int roadSideUnit = 15;

} // End of StationType

// ============================================================================
//                                  Latitude                                  
// ============================================================================
public class Latitude : Asn1Integer {

    #region Latitude_Constructors
    static Latitude() {
    _SetKey2(_ITS_ContainerValues._rtkey);
    } // End of Static
      
    // Default constructor
    public Latitude()
    {
    }

    // Value Constructor
    public Latitude(long value_)
    : base (value_)
    {
    }
    #endregion

    #region Latitude_Encode_Decode
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
       // Units follow from the constants below: oneMicrodegreeNorth = 10 makes one degree
       // 10,000,000 units, so the lower bound -900000000 is 90 degrees south and 45 degrees north
       // is 450000000.
       base.Decode(buffer, -900000000, 900000001);
    }

    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
       base.Encode(buffer, -900000000, 900000001);
    }
    #endregion

    public const int oneMicrodegreeSouth = -10;
    public const int oneMicrodegreeNorth = 10;
    /// <summary>
    /// One above the 900000000 that marks 90 degrees north, so it sits at the top of the range and
    /// never names a real position.
    /// </summary>
    public const int unavailable = 900000001;

} // End of Latitude

// ============================================================================
//                                 Longitude                                  
// ============================================================================
public class Longitude : Asn1Integer {

    #region Longitude_Constructors
    static Longitude() {
    _SetKey2(_ITS_ContainerValues._rtkey);
    } // End of Static
      
    // Default constructor
    public Longitude()
    {
    }

    // Value Constructor
    public Longitude(long value_)
    : base (value_)
    {
    }
    #endregion

    #region Longitude_Encode_Decode
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
       // Same scale as Latitude, ten units per microdegree, so the bounds reach 180 degrees on
       // each side: 1800000000 is 180 degrees east.
       base.Decode(buffer, -1800000000, 1800000001);
    }

    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
       base.Encode(buffer, -1800000000, 1800000001);
    }
    #endregion

    public const int oneMicrodegreeWest = -10;
    public const int oneMicrodegreeEast = 10;
    /// <summary>
    /// One above 180 degrees east, at the top of the encoded range.
    /// </summary>
    public const int unavailable = 1800000001;

} // End of Longitude

// ============================================================================
//                                SemiAxisLength                              
// ============================================================================
public class SemiAxisLength : Asn1Integer {

    #region SemiAxisLength_Constructors
    static SemiAxisLength() {
    _SetKey2(_ITS_ContainerValues._rtkey);
    } // End of Static
      
    // Default constructor
    public SemiAxisLength()
    {
    }

    // Value Constructor
    public SemiAxisLength(long value_)
    : base (value_)
    {
    }
    #endregion

    #region SemiAxisLength_Encode_Decode
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
       // 0 to 4095 is 4096 values, a 12-bit field; with oneCentimeter = 1, a value of 250 means
       // 250 centimetres.
       base.Decode(buffer, 0, 4095);
    }

    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
       base.Encode(buffer, 0, 4095);
    }
    #endregion

    public const int oneCentimeter = 1;
    /// <summary>
    /// The two top values carry the named outOfRange and unavailable meanings rather than lengths,
    /// so measured lengths stop at 4093 centimetres.
    /// </summary>
    public const int outOfRange = 4094;
    public const int unavailable = 4095;

} // End of SemiAxisLength

// ============================================================================
//                                HeadingValue                                
// ============================================================================
public class HeadingValue : Asn1Integer {

    #region HeadingValue_Constructors
    static HeadingValue() {
    _SetKey2(_ITS_ContainerValues._rtkey);
    } // End of Static
      
    // Default constructor
    public HeadingValue()
    {
    }

    // Value Constructor
    public HeadingValue(long value_)
    : base (value_)
    {
    }
    #endregion

    #region HeadingValue_Encode_Decode
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
       // The constants put ten units per degree, wgs84East = 900 being 90 degrees, so 450 is 45
       // degrees; the top value 3601 is reserved as unavailable.
       base.Decode(buffer, 0, 3601);
    }

    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
       base.Encode(buffer, 0, 3601);
    }
    #endregion

    public const int wgs84North = 0;
    public const int wgs84East = 900;
    public const int wgs84South = 1800;
    public const int wgs84West = 2700;
    public const int unavailable = 3601;

} // End of HeadingValue
} // End of CAM_PDU_Descriptions namespace
