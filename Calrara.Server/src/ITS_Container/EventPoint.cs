/*
 * Models one event point: a required relative position, an optional time delta and a required
 * quality value. Encode writes a presence bit for the time delta, then the position, then the
 * delta only when it is set, then the quality. Decode reads the same items in the same order, so
 * the two methods must stay aligned. If a required field is null, Encode stops with
 * Asn1MissingRequiredException.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class EventPoint : Asn1Type
    {
        
        public DeltaReferencePosition eventPosition;
        
        public PathDeltaTime eventDeltaTime;
        
        public InformationQuality informationQuality;

        static EventPoint() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public EventPoint() {
            Init();
        }
        
        public EventPoint(DeltaReferencePosition eventPosition_, PathDeltaTime eventDeltaTime_, InformationQuality informationQuality_) {
            this.eventPosition = eventPosition_;
            this.eventDeltaTime = eventDeltaTime_;
            this.informationQuality = informationQuality_;
        }

        /// <summary>
        /// Leaves eventDeltaTime null, so Encode marks it absent and writes no time value.
        /// </summary>
        public EventPoint(DeltaReferencePosition eventPosition_, InformationQuality informationQuality_) {
            this.eventPosition = eventPosition_;
            this.informationQuality = informationQuality_;
        }

        /// <summary>
        /// Wraps the raw longs in new PathDeltaTime and InformationQuality instances, so this
        /// overload always produces a point with the time delta present.
        /// </summary>
        public EventPoint(DeltaReferencePosition eventPosition_, long eventDeltaTime_, long informationQuality_) {
            this.eventPosition = eventPosition_;
            this.eventDeltaTime = new PathDeltaTime(eventDeltaTime_);
            this.informationQuality = new InformationQuality(informationQuality_);
        }

        public EventPoint(DeltaReferencePosition eventPosition_, long informationQuality_) {
            this.eventPosition = eventPosition_;
            this.informationQuality = new InformationQuality(informationQuality_);
        }

        public void Init() {
            eventPosition = null;
            eventDeltaTime = null;
            informationQuality = null;
        }

        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            // Clears all three fields first, so nothing from an earlier decode of this instance
            // survives if a later read throws.
            this.Init();
            bool eventDeltaTimePresent;
            // The presence bit comes first on the wire, ahead of the position, even though
            // eventDeltaTime is the second field.
            eventDeltaTimePresent = buffer.DecodeBit( "eventDeltaTimePresent");
            eventPosition = new DeltaReferencePosition();
            ((Asn1Type)eventPosition).Decode(buffer);
            if (eventDeltaTimePresent) {
                eventDeltaTime = new PathDeltaTime();
                ((Asn1Type)eventDeltaTime).Decode(buffer);
            }
            else {
                eventDeltaTime = null;
            }
            informationQuality = new InformationQuality();
            ((Asn1Type)informationQuality).Decode(buffer);
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            // The presence bit depends on eventDeltaTime alone: a non-null value writes true and
            // the delta is written below; null writes false and the delta is skipped.
            buffer.EncodeBit(eventDeltaTime != null, (string) null);
            if (eventPosition != null) {
                buffer.Context.EventDispatcher.StartElement( "eventPosition", - 1);
                eventPosition.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement( "eventPosition", - 1);
            }
            else {
                throw new Asn1MissingRequiredException( "eventPosition");
            }
            if (eventDeltaTime != null) {
                buffer.Context.EventDispatcher.StartElement( "eventDeltaTime", - 1);
                ((Asn1Type)eventDeltaTime).Encode(buffer);
                buffer.Context.EventDispatcher.EndElement( "eventDeltaTime", - 1);
            }
            if (informationQuality != null) {
                buffer.Context.EventDispatcher.StartElement( "informationQuality", - 1);
                ((Asn1Type)informationQuality).Encode(buffer);
                buffer.Context.EventDispatcher.EndElement( "informationQuality", - 1);
            }
            else {
                throw new Asn1MissingRequiredException( "informationQuality");
            }
        }
    }
}
