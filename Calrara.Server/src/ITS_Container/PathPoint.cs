/*
 * Models one path point with a required relative position and an optional time delta. It is
 * written as a presence bit, then the position, then the delta when present. Decode reads the same
 * sequence and uses the leading bit to decide whether a delta follows. Encode sets the bit
 * according to whether pathDeltaTime is null.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class PathPoint : Asn1Type
    {
        
        public DeltaReferencePosition pathPosition;
        
        public PathDeltaTime pathDeltaTime;
        
        static PathPoint() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public PathPoint() {
            Init();
        }
        
        public PathPoint(DeltaReferencePosition pathPosition_, PathDeltaTime pathDeltaTime_) {
            this.pathPosition = pathPosition_;
            this.pathDeltaTime = pathDeltaTime_;
        }

        /// <summary>
        /// Leaves pathDeltaTime null, which Encode turns into a cleared presence bit and no delta
        /// on the wire.
        /// </summary>
        public PathPoint(DeltaReferencePosition pathPosition_) {
            this.pathPosition = pathPosition_;
        }
        
        public PathPoint(DeltaReferencePosition pathPosition_, long pathDeltaTime_) {
            this.pathPosition = pathPosition_;
            this.pathDeltaTime = new PathDeltaTime(pathDeltaTime_);
        }

        public void Init() {
            pathPosition = null;
            pathDeltaTime = null;
        }

        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            // Resets both fields, so a decode into a reused instance starts from null.
            this.Init();
            bool pathDeltaTimePresent;
            pathDeltaTimePresent = buffer.DecodeBit( "pathDeltaTimePresent");
            pathPosition = new DeltaReferencePosition();
            ((Asn1Type)pathPosition).Decode(buffer);
            if (pathDeltaTimePresent) {
                pathDeltaTime = new PathDeltaTime();
                ((Asn1Type)pathDeltaTime).Decode(buffer);
            }
            else {
                pathDeltaTime = null;
            }
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            buffer.EncodeBit(pathDeltaTime != null, (string) null);
            // pathPosition is the only required field here; if it is null,
            // Asn1MissingRequiredException is thrown naming it.
            if (pathPosition != null) {
                buffer.Context.EventDispatcher.StartElement( "pathPosition", - 1);
                pathPosition.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement( "pathPosition", - 1);
            }
            else {
                throw new Asn1MissingRequiredException( "pathPosition");
            }
            // Example: a point built with only a position writes a false bit and the position, and
            // nothing more.
            if (pathDeltaTime != null) {
                buffer.Context.EventDispatcher.StartElement( "pathDeltaTime", - 1);
                ((Asn1Type)pathDeltaTime).Encode(buffer);
                buffer.Context.EventDispatcher.EndElement( "pathDeltaTime", - 1);
            }
        }
    }
}
