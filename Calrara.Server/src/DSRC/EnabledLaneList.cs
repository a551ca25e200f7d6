using Com.Garlabex.Asn1.Runtime;
using System;
using System.Collections.Generic;
using System.Xml;

namespace DSRC {
	/*
	 *
	 *  Abstract syntax:
	 *      EnabledLaneList ::= SEQUENCE (SIZE(1..16)) OF LaneID
	 *          -- A list of up to sixteen lanes which have some special purpose
	 *          -- used when listing which lanes are impacted by a 'Special Vehicle Condition'
	 *          -- Special Vehicle Conditions are used with the Map messages
	 */
	public class EnabledLaneList : Asn1SeqOf, Asn1XerDecodeMethod {
		/// <summary>
		/// Must hold 1 to 16 entries when encoding. The encoders dereference every entry, so null
		/// slots are not allowed.
		/// </summary>
		public LaneID[] elements;
		#region Constructors
		static EnabledLaneList() {
			_SetKey2(_DSRCValues._rtkey);
		}

		public EnabledLaneList(): base()  {
			elements = null;
		}
			
		//
		// Constructor to use when you know the number of elements in the array.
		//
		public EnabledLaneList(int numRecords) : base() {
		    // The slots start out null and must be filled before calling Encode.
		    elements = new LaneID[numRecords];
		}

		public EnabledLaneList(LaneID[] elements_) : base() {
			elements = elements_;
		}
		#endregion
		/// <summary>Returns the name of the ASN.1 type for which this class is a
		/// run-time representation.</summary>
		public string AsnTypeName {get {return "EnabledLaneList";}}
		
		#region Public Methods
    
		public int getLength() {
			return elements.Length;
		}
		
		public override Asn1Type[] GetElementValues()
		{
			return elements;
		}
		
		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			// The size constraint has to be set before DecodeLength. With 1..16 the count takes 4
			// bits, holding the length minus one.
			buffer.SetSizeConstraint(1L, 16L);
			int numElemsToDecode = (int)buffer.DecodeLength();
			// The array is sized from the decoded count, so any earlier contents are replaced.
			elements = new LaneID[numElemsToDecode];
			for (int i0 = 0; i0 < elements.Length; i0++) {
				buffer.Context.EventDispatcher.StartElement("elements", i0);
				
				elements[i0] = new LaneID();
				elements[i0].Decode(buffer);

				buffer.Context.EventDispatcher.EndElement("elements", i0);
			}
			
			return;
		} /** end of PER Decode method **/
		
		

		/// <summary>
		/// Must mirror Decode: the same 1..16 constraint, then the length, then each LaneID in
		/// order.
		/// </summary>
		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			buffer.SetSizeConstraint(1L, 16L);
			buffer.EncodeLength(elements.Length);
			for (int i0 = 0; i0 < elements.Length; i0++) {
				buffer.Context.EventDispatcher.StartElement("element", i0);

				elements[i0].Encode(buffer);

				buffer.Context.EventDispatcher.EndElement("element", i0);
			}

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
			// An empty element, when not decoding as a group, has no children. It only consumes
			// the tag.
			if ( asGroup || ! reader.IsEmptyElement ) {

				if ( ! asGroup ) {
					reader.Read();
					reader.MoveToContent();
					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement) ) {
						throw new XmlException("tag expected");
					}
				}

				List<LaneID> vect0 = new List<LaneID>();
				// Collects consecutive LaneID children. As a group, a foreign element ends the
				// list and is left for the caller; otherwise it is an error.
				while ( reader.NodeType == XmlNodeType.Element ) {

					String localName = reader.LocalName;
					if (localName.Equals("LaneID")) {

						LaneID laneId = new LaneID();
						laneId.Decode(reader, false);
						// Skips whitespace so the loop test sees the next element or the closing
						// tag.
						reader.MoveToContent();
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement) ) {
							throw new XmlException("tag expected");
						}
						vect0.Add(laneId);
					} else {
						if (asGroup) {
							break;
						}
						else {
							throw new Asn1XmlUnexpElemExc(localName);
						}
					}

				}
				elements = new LaneID[vect0.Count];
				vect0.CopyTo(elements);
				if ( ! asGroup ) {
					if (reader.NodeType == XmlNodeType.Element) {
						throw new Asn1XmlUnexpElemExc(reader.LocalName);
					}
					// Consumes the list's own end tag, which a group does not have.
					reader.Read();
				}
			}
			else {
				elements = new LaneID[0];
				reader.Read();
			}
			// The size is enforced after parsing, so zero or more than sixteen LaneID children
			// throws.
			if ((elements.Length < 1) || (elements.Length > 16)) {
				throw new Asn1ConsVioException("elements.Length", elements.Length );
			}

			return;
		} /** end of Decode method **/
		
		

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			// A null name falls back to the type name as the element tag.
			if (elemName == null) {
				elemName = "EnabledLaneList";
			}

			buffer.EncodeStartElement(elemName);
			buffer.IncrLevel();

			if ((elements.Length < 1) || (elements.Length > 16)) {
				throw new Asn1ConsVioException("elements.Length", elements.Length );
			}
			for (int i0 = 0; i0 < elements.Length; i0++) {
				buffer.Context.EventDispatcher.StartElement("elements[" + i0 + "]", -1);

				elements[i0].Encode(buffer, "LaneID");

				buffer.Context.EventDispatcher.EndElement("elements[" + i0 + "]", -1);
			}

			buffer.DecrLevel();
			buffer.EncodeEndElement(elemName);
			return;
		} /** end of XER Encode method **/
		#endregion
} // end of EnabledLaneList definition



} // end of namespace DSRC
