/*
 * Holds a list of PathHistory values, converting it to and from PER form as a length bounded to 1
 * through 7 followed by each path history in order. Decode discards any earlier array and fills a
 * new one of the decoded size.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions
{
/**
 * Represents ASN.1 generated type: Traces
 */
public class Traces : Asn1Type
{

  static Traces()
  {
    _SetKey2 (_ITS_ContainerValues._rtkey);
  }
  public Traces()
  {
    elements = null;
  }
  public Traces(int numRecords)
  {
    elements = new PathHistory[numRecords];
  }
  public Traces(PathHistory[] elements_)
  {
    	elements = elements_;
  }
  public int getLength() { return elements.Length; }

  public PathHistory[] elements;
  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    
    long n1 = buffer.DecodeLength (1,7);
		elements = new PathHistory[(int)n1];
		for (int i0 = 0; i0 < elements.Length; i0++)
		{
			elements [i0] = new PathHistory ();
			elements [i0].Decode (buffer);
		}
  }
  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    
    // No extension bit is written here, so the count must fit the same 1..7 bound that Decode
    // reads with.
    buffer.EncodeLength ((long)(elements.Length),1,7);
		for (int i0 = 0; i0 < elements.Length; i0++)
		{
			buffer.Context.EventDispatcher.StartElement ("element", i0);
			elements [i0].Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("element", i0);
		}
  }
} // Traces

}
