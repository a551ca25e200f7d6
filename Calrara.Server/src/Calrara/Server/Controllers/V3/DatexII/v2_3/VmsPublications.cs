/*
 * Plain data classes that XmlSerializer turns into a DATEX II d2LogicalModel document and reads
 * back. The root holds an exchange header and one payload publication. That publication is either
 * a VMS table publication, which is a static inventory of units, records, descriptions and point
 * locations, or a VMS publication, which lists units that point back to their table entries
 * through id/version references. Arrays tagged with XmlElement are written as repeated sibling
 * elements with no wrapper. The underscore-named classes pair an integer index attribute with one
 * nested element, which is how indexed lists are laid out here.
 */
namespace Calrara.Server.Controllers.V3.DatexII.v2_3 {
    using System.Xml.Serialization;
    using Calrara.Server.Controllers.V3.DatexII.v2_2;

    // The DATEX II 2.x model around the VMS classes of ClientFacing_vms.cs: the logical model, the
    // VMS (table) publications and the types those classes name. Only what the v3 VMS inventory
    // and visualized status use is filled in; the enums the v2_2 file holds are taken from there.

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.Xml.Serialization.XmlRootAttribute("d2LogicalModel", Namespace="http://datex2.eu/schema/2/2_0", IsNullable=false)]
    public partial class D2LogicalModel {
        /// <summary>
        /// Like every reference-typed property here, a null value is left out of the written XML
        /// rather than written as an empty element.
        /// </summary>
        public Exchange exchange { get; set; }
        /// <summary>
        /// The declared type is abstract, so the instance must be a VmsPublication or a
        /// VmsTablePublication, the two types listed in XmlInclude on PayloadPublication. The
        /// serializer marks which one it is with an xsi:type attribute on the payloadPublication
        /// element.
        /// </summary>
        public PayloadPublication payloadPublication { get; set; }
        /// <summary>
        /// The initializer means a new model is written with modelBaseVersion="2" unless a caller
        /// changes it, and a parsed document that lacks the attribute keeps "2".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string modelBaseVersion { get; set; } = "2";
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class Exchange {
        /// <summary>
        /// This identifies the supplying system in the exchange header, as a country plus a
        /// national identifier string.
        /// </summary>
        public InternationalIdentifier supplierIdentification { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class InternationalIdentifier {
        /// <summary>
        /// An enum value is written as its member name. Being a value type, it is always emitted,
        /// and its default is the enum's first member.
        /// </summary>
        public CountryEnum country { get; set; }
        public string nationalIdentifier { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmsPublication))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VmsTablePublication))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public abstract partial class PayloadPublication {
        /// <summary>
        /// This is written as xs:dateTime, so the DateTime Kind decides the suffix: Utc gives "Z",
        /// Local gives the machine offset, and Unspecified gives none.
        /// </summary>
        public System.DateTime publicationTime { get; set; }
        public InternationalIdentifier publicationCreator { get; set; }
        /// <summary>
        /// This is written as an attribute on the publication element itself, not as a child
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="language")]
        public string lang { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class HeaderInformation {
        /// <summary>
        /// Both enum fields are non-nullable, so both always appear once a headerInformation object
        /// is set.
        /// </summary>
        public ConfidentialityValueEnum confidentiality { get; set; }
        public InformationStatusEnum informationStatus { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VmsTablePublication : PayloadPublication {
        /// <summary>
        /// This is the table-side header. The VmsPublication subclass has its own identical
        /// property and does not share this one.
        /// </summary>
        public HeaderInformation headerInformation { get; set; }
        /// <summary>
        /// With XmlElement, two tables are written as two sibling vmsUnitTable elements under the
        /// publication, and a null array writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vmsUnitTable")]
        public VmsUnitTable[] vmsUnitTable { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VmsUnitTable {
        /// <summary>
        /// Each record is one physical unit entry inside the table.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vmsUnitRecord")]
        public VmsUnitRecord[] vmsUnitRecord { get; set; }
        /// <summary>
        /// VmsUnit.vmsUnitTableReference points at a table through its id and version attributes,
        /// so these values must match for the link to resolve.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VmsUnitRecord {
        /// <summary>
        /// This is a plain field that is not derived from vmsRecord. A caller filling three
        /// vmsRecord entries must set it to 3 itself.
        /// </summary>
        public int numberOfVms { get; set; }
        /// <summary>
        /// Each entry nests a second vmsRecord element, for example &lt;vmsRecord
        /// vmsIndex="1"&gt;&lt;vmsRecord&gt;…&lt;/vmsRecord&gt;&lt;/vmsRecord&gt;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vmsRecord")]
        public _VmsUnitRecordVmsIndexVmsRecord[] vmsRecord { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }
        /// <summary>
        /// This, together with id, is what VmsUnit.vmsUnitReference must carry to match this
        /// record.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class _VmsUnitRecordVmsIndexVmsRecord {
        public VmsRecord vmsRecord { get; set; }
        /// <summary>
        /// The index is written as an attribute on the outer element, next to the nested VmsRecord.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int vmsIndex { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VmsRecord {
        public MultilingualString vmsDescription { get; set; }
        /// <summary>
        /// The declared type is abstract, and only Point is registered through XmlInclude, so a
        /// location is written with xsi:type="Point".
        /// </summary>
        public Location vmsLocation { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VmsPublication : PayloadPublication {
        public HeaderInformation headerInformation { get; set; }
        /// <summary>
        /// These units are flattened into repeated vmsUnit elements, just as table entries are.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vmsUnit")]
        public VmsUnit[] vmsUnit { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VmsUnit {
        /// <summary>
        /// This links the status unit back to its inventory table by id and version.
        /// </summary>
        public VersionedReference vmsUnitTableReference { get; set; }
        /// <summary>
        /// This links to the matching VmsUnitRecord inside that table.
        /// </summary>
        public VersionedReference vmsUnitReference { get; set; }
        /// <summary>
        /// Each entry pairs vmsIndex with one Vms. The index is what ties it to the vmsRecord with
        /// the same vmsIndex in the table.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("vms")]
        public _VmsUnitVmsIndexVms[] vms { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class _VmsUnitVmsIndexVms {
        public Vms vms { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int vmsIndex { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VersionedReference {
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string id { get; set; }
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string version { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class MultilingualString {
        /// <summary>
        /// XmlArrayItem gives this a wrapper, for example &lt;values&gt;&lt;value
        /// lang="en"&gt;Text&lt;/value&gt;&lt;/values&gt;. With IsNullable=false, null entries are
        /// left out instead of being written as nil.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("value", IsNullable=false)]
        public MultilingualStringValue[] values { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class MultilingualStringValue {
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="language")]
        public string lang { get; set; }
        /// <summary>
        /// XmlText makes the string the element content, while lang stays an attribute.
        /// </summary>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Point))]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public abstract partial class Location {
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class Point : Location {
        /// <summary>
        /// A point is written as pointByCoordinates/pointCoordinates holding latitude and longitude
        /// child elements.
        /// </summary>
        public PointByCoordinates pointByCoordinates { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class PointByCoordinates {
        public PointCoordinates pointCoordinates { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class PointCoordinates {
        /// <summary>
        /// The values are single-precision floats, written in the invariant culture with a dot as
        /// the decimal separator.
        /// </summary>
        public float latitude { get; set; }
        public float longitude { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class _VmsMessageIndexVmsMessage {
        public VmsMessage vmsMessage { get; set; }
        /// <summary>
        /// This is an indexed wrapper with the same shape as the others: an index attribute plus
        /// one nested element.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int messageIndex { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class _TextPage {
        public VmsText vmsText { get; set; }
        /// <summary>
        /// pageNumber is an attribute here, unlike the vmsIndex-style names used elsewhere.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pageNumber { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class _VmsTextLineIndexVmsTextLine {
        public VmsTextLine vmsTextLine { get; set; }
        /// <summary>
        /// Lines are ordered by this attribute, not by their position in the document.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lineIndex { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class _VmsMessagePictogramDisplayAreaIndexVmsPictogramDisplayArea {
        public VmsPictogramDisplayArea vmsPictogramDisplayArea { get; set; }
        /// <summary>
        /// This index identifies the display area that this wrapper entry holds.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pictogramDisplayAreaIndex { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class _VmsPictogramDisplayAreaPictogramSequencingIndexVmsPictogram {
        public VmsPictogram vmsPictogram { get; set; }
        /// <summary>
        /// This index orders the pictograms inside one display area.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pictogramSequencingIndex { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class _VmsPictogramDisplayAreaIndexPictogramDisplayAreaSettings {
        /// <summary>
        /// Only the index is modelled for display-area settings, so this element carries nothing
        /// but that attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int pictogramDisplayAreaIndex { get; set; }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class TextDisplayAreaSettings {
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VmsManagedLogicalLocation {
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VmsDynamicCharacteristics {
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VmsFault {
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class _ExtensionType {
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum VmsDatexPictogramEnum {
        /// <summary>
        /// Members are written as their exact names, so renaming one changes the XML value, for
        /// example "maximumSpeedLimitedToTheFigureIndicated".
        /// </summary>
        blankVoid,
        maximumSpeedLimitedToTheFigureIndicated,
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum VmsDatexSupplementalPictogramEnum {
        /// <summary>
        /// This holds a single member, so every supplemental pictogram is written as "other".
        /// </summary>
        other,
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public enum VmsMessageInformationTypeEnum {
        /// <summary>
        /// Member names are written verbatim as the message category text.
        /// </summary>
        information,
        regulatory,
        warning,
    }
}
