/*
 * Keeps one to four RegionalExtension values as a list and moves them between the PER bit form and
 * XML. The class writes or reads the count and the bounds, and each element is handled by
 * RegionalExtension itself in array order. Both decoders allocate a fresh array sized to what they
 * found, so the previous contents are dropped. elements must be set before getLength, either
 * Encode method or GetElementValues is used on the result, since the default constructor leaves it
 * null.
 */
using Com.Garlabex.Asn1.Runtime;

namespace DSRC {

	public class SignalStatusPackage_regional: Asn1SeqOf, Asn1XerDecodeMethod {

		public string AsnTypeName
		{
			    get {
			        return "SEQUENCE OF";
			}
		}

		public RegionalExtension[] elements;

		static SignalStatusPackage_regional ()
		{
			// The static constructor runs once per type before first use and hands
			// _DSRCValues._rtkey to _SetKey2.
			_SetKey2 (_DSRCValues._rtkey);
		}

		/**
		 * Default constructor
		 */
		public SignalStatusPackage_regional ()
		{
			// null here means no list yet, not an empty one.
			elements = null;
		}
	
		/**
		 * Constructor with space allocation for <code>numRecords</code> elements
		 * but without setting default values.
		 * 
		 * @param numRecords number of record in the sqnence-of or set-of
		 */
		public SignalStatusPackage_regional (int numRecords)
		{
			// Each slot starts null and must hold a RegionalExtension before encoding.
			elements = new RegionalExtension[numRecords];
		}

		/**
		 * Constructor with initial value for all elements
		 * 
		 * @param elements_ the initial value to be used for all elements
		 */
		public SignalStatusPackage_regional (RegionalExtension[] elements_)
		{
			// No copy is made, so the instance shares the caller's array.
			elements = elements_;
		}

		/**
		 * Return the number of records in the sqnence-of or set-of
		 */
		public int getLength()
		{
			// Needs elements to be non-null, or it throws NullReferenceException.
			return elements.Length;
		}

		public override Asn1Type[] GetElementValues() {
			// Returns the live array rather than a copy, typed through array covariance.
			Asn1Type[] a = elements;
			return a;
		}
		
		public override void Decode (Asn1PerDecodeBuffer buffer)
		{
			// The bounds must be in place on the buffer before DecodeLength runs, since that call
			// receives no bounds itself.
			buffer.SetSizeConstraint (1, 4);
			int count = (int)buffer.DecodeLength ();

			// The array length is the decoded count, so the loop below reads exactly that many
			// elements.
			elements = new RegionalExtension[count];

			for (int elemInx = 0; elemInx < elements.Length; elemInx++) {
				// Each element is bracketed by start and end events carrying its index, for
				// listeners on the buffer's context.
				buffer.Context.EventDispatcher.StartElement ("elements", elemInx);
				elements[elemInx] = new RegionalExtension ();
				elements[elemInx].Decode (buffer);
				buffer.Context.EventDispatcher.EndElement ("elements", elemInx);

			}
		}

		public override void Encode (Asn1PerEncodeBuffer buffer)
		{
			buffer.SetSizeConstraint (1, 4);
			// elements must be non-null with every slot filled, and the count is written ahead of
			// the elements.
			buffer.EncodeLength (elements.Length);

			for (int elemInx = 0;elemInx < elements.Length; elemInx++) {
				buffer.Context.EventDispatcher.StartElement ("element", elemInx);
				elements[elemInx].Encode (buffer);
				buffer.Context.EventDispatcher.EndElement ("element", elemInx);

			}
		}

		public void DecodeDocument(System.Xml.XmlReader reader)
		{
			// Advances from the document start, then requires a start tag before decoding in
			// non-group mode.
			reader.Read ();
			if (!reader.IsStartElement ())
				throw new Asn1Exception ("start tag expected");
			Decode (reader, false);
		}

		public void Decode(System.Xml.XmlReader reader, bool asGroup)
		{
			// An empty element such as <x/> skips straight to the Read below and leaves elements
			// empty. The size check at the end then stops the decode.
			if (asGroup || !reader.IsEmptyElement)
			{
				if (!asGroup)
				{
					// Moves past the wrapper's start tag to its first child or to its end tag,
					// skipping whitespace and comments.
					reader.Read ();
					reader.MoveToContent ();
					if (reader.NodeType != System.Xml.XmlNodeType.Element &&
					    reader.NodeType != System.Xml.XmlNodeType.EndElement)
						throw new System.Xml.XmlException ("tag expected");
				}

				System.Collections.Generic.List<RegionalExtension> elements_list = new System.Collections.Generic.List<RegionalExtension> ();
				while (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					string name = reader.LocalName;
					// A child named other than RegionalExtension ends the list in group mode and
					// is left for the caller, but raises Asn1XmlUnexpElemExc otherwise.
					if (name.Equals("RegionalExtension")) {
						RegionalExtension ele = new RegionalExtension ();
						ele.Decode (reader, false);
						reader.MoveToContent ();
						if (reader.NodeType != System.Xml.XmlNodeType.Element &&
						    reader.NodeType != System.Xml.XmlNodeType.EndElement)
							throw new System.Xml.XmlException ("tag expected");
						elements_list.Add (ele);
					}
					else {
						if (asGroup) break;
						else throw new Asn1XmlUnexpElemExc (name);
					}
				}
				// Elements are gathered in a list first because the XML gives no count up front.
				elements = new RegionalExtension[elements_list.Count];
				elements_list.CopyTo (elements);

				if (!asGroup) {
					if (reader.NodeType == System.Xml.XmlNodeType.Element)
						throw new Asn1XmlUnexpElemExc (reader.LocalName);
					// This Read consumes the wrapper's end tag.
					reader.Read ();
				}
			} else {
				elements = new RegionalExtension[0];
				reader.Read ();
			   }
			// Example: two RegionalExtension children pass, while five pass the loop and are
			// rejected here.
			if (elements.Length < 1 || elements.Length > 4)
				throw new Asn1ConsVioException ("elements.Length", elements.Length);
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			if (elemName == null)
				elemName = "SEQUENCE_OF";
			buffer.EncodeStartElement (elemName);
			buffer.IncrLevel ();

			// The wrapper's start tag is already written when a bad count throws.
			if (elements.Length < 1 || elements.Length > 4)
				throw new Asn1ConsVioException ("elements.Length", elements.Length);

			for (int elemInx = 0; elemInx < elements.Length; elemInx++) {
				buffer.Context.EventDispatcher.StartElement ("elements" + "[" + elemInx.ToString () + "]", -1);
				// Children are named RegionalExtension, matching the name the XML decoder looks
				// for.
				elements[elemInx].Encode (buffer, "RegionalExtension");
				buffer.Context.EventDispatcher.EndElement ("elements" + "[" + elemInx.ToString () + "]", -1);

			}
			// Closes the level opened above and must run before the end tag.
			buffer.DecrLevel ();
			buffer.EncodeEndElement (elemName);
		}

}; // class SignalStatusPackage_regional

} // namespace DSRC
