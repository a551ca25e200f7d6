/*
 * Reads and writes a CAM message tree with an ASN.1 PER buffer. CAM holds a header and a
 * CoopAwareness, which holds a delta time and CamParameters; CamParameters holds the basic and
 * high-frequency containers, the optional low-frequency and special-vehicle containers, and an
 * extension slot. Each sequence type's Decode calls Init, builds fresh children and reads them in
 * the fixed order its Encode writes them, so a type's two methods must change together. Sequence
 * Encodes wrap each child in StartElement and EndElement events and throw
 * Asn1MissingRequiredException for a null required child. SpecialVehicleContainer is a choice
 * whose choiceID decides which container type element holds.
 */
using System;
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions {


// ============================================================================
//                           SpecialVehicleContainer
// ============================================================================
public class SpecialVehicleContainer : Asn1Choice {

    #region SpecialVehicleContainer_Constructors
    /// <summary>
    /// Every type in this file passes the same _rtkey from _CAM_PDU_DescriptionsValues to _SetKey2,
    /// once, when the type is first used.
    /// </summary>
    static SpecialVehicleContainer() {
    _SetKey2(_CAM_PDU_DescriptionsValues._rtkey);
    } // End of Static
      
    // Default constructor
    public SpecialVehicleContainer()
    {
    }

    // Value constructor
    public SpecialVehicleContainer(byte choiceId_, Asn1Type element_)
    {
    // choiceId_ must match element_'s type as listed in the constants below, because Encode casts
    // element according to choiceID; choiceId_ 3, for example, must carry a
    // DangerousGoodsContainer.
    SetElement(choiceId_, element_);
    }
    #endregion

    #region SpecialVehicleContainer_Encode_Decode
    /// <summary>
    /// Reads one extension bit, then either a root index or an extension index, and leaves choiceID
    /// and element matching each other so a later Encode writes the same choice back.
    /// </summary>
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
        // A clear bit means one of the seven root alternatives follows; a set bit means an
        // extension alternative, which is kept only as an opaque open type.
        bool extbit = buffer.DecodeBit("extbit");

        if (!extbit) { // Decode normally
        // The 7 passed here matches the seven root cases below; indexes 0 to 6 are the only ones
        // handled.
        int index = (int)buffer.DecodeConsWholeNumber(7, "index");
        // choiceID is one-based for root alternatives: index 3 gives choiceID 4, which is
        // _ROADWORKSCONTAINERBASIC and selects RoadWorksContainerBasic below.
        choiceID = index + 1;
        switch (index) {
            case 0:
                PublicTransportContainer publicTransportContainer = new PublicTransportContainer();
                publicTransportContainer.Decode(buffer);
                element = publicTransportContainer;
                break;
            case 1:
                SpecialTransportContainer specialTransportContainer = new SpecialTransportContainer();
                specialTransportContainer.Decode(buffer);
                element = specialTransportContainer;
                break;
            case 2:
                DangerousGoodsContainer dangerousGoodsContainer = new DangerousGoodsContainer();
                dangerousGoodsContainer.Decode(buffer);
                element = dangerousGoodsContainer;
                break;
            case 3:
                RoadWorksContainerBasic roadWorksContainerBasic = new RoadWorksContainerBasic();
                roadWorksContainerBasic.Decode(buffer);
                element = roadWorksContainerBasic;
                break;
            case 4:
                RescueContainer rescueContainer = new RescueContainer();
                rescueContainer.Decode(buffer);
                element = rescueContainer;
                break;
            case 5:
                EmergencyContainer emergencyContainer = new EmergencyContainer();
                emergencyContainer.Decode(buffer);
                element = emergencyContainer;
                break;
            case 6:
                SafetyCarContainer safetyCarContainer = new SafetyCarContainer();
                safetyCarContainer.Decode(buffer);
                element = safetyCarContainer;
                break;
            default:
                // Any index outside 0 to 6 ends decoding here, with choiceID already set to index
                // + 1.
                throw new Asn1InvalidChoiceOptionException(buffer, index);
        } // End of Switch
    } else { // Decode as extension
        // Extension indexes start at zero and map to choiceID 8 and up: index 0 gives 8, which is
        // _EXTELEM1, and Encode turns it back into 0 by subtracting 8.
        int index = buffer.DecodeSmallNonNegWholeNumber();
        choiceID = index + 8;
            // The open type starts on a byte boundary, so alignment must come before Asn1OpenType
            // reads; Encode aligns at the same point in the stream.
            buffer.ByteAlign();
            Asn1OpenType openType = new Asn1OpenType();
            openType.Decode(buffer);
            // The element is stored directly, so choiceID keeps the computed value and a second
            // extension index re-encodes as read.
            element = openType;

    } // End of extbit

    } // End of Decode

    /// <summary>
    /// Writes the extension bit, the choice index and then the selected element, mirroring Decode;
    /// element must hold the type that choiceID names, or the cast in the matching case throws
    /// InvalidCastException.
    /// </summary>
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
        // choiceID 1 to 7 are root alternatives and anything above 7 is written as an extension,
        // which Decode's choiceID = index + 8 expects.
        bool extbit = (choiceID > 7);
        buffer.EncodeBit(extbit, "extbit");

        if (!extbit) { // Encode normally
        // Writes choiceID - 1, so choiceID 7 (SafetyCarContainer) goes out as index 6, which
        // Decode maps back to 7.
        buffer.EncodeConsWholeNumber(choiceID - 1, 7, "index");
            buffer.Context.EventDispatcher.StartElement("ElemName");
        switch (choiceID) {
            case 1:
                PublicTransportContainer publicTransportContainer =
                (PublicTransportContainer)element;
                publicTransportContainer.Encode(buffer);
                break;
            case 2:
                SpecialTransportContainer specialTransportContainer =
                (SpecialTransportContainer)element;
                specialTransportContainer.Encode(buffer);
                break;
            case 3:
                DangerousGoodsContainer dangerousGoodsContainer =
                (DangerousGoodsContainer)element;
                dangerousGoodsContainer.Encode(buffer);
                break;
            case 4:
                RoadWorksContainerBasic roadWorksContainerBasic =
                (RoadWorksContainerBasic)element;
                roadWorksContainerBasic.Encode(buffer);
                break;
            case 5:
                RescueContainer rescueContainer =
                (RescueContainer)element;
                rescueContainer.Encode(buffer);
                break;
            case 6:
                EmergencyContainer emergencyContainer =
                (EmergencyContainer)element;
                emergencyContainer.Encode(buffer);
                break;
            case 7:
                SafetyCarContainer safetyCarContainer =
                (SafetyCarContainer)element;
                safetyCarContainer.Encode(buffer);
                break;
            default:
                // Reached only for choiceID 0 or below, since every value above 7 took the
                // extension branch.
                throw new Asn1InvalidChoiceOptionException();
        } // End of Switch

    } else { // Encode extension type
            // choiceID 8 is written as extension index 0, choiceID 9 as 1, and so on.
            buffer.EncodeSmallNonNegWholeNumber(choiceID - 8);
            buffer.Context.EventDispatcher.StartElement("ElemName");
            Asn1OpenType openType =
            (Asn1OpenType)element;
            // Aligns after the index and before the open type, the order in which Decode reads
            // them.
            buffer.ByteAlign();
            openType.Encode(buffer);
    } // End of extbit

    // Closes the element event for both branches, so each branch above must open exactly one with
    // StartElement.
    buffer.Context.EventDispatcher.EndElement("ElemName");
    }
    #endregion

    #region SpecialVehicleContainer_ValueMap
    /// <summary>
    /// Maps choiceID to the alternative's name by the constants below; choiceID 8 gives "..." and
    /// any other value, such as a later extension choiceID 9, gives "UNDEFINED".
    /// </summary>
    public override String ElemName {
        get {

        switch (choiceID) {

        case _PUBLICTRANSPORTCONTAINER :
            return "publicTransportContainer";

        case _SPECIALTRANSPORTCONTAINER :
            return "specialTransportContainer";

        case _DANGEROUSGOODSCONTAINER :
            return "dangerousGoodsContainer";

        case _ROADWORKSCONTAINERBASIC :
            return "roadWorksContainerBasic";

        case _RESCUECONTAINER :
            return "rescueContainer";

        case _EMERGENCYCONTAINER :
            return "emergencyContainer";

        case _SAFETYCARCONTAINER :
            return "safetyCarContainer";

        case _EXTELEM1 :
            return "...";

        default:
            return "UNDEFINED";
        } // End of switch
    } // End of get
    } // End of ValueMap

    #endregion

    #region SpecialVehicleContainer_Setters
    /// <summary>
    /// Each setter stores its value under the choiceID of its constant below, so Encode later takes
    /// the matching case; this one uses 1.
    /// </summary>
    public void Set_publicTransportContainer(PublicTransportContainer value) {
    SetElement(1, value);
    }

    public void Set_specialTransportContainer(SpecialTransportContainer value) {
    SetElement(2, value);
    }

    public void Set_dangerousGoodsContainer(DangerousGoodsContainer value) {
    SetElement(3, value);
    }

    public void Set_roadWorksContainerBasic(RoadWorksContainerBasic value) {
    SetElement(4, value);
    }

    public void Set_rescueContainer(RescueContainer value) {
    SetElement(5, value);
    }

    public void Set_emergencyContainer(EmergencyContainer value) {
    SetElement(6, value);
    }

    public void Set_safetyCarContainer(SafetyCarContainer value) {
    SetElement(7, value);
    }

    #endregion

    #region SpecialVehicleContainer_Constants
    /// <summary>
    /// Root alternatives are numbered 1 to 7 in the order Decode reads indexes 0 to 6, and the
    /// setters and ElemName rely on the same numbers.
    /// </summary>
    public const byte _PUBLICTRANSPORTCONTAINER = 1;
    public const byte _SPECIALTRANSPORTCONTAINER = 2;
    public const byte _DANGEROUSGOODSCONTAINER = 3;
    public const byte _ROADWORKSCONTAINERBASIC = 4;
    public const byte _RESCUECONTAINER = 5;
    public const byte _EMERGENCYCONTAINER = 6;
    public const byte _SAFETYCARCONTAINER = 7;
    /// <summary>
    /// The choiceID Decode assigns to extension index 0.
    /// </summary>
    public const byte _EXTELEM1 = 8;
    #endregion

} // End of SpecialVehicleContainer

