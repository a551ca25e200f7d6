using Com.Garlabex.Asn1.Runtime;
using System;

namespace DSRC {
	/*
	 *
	 *  Abstract syntax:
	 *      DSRCmsgID ::= INTEGER
	 *          -- All message will use a message ID
	 *          -- Values 0-127 are used for RoadSafetyMessages
	 *          -- Values 128-255 are user private
	 *          -- Values > 256 are reserved for future use
	 *          (0..32767)
	 */
	public class DSRCmsgID : Asn1Integer, Asn1XerDecodeMethod {
		#region Constructors
		/// <summary>
		/// Registers the runtime key shared by all DSRC types before any instance is created.
		/// </summary>
		static DSRCmsgID() {
			_SetKey2(_DSRCValues._rtkey);
		}

		public DSRCmsgID() : base() {}
		public DSRCmsgID(Int64 value_) : base(value_) {}
		#endregion
		/// <summary>Returns the name of the ASN.1 type for which this class is a
		/// run-time representation.</summary>
		public string AsnTypeName {get {return "DSRCmsgID";}}

		#region Public Methods
    

		
		/// <summary>
		/// The bounds must match Encode exactly: 0..32767 is 32768 values, so aligned PER writes a
		/// fixed 15-bit field.
		/// </summary>
		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 32767L);
			return;
		} /** end of PER Decode method **/
		
		

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 32767L);
			return;
		} /** end of PER Encode method **/
		
		

		/// <summary>
		/// Moves to the first node, then requires an element there, so a document that opens with
		/// anything else is rejected before decoding.
		/// </summary>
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
			
			// The XER text parser does not know the range, so the bounds are checked right after
			// parsing.
			DecodeXER(strVal, null );
			
			if ((mValue < 0) || (mValue > 32767)) {
				throw new Asn1ConsVioException("mValue", mValue );
			}
			
			return;
		} /** end of Decode method **/
		
		

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{

			// The check runs before anything is written, so an out-of-range value leaves no
			// partial element in the output.
			if ((mValue < 0) || (mValue > 32767)) {
				throw new Asn1ConsVioException("mValue", mValue );
			}
			
			base.Encode(buffer, elemName);
			
			return;
		} /** end of XER Encode method **/
		#endregion
} // end of DSRCmsgID definition

	
	
} // end of namespace DSRC
