/*
 * A yaw rate reading of a value and a confidence, both required. The value is decoded through its
 * own object. The confidence is read with the static YawRateConfidence.DecodeEnumValue and turned
 * into an instance by ValueOf. Encode writes the value and then the confidence, throwing when
 * either is null.
 */
using Com.Garlabex.Asn1.Runtime;
using static CAM_PDU_Descriptions._ITS_ContainerValues;
namespace CAM_PDU_Descriptions {
public class YawRate : Asn1Type {
    public CAM_PDU_Descriptions.YawRateValue yawRateValue;
    public CAM_PDU_Descriptions.YawRateConfidence yawRateConfidence;

    static YawRate() {
      _SetKey2(_rtkey);
    }

    public YawRate () {
        Init();
    }

    public YawRate (CAM_PDU_Descriptions.YawRateValue yawRateValue_,
       CAM_PDU_Descriptions.YawRateConfidence yawRateConfidence_) {
        yawRateValue = yawRateValue_;
        yawRateConfidence = yawRateConfidence_;
    }

    /// <summary>
    /// Only the value is built from a raw number; the confidence must already be an object, and
    /// null is accepted until Encode.
    /// </summary>
    public YawRate (long yawRateValue_,
       CAM_PDU_Descriptions.YawRateConfidence yawRateConfidence_) {
        yawRateValue = new CAM_PDU_Descriptions.YawRateValue (yawRateValue_);
        yawRateConfidence = yawRateConfidence_;
    }

    public void Init () {
        yawRateValue = null;
        yawRateConfidence = null;
    }

    public override void Decode (Asn1PerDecodeBuffer buffer) {
        Init();

        yawRateValue = new CAM_PDU_Descriptions.YawRateValue();
        yawRateValue.Decode (buffer);

        // Reads the number first and then asks ValueOf for the instance, so yawRateConfidence
        // holds whatever object ValueOf returns for that number.
        int value = YawRateConfidence.DecodeEnumValue (buffer);
        yawRateConfidence = YawRateConfidence.ValueOf(value);
    }

    public override void Encode (Asn1PerEncodeBuffer buffer) {
        if (yawRateValue != null) {
            buffer.Context.EventDispatcher.StartElement ("yawRateValue", -1);
            yawRateValue.Encode (buffer);
            buffer.Context.EventDispatcher.EndElement ("yawRateValue", -1);
        }
        else {
            throw new Asn1MissingRequiredException ("yawRateValue");
        }

        // A null here throws only after yawRateValue is already in the buffer.
        if (yawRateConfidence != null) {
            buffer.Context.EventDispatcher.StartElement ("yawRateConfidence", -1);
            yawRateConfidence.Encode (buffer);
            buffer.Context.EventDispatcher.EndElement ("yawRateConfidence", -1);
        }
        else {
            throw new Asn1MissingRequiredException ("yawRateConfidence");
        }
    }

} // YawRate

} // CAM-PDU-Descriptions