// ============================================================================
//                             CamParameters
// ============================================================================
public class CamParameters : Asn1Type {

    #region CamParameters_Constructors
    static CamParameters() {
    _SetKey2(_CAM_PDU_DescriptionsValues._rtkey);
    } // End of Static
      
    // Default constructor
    public CamParameters()
    {
      Init();
    }

    // Value constructor
    public CamParameters(BasicContainer basicContainer_,
    HighFrequencyContainer highFrequencyContainer_,
    LowFrequencyContainer lowFrequencyContainer_,
    SpecialVehicleContainer specialVehicleContainer_)
    {
    basicContainer = basicContainer_;
    highFrequencyContainer = highFrequencyContainer_;
    lowFrequencyContainer = lowFrequencyContainer_;
    specialVehicleContainer = specialVehicleContainer_;
    }

    // Value constructor (essential elements only)
    public CamParameters(BasicContainer basicContainer_,
    HighFrequencyContainer highFrequencyContainer_)
    {
    // Leaves lowFrequencyContainer, specialVehicleContainer and extElem1 null, so Encode writes
    // both presence bits and the extension bit as false.
    basicContainer = basicContainer_;
    highFrequencyContainer = highFrequencyContainer_;
    }
    #endregion

    #region CamParameters_Init
    /// <summary>
    /// Clears every field, including extElem1, which Decode assigns only when the extension bit is
    /// set; without this reset a reused object would keep extensions from an earlier message.
    /// </summary>
    public void Init() {
    // Sequence init routine
    basicContainer = null;
    highFrequencyContainer = null;
    lowFrequencyContainer = null;
    specialVehicleContainer = null;
    extElem1 = null;
    }

