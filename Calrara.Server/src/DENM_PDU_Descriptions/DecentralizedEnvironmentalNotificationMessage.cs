/*
 * Encodes and decodes the DENM message tree with ASN.1 PER through the Asn1 runtime. DENM wraps a
 * header and a DecentralizedEnvironmentalNotificationMessage, which holds a required management
 * container and three optional ones; the optional AlacarteContainer can in turn hold a
 * StationaryVehicleContainer. Each Decode calls Init, reads its presence bits, then decodes the
 * present fields in declaration order, recursing into nested containers. Encode writes the same
 * bits and fields in the same order, brackets each written field with event dispatcher
 * StartElement/EndElement calls, and throws Asn1MissingRequiredException for a null required
 * field.
 */
using ITS_Container;

namespace DENM_PDU_Descriptions
{
  using Com.Garlabex.Asn1.Runtime;

  /// <summary>
  /// Non-extensible sequence of six optional fields: its preamble is exactly six presence bits with
  /// no extension bit, and a null field means absent.
  /// </summary>
  public class StationaryVehicleContainer : Asn1Type
  {


    /// <summary>
    /// Enumerated field; Decode obtains its instance from ValueOf rather than by calling a
    /// constructor.
    /// </summary>
    public StationarySince stationarySince;

    public CauseCode stationaryCause;

    public DangerousGoodsExtended carryingDangerousGoods;

    public NumberOfOccupants numberOfOccupants;

    public VehicleIdentification vehicleIdentification;

    public EnergyStorageType energyStorageType;

    /// <summary>
    /// Runs once before the type is first used, so _SetKey2 has been called before any Encode or
    /// Decode.
    /// </summary>
    static StationaryVehicleContainer()
    {
      _SetKey2(_DENM_PDU_DescriptionsValues._rtkey);
    }

    public StationaryVehicleContainer()
    {
      Init();

    }

    /// <summary>
    /// Any argument may be null; a null one is simply encoded as absent.
    /// </summary>
    public StationaryVehicleContainer(StationarySince stationarySince_, CauseCode stationaryCause_, DangerousGoodsExtended carryingDangerousGoods_, NumberOfOccupants numberOfOccupants_, VehicleIdentification vehicleIdentification_, EnergyStorageType energyStorageType_)
    {
      this.stationarySince = stationarySince_;
      this.stationaryCause = stationaryCause_;
      this.carryingDangerousGoods = carryingDangerousGoods_;
      this.numberOfOccupants = numberOfOccupants_;
      this.vehicleIdentification = vehicleIdentification_;
      this.energyStorageType = energyStorageType_;

    }


    /// <summary>
    /// Same as the previous overload, except that the occupant count is passed as a number and
    /// wrapped in a new NumberOfOccupants.
    /// </summary>
    public StationaryVehicleContainer(StationarySince stationarySince_, CauseCode stationaryCause_, DangerousGoodsExtended carryingDangerousGoods_, long numberOfOccupants_, VehicleIdentification vehicleIdentification_, EnergyStorageType energyStorageType_)
    {
      this.stationarySince = stationarySince_;
      this.stationaryCause = stationaryCause_;
      this.carryingDangerousGoods = carryingDangerousGoods_;
      this.numberOfOccupants = new NumberOfOccupants(numberOfOccupants_);
      this.vehicleIdentification = vehicleIdentification_;
      this.energyStorageType = energyStorageType_;

    }




    /// <summary>
    /// Resets every field to absent; Decode relies on this so a reused object keeps nothing from
    /// its last decode.
    /// </summary>
    public void Init()
    {
      stationarySince = null;
      stationaryCause = null;
      carryingDangerousGoods = null;
      numberOfOccupants = null;
      vehicleIdentification = null;
      energyStorageType = null;


    }

    /// <exception cref="Com.Garlabex.Asn1.Runtime.Asn1Exception">Com.Garlabex.Asn1.Runtime.Asn1Exception
    /// Thrown when a decoding error occurs.</exception>

    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
      Init();

