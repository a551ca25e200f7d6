/*
 * Holds a list of PosPillar values and converts it to and from PER form with an extensible count.
 * Encode writes an extension bit, then the count, then each pillar in order; Decode reads them
 * back in that same order and builds a fresh array.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions
{
/**
 * Represents ASN.1 generated type: PositionOfPillars
 */
public class PositionOfPillars : Asn1Type
{

  static PositionOfPillars()
  {
    _SetKey2 (_ITS_ContainerValues._rtkey);
  }
  public PositionOfPillars()
  {
    elements = null;
  }
  public PositionOfPillars(int numRecords)
  {
    elements = new PosPillar[numRecords];
  }
  public PositionOfPillars(PosPillar[] elements_)
  {
    	elements = elements_;
  }
  public int getLength() { return elements.Length; }

  public PosPillar[] elements;
  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    
  bool extbit = buffer.DecodeBit ("extbit");
  int n1;
    if(!extbit) { 
    n1 = (int)buffer.DecodeLength (1,3);
    } else {
    n1 = (int)buffer.DecodeLength ();  
    }
		elements = new PosPillar[n1];
		for (int i0 = 0; i0 < elements.Length; i0++)
		{
			elements [i0] = new PosPillar ();
			elements [i0].Decode (buffer);
		}
  }
  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    
  bool extbit = false;
  // Counts of 1 to 3 fit the root range: 2 pillars give bit 0 and a length constrained to 1..3.
  // Any other count, such as 0 or 5, sets the bit and writes an unconstrained length.
  if (( elements.Length < 1 )
    || ( elements.Length > 3 ))
  extbit = true;
  buffer.EncodeBit(extbit, "extbit");
  if(!extbit) {
    buffer.EncodeLength ((long)(elements.Length),1,3);
  }
  else {
    buffer.EncodeLength ((long)(elements.Length));  
  }
		for (int i0 = 0; i0 < elements.Length; i0++)
		{
			buffer.Context.EventDispatcher.StartElement ("element", i0);
			elements [i0].Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("element", i0);
		}
  }
} // PositionOfPillars

}
