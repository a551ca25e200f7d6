/*
 * Encodes and decodes a PER SEQUENCE that describes one dangerous goods entry: five required
 * fields followed by three optional strings. Both directions start with three presence bits for
 * the optional fields, in the order emergencyActionCode, phoneNumber, companyName, and then handle
 * every field in one fixed order. Decode rebuilds each field from the buffer and uses
 * DangerousGoodsBasic.DecodeEnumValue with ValueOf so the type field is a cached enumeration
 * instance. Encode reports each field to the buffer context's event dispatcher and throws when a
 * required field is null.
 */
using Com.Garlabex.Asn1.Runtime;
namespace ITS_Container
{
   public class DangerousGoodsExtended: Asn1Type
   {
      /// <summary>
      /// A null field means absent. For the three optional fields that decides their presence bit,
      /// and for the others it makes Encode throw.
      /// </summary>
      public DangerousGoodsBasic dangerousGoodsType;
      public Asn1Integer unNumber;
      public Asn1Boolean elevatedTemperature;
      public Asn1Boolean tunnelsRestricted;
      public Asn1Boolean limitedQuantity;
      public Asn1IA5String emergencyActionCode;
      public Asn1IA5String phoneNumber;
      public Asn1UTF8String companyName;
      static  DangerousGoodsExtended()
      {
         _SetKey2(_ITS_ContainerValues._rtkey);
      }
      public DangerousGoodsExtended()
      {
         Init();
      }
      /// <summary>
      /// Stores the given objects as they are; a null optional argument is later encoded as absent.
      /// </summary>
      public DangerousGoodsExtended(DangerousGoodsBasic dangerousGoodsType_,Asn1Integer unNumber_,Asn1Boolean elevatedTemperature_,Asn1Boolean tunnelsRestricted_,Asn1Boolean limitedQuantity_,Asn1IA5String emergencyActionCode_,Asn1IA5String phoneNumber_,Asn1UTF8String companyName_) 
      {
         dangerousGoodsType = dangerousGoodsType_;
         unNumber = unNumber_;
         elevatedTemperature = elevatedTemperature_;
         tunnelsRestricted = tunnelsRestricted_;
         limitedQuantity = limitedQuantity_;
         emergencyActionCode = emergencyActionCode_;
         phoneNumber = phoneNumber_;
         companyName = companyName_;
      }
      /// <summary>
      /// Leaves the three optional fields at their default null, so Encode writes all three
      /// presence bits as 0.
      /// </summary>
      public DangerousGoodsExtended(DangerousGoodsBasic dangerousGoodsType_,Asn1Integer unNumber_,Asn1Boolean elevatedTemperature_,Asn1Boolean tunnelsRestricted_,Asn1Boolean limitedQuantity_) 
      {
         dangerousGoodsType = dangerousGoodsType_;
         unNumber = unNumber_;
         elevatedTemperature = elevatedTemperature_;
         tunnelsRestricted = tunnelsRestricted_;
         limitedQuantity = limitedQuantity_;
      }
      /// <summary>
      /// Wraps every primitive in a new runtime object, so all three optional fields end up
      /// non-null and are encoded as present.
      /// </summary>
      public DangerousGoodsExtended(DangerousGoodsBasic dangerousGoodsType_,long unNumber_,bool elevatedTemperature_,bool tunnelsRestricted_,bool limitedQuantity_,string emergencyActionCode_,string phoneNumber_,string companyName_) 
      {
         dangerousGoodsType = dangerousGoodsType_;
         unNumber = new Asn1Integer(unNumber_);
         elevatedTemperature = new Asn1Boolean(elevatedTemperature_);
         tunnelsRestricted = new Asn1Boolean(tunnelsRestricted_);
         limitedQuantity = new Asn1Boolean(limitedQuantity_);
         emergencyActionCode = new Asn1IA5String(emergencyActionCode_);
         phoneNumber = new Asn1IA5String(phoneNumber_);
         companyName = new Asn1UTF8String(companyName_);
      }
      public DangerousGoodsExtended(DangerousGoodsBasic dangerousGoodsType_,long unNumber_,bool elevatedTemperature_,bool tunnelsRestricted_,bool limitedQuantity_) 
      {
         dangerousGoodsType = dangerousGoodsType_;
         unNumber = new Asn1Integer(unNumber_);
         elevatedTemperature = new Asn1Boolean(elevatedTemperature_);
         tunnelsRestricted = new Asn1Boolean(tunnelsRestricted_);
         limitedQuantity = new Asn1Boolean(limitedQuantity_);
      }
      /// <summary>
      /// Resets every field to null; Decode calls it first so no value from an earlier use of the
      /// object survives.
      /// </summary>
      public void Init()
      {
	 dangerousGoodsType = null;
	 unNumber = null;
	 elevatedTemperature = null;
	 tunnelsRestricted = null;
	 limitedQuantity = null;
	 emergencyActionCode = null;
	 phoneNumber = null;
	 companyName = null;
      }
      public override void Decode(Asn1PerDecodeBuffer buffer)
      {
	 // If decoding throws partway, the fields that come after the failing one remain null from
	 // this reset.
	 Init();
	 // The presence bits come before any field value, so they must be read in exactly the order
	 // Encode writes them.
	 bool emergencyActionCodePresent = buffer.DecodeBit("emergencyActionCodePresent");
	 bool phoneNumberPresent = buffer.DecodeBit("phoneNumberPresent");
	 bool companyNamePresent = buffer.DecodeBit("companyNamePresent");
	 // Goes through DecodeEnumValue and ValueOf, so the field holds the shared cached instance
	 // rather than a new object.
	 int dangerousGoodsType_ = DangerousGoodsBasic.DecodeEnumValue(buffer);
	 dangerousGoodsType = DangerousGoodsBasic.ValueOf(dangerousGoodsType_);
	 unNumber = new Asn1Integer();
	 // The range 0 to 9999 must match the one passed in Encode; a value outside it makes the
	 // runtime reject the field.
	 unNumber.Decode(buffer,(long)0,(long)9999);
	 elevatedTemperature = new Asn1Boolean();
	 elevatedTemperature.Decode(buffer);
	 tunnelsRestricted = new Asn1Boolean();
	 tunnelsRestricted.Decode(buffer);
	 limitedQuantity = new Asn1Boolean();
	 limitedQuantity.Decode(buffer);
	 if (emergencyActionCodePresent) { // DEFAULT or OPTIONAL and bit set
	    emergencyActionCode = new Asn1IA5String();
	    // Length is constrained to 1 to 24 characters, with null as the alphabet argument;
	    // phoneNumber below uses the same bounds.
	    emergencyActionCode.Decode(buffer,null,1,24);
	 }
	 else {
	    emergencyActionCode = null;
	 }
	 if (phoneNumberPresent) { // DEFAULT or OPTIONAL and bit set
	    phoneNumber = new Asn1IA5String();
	    phoneNumber.Decode(buffer,null,1,24);
	 }
	 else {
	    phoneNumber = null;
	 }
	 if (companyNamePresent) { // DEFAULT or OPTIONAL and bit set
	    companyName = new Asn1UTF8String();
	    // The UTF-8 string takes size bounds 1 and 24 without an alphabet argument, unlike the two
	    // IA5 strings.
	    companyName.Decode(buffer,1,24);
	 }
	 else {
	    companyName = null;
	 }
      }
      public override void Encode(Asn1PerEncodeBuffer buffer)
      {
	 // Presence bits are written from the null checks on the optional fields; if a required field
	 // below is null, these three bits are already in the buffer when the exception is thrown.
	 buffer.EncodeBit(emergencyActionCode != null, null);
	 buffer.EncodeBit(phoneNumber != null, null);
	 buffer.EncodeBit(companyName != null, null);
	 // Each field is wrapped in start and end events named after the field on the buffer context's
	 // dispatcher; Decode raises no such events.
	 if (dangerousGoodsType != null) {
	    buffer.Context.EventDispatcher.StartElement("dangerousGoodsType",-1);
	    dangerousGoodsType.Encode(buffer);
	    buffer.Context.EventDispatcher.EndElement("dangerousGoodsType",-1);
	 }
	 else { // Required Field
	    // Required fields are checked in encoding order, so the first null one in that order is
	    // the one named in the exception.
	    throw new Asn1MissingRequiredException("dangerousGoodsType");
	 }
	 if (unNumber != null) {
	    buffer.Context.EventDispatcher.StartElement("unNumber",-1);
	    // Same 0 to 9999 bounds as in Decode, keeping the bit width identical on both sides.
	    unNumber.Encode(buffer,(long)0,(long)9999);
	    buffer.Context.EventDispatcher.EndElement("unNumber",-1);
	 }
	 else { // Required Field
	    throw new Asn1MissingRequiredException("unNumber");
	 }
	 if (elevatedTemperature != null) {
	    buffer.Context.EventDispatcher.StartElement("elevatedTemperature",-1);
	    elevatedTemperature.Encode(buffer);
	    buffer.Context.EventDispatcher.EndElement("elevatedTemperature",-1);
	 }
	 else { // Required Field
	    throw new Asn1MissingRequiredException("elevatedTemperature");
	 }
	 if (tunnelsRestricted != null) {
	    buffer.Context.EventDispatcher.StartElement("tunnelsRestricted",-1);
	    tunnelsRestricted.Encode(buffer);
	    buffer.Context.EventDispatcher.EndElement("tunnelsRestricted",-1);
	 }
	 else { // Required Field
	    throw new Asn1MissingRequiredException("tunnelsRestricted");
	 }
	 if (limitedQuantity != null) {
	    buffer.Context.EventDispatcher.StartElement("limitedQuantity",-1);
	    limitedQuantity.Encode(buffer);
	    buffer.Context.EventDispatcher.EndElement("limitedQuantity",-1);
	 }
	 else { // Required Field
	    throw new Asn1MissingRequiredException("limitedQuantity");
	 }
	 // Optional fields that are null are skipped entirely; their presence bit already told the
	 // reader to skip them.
	 if (emergencyActionCode != null) {
	    buffer.Context.EventDispatcher.StartElement("emergencyActionCode",-1);
	    emergencyActionCode.Encode(buffer,null,1,24);
	    buffer.Context.EventDispatcher.EndElement("emergencyActionCode",-1);
	 }
	 if (phoneNumber != null) {
	    buffer.Context.EventDispatcher.StartElement("phoneNumber",-1);
	    phoneNumber.Encode(buffer,null,1,24);
	    buffer.Context.EventDispatcher.EndElement("phoneNumber",-1);
	 }
	 if (companyName != null) {
	    buffer.Context.EventDispatcher.StartElement("companyName",-1);
	    companyName.Encode(buffer,1,24);
	    buffer.Context.EventDispatcher.EndElement("companyName",-1);
	 }
      }
   } // DangerousGoodsExtended
}