      // All six presence bits are read before any field value, in field order. Encode writes them
      // in the same order, so reordering either list breaks the pairing of bits to fields.
      bool stationarySincePresent__ = buffer.DecodeBit("stationarySincePresent");
      bool stationaryCausePresent__ = buffer.DecodeBit("stationaryCausePresent");
      bool carryingDangerousGoodsPresent__ = buffer.DecodeBit("carryingDangerousGoodsPresent");
      bool numberOfOccupantsPresent__ = buffer.DecodeBit("numberOfOccupantsPresent");
      bool vehicleIdentificationPresent__ = buffer.DecodeBit("vehicleIdentificationPresent");
      bool energyStorageTypePresent__ = buffer.DecodeBit("energyStorageTypePresent");

      if (stationarySincePresent__)
      {
        // The value is read by the static DecodeEnumValue and turned into a StationarySince by
        // ValueOf.
        var enumStack = StationarySince.DecodeEnumValue(buffer);
        stationarySince = StationarySince.ValueOf(enumStack);
      }
      else
        stationarySince = null;
      if (stationaryCausePresent__)
      {
        stationaryCause = new CauseCode();
        stationaryCause.Decode(buffer);
      }
      else
        stationaryCause = null;
      if (carryingDangerousGoodsPresent__)
      {
        carryingDangerousGoods = new DangerousGoodsExtended();
        carryingDangerousGoods.Decode(buffer);
      }
      else
        carryingDangerousGoods = null;
      if (numberOfOccupantsPresent__)
      {
        numberOfOccupants = new NumberOfOccupants();
        ((Asn1Type)numberOfOccupants).Decode(buffer);
      }
      else
        numberOfOccupants = null;
      if (vehicleIdentificationPresent__)
      {
        vehicleIdentification = new VehicleIdentification();
        vehicleIdentification.Decode(buffer);
      }
      else
        vehicleIdentification = null;
      if (energyStorageTypePresent__)
      {
        energyStorageType = new EnergyStorageType();
        ((Asn1Type)energyStorageType).Decode(buffer);
      }
      else
        energyStorageType = null;
    }

    /// <exception cref="Com.Garlabex.Asn1.Runtime.Asn1Exception">Com.Garlabex.Asn1.Runtime.Asn1Exception
    /// Thrown when an encoding error occurs.</exception>

    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
      // With every field null, this writes six zero bits and nothing else, which Decode reads back
      // as an empty container.
      buffer.EncodeBit(stationarySince != null, null);
      buffer.EncodeBit(stationaryCause != null, null);
      buffer.EncodeBit(carryingDangerousGoods != null, null);
      buffer.EncodeBit(numberOfOccupants != null, null);
      buffer.EncodeBit(vehicleIdentification != null, null);
      buffer.EncodeBit(energyStorageType != null, null);