    #endregion

    #region CamParameters_Encode_Decode
    /// <summary>
    /// Reads three leading bits, the two required containers, the optional containers flagged
    /// present, and finally the extension presence bits and open types when the extension bit was
    /// set; this order must match Encode.
    /// </summary>
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
    Init();
       
       // These three bits come before any container, in the order Encode writes them: extension,
       // lowFrequencyContainer present, specialVehicleContainer present.
       bool extbit = buffer.DecodeBit("extbit");  // Read extension bit
       bool lowFrequencyContainerPresent = buffer.DecodeBit("lowFrequencyContainerPresent"); // Read presence bit
       bool specialVehicleContainerPresent = buffer.DecodeBit("specialVehicleContainerPresent"); // Read presence bit
                                         
       basicContainer = new BasicContainer();
       basicContainer.Decode(buffer);

       highFrequencyContainer = new HighFrequencyContainer();
       highFrequencyContainer.Decode(buffer);

       // An absent optional container stays null, which Encode turns back into a false presence
       // bit.
       if (lowFrequencyContainerPresent) {
       lowFrequencyContainer = new LowFrequencyContainer();
       lowFrequencyContainer.Decode(buffer);
       }
       else
         lowFrequencyContainer = null;

       if (specialVehicleContainerPresent) {
       specialVehicleContainer = new SpecialVehicleContainer();
       specialVehicleContainer.Decode(buffer);
       }
       else
         specialVehicleContainer = null;

