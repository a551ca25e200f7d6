/*
 * Converts several vehicle message containers to and from an ASN.1 PER bit stream through the
 * runtime's Asn1PerDecodeBuffer and Asn1PerEncodeBuffer. Each sequence class keeps its components
 * in public fields, and a null field means the component is absent. Decode first clears the fields
 * with Init, then reads one presence bit per optional component, then decodes the components in
 * declaration order. Encode writes the same presence bits from null checks and then the components
 * in the same order, with StartElement and EndElement events around each one. PER carries no tags,
 * so Decode and Encode must stay exact mirrors of each other, or streams stop matching.
 */
using System;

using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions {

/// <summary>
/// Extensible choice with one root alternative (choiceID 1). Any choiceID of 2 or more is an
/// extension alternative, carried as an undecoded Asn1OpenType.
/// </summary>
public class LowFrequencyContainer : Asn1Choice {

  public const byte _BASICVEHICLECONTAINERLOWFREQUENCY = 1;
  /// <summary>
  /// First extension choiceID. Decode assigns ids from 2 upward to extension alternatives, and
  /// ElemName names only this first one, as "...".
  /// </summary>
  public const byte _EXTELEM1 = 2;

  /// <summary>
  /// The static constructor runs once, before the type is first used, and passes the shared key
  /// from _CAM_PDU_DescriptionsValues to _SetKey2; every class here does the same.
  /// </summary>
  static LowFrequencyContainer () {
    _SetKey2 (_CAM_PDU_DescriptionsValues._rtkey);
  }

  public LowFrequencyContainer () {
  }

  /// <summary>
  /// Encode later casts element according to choiceID, so the pair must match: id 1 with a
  /// BasicVehicleContainerLowFrequency, and any higher id with an Asn1OpenType.
  /// </summary>
  public LowFrequencyContainer (byte choiceId_, Asn1Type element_) {
    SetElement (choiceId_, element_);
  }

  /// <summary>
  /// Maps the current choiceID to a name. Extension ids above 2, and an unset id of 0, all give
  /// "UNDEFINED".
  /// </summary>
  override public String ElemName {
    get {
      switch (choiceID) {
        case _BASICVEHICLECONTAINERLOWFREQUENCY:
          return "basicVehicleContainerLowFrequency";
        case _EXTELEM1:
          return "...";
        default:
          return "UNDEFINED";
      }
    }
  }

  public void Set_basicVehicleContainerLowFrequency (BasicVehicleContainerLowFrequency value) {
    SetElement (_BASICVEHICLECONTAINERLOWFREQUENCY, value);
  }

  override public void Decode (Asn1PerDecodeBuffer buffer) {
    Asn1PerDecodeBuffer enclosingBuf = null;
    // A set extension bit means the value is not the root alternative. The index that follows is
    // offset by 2, so index 0 gives choiceID 2 and index 3 gives choiceID 5.
    if (buffer.DecodeBit ("extbit")) {
      int val_ = buffer.DecodeSmallNonNegWholeNumber ();
      choiceID = val_ + 2;

      // Extension content is byte aligned and kept as raw open-type bytes, so an unknown
      // alternative can be re-encoded without being understood.
      buffer.ByteAlign ();
      Asn1OpenType tbuf = new Asn1OpenType ();
      tbuf.Decode (buffer);
      element = tbuf;
    }
    else {
      // With a single root alternative, the only valid index is 0, which maps to choiceID 1; any
      // other index throws Asn1InvalidChoiceOptionException.
      int val_ = (int) buffer.DecodeConsWholeNumber (1, "index");
      choiceID = val_ + 1;
      if (val_ == (_BASICVEHICLECONTAINERLOWFREQUENCY - 1)) {
        BasicVehicleContainerLowFrequency value = new BasicVehicleContainerLowFrequency ();
        value.Decode (buffer);
        element = value;
      }
      else {
        throw new Asn1InvalidChoiceOptionException (buffer, val_);
      }
    }
    if (enclosingBuf != null) 
      buffer = enclosingBuf;
  }

  override public void Encode (Asn1PerEncodeBuffer buffer)  {
    // Ids 0 and 1 take the root branch, and ids of 2 or more take the extension branch, matching
    // the split in Decode.
    bool extbit_ = (choiceID > 1);
    buffer.EncodeBit (extbit_, "extbit");
    if (!extbit_) {
      // Writes choiceID - 1, the reverse of Decode's + 1: choiceID 1 is written as index 0.
      buffer.EncodeConsWholeNumber (choiceID - 1, 1, "index");

      buffer.Context.EventDispatcher.StartElement ("ElemName", -1);
      switch (choiceID) {
        case _BASICVEHICLECONTAINERLOWFREQUENCY:
        BasicVehicleContainerLowFrequency temp1 = (BasicVehicleContainerLowFrequency) element;
        temp1.Encode (buffer);
        break;
        default:
          // Any root-branch id other than 1 throws here, after the extension bit and index have
          // already been written to the buffer.
          throw new Asn1InvalidChoiceOptionException ();
      }
    }
    else {
      // Reverses Decode's + 2: choiceID 2 is written as 0, and choiceID 5 as 3.
      buffer.EncodeSmallNonNegWholeNumber (choiceID - 2);

      buffer.Context.EventDispatcher.StartElement ("ElemName", -1);
      // The element must be the Asn1OpenType that Decode stored, or the cast throws.
      Asn1OpenType temp2 = (Asn1OpenType) element;
      // Matches the ByteAlign that Decode performs before reading the open type.
      buffer.ByteAlign ();
      temp2.Encode (buffer);
    }
    // Closes the element event opened in whichever branch ran.
    buffer.Context.EventDispatcher.EndElement ("ElemName", -1);
  }

}

/// <summary>
/// Sequence with a required embarkationStatus and an optional ptActivation, so its encoding starts
/// with exactly one presence bit.
/// </summary>
public class PublicTransportContainer : Asn1Type {

  public EmbarkationStatus embarkationStatus;
  public PtActivation ptActivation;

  static PublicTransportContainer () {
    _SetKey2 (_CAM_PDU_DescriptionsValues._rtkey);
  }

  /// <summary>
  /// Only this constructor calls Init. The others assign just the fields they take, and C# leaves
  /// the rest null, which means absent.
  /// </summary>
  public PublicTransportContainer () {
    Init ();
  }

  public PublicTransportContainer (EmbarkationStatus embarkationStatus_, PtActivation ptActivation_) {
    embarkationStatus = embarkationStatus_;
    ptActivation = ptActivation_;
  }

  /// <summary>
  /// ptActivation stays null, so Encode writes its presence bit as 0 and omits it.
  /// </summary>
  public PublicTransportContainer (EmbarkationStatus embarkationStatus_) {
    embarkationStatus = embarkationStatus_;
  }

  /// <summary>
  /// Convenience overload that wraps the bool in a new EmbarkationStatus.
  /// </summary>
  public PublicTransportContainer (bool embarkationStatus_, PtActivation ptActivation_) {
    embarkationStatus = new EmbarkationStatus (embarkationStatus_);
    ptActivation = ptActivation_;
  }

  public PublicTransportContainer (bool embarkationStatus_) {
    embarkationStatus = new EmbarkationStatus (embarkationStatus_);
  }

  /// <summary>
  /// Declared with new, so it hides the base Init rather than overriding it; a call made through an
  /// Asn1Type reference runs the base version instead.
  /// </summary>
  new public void Init () {
    embarkationStatus = null;
    ptActivation = null;
  }

  override public void Decode (Asn1PerDecodeBuffer buffer) {
    // Resets the fields before reading, so values from an earlier decode into the same instance
    // are not kept.
    Init ();

    // In PER, the presence bit comes before any component content, so it is read before
    // embarkationStatus even though ptActivation follows it.
    bool ptActivationPresent = buffer.DecodeBit ("ptActivationPresent");

    embarkationStatus = new EmbarkationStatus ();
    embarkationStatus.Decode (buffer);

    if (ptActivationPresent) {
      ptActivation = new PtActivation ();
      ptActivation.Decode (buffer);
    }
    else
      ptActivation = null;
  }

  override public void Encode (Asn1PerEncodeBuffer buffer)  {
    // The presence bit comes from nullness and must be written first, in the same position where
    // Decode reads it.
    buffer.EncodeBit (ptActivation != null, null);

    if (embarkationStatus != null) {
      buffer.Context.EventDispatcher.StartElement ("embarkationStatus", -1);
      embarkationStatus.Encode (buffer);
      buffer.Context.EventDispatcher.EndElement ("embarkationStatus", -1);
    }
    else {
      // The presence bit is already in the buffer when this throws, so the buffer holds partial
      // output.
      throw new Asn1MissingRequiredException ("embarkationStatus");
    }

    if (ptActivation != null) {
      buffer.Context.EventDispatcher.StartElement ("ptActivation", -1);
      ptActivation.Encode (buffer);
      buffer.Context.EventDispatcher.EndElement ("ptActivation", -1);
    }
  }

}

/// <summary>
/// Both components are required, so there are no presence bits; the two values are written back to
/// back.
/// </summary>
public class SpecialTransportContainer : Asn1Type {

  public SpecialTransportType specialTransportType;
  public LightBarSirenInUse lightBarSirenInUse;

  static SpecialTransportContainer () {
    _SetKey2 (_CAM_PDU_DescriptionsValues._rtkey);
  }

  public SpecialTransportContainer () {
    Init ();
  }

  public SpecialTransportContainer (SpecialTransportType specialTransportType_, LightBarSirenInUse lightBarSirenInUse_) {
    specialTransportType = specialTransportType_;
    lightBarSirenInUse = lightBarSirenInUse_;
  }

  new public void Init () {
    specialTransportType = null;
    lightBarSirenInUse = null;
  }

  override public void Decode (Asn1PerDecodeBuffer buffer) {
    Init ();

    specialTransportType = new SpecialTransportType ();
    specialTransportType.Decode (buffer);

    lightBarSirenInUse = new LightBarSirenInUse ();
    lightBarSirenInUse.Decode (buffer);
  }

  /// <summary>
  /// If specialTransportType is present but lightBarSirenInUse is null, the first value is already
  /// encoded when the exception is thrown.
  /// </summary>
  override public void Encode (Asn1PerEncodeBuffer buffer)  {
    if (specialTransportType != null) {
      buffer.Context.EventDispatcher.StartElement ("specialTransportType", -1);
      specialTransportType.Encode (buffer);
      buffer.Context.EventDispatcher.EndElement ("specialTransportType", -1);
    }
    else {
      throw new Asn1MissingRequiredException ("specialTransportType");
    }
    if (lightBarSirenInUse != null) {
      buffer.Context.EventDispatcher.StartElement ("lightBarSirenInUse", -1);
      lightBarSirenInUse.Encode (buffer);
      buffer.Context.EventDispatcher.EndElement ("lightBarSirenInUse", -1);
    }
    else {
      throw new Asn1MissingRequiredException ("lightBarSirenInUse");
    }
  }

}

/// <summary>
/// Holds a single required enumerated component and has no presence bits.
/// </summary>
public class DangerousGoodsContainer : Asn1Type {

  public DangerousGoodsBasic dangerousGoodsBasic;

  static DangerousGoodsContainer () {
    _SetKey2 (_CAM_PDU_DescriptionsValues._rtkey);
  }

  public DangerousGoodsContainer () {
    Init ();
  }

  public DangerousGoodsContainer (DangerousGoodsBasic dangerousGoodsBasic_) {
    dangerousGoodsBasic = dangerousGoodsBasic_;
  }

  new public void Init () {
    dangerousGoodsBasic = null;
  }

  override public void Decode (Asn1PerDecodeBuffer buffer) {
    Init ();

    // The enumerated value is read as an integer through the static DecodeEnumValue, then turned
    // into an instance with ValueOf, instead of constructing the instance and calling Decode on
    // it.
    int dangerousGoodsBasicEnumValue = DangerousGoodsBasic.DecodeEnumValue (buffer);
    dangerousGoodsBasic = DangerousGoodsBasic.ValueOf(dangerousGoodsBasicEnumValue);
  }

  override public void Encode (Asn1PerEncodeBuffer buffer)  {
    if (dangerousGoodsBasic != null) {
      buffer.Context.EventDispatcher.StartElement ("dangerousGoodsBasic", -1);
      dangerousGoodsBasic.Encode (buffer);
      buffer.Context.EventDispatcher.EndElement ("dangerousGoodsBasic", -1);
    }
    else {
      throw new Asn1MissingRequiredException ("dangerousGoodsBasic");
    }
  }

}

/// <summary>
/// Two optional components surround a required one. Both presence bits are written up front, in
/// declaration order: roadworksSubCauseCode first, then closedLanes.
/// </summary>
public class RoadWorksContainerBasic : Asn1Type {

  public RoadworksSubCauseCode roadworksSubCauseCode;
  public LightBarSirenInUse lightBarSirenInUse;
  public ClosedLanes closedLanes;

  static RoadWorksContainerBasic () {
    _SetKey2 (_CAM_PDU_DescriptionsValues._rtkey);
  }

  public RoadWorksContainerBasic () {
    Init ();
  }

  public RoadWorksContainerBasic (RoadworksSubCauseCode roadworksSubCauseCode_, LightBarSirenInUse lightBarSirenInUse_, ClosedLanes closedLanes_) {
    roadworksSubCauseCode = roadworksSubCauseCode_;
    lightBarSirenInUse = lightBarSirenInUse_;
    closedLanes = closedLanes_;
  }

  /// <summary>
  /// Sets only the required field, so both optional components encode as absent.
  /// </summary>
  public RoadWorksContainerBasic (LightBarSirenInUse lightBarSirenInUse_) {
    lightBarSirenInUse = lightBarSirenInUse_;
  }

  /// <summary>
  /// Wraps the raw long in a new RoadworksSubCauseCode.
  /// </summary>
  public RoadWorksContainerBasic (long roadworksSubCauseCode_, LightBarSirenInUse lightBarSirenInUse_, ClosedLanes closedLanes_) {
    roadworksSubCauseCode = new RoadworksSubCauseCode (roadworksSubCauseCode_);
    lightBarSirenInUse = lightBarSirenInUse_;
    closedLanes = closedLanes_;
  }

  new public void Init () {
    roadworksSubCauseCode = null;
    lightBarSirenInUse = null;
    closedLanes = null;
  }

  override public void Decode (Asn1PerDecodeBuffer buffer) {
    Init ();

    // Both presence bits are read before any component, in the order Encode writes them.
    bool roadworksSubCauseCodePresent = buffer.DecodeBit ("roadworksSubCauseCodePresent");

    bool closedLanesPresent = buffer.DecodeBit ("closedLanesPresent");

    if (roadworksSubCauseCodePresent) {
      roadworksSubCauseCode = new RoadworksSubCauseCode ();
      roadworksSubCauseCode.Decode (buffer);
    }
    else
      roadworksSubCauseCode = null;

    lightBarSirenInUse = new LightBarSirenInUse ();
    lightBarSirenInUse.Decode (buffer);

    if (closedLanesPresent) {
      closedLanes = new ClosedLanes ();
      closedLanes.Decode (buffer);
    }
    else
      closedLanes = null;
  }

  override public void Encode (Asn1PerEncodeBuffer buffer)  {
    // Example: with no roadworksSubCauseCode and with closedLanes set, the stream is bit 0, bit 1,
    // lightBarSirenInUse, then closedLanes.
    buffer.EncodeBit (roadworksSubCauseCode != null, null);
    buffer.EncodeBit (closedLanes != null, null);

    if (roadworksSubCauseCode != null) {
      buffer.Context.EventDispatcher.StartElement ("roadworksSubCauseCode", -1);
      roadworksSubCauseCode.Encode (buffer);
      buffer.Context.EventDispatcher.EndElement ("roadworksSubCauseCode", -1);
    }
    if (lightBarSirenInUse != null) {
      buffer.Context.EventDispatcher.StartElement ("lightBarSirenInUse", -1);
      lightBarSirenInUse.Encode (buffer);
      buffer.Context.EventDispatcher.EndElement ("lightBarSirenInUse", -1);
    }
    else {
      throw new Asn1MissingRequiredException ("lightBarSirenInUse");
    }
    if (closedLanes != null) {
      buffer.Context.EventDispatcher.StartElement ("closedLanes", -1);
      closedLanes.Encode (buffer);
      buffer.Context.EventDispatcher.EndElement ("closedLanes", -1);
    }
  }

}

/// <summary>
/// Holds one required component and nothing else, so the encoding is just that component with no
/// preamble.
/// </summary>
public class RescueContainer : Asn1Type {

  public LightBarSirenInUse lightBarSirenInUse;

  static RescueContainer () {
    _SetKey2 (_CAM_PDU_DescriptionsValues._rtkey);
  }

  public RescueContainer () {
    Init ();
  }

  public RescueContainer (LightBarSirenInUse lightBarSirenInUse_) {
    lightBarSirenInUse = lightBarSirenInUse_;
  }

  new public void Init () {
    lightBarSirenInUse = null;
  }

  override public void Decode (Asn1PerDecodeBuffer buffer) {
    Init ();

    lightBarSirenInUse = new LightBarSirenInUse ();
    lightBarSirenInUse.Decode (buffer);
  }

  override public void Encode (Asn1PerEncodeBuffer buffer)  {
    if (lightBarSirenInUse != null) {
      buffer.Context.EventDispatcher.StartElement ("lightBarSirenInUse", -1);
      lightBarSirenInUse.Encode (buffer);
      buffer.Context.EventDispatcher.EndElement ("lightBarSirenInUse", -1);
    }
    else {
      throw new Asn1MissingRequiredException ("lightBarSirenInUse");
    }
  }

}

/// <summary>
/// lightBarSirenInUse is required; incidentIndication and emergencyPriority are optional, and each
/// optional one has a presence bit ahead of all content.
/// </summary>
public class EmergencyContainer : Asn1Type {

  public LightBarSirenInUse lightBarSirenInUse;
  /// <summary>
  /// Field of type CauseCode; it is decoded and encoded through CauseCode's own methods.
  /// </summary>
  public CauseCode incidentIndication;
  public EmergencyPriority emergencyPriority;

  static EmergencyContainer () {
    _SetKey2 (_CAM_PDU_DescriptionsValues._rtkey);
  }

  public EmergencyContainer () {
    Init ();
  }

  public EmergencyContainer (LightBarSirenInUse lightBarSirenInUse_, CauseCode incidentIndication_, EmergencyPriority emergencyPriority_) {
    lightBarSirenInUse = lightBarSirenInUse_;
    incidentIndication = incidentIndication_;
    emergencyPriority = emergencyPriority_;
  }

  /// <summary>
  /// Sets only the required field, so both optional presence bits encode as 0.
  /// </summary>
  public EmergencyContainer (LightBarSirenInUse lightBarSirenInUse_) {
    lightBarSirenInUse = lightBarSirenInUse_;
  }

  new public void Init () {
    lightBarSirenInUse = null;
    incidentIndication = null;
    emergencyPriority = null;
  }

  override public void Decode (Asn1PerDecodeBuffer buffer) {
    Init ();

    // The two presence bits are read in declaration order of the optional fields, before the
    // required lightBarSirenInUse, which comes first in the content.
    bool incidentIndicationPresent = buffer.DecodeBit ("incidentIndicationPresent");

    bool emergencyPriorityPresent = buffer.DecodeBit ("emergencyPriorityPresent");

    lightBarSirenInUse = new LightBarSirenInUse ();
    lightBarSirenInUse.Decode (buffer);

    if (incidentIndicationPresent) {
      incidentIndication = new CauseCode ();
      incidentIndication.Decode (buffer);
    }
    else
      incidentIndication = null;

    if (emergencyPriorityPresent) {
      emergencyPriority = new EmergencyPriority ();
      emergencyPriority.Decode (buffer);
    }
    else
      emergencyPriority = null;
  }

  override public void Encode (Asn1PerEncodeBuffer buffer)  {
    // Must write the bits in the order Decode reads them: incidentIndication first, then
    // emergencyPriority.
    buffer.EncodeBit (incidentIndication != null, null);
    buffer.EncodeBit (emergencyPriority != null, null);

    if (lightBarSirenInUse != null) {
      buffer.Context.EventDispatcher.StartElement ("lightBarSirenInUse", -1);
      lightBarSirenInUse.Encode (buffer);
      buffer.Context.EventDispatcher.EndElement ("lightBarSirenInUse", -1);
    }
    else {
      throw new Asn1MissingRequiredException ("lightBarSirenInUse");
    }
    if (incidentIndication != null) {
      buffer.Context.EventDispatcher.StartElement ("incidentIndication", -1);
      incidentIndication.Encode (buffer);
      buffer.Context.EventDispatcher.EndElement ("incidentIndication", -1);
    }
    if (emergencyPriority != null) {
      buffer.Context.EventDispatcher.StartElement ("emergencyPriority", -1);
      emergencyPriority.Encode (buffer);
      buffer.Context.EventDispatcher.EndElement ("emergencyPriority", -1);
    }
  }

}

/// <summary>
/// lightBarSirenInUse is required, and three optional components follow it, each with a presence
/// bit written before any content.
/// </summary>
public class SafetyCarContainer : Asn1Type {

  public LightBarSirenInUse lightBarSirenInUse;
  public CauseCode incidentIndication;
  public TrafficRule trafficRule;
  public SpeedLimit speedLimit;

  static SafetyCarContainer () {
    _SetKey2 (_CAM_PDU_DescriptionsValues._rtkey);
  }

  public SafetyCarContainer () {
    Init ();
  }

  public SafetyCarContainer (LightBarSirenInUse lightBarSirenInUse_, CauseCode incidentIndication_, TrafficRule trafficRule_, SpeedLimit speedLimit_) {
    lightBarSirenInUse = lightBarSirenInUse_;
    incidentIndication = incidentIndication_;
    trafficRule = trafficRule_;
    speedLimit = speedLimit_;
  }

  public SafetyCarContainer (LightBarSirenInUse lightBarSirenInUse_) {
    lightBarSirenInUse = lightBarSirenInUse_;
  }

  /// <summary>
  /// Same as the four-argument constructor, except that the speed limit is given as a raw long and
  /// wrapped in a new SpeedLimit.
  /// </summary>
  public SafetyCarContainer (LightBarSirenInUse lightBarSirenInUse_, CauseCode incidentIndication_, TrafficRule trafficRule_, long speedLimit_) {
    lightBarSirenInUse = lightBarSirenInUse_;
    incidentIndication = incidentIndication_;
    trafficRule = trafficRule_;
    speedLimit = new SpeedLimit (speedLimit_);
  }

  new public void Init () {
    lightBarSirenInUse = null;
    incidentIndication = null;
    trafficRule = null;
    speedLimit = null;
  }

  override public void Decode (Asn1PerDecodeBuffer buffer) {
    Init ();

    // Reads three presence bits in order: incidentIndication, trafficRule, then speedLimit. Any
    // component whose bit is 0 ends up null.
    bool incidentIndicationPresent = buffer.DecodeBit ("incidentIndicationPresent");

    bool trafficRulePresent = buffer.DecodeBit ("trafficRulePresent");

    bool speedLimitPresent = buffer.DecodeBit ("speedLimitPresent");

    lightBarSirenInUse = new LightBarSirenInUse ();
    lightBarSirenInUse.Decode (buffer);

    if (incidentIndicationPresent) {
      incidentIndication = new CauseCode ();
      incidentIndication.Decode (buffer);
    }
    else
      incidentIndication = null;

    if (trafficRulePresent) {
      // trafficRule is enumerated and is decoded the same way as dangerousGoodsBasic:
      // DecodeEnumValue, then ValueOf.
      int trafficRuleEnumValue = TrafficRule.DecodeEnumValue (buffer);
      trafficRule = TrafficRule.ValueOf(trafficRuleEnumValue);
    }
    else
      trafficRule = null;

    if (speedLimitPresent) {
      speedLimit = new SpeedLimit ();
      speedLimit.Decode (buffer);
    }
    else
      speedLimit = null;
  }

  /// <summary>
  /// Example: with only speedLimit set, the preamble is bits 0, 0, 1, followed by
  /// lightBarSirenInUse and then speedLimit.
  /// </summary>
  override public void Encode (Asn1PerEncodeBuffer buffer)  {
    buffer.EncodeBit (incidentIndication != null, null);
    buffer.EncodeBit (trafficRule != null, null);
    buffer.EncodeBit (speedLimit != null, null);

    if (lightBarSirenInUse != null) {
      buffer.Context.EventDispatcher.StartElement ("lightBarSirenInUse", -1);
      lightBarSirenInUse.Encode (buffer);
      buffer.Context.EventDispatcher.EndElement ("lightBarSirenInUse", -1);
    }
    else {
      // This throws only after all three presence bits have been written.
      throw new Asn1MissingRequiredException ("lightBarSirenInUse");
    }
    if (incidentIndication != null) {
      buffer.Context.EventDispatcher.StartElement ("incidentIndication", -1);
      incidentIndication.Encode (buffer);
      buffer.Context.EventDispatcher.EndElement ("incidentIndication", -1);
    }
    if (trafficRule != null) {
      buffer.Context.EventDispatcher.StartElement ("trafficRule", -1);
      trafficRule.Encode (buffer);
      buffer.Context.EventDispatcher.EndElement ("trafficRule", -1);
    }
    if (speedLimit != null) {
      buffer.Context.EventDispatcher.StartElement ("speedLimit", -1);
      speedLimit.Encode (buffer);
      buffer.Context.EventDispatcher.EndElement ("speedLimit", -1);
    }
  }

}

} // end of namespace
