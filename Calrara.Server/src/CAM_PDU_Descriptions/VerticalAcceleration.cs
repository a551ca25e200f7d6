/*
 * A vertical acceleration reading: a value plus an AccelerationConfidence, the same confidence
 * type LateralAcceleration uses. Both fields are required. Decode builds and reads the value and
 * then the confidence. Encode writes them in that order, wraps each in start and end events and
 * throws Asn1MissingRequiredException on a null field. The write order must match the read order,
 * since Decode takes fields purely by position.
 */
using Com.Garlabex.Asn1.Runtime;
using static CAM_PDU_Descriptions._ITS_ContainerValues;
namespace CAM_PDU_Descriptions {
public class VerticalAcceleration : Asn1Type {
    public CAM_PDU_Descriptions.VerticalAccelerationValue verticalAccelerationValue;
    public CAM_PDU_Descriptions.AccelerationConfidence verticalAccelerationConfidence;

    static VerticalAcceleration() {
      _SetKey2(_rtkey);
    }

    public VerticalAcceleration () {
        Init();
    }

    /// <summary>
    /// Keeps the passed objects by reference; null is accepted here and only fails later, in
    /// Encode.
    /// </summary>
    public VerticalAcceleration (CAM_PDU_Descriptions.VerticalAccelerationValue
       verticalAccelerationValue_, CAM_PDU_Descriptions.AccelerationConfidence
       verticalAccelerationConfidence_) {
        verticalAccelerationValue = verticalAccelerationValue_;
        verticalAccelerationConfidence = verticalAccelerationConfidence_;
    }

    public VerticalAcceleration (long verticalAccelerationValue_, long
       verticalAccelerationConfidence_) {
        verticalAccelerationValue = new
           CAM_PDU_Descriptions.VerticalAccelerationValue
           (verticalAccelerationValue_);
        verticalAccelerationConfidence = new
           CAM_PDU_Descriptions.AccelerationConfidence
           (verticalAccelerationConfidence_);
    }

    /// <summary>
    /// Nulls both fields, which is the state the default constructor leaves and the state Decode
    /// starts from.
    /// </summary>
    public void Init () {
        verticalAccelerationValue = null;
        verticalAccelerationConfidence = null;
    }

    public override void Decode (Asn1PerDecodeBuffer buffer) {
        Init();

        verticalAccelerationValue = new
           CAM_PDU_Descriptions.VerticalAccelerationValue();
        verticalAccelerationValue.Decode (buffer);

        verticalAccelerationConfidence = new
           CAM_PDU_Descriptions.AccelerationConfidence();
        verticalAccelerationConfidence.Decode (buffer);
    }

    public override void Encode (Asn1PerEncodeBuffer buffer) {
        // Checks the fields one at a time, so a null confidence throws after the value has already
        // been encoded.
        if (verticalAccelerationValue != null) {
            buffer.Context.EventDispatcher.StartElement ("verticalAccelerationValue", -1);
            verticalAccelerationValue.Encode (buffer);
            buffer.Context.EventDispatcher.EndElement ("verticalAccelerationValue", -1);
        }
        else {
            throw new Asn1MissingRequiredException ("verticalAccelerationValue");
        }

        if (verticalAccelerationConfidence != null) {
            buffer.Context.EventDispatcher.StartElement ("verticalAccelerationConfidence", -1);
            verticalAccelerationConfidence.Encode (buffer);
            buffer.Context.EventDispatcher.EndElement ("verticalAccelerationConfidence", -1);
        }
        else {
            throw new Asn1MissingRequiredException ("verticalAccelerationConfidence");
        }
    }

} // VerticalAcceleration

} // CAM-PDU-Descriptions