       // The slot count is sent as one less than the number of extension slots, so a decoded 2
       // means three presence bits follow.
       if (extbit) {
          // Read number of extension optionals
       int numBits = buffer.DecodeSmallNonNegWholeNumber() + 1;
          // Read extension optional fields' presence bits
       int i = 0;
       bool[] extension = new bool[numBits];
       while (i < numBits) {
           extension[i++] = buffer.DecodeBit("unknown");
             }
             // Resets the index so the second loop walks the same presence bits, pairing bit i
             // with extension field number i.
             i = 0;

       if (i < numBits) {
         Asn1OpenType openType = null;
         extElem1 = new Asn1OpenExt();

         int fieldnum = 0;
         while (i < numBits) {

           // Present slots are decoded as open types into extElem1 at their field number; absent
           // ones are stored as null so later field numbers keep their positions.
           if (extension[i])
             openType = extElem1.DecodeOpenType(buffer, true, fieldnum++);
           else {
             extElem1.SetOpenType(null, fieldnum++);
           }

           i++;
         }
       }
       }
    }

    /// <summary>
    /// Writes the layout Decode reads, but checks the required containers only after the leading
    /// bits are out, so a missing required container throws with those bits already in the buffer.
    /// </summary>
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
       // Set extension bit value
       bool extbit = (extElem1 != null && extElem1.mValue.Count > 0);
       // The bit computed above is true only when extElem1 holds at least one slot; an empty
       // Asn1OpenExt is treated like null.
       buffer.EncodeBit(extbit, "extbit");
       // Set optional field presence bits
       buffer.EncodeBit((lowFrequencyContainer != null), null);
       // Presence bits follow directly from nullness, the same tests that decide below whether
       // each optional container is encoded.
       buffer.EncodeBit((specialVehicleContainer != null), null);
       
       // A null required container throws Asn1MissingRequiredException naming the field.
       if (basicContainer != null) {
       buffer.Context.EventDispatcher.StartElement("basicContainer");
       basicContainer.Encode(buffer);
       buffer.Context.EventDispatcher.EndElement("basicContainer");
       }
       else
         throw new Asn1MissingRequiredException("basicContainer");

       if (highFrequencyContainer != null) {
       buffer.Context.EventDispatcher.StartElement("highFrequencyContainer");
       highFrequencyContainer.Encode(buffer);
       buffer.Context.EventDispatcher.EndElement("highFrequencyContainer");
       }
       else
         throw new Asn1MissingRequiredException("highFrequencyContainer");

       if (lowFrequencyContainer != null) {
       buffer.Context.EventDispatcher.StartElement("lowFrequencyContainer");
       lowFrequencyContainer.Encode(buffer);
       buffer.Context.EventDispatcher.EndElement("lowFrequencyContainer");
       }

       if (specialVehicleContainer != null) {
       buffer.Context.EventDispatcher.StartElement("specialVehicleContainer");
       specialVehicleContainer.Encode(buffer);
       buffer.Context.EventDispatcher.EndElement("specialVehicleContainer");
       }

       if (extbit) {
         int numBits = 0;

         if (extElem1 != null) {
           numBits += extElem1.mValue.Count;
           }
           // Writes the slot count minus one, the inverse of Decode's + 1: three slots in extElem1
           // are sent as 2.
           buffer.EncodeSmallNonNegWholeNumber(numBits - 1);

           if (extElem1 != null && extElem1.mValue.Count > 0) {
             // Presence bits for all slots go out before any slot's contents, the order Decode
             // reads them in.
             extElem1.EncodeExtBits(buffer);
           }

           if (extElem1 != null && extElem1.mValue.Count > 0) {
             extElem1.Encode(buffer);
           }
           
       } // End of extbit
    }

       #endregion

    public BasicContainer basicContainer;
    public HighFrequencyContainer highFrequencyContainer;
    public LowFrequencyContainer lowFrequencyContainer;
    public SpecialVehicleContainer specialVehicleContainer;
    /// <summary>
    /// Holds extension fields as open types by field number; null or empty means Encode writes no
    /// extensions.
    /// </summary>
    public Asn1OpenExt extElem1;
} // End of CamParameters

