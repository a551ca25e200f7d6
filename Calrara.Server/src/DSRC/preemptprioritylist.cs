/*
 * Holds a PreemptPriorityList, an ASN.1 SEQUENCE OF SignalControlZone values with 1 to 32 entries,
 * and converts it to and from PER bit buffers and XER XML. The public elements array is the only
 * state. Every decode method replaces it with a fresh array sized to what was read, and the
 * encoders walk it in order, passing each entry to SignalControlZone's own Encode. XML decoding
 * starts at DecodeDocument, which finds the root element, or at Decode(XmlReader, bool) when the
 * caller already stands on the list's element or, in group mode, on its first child.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Com.Garlabex.Asn1.Runtime;


namespace DSRC
{
    public class PreemptPriorityList : Asn1SeqOf,
                            Asn1XerDecodeMethod
    {
    
        /* [RtType=Asn1CompactedRootType] */

        /* [RtType=Asn1SimpleTypeWithContainedSubtypes] */
        public String AsnTypeName
        {
            get
            {
                return "PreemptPriorityList";
            }
        }

        /// <summary>
        /// Runs once, before the type is first used, and passes _DSRCValues._rtkey to
        /// Asn1Type._SetKey2, as each type in this namespace shown here does.
        /// </summary>
        static PreemptPriorityList(){
        
            Asn1Type._SetKey2(_DSRCValues._rtkey);
            
        }

        //<summary>Zero argument constructor.</summary>
        public PreemptPriorityList()
        {
            // Leaves elements null, so getLength and both encoders need a decode or an assignment
            // to elements first.
            elements = null;
        }
        
        //<summary>Constructor taking number of list elements.</summary>
        public PreemptPriorityList(int numRecords)
        {
            // Every slot starts as null and must be filled before encoding, because the encoders
            // call Encode on each slot.
            elements = new SignalControlZone[numRecords];
        }
        
        //<summary>Constructor taking initial values.</summary>
        public PreemptPriorityList(SignalControlZone[] elements_)
        {
            elements = elements_;
        }
        
        /// <summary>
        /// Reads elements.Length directly, so elements must be non-null when this is called.
        /// </summary>
        public int getLength()
        {
            return elements.Length;
        }        
        
        //<summary>Returns array of list element values.</summary>
        public override Asn1Type[] GetElementValues()
        {
            // Through array covariance this returns the same array, not a copy. Writes through the
            // result change this list, and storing anything but a SignalControlZone into it throws
            // ArrayTypeMismatchException.
            Asn1Type[] retVal = elements;
            return retVal;
        }
        
        public SignalControlZone[] elements;
        
        
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            int length;
        
        	/* SEQ OF decode */
            buffer.SetSizeConstraint(1, 32);
            // The length is read under the 1..32 constraint set on the line above, so that call
            // must come first. The array is then sized to the length; for example, a length of 3
            // yields three new zones decoded in order.
            length = (int)buffer.DecodeLength();
            elements = new SignalControlZone[length];
            for (int i0 = 0; i0 < elements.Length; i0++) {
                buffer.Context.EventDispatcher.StartElement("elements", i0);
                elements[i0] = new SignalControlZone();
                elements[i0].Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("elements", i0);
            }
        
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
        	int i0;
        
        	/* SEQ OF encode */
            buffer.SetSizeConstraint(1, 32);
            // Writes the count before the items, which is the order Decode reads them back in.
            buffer.EncodeLength(elements.Length);
            for (i0 = 0; i0 < elements.Length; i0++) {
                buffer.Context.EventDispatcher.StartElement("element", i0);
                elements[i0].Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("element", i0);
            }
        
        }
        
        public void  DecodeDocument(XmlReader reader)
        {
            // Read moves to the first node. IsStartElement then skips the declaration, whitespace
            // and comments and checks that a start tag follows.
            reader.Read(); /* read document -- find root element */
            if (!reader.IsStartElement())
                throw new Asn1Exception("start tag expected");
            Decode(reader, false);
        }

        public void Decode(XmlReader reader, bool asGroup)
        {
        
        	
        	// In group mode the caller is already on the first child, so there is no wrapper start
        	// tag to consume. An empty wrapper such as <PreemptPriorityList/> takes the else
        	// branch.
        	if (asGroup || !reader.IsEmptyElement)
        	{   
        	    if (!asGroup)
        	    {
            		reader.Read();  /* read start element -- get any contents */
            		reader.MoveToContent();
            		if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
            			throw new XmlException("tag expected");
            	}
        	
            	List<SignalControlZone> aList = new List<SignalControlZone>();
            	// Collects consecutive SignalControlZone children. Each item's Decode consumes its
            	// own element and leaves the reader on the next sibling or on the wrapper's end
            	// tag.
            	while (reader.NodeType == XmlNodeType.Element)
            	{
            		String localName = reader.LocalName;
            		if (localName.Equals("SignalControlZone"))
                        {
                                SignalControlZone item = new SignalControlZone();
                                item.Decode(reader, false);
                                reader.MoveToContent();
                                if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                                        throw new XmlException("tag expected");
                                aList.Add(item);
                        }
            		else
            		{
            			// In group mode an unrelated element ends the list and is left for the
            			// caller; inside a wrapper it is an error.
            			if (asGroup)
            				break;
            			else
            				throw new Asn1XmlUnexpElemExc(localName);
            		}
            	}
        		// The list is copied to an exact-size array, so the size check below and the
        		// encoders see the true count.
        		elements = new SignalControlZone[aList.Count];
        	    aList.CopyTo(elements);
        	
            	if (!asGroup)
            	{
            		if (reader.NodeType == XmlNodeType.Element) 
            			throw new Asn1XmlUnexpElemExc(reader.LocalName);
            		// Consumes the wrapper's end tag, so the reader rests after this element.
            		reader.Read(); /* read end element */
            	}
            }
            else
            {
            	// An empty wrapper yields zero entries, which the size check below rejects, just
            	// as it rejects 33 or more children.
            	elements = new SignalControlZone[0];
            	reader.Read(); /* read start element */
            }            	    
            /* check size constraint */
            if (elements.Length < 1 || elements.Length > 32)
                throw new Asn1ConsVioException("elements.Length", elements.Length);
        
        }

        public override void Encode(Asn1XerEncoder buffer, String elemName)
        {
        	if (elemName == null)
        		elemName = "PreemptPriorityList";    	
            buffer.EncodeStartElement(elemName);
            ((Asn1XmlXerEncoder)buffer).IncrLevel();
        
        	/* SEQ OF encode */
            /* check size constraint */
            if (elements.Length < 1 || elements.Length > 32)
                throw new Asn1ConsVioException("elements.Length", elements.Length);
            // Each entry is written as a SignalControlZone element, the only child name the XML
            // decoder accepts.
            for (int i0 = 0; i0 < elements.Length; i0++) {
                                ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("elements["+i0.ToString()+"]", -1);
                                elements[i0].Encode(buffer, "SignalControlZone");
                                ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("elements["+i0.ToString()+"]", -1);
            }
        
            ((Asn1XmlXerEncoder)buffer).DecrLevel();
            buffer.EncodeEndElement(elemName);
        }

    }
}
