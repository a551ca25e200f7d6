/*
 * Object model that System.Xml.Serialization maps to and from the sign layout XML. A Vms_Layouts
 * list holds SignLayout entries, each with an overall Size, LogicalUnit entries and IOControllers
 * groups. A LogicalUnit carries colours, geometry, edit settings, protocols, picture content and
 * VirtualUnit entries with start and end positions, while IOControllers nest IOController,
 * Category and CategoryPLC levels. Every type is a plain property bag with an implicit
 * parameterless constructor and no logic or validation, so any range or consistency rule must be
 * checked by the code that fills or reads these objects.
 */
using System.Xml.Serialization;

namespace DatexIIVmsRestApi
{
    /// <summary>
    /// Width and Height are integer XML attributes. A non-numeric value in the document makes
    /// deserialization fail, and an absent attribute leaves 0. SignLayout and LogicalUnit both use
    /// this type for their Size child element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("Size")]
    public class Size
    {

        private int widthField;

        private int heightField;

        [System.Xml.Serialization.XmlAttributeAttribute("Width")]
        public int Width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Height")]
        public int Height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }
    }

    /// <summary>
    /// Unlike Size, Rows and Chars are strings. The serializer copies the attribute text as it
    /// stands, accepts any text, and leaves null when the attribute is missing, so callers that
    /// need numbers must parse and range-check them themselves.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("Dims")]
    public class Dims
    {
        private string rowsField;

        private string charsField;

        [System.Xml.Serialization.XmlAttributeAttribute("Rows")]
        public string Rows
        {
            get
            {
                return this.rowsField;
            }
            set
            {
                this.rowsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Chars")]
        public string Chars
        {
            get
            {
                return this.charsField;
            }
            set
            {
                this.charsField = value;
            }
        }
    }

    /// <summary>
    /// One sign entry. The scalar identity and status values map to XML attributes (ID, Name,
    /// Disabled, isDeleted, UseLayoutAsStyle), while Size, LogicalUnit and IOControllers map to
    /// child elements. DesignerCategoryAttribute only affects design-time tooling and plays no part
    /// in serialization.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("SignLayout")]
    [System.Xml.Serialization.XmlTypeAttribute("SignLayout")]
    public class SignLayout
    {

        private Size sizeField;

        private LogicalUnit[] logicalUnitField;

        private IOControllers[] iOControllersField;

        private int idField;

        private string nameField;

        private bool disabledField;

        private bool isDeletedField;

        private bool useLayoutAsStyle;

        /// <summary>
        /// A single Size child element. A null value is left out when writing, and a document
        /// without it leaves this null after reading.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Size")]
        public Size Size
        {
            get
            {
                return this.sizeField;
            }
            set
            {
                this.sizeField = value;
            }
        }

        /// <summary>
        /// XmlElementAttribute on an array writes each LogicalUnit as a direct child of SignLayout,
        /// with no wrapper element around them. When the XML has none, this can come back null
        /// instead of empty, so check it before iterating.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("LogicalUnit", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LogicalUnit[] LogicalUnit
        {
            get
            {
                return this.logicalUnitField;
            }
            set
            {
                this.logicalUnitField = value;
            }
        }

        /// <summary>
        /// Like LogicalUnit, each IOControllers entry repeats directly under SignLayout with no
        /// wrapper. Expect null when the document has none.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("IOControllers", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IOControllers[] IOControllers
        {
            get
            {
                return this.iOControllersField;
            }
            set
            {
                this.iOControllersField = value;
            }
        }

        /// <summary>
        /// Integer attribute, so it is always written, as 0 if never set. A missing attribute reads
        /// back as 0, which is the same as an explicit ID of 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("ID")]
        public int ID
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Name")]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <summary>
        /// Booleans are written as true or false. Reading accepts the XML boolean forms, and a
        /// missing attribute gives false.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("Disabled")]
        public bool Disabled
        {
            get
            {
                return this.disabledField;
            }
            set
            {
                this.disabledField = value;
            }
        }

        /// <summary>
        /// The XML attribute is spelled isDeleted, with a lowercase i, while the property is
        /// IsDeleted. XML names are case sensitive, so documents must use the lowercase spelling.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("isDeleted")]
        public bool IsDeleted
        {
            get
            {
                return this.isDeletedField;
            }
            set
            {
                this.isDeletedField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("UseLayoutAsStyle")]
        public bool UseLayoutAsStyle
        {
            get
            {
                return this.useLayoutAsStyle;
            }
            set
            {
                this.useLayoutAsStyle = value;
            }
        }
    }

    /// <summary>
    /// Enabled and Limit are kept as raw attribute text rather than bool or int. Whatever the
    /// document holds is carried unchanged, and a missing attribute leaves null.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("LedTestOnStart")]
    public class LedTestOnStart
    {
        private string enabledField;

        private string limitField;

        [System.Xml.Serialization.XmlAttributeAttribute("Enabled")]
        public string Enabled
        {
            get
            {
                return this.enabledField;
            }
            set
            {
                this.enabledField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Limit")]
        public string Limit
        {
            get
            {
                return this.limitField;
            }
            set
            {
                this.limitField = value;
            }
        }
    }

    /// <summary>
    /// Uses two array styles. Colors and Contents put their items inside a named wrapper element,
    /// while Protocol and VirtualUnit repeat directly under LogicalUnit. Address, Type and SubType
    /// are free-text attributes.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("LogicalUnit")]
    public class LogicalUnit
    {

        private ColorsColor[] colorsField;

        private Size sizeField;

        private Dims dimsField;

        private Position positionField;

        private Resolution resolutionField;

        private EditSettings editSettingsField;

        private ContentData[] contentField;

        private Protocol[] protocolField;

        private VirtualUnit[] virtualUnitField;

        private string addressField;

        private string typeField;

        private string subTypeField;

        /// <summary>
        /// Serialized as a Colors element containing one Color element per entry. IsNullable=false
        /// means a null entry in the array is skipped on write instead of being written as a nil
        /// element.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("Colors")]
        [System.Xml.Serialization.XmlArrayItemAttribute("Color", typeof(ColorsColor), Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public ColorsColor[] Colors
        {
            get
            {
                return this.colorsField;
            }
            set
            {
                this.colorsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Size")]
        public Size Size
        {
            get
            {
                return this.sizeField;
            }
            set
            {
                this.sizeField = value;
            }
        }

        /// <summary>
        /// Single Dims child, with its Rows and Chars held as text.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Dims")]
        public Dims Dims
        {
            get
            {
                return this.dimsField;
            }
            set
            {
                this.dimsField = value;
            }
        }

        /// <summary>
        /// Integer X and Y attributes. Both are written even when 0, so an unset Position object
        /// still produces coordinates 0,0.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Position", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Position Position
        {
            get
            {
                return this.positionField;
            }
            set
            {
                this.positionField = value;
            }
        }

        /// <summary>
        /// Null unless the document has an EditSettings element, so callers must check it before
        /// reading Editable or DefaultValue.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("EditSettings", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public EditSettings EditSettings
        {
            get
            {
                return this.editSettingsField;
            }
            set
            {
                this.editSettingsField = value;
            }
        }

        /// <summary>
        /// Same Width/Height shape as Size but a separate type. Either one can change without
        /// altering the other element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Resolution", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Resolution Resolution
        {
            get
            {
                return this.resolutionField;
            }
            set
            {
                this.resolutionField = value;
            }
        }

        /// <summary>
        /// Each Protocol repeats as a sibling element carrying only its Type attribute, and any
        /// number may appear.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Protocol", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Protocol[] Protocol
        {
            get
            {
                return this.protocolField;
            }
            set
            {
                this.protocolField = value;
            }
        }

        /// <summary>
        /// The property is named Content, but the XML uses a Contents wrapper with ContentData
        /// items, so the code name and the XML name differ here.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("Contents")]
        [System.Xml.Serialization.XmlArrayItemAttribute("ContentData", typeof(ContentData), Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public ContentData[] Content
        {
            get
            {
                return this.contentField;
            }
            set
            {
                this.contentField = value;
            }
        }

        /// <summary>
        /// VirtualUnit entries repeat directly under LogicalUnit, each with its own start and end
        /// positions.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("VirtualUnit", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VirtualUnit[] VirtualUnit
        {
            get
            {
                return this.virtualUnitField;
            }
            set
            {
                this.virtualUnitField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Address")]
        public string Address
        {
            get
            {
                return this.addressField;
            }
            set
            {
                this.addressField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Type")]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("SubType")]
        public string SubType
        {
            get
            {
                return this.subTypeField;
            }
            set
            {
                this.subTypeField = value;
            }
        }
    }

    /// <summary>
    /// Its XML type name is Color. LED and R, G, B are all kept as text, so no numeric range check
    /// happens on read or write.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("Color")]
    public class ColorsColor
    {
        private string lEDField;

        private string rField;

        private string gField;

        private string bField;

        [System.Xml.Serialization.XmlAttributeAttribute("LED")]
        public string LED
        {
            get
            {
                return this.lEDField;
            }
            set
            {
                this.lEDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("R")]
        public string R
        {
            get
            {
                return this.rField;
            }
            set
            {
                this.rField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("G")]
        public string G
        {
            get
            {
                return this.gField;
            }
            set
            {
                this.gField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("B")]
        public string B
        {
            get
            {
                return this.bField;
            }
            set
            {
                this.bField = value;
            }
        }
    }

    /// <summary>
    /// Integer coordinates, unlike the float coordinates of VirtualUnitStartPosition and
    /// VirtualUnitEndPosition.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("Position")]
    public class Position
    {

        private int xField;

        private int yField;

        [System.Xml.Serialization.XmlAttributeAttribute("X")]
        public int X
        {
            get
            {
                return this.xField;
            }
            set
            {
                this.xField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Y")]
        public int Y
        {
            get
            {
                return this.yField;
            }
            set
            {
                this.yField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute("Resolution")]
    public class Resolution
    {
        private int widthField;

        private int heightField;

        [System.Xml.Serialization.XmlAttributeAttribute("Width")]
        public int Width
        {
            get
            {
                return this.widthField;
            }
            set
            {
                this.widthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Height")]
        public int Height
        {
            get
            {
                return this.heightField;
            }
            set
            {
                this.heightField = value;
            }
        }
    }

    /// <summary>
    /// Editable and DefaultManagement default to false when absent. DefaultValue is free text that
    /// stays null if missing.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("EditSettings")]
    public class EditSettings
    {
        private bool editableField;

        private bool defaultManagementField;

        private string defaultValueField;

        [System.Xml.Serialization.XmlAttributeAttribute("Editable")]
        public bool Editable
        {
            get
            {
                return this.editableField;
            }
            set
            {
                this.editableField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("DefaultManagement")]
        public bool DefaultManagement
        {
            get
            {
                return this.defaultManagementField;
            }
            set
            {
                this.defaultManagementField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("DefaultValue")]
        public string DefaultValue
        {
            get
            {
                return this.defaultValueField;
            }
            set
            {
                this.defaultValueField = value;
            }
        }
    }

    /// <summary>
    /// CID and Picture are plain attribute text. The serializer neither parses nor verifies them.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("ContentData")]
    public class ContentData
    {
        private string cIDField;

        private string pictureField;

        private string cRCField;

        [System.Xml.Serialization.XmlAttributeAttribute("CID")]
        public string CID
        {
            get
            {
                return this.cIDField;
            }
            set
            {
                this.cIDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Picture")]
        public string Picture
        {
            get
            {
                return this.pictureField;
            }
            set
            {
                this.pictureField = value;
            }
        }

        /// <summary>
        /// The property is CRC, but the XML attribute is spelled CrcField, so documents must use
        /// that name. Renaming either side independently changes what existing XML maps to.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("CrcField")]
        public string CRC
        {
            get
            {
                return this.cRCField;
            }
            set
            {
                this.cRCField = value;
            }
        }
    }

    /// <summary>
    /// Holds only a Type attribute, as free text.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("Protocol")]
    public class Protocol
    {

        private string typeField;

        [System.Xml.Serialization.XmlAttributeAttribute("Type")]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
    }

    /// <summary>
    /// Mixes attributes (Type, Id, FormatId, Chars, ReadabilityPerc, FontName, FontSize,
    /// ConstraintTag) with the child elements StartPosition and EndPosition and a text-only
    /// ContentData element.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("VirtualUnit")]
    public class VirtualUnit
    {
        private VirtualUnitStartPosition startPositionField;

        private VirtualUnitEndPosition endPositionField;

        private string typeField;

        private int charsField;

        private int readabilityPercField;

        private int idField;

        private int formatIdField;

        private string contentDataField;

        private string constraintTagField;

        private string fontNameField;

        private int fontSizeField;

        /// <summary>
        /// DataMemberAttribute with IsRequired=true is read only by DataContractSerializer, and
        /// XmlSerializer ignores it. A document without FontName still deserializes and leaves null
        /// here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("FontName")]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public string FontName
        {
            get
            {
                return this.fontNameField;
            }
            set
            {
                this.fontNameField = value;
            }
        }

        /// <summary>
        /// Despite IsRequired, an absent FontSize attribute simply reads as 0 through
        /// XmlSerializer.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("FontSize")]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public int FontSize
        {
            get
            {
                return this.fontSizeField;
            }
            set
            {
                this.fontSizeField = value;
            }
        }

        /// <summary>
        /// Here ContentData is a plain string written as element text, not the ContentData class
        /// used by LogicalUnit.Content. The two share only the element name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ContentData", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string ContentData
        {
            get
            {
                return this.contentDataField;
            }
            set
            {
                this.contentDataField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("ConstraintTag")]
        public string ConstraintTag
        {
            get
            {
                return this.constraintTagField;
            }
            set
            {
                this.constraintTagField = value;
            }
        }

        /// <summary>
        /// StartPosition and EndPosition use separate classes with identical float X and Y members,
        /// each carrying its own XML type name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("StartPosition", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VirtualUnitStartPosition StartPosition
        {
            get
            {
                return this.startPositionField;
            }
            set
            {
                this.startPositionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("EndPosition", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public VirtualUnitEndPosition EndPosition
        {
            get
            {
                return this.endPositionField;
            }
            set
            {
                this.endPositionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Type")]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Id")]
        public int Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("FormatId")]
        public int FormatId
        {
            get
            {
                return this.formatIdField;
            }
            set
            {
                this.formatIdField = value;
            }
        }

        /// <summary>
        /// Chars here is an integer attribute, while Dims.Chars keeps its value as text.
        /// Non-numeric text is accepted there but fails here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("Chars")]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public int Chars
        {
            get
            {
                return this.charsField;
            }
            set
            {
                this.charsField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("ReadabilityPerc")]
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired = true)]
        public int ReadabilityPerc
        {
            get
            {
                return this.readabilityPercField;
            }
            set
            {
                this.readabilityPercField = value;
            }
        }
    }

    /// <summary>
    /// The serializer writes and parses these floats in invariant form, with a dot as the decimal
    /// separator, whatever the machine's culture.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("StartPosition")]
    public class VirtualUnitStartPosition
    {
        private float xField;

        private float yField;

        [System.Xml.Serialization.XmlAttributeAttribute("X")]
        public float X
        {
            get
            {
                return this.xField;
            }
            set
            {
                this.xField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Y")]
        public float Y
        {
            get
            {
                return this.yField;
            }
            set
            {
                this.yField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute("EndPosition")]
    public class VirtualUnitEndPosition
    {

        private float xField;

        private float yField;

        [System.Xml.Serialization.XmlAttributeAttribute("X")]
        public float X
        {
            get
            {
                return this.xField;
            }
            set
            {
                this.xField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Y")]
        public float Y
        {
            get
            {
                return this.yField;
            }
            set
            {
                this.yField = value;
            }
        }
    }

    /// <summary>
    /// IOController entries repeat directly as children. Enabled and Interval are kept as attribute
    /// text.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("IOControllers")]
    public class IOControllers
    {

        private IOControllersIOController[] iOControllerField;

        private string enabledField;

        private string intervalField;

        [System.Xml.Serialization.XmlElementAttribute("IOController", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IOControllersIOController[] IOController
        {
            get
            {
                return this.iOControllerField;
            }
            set
            {
                this.iOControllerField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Enabled")]
        public string Enabled
        {
            get
            {
                return this.enabledField;
            }
            set
            {
                this.enabledField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Interval")]
        public string Interval
        {
            get
            {
                return this.intervalField;
            }
            set
            {
                this.intervalField = value;
            }
        }
    }

    /// <summary>
    /// XmlArrayAttribute gives no name, so the wrapper element takes the property name, Categories,
    /// and holds one Category element per entry.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("IOController")]
    public class IOControllersIOController
    {

        private IOControllersIOControllerCategoriesCategory[] categoriesField;

        private string subAddressField;

        [System.Xml.Serialization.XmlArrayAttribute(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [System.Xml.Serialization.XmlArrayItemAttribute("Category", typeof(IOControllersIOControllerCategoriesCategory), Form = System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable = false)]
        public IOControllersIOControllerCategoriesCategory[] Categories
        {
            get
            {
                return this.categoriesField;
            }
            set
            {
                this.categoriesField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("SubAddress")]
        public string SubAddress
        {
            get
            {
                return this.subAddressField;
            }
            set
            {
                this.subAddressField = value;
            }
        }
    }

    /// <summary>
    /// Its XML type name is Categories, but as an array item it appears as a Category element. The
    /// element name comes from the XmlArrayItemAttribute on IOControllersIOController.Categories,
    /// not from this type name.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("Categories")]
    public class IOControllersIOControllerCategoriesCategory
    {

        private IOControllersIOControllerCategoriesCategoryCategoryPLC[] categoryPLCField;

        private string categoryNrField;

        private string typeField;

        [System.Xml.Serialization.XmlElementAttribute("CategoryPLC", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public IOControllersIOControllerCategoriesCategoryCategoryPLC[] CategoryPLC
        {
            get
            {
                return this.categoryPLCField;
            }
            set
            {
                this.categoryPLCField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("CategoryNr")]
        public string CategoryNr
        {
            get
            {
                return this.categoryNrField;
            }
            set
            {
                this.categoryNrField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Type")]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }
    }

    /// <summary>
    /// All nine values are strings, including CategoryNr and the start and end positions. Unlike
    /// VirtualUnit's float positions, they round-trip exactly as written.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("CategoryPLC")]
    public class IOControllersIOControllerCategoriesCategoryCategoryPLC
    {
        private string categoryNrField;

        private string startPositionField;

        private string endPositionField;

        private string indicatorField;

        private string nameField;

        private string onMessageField;

        private string offMessageField;

        private string onPicField;

        private string offPicField;

        [System.Xml.Serialization.XmlAttributeAttribute("CategoryNr")]
        public string CategoryNr
        {
            get
            {
                return this.categoryNrField;
            }
            set
            {
                this.categoryNrField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("StartPosition")]
        public string StartPosition
        {
            get
            {
                return this.startPositionField;
            }
            set
            {
                this.startPositionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("EndPosition")]
        public string EndPosition
        {
            get
            {
                return this.endPositionField;
            }
            set
            {
                this.endPositionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Indicator")]
        public string Indicator
        {
            get
            {
                return this.indicatorField;
            }
            set
            {
                this.indicatorField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Name")]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("OnMessage")]
        public string OnMessage
        {
            get
            {
                return this.onMessageField;
            }
            set
            {
                this.onMessageField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("OffMessage")]
        public string OffMessage
        {
            get
            {
                return this.offMessageField;
            }
            set
            {
                this.offMessageField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("OnPic")]
        public string OnPic
        {
            get
            {
                return this.onPicField;
            }
            set
            {
                this.onPicField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("OffPic")]
        public string OffPic
        {
            get
            {
                return this.offPicField;
            }
            set
            {
                this.offPicField = value;
            }
        }
    }

    /// <summary>
    /// Top-level container. Items is written inside a Signs wrapper element with one SignLayout
    /// element per entry, so the property name Items never appears in the XML.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute("Vms_Layouts")]
    public class Vms_Layouts
    {

        private SignLayout[] itemsField;

        [System.Xml.Serialization.XmlArrayAttribute("Signs")]
        [System.Xml.Serialization.XmlArrayItemAttribute("SignLayout", typeof(SignLayout))]
        public SignLayout[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }
    }


}
