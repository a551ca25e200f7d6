/*
 * Encodes and decodes two CAM message parts with ASN.1 PER through the Asn1 runtime base classes.
 * The first is an integer bounded to 0..65535. The second is an extensible sequence of a station
 * type and a reference position. Each type's static constructor passes the shared _rtkey array to
 * _SetKey2 before the type is first used. Decode and Encode walk the fields in the same fixed
 * order, so the bits Encode writes are the bits Decode expects. Extension additions are carried
 * through by position in an Asn1OpenExt.
 */
using ITS_Container;

namespace CAM_PDU_Descriptions 
{
  using Com.Garlabex.Asn1.Runtime;

  /// <summary>
  /// Holds the byte array that each type in this file passes to _SetKey2 from its static
  /// constructor.
  /// </summary>
  public class _CAM_PDU_DescriptionsValues
  {
    public static readonly byte[] _rtkey = { /* runtime licence key */ };
  }

  public class GenerationDeltaTime : Asn1Integer
  {


    /// <summary>
    /// Named number element "oneMilliSec"
    /// </summary>

    public const int oneMilliSec = 1;

    /// <summary>
    /// Runs once before the first use of the type, so _SetKey2 has been called before any Encode or
    /// Decode on it.
    /// </summary>
    static GenerationDeltaTime()
    {
      _SetKey2(_CAM_PDU_DescriptionsValues._rtkey);
    }

    public GenerationDeltaTime()
    {
    }


    public GenerationDeltaTime(long value_) : base(value_)
    {
    }


    /// <exception cref="Com.Garlabex.Asn1.Runtime.Asn1Exception">Com.Garlabex.Asn1.Runtime.Asn1Exception
    /// Thrown when a decoding error occurs.</exception>

    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
      // These bounds must match the ones in Encode; changing one side alone shifts every later
      // field in the stream.
      base.Decode(buffer, 0L, 65535L);
    }

    /// <exception cref="Com.Garlabex.Asn1.Runtime.Asn1Exception">Com.Garlabex.Asn1.Runtime.Asn1Exception
    /// Thrown when an encoding error occurs.</exception>

    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
      base.Encode(buffer, 0L, 65535L);
    }

  }

  /// <summary>
  /// Extensible sequence with two required fields; any extension additions are kept by slot in
  /// extElem1 so they can be written back out.
  /// </summary>
  public class BasicContainer : Asn1Type
  {


    public StationType stationType;

    public ReferencePosition referencePosition;

    /// <summary>
    /// Null or empty means no extensions: Encode then writes a clear extension bit and nothing
    /// after the two fields.
    /// </summary>
    public Asn1OpenExt extElem1;

    static BasicContainer()
    {
      _SetKey2(_CAM_PDU_DescriptionsValues._rtkey);
    }

    public BasicContainer()
    {
      Init();

    }

    /// <summary>
    /// Leaves extElem1 null, so an object built here encodes without extensions.
    /// </summary>
    public BasicContainer(StationType stationType_, ReferencePosition referencePosition_)
    {
      this.stationType = stationType_;
      this.referencePosition = referencePosition_;

    }


    public BasicContainer(long stationType_, ReferencePosition referencePosition_)
    {
      this.stationType = new StationType(stationType_);
      this.referencePosition = referencePosition_;

    }




    /// <summary>
    /// Decode calls this first so that fields from an earlier decode of the same object do not
    /// survive.
    /// </summary>
    public void Init()
    {
      stationType = null;
      referencePosition = null;
      extElem1 = null;

    }

    /// <exception cref="Com.Garlabex.Asn1.Runtime.Asn1Exception">Com.Garlabex.Asn1.Runtime.Asn1Exception
    /// Thrown when a decoding error occurs.</exception>

    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
      bool extbit;
      Init();


      // The extension bit comes before the root fields and only says whether an extension bitmap
      // follows them.
      extbit = buffer.DecodeBit("extbit");


      stationType = new StationType();
      ((Asn1Type)stationType).Decode(buffer);
      referencePosition = new ReferencePosition();
      referencePosition.Decode(buffer);
      if (extbit)
      {
        // The count is sent minus one, so a read of 0 means one bitmap bit; a read of 2 gives 3
        // bits, one per extension slot.
        var extbits = buffer.DecodeSmallNonNegWholeNumber() + 1;
        int extbit_i = 0;
        long c_ = buffer.BitOffset + extbits;
        bool[] extbit_ = new bool[extbits];
        while (extbit_i < extbits)
        {
          // The whole bitmap is read before any extension value, because all bitmap bits come
          // before the open-type values in the stream.
          extbit_[extbit_i++] = buffer.DecodeBit("unknown");
        }
        extbit_i = 0;
        /* if we got bits after the bitmap then decode the extension bit-map */
        if (extbit_i < extbits)
        {
          Asn1OpenType availableOpenType = null;
          extElem1 = new Asn1OpenExt();
          int jj_ = 0;
          for (; extbit_i < extbits; extbit_i++)
          {
            // A set bit reads the next open type into slot jj_; a clear bit stores null in that
            // slot, so slot indices keep matching bitmap positions.
            if (extbit_[extbit_i])
            {
              availableOpenType = extElem1.DecodeOpenType(buffer, true, jj_++);
            }
            else
            {
              extElem1.SetOpenType(null, jj_++);
            }
          }
        }
      }
    }

    /// <exception cref="Com.Garlabex.Asn1.Runtime.Asn1Exception">Com.Garlabex.Asn1.Runtime.Asn1Exception
    /// Thrown when an encoding error occurs.</exception>

    public override void Encode(Asn1PerEncodeBuffer buffer)
    {

      // Set only when extElem1 holds at least one entry; an empty list is treated the same as
      // null.
      int extbit = /* extensible? */(extElem1 != null) && (extElem1.mValue.Count > 0) ? 1 : 0;
      buffer.EncodeBit(extbit == 1, "extbit");


      if (stationType != null)
      {
        buffer.Context.EventDispatcher.StartElement("stationType", -1);
        ((Asn1Type)stationType).Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("stationType", -1);
      }
      else
      {
        // The extension bit has already been written when this is thrown, so the buffer holds a
        // partial encoding.
        throw new Asn1MissingRequiredException("stationType");
      }
      if (referencePosition != null)
      {
        buffer.Context.EventDispatcher.StartElement("referencePosition", -1);
        referencePosition.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("referencePosition", -1);
      }
      else
      {
        throw new Asn1MissingRequiredException("referencePosition");
      }
      if (extbit == 1)
      {
        var extensionBits = 0;

        /* tally up number of extension bits */
        if (extElem1 != null)
        {
          // Every entry counts, null slots included, so the bitmap length equals the decoder's
          // slot count; 3 entries encode 2 below and give 3 bitmap bits.
          extensionBits += extElem1.mValue.Count;
        }

        /* encode the number of extension bits */
        buffer.EncodeSmallNonNegWholeNumber(extensionBits - 1);

        /* encode the extension bitmap */
        if ((extElem1 != null) && (extElem1.mValue.Count > 0))
        {
          // The bitmap goes out before the extension values, which is the order Decode reads them
          // in.
          extElem1.EncodeExtBits(buffer);
        }

        /* encode the extensions */
        if ((extElem1 != null) && (extElem1.mValue.Count > 0))
        {
          ((Asn1Type)extElem1).Encode(buffer);
        }
      }

    }

  }
}
