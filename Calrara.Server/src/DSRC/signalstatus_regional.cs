/*
 * Holds a list of one to four RegionalExtension values and converts it to and from packed binary
 * (PER) and XML (XER) form. The class supplies the count, the size bounds and the element order,
 * and each element reads or writes itself through its own RegionalExtension methods. Every decode
 * replaces elements with a new array, so nothing from an earlier value survives. The PER methods,
 * the XML encoder and getLength all need elements to be non-null, which the default constructor
 * does not provide.
 */
using Com.Garlabex.Asn1.Runtime;

namespace DSRC {

	public class SignalStatus_regional: Asn1SeqOf, Asn1XerDecodeMethod {

		public string AsnTypeName
		{
			    get {
			        return "SEQUENCE OF";
			}
		}

		public RegionalExtension[] elements;

		/// <summary>
		/// Runs once, before the type is first used, and passes _DSRCValues._rtkey to _SetKey2.
		/// </summary>
		static SignalStatus_regional ()
		{
			_SetKey2 (_DSRCValues._rtkey);
		}

		/**
		 * Default constructor
		 */
		public SignalStatus_regional ()
		{
			// elements stays null until a Decode call or a direct assignment fills it.
			elements = null;
		}
	
		/**
		 * Constructor with space allocation for <code>numRecords</code> elements
		 * but without setting default values.
		 * 
		 * @param numRecords number of record in the sqnence-of or set-of
		 */
		public SignalStatus_regional (int numRecords)
		{
			// The slots start null, so each one must be filled before Encode, which calls Encode
			// on every slot.
			elements = new RegionalExtension[numRecords];
		}

		/**
		 * Constructor with initial value for all elements
		 * 
		 * @param elements_ the initial value to be used for all elements
		 */
		public SignalStatus_regional (RegionalExtension[] elements_)
		{
			// The caller's array is stored by reference, not copied, so later changes to it show
			// through here.
			elements = elements_;
		}

		/**
		 * Return the number of records in the sqnence-of or set-of
		 */
		public int getLength()
		{
			// Throws NullReferenceException while elements is still null.
			return elements.Length;
		}

		public override Asn1Type[] GetElementValues() {
			// The same array is returned through array covariance, so storing anything other than
			// a RegionalExtension into the result throws ArrayTypeMismatchException.
			Asn1Type[] a = elements;
			return a;
		}
		
		public override void Decode (Asn1PerDecodeBuffer buffer)
		{
			// The bounds are set on the buffer first, because DecodeLength takes no bounds of its
			// own.
			buffer.SetSizeConstraint (1, 4);
			int count = (int)buffer.DecodeLength ();

			// Any previous array is discarded, and slots are filled in wire order.
			elements = new RegionalExtension[count];

			for (int elemInx = 0; elemInx < elements.Length; elemInx++) {
				buffer.Context.EventDispatcher.StartElement ("elements", elemInx);
				elements[elemInx] = new RegionalExtension ();
				elements[elemInx].Decode (buffer);
				buffer.Context.EventDispatcher.EndElement ("elements", elemInx);

			}
		}

		public override void Encode (Asn1PerEncodeBuffer buffer)
		{
			buffer.SetSizeConstraint (1, 4);
			// The count goes out before any element so the decoder can size its array before
			// reading elements.
			buffer.EncodeLength (elements.Length);

			for (int elemInx = 0;elemInx < elements.Length; elemInx++) {
				buffer.Context.EventDispatcher.StartElement ("element", elemInx);
				elements[elemInx].Encode (buffer);
				buffer.Context.EventDispatcher.EndElement ("element", elemInx);

			}
		}

		public void DecodeDocument(System.Xml.XmlReader reader)
		{
			// Read moves to the first node, and the root must be a start tag before the non-group
			// decode takes over.
			reader.Read ();
			if (!reader.IsStartElement ())
				throw new Asn1Exception ("start tag expected");
			Decode (reader, false);
		}

		/// <summary>
		/// With asGroup true, the reader is already on the first child and no wrapper tag is read
		/// or consumed. With asGroup false, the method enters the wrapper, reads the children and
		/// consumes the wrapper's end tag.
		/// </summary>
		public void Decode(System.Xml.XmlReader reader, bool asGroup)
		{
			// An empty element gives an empty array, and the final range check then rejects it.
			if (asGroup || !reader.IsEmptyElement)
			{
				if (!asGroup)
				{
					// Steps past the wrapper's start tag and skips whitespace or comments, so the
					// reader sits on the first child or on the wrapper's end tag.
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
					// In group mode, the first child with another name ends the list and is left
					// unread for the caller.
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
				// Example: three RegionalExtension children give a three-slot array, while a fifth
				// child would pass the loop and fail the range check below.
				elements = new RegionalExtension[elements_list.Count];
				elements_list.CopyTo (elements);

				if (!asGroup) {
					if (reader.NodeType == System.Xml.XmlNodeType.Element)
						throw new Asn1XmlUnexpElemExc (reader.LocalName);
					reader.Read ();
				}
			} else {
				elements = new RegionalExtension[0];
				reader.Read ();
			   }
			// The check runs only after all input is read, so a count of 0 or above 4 is reported
			// after the reader has moved past the value.
			if (elements.Length < 1 || elements.Length > 4)
				throw new Asn1ConsVioException ("elements.Length", elements.Length);
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			if (elemName == null)
				elemName = "SEQUENCE_OF";
			buffer.EncodeStartElement (elemName);
			buffer.IncrLevel ();

			// The start tag is already written when this check throws.
			if (elements.Length < 1 || elements.Length > 4)
				throw new Asn1ConsVioException ("elements.Length", elements.Length);

			for (int elemInx = 0; elemInx < elements.Length; elemInx++) {
				buffer.Context.EventDispatcher.StartElement ("elements" + "[" + elemInx.ToString () + "]", -1);
				// Each child is written under the name RegionalExtension, the only child name the
				// XML decoder accepts.
				elements[elemInx].Encode (buffer, "RegionalExtension");
				buffer.Context.EventDispatcher.EndElement ("elements" + "[" + elemInx.ToString () + "]", -1);

			}
			// DecrLevel must pair with the IncrLevel above before the end tag is written.
			buffer.DecrLevel ();
			buffer.EncodeEndElement (elemName);
		}

}; // class SignalStatus_regional

} // namespace DSRC
