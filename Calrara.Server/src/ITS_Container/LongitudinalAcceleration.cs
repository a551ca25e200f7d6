/*
 * Holds a longitudinal acceleration value and its confidence as a two-field PER sequence in which
 * both fields are required. Decode creates fresh child objects and lets each one read itself from
 * the buffer in declaration order. Encode writes them in the same order, wraps each in start and
 * end element events, and throws on the first null field. Unlike Curvature, the confidence here
 * decodes itself through its own Decode and is not looked up by index.
 */
using Com.Garlabex.Asn1.Runtime;

namespace ITS_Container {
public class LongitudinalAcceleration
    : Asn1Type
{
    public LongitudinalAccelerationValue longitudinalAccelerationValue;
    public AccelerationConfidence        longitudinalAccelerationConfidence;

    static LongitudinalAcceleration()
    {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public LongitudinalAcceleration()
    {
        Init();
    }

    /// <summary>
    /// Stores the given objects as they are, so null arguments are accepted here and are only
    /// rejected by Encode.
    /// </summary>
    public LongitudinalAcceleration(LongitudinalAccelerationValue longitudinalAccelerationValue_,
                                    AccelerationConfidence longitudinalAccelerationConfidence_
    ) {
        longitudinalAccelerationValue = longitudinalAccelerationValue_;
        longitudinalAccelerationConfidence = longitudinalAccelerationConfidence_;
    }

    /// <summary>
    /// Wraps two raw numbers in new child objects.
    /// </summary>
    public LongitudinalAcceleration(long longitudinalAccelerationValue_,
                                    long longitudinalAccelerationConfidence_
    ) {
        longitudinalAccelerationValue = new LongitudinalAccelerationValue(longitudinalAccelerationValue_);
        longitudinalAccelerationConfidence = new AccelerationConfidence(longitudinalAccelerationConfidence_);
    }

    public void Init()
    {
        longitudinalAccelerationValue = null;
        longitudinalAccelerationConfidence = null;
    }

    /* decoder */
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
        // Resets both fields before reading so that stale values from an earlier decode are not
        // kept.
        Init();

        longitudinalAccelerationValue = new LongitudinalAccelerationValue();
        longitudinalAccelerationValue.Decode(buffer);

        // The read order has to match Encode: the value's bits come first in the buffer, then the
        // confidence.
        longitudinalAccelerationConfidence = new AccelerationConfidence();
        longitudinalAccelerationConfidence.Decode(buffer);

    }

    /* encoder */
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
        if (longitudinalAccelerationValue != null)
        {
            buffer.Context.EventDispatcher.StartElement("longitudinalAccelerationValue", -1);
            longitudinalAccelerationValue.Encode(buffer);
            buffer.Context.EventDispatcher.EndElement("longitudinalAccelerationValue", -1);
        }
        else
        {
            throw new Asn1MissingRequiredException("longitudinalAccelerationValue");
        }

        if (longitudinalAccelerationConfidence != null)
        {
            buffer.Context.EventDispatcher.StartElement("longitudinalAccelerationConfidence", -1);
            longitudinalAccelerationConfidence.Encode(buffer);
            buffer.Context.EventDispatcher.EndElement("longitudinalAccelerationConfidence", -1);
        }
        else
        {
            // This is reached only after the value has been written, so a null confidence fails
            // partway through the sequence.
            throw new Asn1MissingRequiredException("longitudinalAccelerationConfidence");
        }

    }
} // LongitudinalAcceleration
}
