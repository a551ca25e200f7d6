/*
 * Holds a list of StationType values and converts it to and from PER form: an extension bit, a
 * length, then each station type in array order. Decode reads the bit to pick which length form
 * follows, then allocates a new array of that size.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions
{
/**
 * Represents ASN.1 generated type: RestrictedTypes
 */
public class RestrictedTypes : Asn1Type
{

  static RestrictedTypes()
  {
    _SetKey2 (_ITS_ContainerValues._rtkey);
  }
  public RestrictedTypes()
  {
    elements = null;
  }
  public RestrictedTypes(int numRecords)
  {
    elements = new StationType[numRecords];
  }
  public RestrictedTypes(StationType[] elements_)
  {
    	elements = elements_;
  }
  public int getLength() { return elements.Length; }

  public StationType[] elements;
  public override void Decode(Asn1PerDecodeBuffer buffer)
  {
    
  bool extbit = buffer.DecodeBit ("extbit");
  int n1;
    if(!extbit) { 
    n1 = (int)buffer.DecodeLength (1,3);
    } else {
    n1 = (int)buffer.DecodeLength ();  
    }
		elements = new StationType[n1];
		for (int i0 = 0; i0 < elements.Length; i0++)
		{
			elements [i0] = new StationType ();
			elements [i0].Decode (buffer);
		}
  }
  public override void Encode(Asn1PerEncodeBuffer buffer)
  {
    
  bool extbit = false;
  // An empty array or one with more than 3 entries falls outside the 1..3 root range and sets the
  // extension bit; for example 4 entries give bit 1 and an unconstrained length, while 3 entries
  // give bit 0.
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
} // RestrictedTypes

}