      // There are no required fields here, so nothing throws; each absent field is skipped without
      // writing anything.
      if (stationarySince != null)
      {
        buffer.Context.EventDispatcher.StartElement("stationarySince", -1);
        stationarySince.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("stationarySince", -1);
      }
      if (stationaryCause != null)
      {
        buffer.Context.EventDispatcher.StartElement("stationaryCause", -1);
        stationaryCause.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("stationaryCause", -1);
      }
      if (carryingDangerousGoods != null)
      {
        buffer.Context.EventDispatcher.StartElement("carryingDangerousGoods", -1);
        carryingDangerousGoods.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("carryingDangerousGoods", -1);
      }
      if (numberOfOccupants != null)
      {
        buffer.Context.EventDispatcher.StartElement("numberOfOccupants", -1);
        ((Asn1Type)numberOfOccupants).Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("numberOfOccupants", -1);
      }
      if (vehicleIdentification != null)
      {
        buffer.Context.EventDispatcher.StartElement("vehicleIdentification", -1);
        vehicleIdentification.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("vehicleIdentification", -1);
      }
      if (energyStorageType != null)
      {
        buffer.Context.EventDispatcher.StartElement("energyStorageType", -1);
        ((Asn1Type)energyStorageType).Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("energyStorageType", -1);
      }

    }

  }


  /// <summary>
  /// Extensible sequence of six optional fields: the preamble is one extension bit followed by six
  /// presence bits, seven bits in all.
  /// </summary>
  public class AlacarteContainer : Asn1Type
  {


    /// <summary>This type corresponds to the ASN.1 type "AlacarteContainer".</summary>


    public LanePosition lanePosition;

    public ImpactReductionContainer impactReduction;

    public Temperature externalTemperature;

    public RoadWorksContainerExtended roadWorks;

    public PositioningSolutionType positioningSolution;

    /// <summary>
    /// Nested container; its own Decode and Encode run in the middle of this one's, right after
    /// positioningSolution.
    /// </summary>
    public StationaryVehicleContainer stationaryVehicle;

    /// <summary>
    /// Null or empty means no extensions; otherwise it holds one slot per extension bitmap
    /// position, with null for the absent ones.
    /// </summary>
    public Asn1OpenExt extElem1;

    static AlacarteContainer()
    {
      _SetKey2(_DENM_PDU_DescriptionsValues._rtkey);
    }

    public AlacarteContainer()
    {
      Init();

    }

    /// <summary>
    /// Leaves extElem1 null, so the encoding carries a clear extension bit.
    /// </summary>
    public AlacarteContainer(LanePosition lanePosition_, ImpactReductionContainer impactReduction_, Temperature externalTemperature_, RoadWorksContainerExtended roadWorks_, PositioningSolutionType positioningSolution_, StationaryVehicleContainer stationaryVehicle_)
    {
      this.lanePosition = lanePosition_;
      this.impactReduction = impactReduction_;
      this.externalTemperature = externalTemperature_;
      this.roadWorks = roadWorks_;
      this.positioningSolution = positioningSolution_;
      this.stationaryVehicle = stationaryVehicle_;

    }


    /// <summary>
    /// lanePosition and externalTemperature are passed as numbers and wrapped; the other four are
    /// stored as given.
    /// </summary>
    public AlacarteContainer(long lanePosition_, ImpactReductionContainer impactReduction_, long externalTemperature_, RoadWorksContainerExtended roadWorks_, PositioningSolutionType positioningSolution_, StationaryVehicleContainer stationaryVehicle_)
    {
      this.lanePosition = new LanePosition(lanePosition_);
      this.impactReduction = impactReduction_;
      this.externalTemperature = new Temperature(externalTemperature_);
      this.roadWorks = roadWorks_;
      this.positioningSolution = positioningSolution_;
      this.stationaryVehicle = stationaryVehicle_;

    }




    public void Init()
    {
      lanePosition = null;
      impactReduction = null;
      externalTemperature = null;
      roadWorks = null;
      positioningSolution = null;
      stationaryVehicle = null;
      extElem1 = null;

    }

    /// <exception cref="Com.Garlabex.Asn1.Runtime.Asn1Exception">Com.Garlabex.Asn1.Runtime.Asn1Exception
    /// Thrown when a decoding error occurs.</exception>

    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
      bool extbit1;
      Init();


      // Preamble order is the extension bit, then six presence bits in field order. For example,
      // with only lanePosition and stationaryVehicle set and no extensions, the bits are 0 1 0 0 0
      // 0 1.
      extbit1 = buffer.DecodeBit("extbit");
      bool lanePositionPresent__ = buffer.DecodeBit("lanePositionPresent");
      bool impactReductionPresent__ = buffer.DecodeBit("impactReductionPresent");
      bool externalTemperaturePresent__ = buffer.DecodeBit("externalTemperaturePresent");
      bool roadWorksPresent__ = buffer.DecodeBit("roadWorksPresent");
      bool positioningSolutionPresent__ = buffer.DecodeBit("positioningSolutionPresent");
      bool stationaryVehiclePresent__ = buffer.DecodeBit("stationaryVehiclePresent");

      if (lanePositionPresent__)
      {
        lanePosition = new LanePosition();
        ((Asn1Type)lanePosition).Decode(buffer);
      }
      else
        lanePosition = null;
      if (impactReductionPresent__)
      {
        impactReduction = new ImpactReductionContainer();
        impactReduction.Decode(buffer);
      }
      else
        impactReduction = null;
      if (externalTemperaturePresent__)
      {
        externalTemperature = new Temperature();
        ((Asn1Type)externalTemperature).Decode(buffer);
      }
      else
        externalTemperature = null;
      if (roadWorksPresent__)
      {
        roadWorks = new RoadWorksContainerExtended();
        roadWorks.Decode(buffer);
      }
      else
        roadWorks = null;
      if (positioningSolutionPresent__)
      {
        // The value is read by the static DecodeEnumValue and mapped to a PositioningSolutionType
        // by ValueOf.
        var enumStack = PositioningSolutionType.DecodeEnumValue(buffer);
        positioningSolution = PositioningSolutionType.ValueOf(enumStack);
      }
      else
        positioningSolution = null;
      if (stationaryVehiclePresent__)
      {
        stationaryVehicle = new StationaryVehicleContainer();
        stationaryVehicle.Decode(buffer);
      }
      else
        stationaryVehicle = null;
      // Extension additions follow all six root fields, so this block must run last.
      if (extbit1)
      {
        // The count is sent minus one: a read of 0 gives a one-bit bitmap, and a read of 3 gives
        // four bits.
        var extbits2 = buffer.DecodeSmallNonNegWholeNumber() + 1;
        var extbit2 = (int)0;
        var c_2 = buffer.BitOffset + extbits2;
        var extbit_2 = new bool[extbits2];
        while (extbit2 < extbits2)
        {
          extbit_2[extbit2++] = buffer.DecodeBit("unknown");
        }
        extbit2 = 0;
        /* if we got bits after the bitmap then decode the extension bit-map */
        if (extbit2 < extbits2)
        {
          Asn1OpenType availableOpenType2 = null;
          extElem1 = new Asn1OpenExt();
          var jj_2 = 0;
          // A set bit reads an open type into slot jj_2; a clear bit stores null in that slot, so
          // slots line up with bitmap positions.
          for (; extbit2 < extbits2; extbit2++)
          {
            if (extbit_2[extbit2])
            {
              availableOpenType2 = extElem1.DecodeOpenType(buffer, true, jj_2++);
            }
            else
            {
              extElem1.SetOpenType(null, jj_2++);
            }
          }
        }
      }
    }

    /// <exception cref="Com.Garlabex.Asn1.Runtime.Asn1Exception">Com.Garlabex.Asn1.Runtime.Asn1Exception
    /// Thrown when an encoding error occurs.</exception>

    public override void Encode(Asn1PerEncodeBuffer buffer)
    {

      // Set only when extElem1 has entries; it is computed before the presence bits because it is
      // written first.
      int seq3_extbit = /* extensible? */(extElem1 != null) && (extElem1.mValue.Count > 0) ? 1 : 0;
      buffer.EncodeBit(seq3_extbit == 1, "extbit");
      buffer.EncodeBit(lanePosition != null, null);
      buffer.EncodeBit(impactReduction != null, null);
      buffer.EncodeBit(externalTemperature != null, null);
      buffer.EncodeBit(roadWorks != null, null);
      buffer.EncodeBit(positioningSolution != null, null);
      buffer.EncodeBit(stationaryVehicle != null, null);

      if (lanePosition != null)
      {
        buffer.Context.EventDispatcher.StartElement("lanePosition", -1);
        ((Asn1Type)lanePosition).Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("lanePosition", -1);
      }
      if (impactReduction != null)
      {
        buffer.Context.EventDispatcher.StartElement("impactReduction", -1);
        impactReduction.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("impactReduction", -1);
      }
      if (externalTemperature != null)
      {
        buffer.Context.EventDispatcher.StartElement("externalTemperature", -1);
        ((Asn1Type)externalTemperature).Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("externalTemperature", -1);
      }
      if (roadWorks != null)
      {
        buffer.Context.EventDispatcher.StartElement("roadWorks", -1);
        roadWorks.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("roadWorks", -1);
      }
      if (positioningSolution != null)
      {
        buffer.Context.EventDispatcher.StartElement("positioningSolution", -1);
        ((Asn1Type)positioningSolution).Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("positioningSolution", -1);
      }
      if (stationaryVehicle != null)
      {
        buffer.Context.EventDispatcher.StartElement("stationaryVehicle", -1);
        stationaryVehicle.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("stationaryVehicle", -1);
      }
      // Writes the same layout Decode expects: the slot count minus one, then the bitmap, then the
      // extension values.
      if (seq3_extbit == 1)
      {
        var extensionBits1 = 0;

        /* tally up number of extension bits */
        if (extElem1 != null)
        {
          // Null slots are counted too, so the bitmap length matches what the decoder will read; 2
          // slots encode 1 here.
          extensionBits1 += extElem1.mValue.Count;
        }

        /* encode the number of extension bits */
        buffer.EncodeSmallNonNegWholeNumber(extensionBits1 - 1);

        /* encode the extension bitmap */
        if ((extElem1 != null) && (extElem1.mValue.Count > 0))
        {
          extElem1.EncodeExtBits(buffer);
        }

        /* encode the extensions */
        if ((extElem1 != null) && (extElem1.mValue.Count > 0))
        {
          ((Asn1Type)extElem1).Encode(buffer);
        }
      }

    }

  }


  /// <summary>
  /// Non-extensible sequence with a required management container and three optional containers;
  /// only the optional ones get presence bits, so the preamble is three bits.
  /// </summary>
  public class DecentralizedEnvironmentalNotificationMessage : Asn1Type
  {

    public ManagementContainer management;

    public SituationContainer situation;

    public LocationContainer location;

    public AlacarteContainer alacarte;

    static DecentralizedEnvironmentalNotificationMessage()
    {
      _SetKey2(_DENM_PDU_DescriptionsValues._rtkey);
    }

    public DecentralizedEnvironmentalNotificationMessage()
    {
      Init();

    }

    public DecentralizedEnvironmentalNotificationMessage(ManagementContainer management_, SituationContainer situation_, LocationContainer location_, AlacarteContainer alacarte_)
    {
      this.management = management_;
      this.situation = situation_;
      this.location = location_;
      this.alacarte = alacarte_;

    }


    /// <summary>
    /// Only management is set; the others stay null and encode as absent, giving the preamble 0 0
    /// 0.
    /// </summary>
    public DecentralizedEnvironmentalNotificationMessage(ManagementContainer management_)
    {
      this.management = management_;

    }




    public void Init()
    {
      management = null;
      situation = null;
      location = null;
      alacarte = null;

    }

    /// <exception cref="Com.Garlabex.Asn1.Runtime.Asn1Exception">Com.Garlabex.Asn1.Runtime.Asn1Exception
    /// Thrown when a decoding error occurs.</exception>

    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
      // Clears all four fields so nothing from an earlier decode of this object remains.
      Init();

      // management has no presence bit because it is always present; these three bits cover
      // situation, location and alacarte, in that order.
      bool situationPresent__ = buffer.DecodeBit("situationPresent");
      bool locationPresent__ = buffer.DecodeBit("locationPresent");
      bool alacartePresent__ = buffer.DecodeBit("alacartePresent");

      // Decoded unconditionally, after the preamble and before the optional containers.
      management = new ManagementContainer();
      management.Decode(buffer);
      if (situationPresent__)
      {
        situation = new SituationContainer();
        situation.Decode(buffer);
      }
      else
        situation = null;
      if (locationPresent__)
      {
        location = new LocationContainer();
        location.Decode(buffer);
      }
      else
        location = null;
      if (alacartePresent__)
      {
        alacarte = new AlacarteContainer();
        alacarte.Decode(buffer);
      }
      else
        alacarte = null;

    }

    /// <exception cref="Com.Garlabex.Asn1.Runtime.Asn1Exception">Com.Garlabex.Asn1.Runtime.Asn1Exception
    /// Thrown when an encoding error occurs.</exception>

    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
      // The presence bits are written before the management check, so a missing management throws
      // after three bits are already in the buffer.
      buffer.EncodeBit(situation != null, null);
      buffer.EncodeBit(location != null, null);
      buffer.EncodeBit(alacarte != null, null);

      if (management != null)
      {
        buffer.Context.EventDispatcher.StartElement("management", -1);
        management.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("management", -1);
      }
      else
      {
        throw new Asn1MissingRequiredException("management");
      }
      if (situation != null)
      {
        buffer.Context.EventDispatcher.StartElement("situation", -1);
        situation.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("situation", -1);
      }
      if (location != null)
      {
        buffer.Context.EventDispatcher.StartElement("location", -1);
        location.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("location", -1);
      }
      if (alacarte != null)
      {
        buffer.Context.EventDispatcher.StartElement("alacarte", -1);
        alacarte.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("alacarte", -1);
      }

    }

  }



  /// <summary>
  /// Top-level message: a header followed by the message body. Both are required and there are no
  /// preamble bits, so the encoding is the header's bits followed directly by the body's.
  /// </summary>
  public class DENM : Asn1Type
  {


    /// <summary>This type corresponds to the ASN.1 type "DENM".</summary>


    public ItsPduHeader header;

    public DecentralizedEnvironmentalNotificationMessage denm;

    static DENM()
    {
      _SetKey2(_DENM_PDU_DescriptionsValues._rtkey);
    }

    public DENM()
    {
      Init();

    }

    /// <summary>
    /// Either argument may be null here, but Encode then throws Asn1MissingRequiredException.
    /// </summary>
    public DENM(ItsPduHeader header_, DecentralizedEnvironmentalNotificationMessage denm_)
    {
      this.header = header_;
      this.denm = denm_;

    }




    public void Init()
    {
      header = null;
      denm = null;

    }

    /// <exception cref="Com.Garlabex.Asn1.Runtime.Asn1Exception">Com.Garlabex.Asn1.Runtime.Asn1Exception
    /// Thrown when a decoding error occurs.</exception>

    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
      // The header comes first in the stream and must be decoded before the body.
      Init();

      header = new ItsPduHeader();
      header.Decode(buffer);
      denm = new DecentralizedEnvironmentalNotificationMessage();
      denm.Decode(buffer);

    }

    /// <exception cref="Com.Garlabex.Asn1.Runtime.Asn1Exception">Com.Garlabex.Asn1.Runtime.Asn1Exception
    /// Thrown when an encoding error occurs.</exception>

    public override void Encode(Asn1PerEncodeBuffer buffer)
    {

      if (header != null)
      {
        buffer.Context.EventDispatcher.StartElement("header", -1);
        header.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("header", -1);
      }
      else
      {
        // Nothing of this message has been written yet when this is thrown, since no preamble bits
        // precede the header.
        throw new Asn1MissingRequiredException("header");
      }
      if (denm != null)
      {
        buffer.Context.EventDispatcher.StartElement("denm", -1);
        denm.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("denm", -1);
      }
      else
      {
        // By this point the header is already encoded, so the buffer holds a partial message.
        throw new Asn1MissingRequiredException("denm");
      }

    }

  }
}
