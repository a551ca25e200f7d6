namespace DSRC
{
	using Com.Garlabex.Asn1.Runtime;
	using System;

	/// <summary>
	/// Type RoadSegmentID 
	/// </summary>
	public class RoadSegmentID : Asn1Integer, Asn1XerDecodeMethod {

		public string AsnTypeName
		{
			get { return "RoadSegmentID"; }
		}

		static RoadSegmentID()
		{
			_SetKey2(_DSRCValues._rtkey);
		}

		/// <summary>
		///  Default constructor 
		/// </summary> 
		public RoadSegmentID() {
		}

		/// <summary>
		///  Constructor initializes underlying value. 
		/// </summary> 
		public RoadSegmentID(long value_) : base(value_) {
		}


		/// <summary> 
		/// Decode a structure from PER encoded data in a stream. 
		/// </summary> 
		public override void Decode(Asn1PerDecodeBuffer buffer) {
			// Decode and Encode must pass the same bounds, or the two sides would read different
			// bit widths.
			base.Decode(buffer, 0, 65535);
		}

		/// <summary> 
		/// Encodes the structure to the specified PER encoded buffer. 
		/// </summary> 
		public override void Encode(Asn1PerEncodeBuffer buffer) {
			base.Encode(buffer, 0, 65535);
		}


		/// <summary> 
		/// Decodes type from PER-XER stream. 
		/// </summary> 
		public void DecodeDocument(System.Xml.XmlReader reader) {
			reader.Read();
			if (!reader.IsStartElement()) {
				throw new Asn1Exception("start tag expected");
			}
			Decode(reader, false);
		}

		/// <summary> 
		/// Decode type from PER-XER data in a stream. 
		/// </summary> 
		public void Decode(System.Xml.XmlReader reader, bool asGroup) {
			String xmlVal = reader.ReadElementContentAsString();
			DecodeXER(xmlVal, null);
			// XML input is checked against the range after parsing, so a value such as 70000
			// parses and then throws.
			if ((mValue < 0) || (mValue > 65535)) {
				throw new Asn1ConsVioException("mValue", mValue);
			}
		}

		/// <summary> 
		/// Encode a structure to PER-XER data in a stream. 
		/// </summary> 
		public override void Encode(Asn1XerEncoder buffer, String elemName) {
			// The range is checked before anything is written, so an out-of-range value emits no
			// element.
			if ((mValue < 0) || (mValue > 65535)) {
				throw new Asn1ConsVioException("mValue", mValue);
			}
			base.Encode(buffer, elemName);
		}
	}
}
