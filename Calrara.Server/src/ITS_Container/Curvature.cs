/*
 * Pairs a curvature value with its confidence and PER-encodes them as a fixed two-field sequence
 * with no optional parts. Decode rebuilds both fields in order, value first and confidence second.
 * Encode writes them in the same order, wraps each in start and end element events, and throws on
 * the first field that is null.
 */
using Com.Garlabex.Asn1.Runtime;

namespace ITS_Container {
public class Curvature
    : Asn1Type
{
    public CurvatureValue curvatureValue;
    public CurvatureConfidence curvatureConfidence;

    static Curvature()
    {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public Curvature()
    {
        Init();
    }

    /// <summary>
    /// Keeps the given references as they are, so nulls are accepted here and are only rejected
    /// when Encode runs.
    /// </summary>
    public Curvature(CurvatureValue curvatureValue_,
                     CurvatureConfidence curvatureConfidence_
    ) {
        curvatureValue = curvatureValue_;
        curvatureConfidence = curvatureConfidence_;
    }

    public Curvature(long curvatureValue_,
                     CurvatureConfidence curvatureConfidence_
    ) {
        curvatureValue = new CurvatureValue(curvatureValue_);
        curvatureConfidence = curvatureConfidence_;
    }

    /// <summary>
    /// Decode calls this first so that values from an earlier decode are not kept.
    /// </summary>
    public void Init()
    {
        curvatureValue = null;
        curvatureConfidence = null;
    }

    /* decoder */
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
        Init();

        curvatureValue = new CurvatureValue();
        curvatureValue.Decode(buffer);
        // The confidence is read as a bare enum index and then turned into an object with ValueOf,
        // unlike the value, which decodes itself in place.
        int enumValue_ = CurvatureConfidence.DecodeEnumValue(buffer);
        curvatureConfidence = CurvatureConfidence.ValueOf(enumValue_);

    }

    /* encoder */
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
        if (curvatureValue != null)
        {
            buffer.Context.EventDispatcher.StartElement("curvatureValue", -1);
            curvatureValue.Encode(buffer);
            buffer.Context.EventDispatcher.EndElement("curvatureValue", -1);
        }
        else
        {
            // Both fields are required, and the value is checked before the confidence.
            throw new Asn1MissingRequiredException("curvatureValue");
        }

        if (curvatureConfidence != null)
        {
            buffer.Context.EventDispatcher.StartElement("curvatureConfidence", -1);
            curvatureConfidence.Encode(buffer);
            buffer.Context.EventDispatcher.EndElement("curvatureConfidence", -1);
        }
        else
        {
            throw new Asn1MissingRequiredException("curvatureConfidence");
        }

    }
} // Curvature
}
