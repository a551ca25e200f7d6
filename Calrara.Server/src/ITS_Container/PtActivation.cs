/*
 * Pairs an activation type with activation data in a fixed two-field PER sequence in which both
 * fields are required. Decode creates each child and lets it read itself, type before data. Encode
 * writes them in the same order inside start and end element events and throws on the first
 * missing field.
 */
using Com.Garlabex.Asn1.Runtime;

namespace ITS_Container {
public class PtActivation
    : Asn1Type
{
    public PtActivationType ptActivationType;
    public PtActivationData ptActivationData;

    static PtActivation()
    {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public PtActivation()
    {
        Init();
    }

    /// <summary>
    /// Keeps the given references as they are, so nulls are accepted here and are only rejected
    /// when encoding.
    /// </summary>
    public PtActivation(PtActivationType ptActivationType_,
                        PtActivationData ptActivationData_
    ) {
        ptActivationType = ptActivationType_;
        ptActivationData = ptActivationData_;
    }

    /// <summary>
    /// Builds both children from a number and a byte array.
    /// </summary>
    public PtActivation(long ptActivationType_,
                        byte[] ptActivationData_
    ) {
        ptActivationType = new PtActivationType(ptActivationType_);
        ptActivationData = new PtActivationData(ptActivationData_);
    }

    public void Init()
    {
        ptActivationType = null;
        ptActivationData = null;
    }

    /* decoder */
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
        // Clears both fields first so that nothing from an earlier decode survives.
        Init();

        ptActivationType = new PtActivationType();
        ptActivationType.Decode(buffer);

        // The data is read second, matching the order in which Encode writes it.
        ptActivationData = new PtActivationData();
        ptActivationData.Decode(buffer);

    }

    /* encoder */
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
        if (ptActivationType != null)
        {
            buffer.Context.EventDispatcher.StartElement("ptActivationType", -1);
            ptActivationType.Encode(buffer);
            buffer.Context.EventDispatcher.EndElement("ptActivationType", -1);
        }
        else
        {
            // A null type stops the encode before the data is checked.
            throw new Asn1MissingRequiredException("ptActivationType");
        }

        if (ptActivationData != null)
        {
            buffer.Context.EventDispatcher.StartElement("ptActivationData", -1);
            ptActivationData.Encode(buffer);
            buffer.Context.EventDispatcher.EndElement("ptActivationData", -1);
        }
        else
        {
            throw new Asn1MissingRequiredException("ptActivationData");
        }

    }
} // PtActivation
}
