/*
 * Holds a list of EventPoint values and converts it to and from PER form: a length constrained to
 * 1 through 23, followed by each point in array order. Decode replaces the array with a new one
 * sized from the decoded length, so any earlier contents are discarded.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions
{
/**
 * Represents ASN.1 generated type: EventHistory
 */
public class EventHistory : Asn1Type
{

  static EventHistory()
  {
    _SetKey2 (_ITS_ContainerValues._rtkey);
  }
  public EventHistory()
  {
    elements = null;
  }
  public EventHistory(int numRecords)
  {
    elements = new EventPoint[numRecords];
  }
  public EventHistory(EventPoint[] elements_)
  {
    	elements = elements_;
  }
  public int getLength() { return elements.Length; }

  public EventPoint[] elements;
  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    
    // Encode writes the count with this same 1..23 bound, and the two must agree for the reader to
    // stay in step with the writer.
    long n1 = buffer.DecodeLength (1,23);
		elements = new EventPoint[(int)n1];
		for (int i0 = 0; i0 < elements.Length; i0++)
		{
			elements [i0] = new EventPoint ();
			elements [i0].Decode (buffer);
		}
  }
  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    
    buffer.EncodeLength ((long)(elements.Length),1,23);
		for (int i0 = 0; i0 < elements.Length; i0++)
		{
			buffer.Context.EventDispatcher.StartElement ("element", i0);
			elements [i0].Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("element", i0);
		}
  }
} // EventHistory

}