// ============================================================================
//                               CoopAwareness
// ============================================================================
public class CoopAwareness : Asn1Type {

    #region CoopAwareness_Constructors
    static CoopAwareness() {
    _SetKey2(_CAM_PDU_DescriptionsValues._rtkey);
    } // End of Static
      
    // Default constructor
    public CoopAwareness()
    {
      Init();
    }

    // Value constructor
    public CoopAwareness(GenerationDeltaTime generationDeltaTime_,
    CamParameters camParameters_)
    {
    generationDeltaTime = generationDeltaTime_;
    camParameters = camParameters_;
    }

    // Value constructor
    public CoopAwareness(long generationDeltaTime_,
    CamParameters camParameters_)
    {
    // Wraps the raw number in a new GenerationDeltaTime so callers need not build one.
    generationDeltaTime =  new GenerationDeltaTime(generationDeltaTime_);
    camParameters = camParameters_;
    }
    #endregion

    #region CoopAwareness_Init
    public void Init() {
    // Sequence init routine
    generationDeltaTime = null;
    camParameters = null;
    }

    #endregion

    #region CoopAwareness_Encode_Decode
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
    // After Init clears both fields, fresh children are decoded in the order generationDeltaTime
    // then camParameters, the order Encode writes.
    Init();
       
       generationDeltaTime = new GenerationDeltaTime();
       generationDeltaTime.Decode(buffer);

       camParameters = new CamParameters();
       camParameters.Decode(buffer);
    }

    /// <summary>
    /// Both fields are required; if camParameters is the null one, generationDeltaTime is already
    /// in the buffer when the exception is thrown.
    /// </summary>
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
       if (generationDeltaTime != null) {
       buffer.Context.EventDispatcher.StartElement("generationDeltaTime");
       generationDeltaTime.Encode(buffer);
       buffer.Context.EventDispatcher.EndElement("generationDeltaTime");
       }
       else
         throw new Asn1MissingRequiredException("generationDeltaTime");

       if (camParameters != null) {
       buffer.Context.EventDispatcher.StartElement("camParameters");
       camParameters.Encode(buffer);
       buffer.Context.EventDispatcher.EndElement("camParameters");
       }
       else
         throw new Asn1MissingRequiredException("camParameters");
    }

       #endregion

    public GenerationDeltaTime generationDeltaTime;
    public CamParameters camParameters;
} // End of CoopAwareness

// ============================================================================
//                                    CAM
// ============================================================================
public class CAM : Asn1Type {

    #region CAM_Constructors
    static CAM() {
    _SetKey2(_CAM_PDU_DescriptionsValues._rtkey);
    } // End of Static
      
    // Default constructor
    public CAM()
    {
      Init();
    }

    // Value constructor
    public CAM(ItsPduHeader header_,
    CoopAwareness cam_)
    {
    header = header_;
    cam = cam_;
    }
    #endregion

    #region CAM_Init
    public void Init() {
    // Sequence init routine
    header = null;
    cam = null;
    }

    #endregion

    #region CAM_Encode_Decode
    /// <summary>
    /// Decodes header before cam; Encode writes them in the same order, so the two must stay
    /// aligned.
    /// </summary>
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
    Init();
       
       header = new ItsPduHeader();
       header.Decode(buffer);

       cam = new CoopAwareness();
       cam.Decode(buffer);
    }

    /// <summary>
    /// Both fields are required and each is wrapped in start and end element events named after the
    /// field.
    /// </summary>
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
       if (header != null) {
       buffer.Context.EventDispatcher.StartElement("header");
       header.Encode(buffer);
       buffer.Context.EventDispatcher.EndElement("header");
       }
       else
         throw new Asn1MissingRequiredException("header");

       if (cam != null) {
       buffer.Context.EventDispatcher.StartElement("cam");
       cam.Encode(buffer);
       buffer.Context.EventDispatcher.EndElement("cam");
       }
       else
         throw new Asn1MissingRequiredException("cam");
    }

       #endregion

    /// <summary>
    /// The default constructor leaves both fields null until they are set or decoded, and Encode
    /// rejects either one still null.
    /// </summary>
    public ItsPduHeader header;
    public CoopAwareness cam;
} // End of CAM
} // End of CAM_PDU_Descriptions namespace
