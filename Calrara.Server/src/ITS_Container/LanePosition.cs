/*
 * Wraps a lane position integer bounded to -1 through 14 on both decode and encode, which gives 16
 * distinct values.
 */
namespace ITS_Container
{
    using Com.Garlabex.Asn1.Runtime;
    
    public class LanePosition : Asn1Integer
    {
        
        /// <summary>
        /// The range starts below zero so that offTheRoad can be -1, with hardShoulder at 0 and
        /// driving lanes counted from 1.
        /// </summary>
        public const int offTheRoad = -1;

        public const int hardShoulder = 0;

        public const int outermostDrivingLane = 1;

        public const int secondLaneFromOutside = 2;

        static LanePosition() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public LanePosition() {
        }
        
        public LanePosition(long value_) : base(value_) {
        }
        
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, -1, 14);
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, -1, 14);
        }
    }
}
