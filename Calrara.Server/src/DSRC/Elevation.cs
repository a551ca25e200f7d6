using Com.Garlabex.Asn1.Runtime;
using System;
using System.Xml;

namespace DSRC {
	/*
	 *
	 *  Abstract syntax:
	 *      Elevation ::= INTEGER
	 *          -- LSB = 10 cm
	 *          -- Range = -409.5 to 6143.9 meters
	 *          -- The values -4096 to -4086 are to be used for test purposes 
	 *          -- that exercise the full length encoding of this value.
	 *          -- The values above 6143 are reserved for future use.
	 *          (-4096..61439)
	 */
	public class Elevation : Asn1Integer, Asn1XerDecodeMethod {
		#region Constructors
		static Elevation() {
			_SetKey2( _DSRCValues._rtkey );
		}

		public Elevation() : base() {}
		public Elevation(Int64 value_) : base(value_) {}
		#endregion
		/// <summary>Returns the name of the ASN.1 type for which this class is a
		/// run-time representation.</summary>
		public string AsnTypeName {get {return "Elevation";}}

		#region Public Methods
    

		
		/// <summary>
		/// The range -4096..61439 holds 65536 values, so PER writes a 16-bit offset from -4096. For
		/// example, -4096 becomes 0 and 61439 becomes 65535.
		/// </summary>
		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, -4096L, 61439L);
			return;
		} /** end of PER Decode method **/
		
		

		/// <summary>
		/// Must use the same bounds as Decode, or the offsets will not line up between sender and
		/// receiver.
		/// </summary>
		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, -4096L, 61439L);
			return;
		} /** end of PER Encode method **/
		
		

		public void DecodeDocument(System.Xml.XmlReader reader)
		{
			reader.Read();
			
			if ( ! reader.IsStartElement()) {
				throw new Asn1Exception("start tag expected" );
			}
			
			this.Decode(reader, false);
			
			return;
		}
		
		

		public void Decode(System.Xml.XmlReader reader, bool asGroup)
		{
			string strVal = reader.ReadElementContentAsString();
			
			// With an LSB of 10 cm, 61439 means 6143.9 m and -4096 means -409.6 m. Parsed text is
			// range-checked afterwards, because the parser does not apply the bounds.
			DecodeXER(strVal, null );
			
			if ((mValue < -4096) || (mValue > 61439)) {
				throw new Asn1ConsVioException("mValue", mValue );
			}
			
			return;
		} /** end of Decode method **/
		
		

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{

			// The check comes before base.Encode, so an invalid value throws without emitting an
			// element.
			if ((mValue < -4096) || (mValue > 61439)) {
				throw new Asn1ConsVioException("mValue", mValue );
			}
			
			base.Encode(buffer, elemName);
			
			return;
		} /** end of XER Encode method **/
		#endregion
} // end of Elevation definition

	
	
} // end of namespace DSRC
