namespace SPATV2 {
    using System.Xml.Serialization;

    // The SPaT message classes the ITS controllers exchange (J2735 / ISO TS 19091 SPAT),
    // in the form of the xsd classes around them.

    /// <summary>SPAT ::= SEQUENCE { msgID, name OPTIONAL, intersections IntersectionStateList }</summary>
    [System.SerializableAttribute()]
    public partial class SPAT {
        public short msgID;
        public string name;
        public IntersectionStateList intersections;
    }

    [System.SerializableAttribute()]
    public partial class IntersectionStateList {
        [XmlElement("IntersectionState")]
        public IntersectionState[] IntersectionState;
    }

    /// <summary>The signal state of one intersection: its id, revision, status bits, minute of the year and movements.</summary>
    [System.SerializableAttribute()]
    public partial class IntersectionState {
        public string name;
        public IntersectionReferenceID id;
        public byte revision;
        /// <summary>IntersectionStatusObject, a 16-bit BIT STRING as '0'/'1' text.</summary>
        public string status;
        /// <summary>MinuteOfTheYear (0..527040).</summary>
        public string moy;
        public MovementList states;
        public RegionalIntersectionState regional;
    }

    [System.SerializableAttribute()]
    public partial class IntersectionReferenceID {
        public ushort region;
        [XmlIgnore]
        public bool regionSpecified;
        public ushort id;
    }

    [System.SerializableAttribute()]
    public partial class Altitude {
        public string altitudeValue;
        public AltitudeConfidence altitudeConfidence;
    }

    [System.SerializableAttribute()]
    public partial class DataParameters {
        public string processMethod;
        public string processAgency;
        public string lastCheckedDate;
        public string geoidUsed;
    }

    /// <summary>The elements of an intersection's geometry beyond its identity are kept as XML.</summary>
    [System.SerializableAttribute()]
    public partial class IntersectionGeometry {
        public string name;
        public IntersectionReferenceID id;
        public byte revision;
        [XmlAnyElement]
        public System.Xml.XmlElement[] Any;
    }

    /// <summary>A CHOICE of node offsets (node-XY1..6, node-LatLon, regional), kept as XML.</summary>
    [System.SerializableAttribute()]
    public partial class NodeOffsetPoint {
        [XmlAnyElement]
        public System.Xml.XmlElement[] Any;
    }

    [System.SerializableAttribute()]
    public partial class RoadSegmentList {
        [XmlAnyElement]
        public System.Xml.XmlElement[] Any;
    }

    [System.SerializableAttribute()]
    public partial class RestrictionClassList {
        [XmlAnyElement]
        public System.Xml.XmlElement[] Any;
    }

    // Regional extensions: the ones with a Reg-* base in Spat_v2_BaseTypes derive from it.
    [System.SerializableAttribute()]
    public partial class RegionalIntersectionState : RegIntersectionState {
    }

    [System.SerializableAttribute()]
    public partial class RegionalConnectionManeuverAssist : RegConnectionManeuverAssist {
    }

    [System.SerializableAttribute()]
    public partial class RegionalAdvisorySpeed {
        [XmlAnyElement]
        public System.Xml.XmlElement[] Any;
    }

    [System.SerializableAttribute()]
    public partial class RegionalMovementEvent {
        [XmlAnyElement]
        public System.Xml.XmlElement[] Any;
    }

    [System.SerializableAttribute()]
    public partial class RegionalMovementState {
        [XmlAnyElement]
        public System.Xml.XmlElement[] Any;
    }

    [System.SerializableAttribute()]
    public partial class RegionalMapData {
        [XmlAnyElement]
        public System.Xml.XmlElement[] Any;
    }
}
