/*
 * A lateral acceleration reading made of a value and a confidence, both required. Decode reads the
 * value and then the confidence, each through its own type's Decode. Encode writes them in that
 * same order, raising a start and an end event around each field and throwing if either one is
 * null. The two orders must stay matched, because Decode takes the fields purely by position.
 */
using Com.Garlabex.Asn1.Runtime;
using static CAM_PDU_Descriptions._ITS_ContainerValues;
namespace CAM_PDU_Descriptions {
public class LateralAcceleration : Asn1Type {
    public CAM_PDU_Descriptions.LateralAccelerationValue lateralAccelerationValue;
    public CAM_PDU_Descriptions.AccelerationConfidence lateralAccelerationConfidence;

    static LateralAcceleration() {
      _SetKey2(_rtkey);
    }

    public LateralAcceleration () {
        Init();
    }

    public LateralAcceleration (CAM_PDU_Descriptions.LateralAccelerationValue
       lateralAccelerationValue_, CAM_PDU_Descriptions.AccelerationConfidence
       lateralAccelerationConfidence_) {
        lateralAccelerationValue = lateralAccelerationValue_;
        lateralAccelerationConfidence = lateralAccelerationConfidence_;
    }

    /// <summary>
    /// Wraps the raw numbers in the field types; no range check is made here.
    /// </summary>
    public LateralAcceleration (long lateralAccelerationValue_, long
       lateralAccelerationConfidence_) {
        lateralAccelerationValue = new
           CAM_PDU_Descriptions.LateralAccelerationValue
           (lateralAccelerationValue_);
        lateralAccelerationConfidence = new
           CAM_PDU_Descriptions.AccelerationConfidence
           (lateralAccelerationConfidence_);
    }

    /// <summary>
    /// Only nulls the fields; the default constructor relies on it, so a fresh instance is rejected
    /// by Encode until both fields are set.
    /// </summary>
    public void Init () {
        lateralAccelerationValue = null;
        lateralAccelerationConfidence = null;
    }

    public override void Decode (Asn1PerDecodeBuffer buffer) {
        // Nulls both fields before reading, so a failure in the first read leaves no stale
        // confidence behind.
        Init();

        lateralAccelerationValue = new
           CAM_PDU_Descriptions.LateralAccelerationValue();
        lateralAccelerationValue.Decode (buffer);

        lateralAccelerationConfidence = new
           CAM_PDU_Descriptions.AccelerationConfidence();
        lateralAccelerationConfidence.Decode (buffer);
    }

    public override void Encode (Asn1PerEncodeBuffer buffer) {
        // A null field aborts with Asn1MissingRequiredException; when the confidence is the null
        // one, the value has already been written to the buffer.
        if (lateralAccelerationValue != null) {
            buffer.Context.EventDispatcher.StartElement ("lateralAccelerationValue", -1);
            lateralAccelerationValue.Encode (buffer);
            buffer.Context.EventDispatcher.EndElement ("lateralAccelerationValue", -1);
        }
        else {
            throw new Asn1MissingRequiredException ("lateralAccelerationValue");
        }

        if (lateralAccelerationConfidence != null) {
            buffer.Context.EventDispatcher.StartElement ("lateralAccelerationConfidence", -1);
            lateralAccelerationConfidence.Encode (buffer);
            buffer.Context.EventDispatcher.EndElement ("lateralAccelerationConfidence", -1);
        }
        else {
            throw new Asn1MissingRequiredException ("lateralAccelerationConfidence");
        }
    }

} // LateralAcceleration

} // CAM-PDU-Descriptions
