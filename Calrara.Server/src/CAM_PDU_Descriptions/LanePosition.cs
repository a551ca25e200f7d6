/*
 * A lane position integer whose encoders constrain it to the range -1 through 14, with the
 * offTheRoad constant as the lower bound.
 */
using Com.Garlabex.Asn1.Runtime;
using static CAM_PDU_Descriptions._ITS_ContainerValues;
namespace CAM_PDU_Descriptions {
public class LanePosition : Asn1Integer {
    /// <summary>
    /// Serves as the lower bound in Encode and Decode, so changing it also changes the range on the
    /// wire.
    /// </summary>
    public const int offTheRoad = -1;
    public const int hardShoulder = 0;
    public const int outermostDrivingLane = 1;
    public const int secondLaneFromOutside = 2;

    static LanePosition() {
      _SetKey2(_rtkey);
    }

    public LanePosition () : base() {
    }

    public LanePosition (long value_) : base(value_) {
    }

    public override void Decode (Asn1PerDecodeBuffer buffer)  {
        base.Decode(buffer, offTheRoad, 14);
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)  {
        base.Encode(buffer, offTheRoad, 14);
    }

} // LanePosition

} // CAM-PDU-Descriptions
