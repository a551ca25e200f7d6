/*
 * A steering wheel angle reading that pairs a value with a confidence, neither of them optional.
 * Decode creates each field object and lets it read itself, value first. Encode emits the fields
 * in the same order between start and end events, throwing Asn1MissingRequiredException when a
 * field is null. Changing the order on only one side would make the reader take the confidence
 * bits as the value.
 */
using Com.Garlabex.Asn1.Runtime;
using static CAM_PDU_Descriptions._ITS_ContainerValues;
namespace CAM_PDU_Descriptions {
public class SteeringWheelAngle : Asn1Type {
    public CAM_PDU_Descriptions.SteeringWheelAngleValue steeringWheelAngleValue;
    public CAM_PDU_Descriptions.SteeringWheelAngleConfidence steeringWheelAngleConfidence;

    static SteeringWheelAngle() {
      _SetKey2(_rtkey);
    }

    public SteeringWheelAngle () {
        Init();
    }

    public SteeringWheelAngle (CAM_PDU_Descriptions.SteeringWheelAngleValue
       steeringWheelAngleValue_, CAM_PDU_Descriptions.SteeringWheelAngleConfidence
       steeringWheelAngleConfidence_) {
        steeringWheelAngleValue = steeringWheelAngleValue_;
        steeringWheelAngleConfidence = steeringWheelAngleConfidence_;
    }

    /// <summary>
    /// Builds both field objects from raw numbers without checking them here.
    /// </summary>
    public SteeringWheelAngle (long steeringWheelAngleValue_, long
       steeringWheelAngleConfidence_) {
        steeringWheelAngleValue = new
           CAM_PDU_Descriptions.SteeringWheelAngleValue
           (steeringWheelAngleValue_);
        steeringWheelAngleConfidence = new
           CAM_PDU_Descriptions.SteeringWheelAngleConfidence
           (steeringWheelAngleConfidence_);
    }

    /// <summary>
    /// Nulls both fields; used by the default constructor and at the start of Decode.
    /// </summary>
    public void Init () {
        steeringWheelAngleValue = null;
        steeringWheelAngleConfidence = null;
    }

    public override void Decode (Asn1PerDecodeBuffer buffer) {
        // Starting from nulls means an exception in either field read leaves no half of an older
        // reading in place.
        Init();

        steeringWheelAngleValue = new
           CAM_PDU_Descriptions.SteeringWheelAngleValue();
        steeringWheelAngleValue.Decode (buffer);

        steeringWheelAngleConfidence = new
           CAM_PDU_Descriptions.SteeringWheelAngleConfidence();
        steeringWheelAngleConfidence.Decode (buffer);
    }

    public override void Encode (Asn1PerEncodeBuffer buffer) {
        if (steeringWheelAngleValue != null) {
            buffer.Context.EventDispatcher.StartElement ("steeringWheelAngleValue", -1);
            steeringWheelAngleValue.Encode (buffer);
            buffer.Context.EventDispatcher.EndElement ("steeringWheelAngleValue", -1);
        }
        else {
            throw new Asn1MissingRequiredException ("steeringWheelAngleValue");
        }

        // Reached only after the value has been written, so a missing confidence fails with part
        // of the record already in the buffer.
        if (steeringWheelAngleConfidence != null) {
            buffer.Context.EventDispatcher.StartElement ("steeringWheelAngleConfidence", -1);
            steeringWheelAngleConfidence.Encode (buffer);
            buffer.Context.EventDispatcher.EndElement ("steeringWheelAngleConfidence", -1);
        }
        else {
            throw new Asn1MissingRequiredException ("steeringWheelAngleConfidence");
        }
    }

} // SteeringWheelAngle

} // CAM-PDU-Descriptions
