using System.Collections.Generic;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace Spatem
{
    /// <summary>
    /// Sequence of 1 to 7 PathHistory values. Every encode and decode path enforces that size
    /// range, so an empty list is never written.
    /// </summary>
    public class Traces : Asn1SeqOf, Asn1XerDecodeMethod
    {
        /// <summary>List of elements.</summary>
        public PathHistory[] elements;

        /** See {@link Asn1Object#getAsnTypeName} */
        public string AsnTypeName
        {
            get
            {
                return "Traces"; 
            }
        }


        static Traces()
        {
	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public Traces () : base ()
        {
            // elements stays null until set, so getLength, Encode and GetElementValues throw if
            // they are called before an array is assigned.
            elements = null;
        }

        public Traces (int numRecords) : base()
        {
            elements = new PathHistory[numRecords];
        }

        public Traces (PathHistory[] elements_) : base ()
        {
            elements = elements_;
        }

        /** Gets the number of elements.
          * @return number of elements. */
        public int getLength ()
        { 
            return (int)(elements.Length); 
        }

        public override Asn1Type[] GetElementValues ()
        {
	// This cast relies on array covariance, so the returned array is the same one held in
	// elements, not a copy.
	Asn1Type[] tmp =  (Asn1Type[])elements;
	return tmp; 
        }

        public override void Decode (Asn1PerDecodeBuffer buffer)
        {
            long _len;

            /* Check constraint: must have _len >= LOWER_BOUND and _len <= UPPER_BOUND */ 
            buffer.SetSizeConstraint((long)1L, (long)7L);

            /* Obtain array size and allocate array */ 
            _len = buffer.DecodeLength();
            // A decoded length of 3 gives a three-slot array, and each slot is filled in order by
            // the loop below.
            elements = new PathHistory[(int)_len];

            for (int _xI = 0; _xI < elements.Length; _xI++)
            {
                buffer.Context.EventDispatcher.StartElement("elements", _xI);
                elements[_xI] = new PathHistory();
                ((Asn1Type)elements[_xI]).Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("elements", _xI);
            }
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {

            /* Check constraint: must have _len >= LOWER_BOUND and _len <= UPPER_BOUND */ 
            buffer.SetSizeConstraint((long)1L, (long)7L);

            /* Encode length */ 
            buffer.EncodeLength((long)elements.Length);

            for (int _xI = 0; _xI < elements.Length; _xI++)
            {
                buffer.Context.EventDispatcher.StartElement("element", _xI);
                ((Asn1Type) elements[_xI]).Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("element", _xI);
            }
        }


        /// <summary>Decodes an instance of this class from the specified XML decode buffer.</summary>
        ///
        /// <param name="reader">XML decode buffer to use.</param>
        public void DecodeDocument (System.Xml.XmlReader reader)
        {

            reader.Read();
            if(!reader.IsStartElement())
                throw new Asn1Exception("start tag expected");

            Decode(reader, false);
        }

        /** See {@link Asn1XerDecodeMethod#decode(XmlReader, bool)} */
        public void Decode (XmlReader reader, bool asGroup)
        {

            /* Process non-empty element */ 
            if (asGroup || !reader.IsEmptyElement)
            {
                /* Read start element tag */ 
                if (!asGroup)
                {
                    reader.Read();
                    reader.MoveToContent();

                    if(reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                }


                // Elements are collected in a list because the count is not known until the first
                // non-PathHistory tag or the end tag is reached.
                List<PathHistory> tmpElements = new List<PathHistory>();



                /* Decode element tag 0 */ 
                while(reader.NodeType == XmlNodeType.Element)
                {
                    string reader_name = reader.LocalName;
                    if (reader_name.Equals ("PathHistory"))
                    {
                        PathHistory tmp = new PathHistory();
                        tmp.Decode (reader, false);
                        // After each child is decoded, whitespace and comments are skipped so that
                        // the loop test sees the next tag.
                        reader.MoveToContent();

                        if(reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        {
                            throw new System.Xml.XmlException("tag expected");
                        }

                        tmpElements.Add (tmp); 

                    }
                    else
                    {
                        // In group mode a foreign tag ends this list and is left for the caller.
                        // Otherwise it is an error.
                        if (asGroup) break;  
                        else throw new Asn1XmlUnexpElemExc (reader_name);  
                    }
                }
                elements = new PathHistory[(int)tmpElements.Count];
                tmpElements.CopyTo (elements);



                /* Read corresponding end element tag */ 
                if (!asGroup)
                {
                    // A remaining start tag here means unexpected content before the closing tag.
                    if (reader.NodeType==XmlNodeType.Element) throw new Asn1XmlUnexpElemExc (reader.LocalName);
                    reader.Read();
                }
            }
            else
            {
                elements = new PathHistory[0];
                reader.Read(); 
            }
            /* Check constraint: must have Length >= LOWER_BOUND and Length <= UPPER_BOUND */ 
            if ((long)elements.Length < (long)1L || elements.Length > (long)7L)
            {
                throw new Asn1ConsVioException ("elements.Length", (long)elements.Length); 
            }
        }

        /// <summary>Encodes this object using the specified XER encoder.</summary>
        ///
        /// <param name="buffer">XER encoder to use.</param>
        /// <param name="elemName">Element name to use; null if the default type name is to be uses.</param>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if (elemName == null) elemName = "Traces";
            buffer.EncodeStartElement (elemName);
            buffer.IncrLevel ();


            /* Check Length size constraint */ 
            if ((long)elements.Length < (long)1L || elements.Length > (long)7L)
            {
                throw new Asn1ConsVioException ("elements.Length", (long)elements.Length); 
            }

            /* Encode enclosed elements */ 
            for (int _xI = 0; _xI < elements.Length; _xI++)
            {
                buffer.Context.EventDispatcher.StartElement ("elements[" + _xI + "]", -1);
                ((Asn1Type)elements[_xI]).Encode (buffer, "PathHistory");
                buffer.Context.EventDispatcher.EndElement ("elements[" + _xI + "]", -1);
            }


            buffer.DecrLevel ();
            buffer.EncodeEndElement (elemName);
        }
    }
}
