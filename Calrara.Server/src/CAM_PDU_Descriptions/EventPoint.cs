/*
 * Holds one event point: a required position delta, an optional time delta and a required quality
 * value, read and written in PER form. Decode and Encode both start with one presence bit for
 * eventDeltaTime and then handle the fields in the fixed order position, time, quality, so the two
 * methods must keep that order in step. A null eventDeltaTime means absent.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions
{
/**
 * Represents ASN.1 generated type: EventPoint
 */
public class EventPoint : Asn1Type
{

  static EventPoint()
  {
    _SetKey2 (_ITS_ContainerValues._rtkey);
  }
  public EventPoint()
  { Init(); }
  public EventPoint
  (DeltaReferencePosition eventPosition_
  , PathDeltaTime eventDeltaTime_
  , InformationQuality informationQuality_
  )
  {
    	eventPosition = eventPosition_;
    	eventDeltaTime = eventDeltaTime_;
    	informationQuality = informationQuality_;
  }

  /// <summary>
  /// Leaves eventDeltaTime null, so Encode writes a cleared presence bit and skips that field.
  /// </summary>
  public EventPoint
  (DeltaReferencePosition eventPosition_
,  InformationQuality informationQuality_
  )
  {
    	eventPosition = eventPosition_;
  	  informationQuality = informationQuality_;
  }

  /// <summary>
  /// Wraps the raw numbers in new PathDeltaTime and InformationQuality objects, so callers can pass
  /// plain values.
  /// </summary>
  public EventPoint
  (DeltaReferencePosition eventPosition_
  , long eventDeltaTime_
  , long informationQuality_
  )
  {
    	eventPosition = eventPosition_;
  	  eventDeltaTime = new PathDeltaTime (eventDeltaTime_);
    	informationQuality = new InformationQuality (informationQuality_);
  }

  public EventPoint
  (DeltaReferencePosition eventPosition_
,  long informationQuality_
  )
  {
    	eventPosition = eventPosition_;
  	  informationQuality = new InformationQuality (informationQuality_);
  }

  public void Init()
  { eventPosition
  = null;
  
  eventDeltaTime = null;
  
  informationQuality = null;
}
  public DeltaReferencePosition eventPosition;
  public PathDeltaTime eventDeltaTime;
  public InformationQuality informationQuality;
  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    // Clearing first means a reused instance keeps no eventDeltaTime from an earlier decode when
    // the bit says the field is absent.
    Init();
  bool eventDeltaTimePresent = buffer.DecodeBit("eventDeltaTimePresent");
  {
    eventPosition = new DeltaReferencePosition();
    eventPosition.Decode(buffer);
}
  if(eventDeltaTimePresent) {
  {
    eventDeltaTime = new PathDeltaTime();
    eventDeltaTime.Decode(buffer);
}
  }
  else eventDeltaTime = null; // OPTIONAL item is absent
  {
    informationQuality = new InformationQuality();
    informationQuality.Decode(buffer);
}
  }
  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    // The presence bit is written ahead of every field, matching where Decode reads it.
    if (eventDeltaTime != null) buffer.EncodeBit
    (true, null);
  else
  buffer.EncodeBit(false, null);
  // A null required field throws Asn1MissingRequiredException naming the field rather than being
  // skipped, because Decode reads eventPosition and informationQuality unconditionally.
  if (eventPosition == null)
    throw new Asn1MissingRequiredException
            ("eventPosition");
          
    buffer.Context.EventDispatcher.StartElement ("eventPosition", -1);
    eventPosition.Encode(buffer);
    buffer.Context.EventDispatcher.EndElement ("eventPosition", -1);
          
  if (eventDeltaTime != null)
  {  
    buffer.Context.EventDispatcher.StartElement ("eventDeltaTime", -1);
    eventDeltaTime.Encode(buffer);
    buffer.Context.EventDispatcher.EndElement ("eventDeltaTime", -1);
          
          }
  if (informationQuality == null)
    throw new Asn1MissingRequiredException
            ("informationQuality");
          
    buffer.Context.EventDispatcher.StartElement ("informationQuality", -1);
    informationQuality.Encode(buffer);
    buffer.Context.EventDispatcher.EndElement ("informationQuality", -1);
          
  }
} // EventPoint

}
