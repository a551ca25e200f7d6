/*
 * Wraps a small class number as a constrained integer. Decode and Encode share the bounds 0 to 7
 * when calling the Asn1Integer PER routines.
 */
using Com.Garlabex.Asn1.Runtime;
using static CAM_PDU_Descriptions._ITS_ContainerValues;
namespace CAM_PDU_Descriptions {
/// <summary>
/// Range 0 to 7 encodes in 3 bits. Only 0 to 2 are named here.
/// </summary>
public class PerformanceClass : Asn1Integer {
    public const int unavailable = 0;
    public const int performanceClassA = 1;
    public const int performanceClassB = 2;

    static PerformanceClass() {
      _SetKey2(_rtkey);
    }

    public PerformanceClass () : base() {
    }

    public PerformanceClass (long value_) : base(value_) {
    }

    public override void Decode (Asn1PerDecodeBuffer buffer)  {
        // With a lower bound of 0 the offset equals the value, so class B (2) is written as the
        // bits 010. Values 3 to 7 still fit the field even though no constant names them.
        base.Decode(buffer, 0, 7);
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)  {
        base.Encode(buffer, 0, 7);
    }

} // PerformanceClass

} // CAM-PDU-Descriptions
