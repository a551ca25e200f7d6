namespace Com.Garlabex.Asn1.Runtime {

using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using System.Xml;

/**
 * This class contains static Asn1 XER utility methods.
 */
public partial class Asn1XmlUtil
{
    private static bool keepInString = false;

    /**
     * This method encodes a real value as an XML element
     * into the encode buffer.
     *
     * @param buffer Reference to an encode buffer object.
     * @param data The real value to be encoded.
     * @param elemName The name of the element.
     * @param nsPrefix Namespace prefix.
     */
    public static void EncodeDouble (Asn1XmlEncoder buffer,
        double data, String elemName, String nsPrefix)
    {
        buffer.EncodeStartElement (elemName, nsPrefix, true);
        EncodeDouble (buffer, data);
        buffer.EncodeEndElement (elemName, nsPrefix);
    }

    public static void EncodeDouble (Asn1XmlEncoder buffer, double data)
    {
        // Minus zero compares equal to 0, so it must be tested before the zero branch or it would
        // be written as plain zero.
        if (IsMinusZero(data))
        {
            ((Asn1XmlXerEncoder)buffer).Copy(Asn1Real.REAL_ENCODING_MZERO);
            return;
        }

        if (Double.IsInfinity(data))
        {
            // Only the sign is left to tell the two infinities apart here.
            if (data != double.PositiveInfinity)
            {
                ((Asn1XmlXerEncoder)buffer).Copy(Asn1Real.REAL_ENCODING_MINFINITY);
            }
            else
            {
                ((Asn1XmlXerEncoder)buffer).Copy(Asn1Real.REAL_ENCODING_PINFINITY);
            }
        }
        else if (Double.IsNaN(data))
        {
            ((Asn1XmlXerEncoder)buffer).Copy(Asn1Real.REAL_ENCODING_NOTANUMBER);
        }
        else if (data == 0)
        {
            ((Asn1XmlXerEncoder)buffer).Copy(Asn1Real.REAL_ENCODING_ZERO);
        }
        else
        {
            ((Asn1XmlXerEncoder)buffer).Copy
                (Asn1Real.NormalizedRealValueToString(data));
        }
    }

    /**
     * This method encodes namespace declaration attributes for any
     * namespaces mentioned in nsArray argument to the XML buffer
     * argument.
     * @param buffer Reference to an encode buffer object.
     * @param nsArray Reference to Asn1XmlNamespace array object.
     */
    public static void EncodeNSAttrs (Asn1XmlEncoder buffer,
        Asn1XmlNamespace[] nsArray)
    {
        for (int i = 0; i < nsArray.Length; i++)
        {
            // Entries with a null or empty URI produce no attribute; an empty prefix gives a
            // default namespace declaration 'xmlns="uri"'.
            if (nsArray[i].URI != null && nsArray[i].URI.Length > 0)
            {
                ((Asn1XmlXerEncoder)buffer).Copy(" xmlns");
                if (nsArray[i].Prefix != null && nsArray[i].Prefix.Length > 0)
                {
                    ((Asn1XmlXerEncoder)buffer).Copy(":");
                    ((Asn1XmlXerEncoder)buffer).Copy(nsArray[i].Prefix);
                }
                ((Asn1XmlXerEncoder)buffer).Copy("=\"");
                ((Asn1XmlXerEncoder)buffer).Copy(nsArray[i].URI);
                ((Asn1XmlXerEncoder)buffer).Copy("\"");
            }
        }
    }

    /**
     * Invoke this method to allow null characters to be part of encoded
     * strings.  Embedded nulls will appear as "&#x0;".
     */
    public static void KeepNullsInString (bool keep)
    {
        keepInString = keep;
    }

    /**
     * This method encodes data, replacing XML control characters
     * with references.
     * @param data String value to be encoded.
     */
    public static String GetXMLString (String data)
    {
        StringBuilder escaped = new StringBuilder(data.Length * 2);

        for (int i = 0; i < data.Length; i ++)
        {
            /* get a character since it's easier to work with */
            char character = data[i];

            /* check for an ampersand first */
            if (character == '&')
            {
                /* ampersand found, copy "&amp;" to buffer */
                escaped.Append("&amp;");
            }
            else if (character == '<')
            {
                /* less than found, copy "&lt;" to buffer */
                escaped.Append("&lt;");
            }
            else if (character == '>')
            {
                /* greater than found, copy "&gt;" to buffer */
                escaped.Append("&gt;");
            }
            else if (character == '\'')
            {
                /* ' found, copy "&apos;" to buffer */
                escaped.Append("&apos;");
            }
            else if (character == '"')
            {
                /* " found, copy "&quot;" to buffer */
                escaped.Append("&quot;");
            }
            /* check for line feed */
            else if (character == '\n')
            {
                /* copy '&#xA;' to the encode buffer if we have a line feed */
                escaped.Append("&#xA;");
            }
            else if (character == '\r')
            {
                /* copy '&#xD;' to the encode buffer if we have a carriage return */
                escaped.Append("&#xD;");
            }
            else if (character == '\t')
            {
                /* copy '&#x9;' to the encode buffer if we have a tab */
                escaped.Append("&#x9;");
            }
            else if (character == 0)
            {
                /* copy '&#x0;' to the encode buffer if nulls are kept */
                if (keepInString)
                {
                    // Null characters are silently dropped unless KeepNullsInString(true) was
                    // called.
                    escaped.Append("&#x0;");
                }
            }
            else
            {
                /* otherwise, write the actual character to output */
                escaped.Append(character);
            }
        }

        return escaped.ToString();
    }

    /*
     * This method checks to see if a double is minus zero.
     */
    public static bool IsMinusZero (double value)
    {
        // Compares the raw bytes because -0.0 == 0.0 is true and an equality test cannot tell them
        // apart.
        byte[] minusZeroBytes = BitConverter.GetBytes(-0.0);
        byte[] valueBytes = BitConverter.GetBytes(value);

        for (int i = 0; i < minusZeroBytes.Length; i ++)
        {
            if (valueBytes[i] != minusZeroBytes[i])
                return false;
        }

        return true;
    }

    /**
     * This method returns minus zero.
     */
    public static double GetMinusZero ()
    {
        return (-0.0);
    }

    /**
     * Tokenize list into items
     */
    public static String[] TokenizeXsdList(String listValue)
    {
        return TokenizeXsdList(listValue, null);
    }

    static String[] TokenizeXsdList(String value, String[] items)
    {
        int strLength = value.Length;
        int tokenCount = 0;
        // Tokens are split on space, tab, LF and CR only; runs of whitespace and leading or
        // trailing whitespace yield no empty items.
        int offset = 0;

        while (offset < strLength)
        {
            /*
             * Eat any whitespace at the beginning of the list item
             */
            for (; offset < strLength; offset ++)
            {
                char ch = value[offset];
                if ((ch != ' ') && (ch != '\t') && (ch != '\n') && (ch != '\r'))
                    break;
            }

            /*
             * If we aren't at the end of the string pick up the list item
             */
            if (offset != strLength)
            {
                /*
                 * This is where the token begins (assuming non-whitespace)
                 */
                int tokenStart = offset;
                for (; offset < strLength; offset ++)
                {
                    char ch = value[offset];
                    if ((ch == ' ') || (ch == '\t') ||
                        (ch == '\n') || (ch == '\r'))
                        break;
                }

                /*
                 * This is where the list item ends.  Add the value to the
                 * list if we are populating it.
                 */
                int tokenEnd = offset;
                if (items != null)
                    items[tokenCount] = value.Substring(tokenStart, tokenEnd - tokenStart);

                /*
                 * Increment the count of list items.  Eat the list item
                 * delimiter and get ready for the next item.
                 */
                tokenCount ++;
                // Skips the one delimiter that ended the token; any further whitespace is eaten at
                // the top of the loop.
                offset ++;
            }
        }

        /*
         * Allocate space for the list if we are counting the list and
         * then tokenize.
         */
        if (items == null)
        {
            items = new String[tokenCount];
            return TokenizeXsdList(value, items);
        }

        return items;
    }

    private static bool NamespaceListContains (ICollection<Asn1XmlNamespace> namespaceList, String prefix)
    {
        foreach(Asn1XmlNamespace ns in namespaceList)
        {
            if (ns.Prefix.Equals(prefix))
                return true;
        }
        return false;
    }

    private static void UndeclareNonNewNamespaces (Stack<StackFrame> frameStack, LinkedList<Asn1XmlNamespace> namespaceList, int depth, bool contentOnly, StringBuilder value, int insertPoint)
    {
        StackFrame topFrame = frameStack.Pop();
        // Entries beyond the frame's saved count were added at the front while this element was
        // open, so only the first removeCount nodes are examined.
        int removeCount = namespaceList.Count - topFrame.GetDeclCount();

        LinkedListNode<Asn1XmlNamespace> nsNode = namespaceList.First;
        // Only prefixes that the closing element declared itself through xmlns attributes are
        // dropped; prefixes merely used stay listed for the outer levels.
        for (int i = 0; i < removeCount; i ++)
        {
            Asn1XmlNamespace ns = nsNode.Value;
            LinkedListNode <Asn1XmlNamespace> next = nsNode.Next;
            if (topFrame.Contains(ns.Prefix))
            {
                namespaceList.Remove(nsNode);
            }
            nsNode = next;
        }

        // Declarations are spliced in only when the outermost copied element closes, so that every
        // prefix seen anywhere below is declared once on that element.
        if (depth == 0 || (depth == 1 && contentOnly))
        {
            foreach(Asn1XmlNamespace ns in namespaceList)
            {
                // Each Insert goes to the same index, so the pieces are written in reverse to read
                // ' xmlns:prefix="uri"' in the result.
                value.Insert(insertPoint, "\"");
                value.Insert(insertPoint, ns.URI);
                value.Insert(insertPoint, "=\"");
                value.Insert(insertPoint, ns.Prefix);
                value.Insert(insertPoint, " xmlns:");
            }
        }
    }

/**
 * Captures an XML element found in a source document and copies it to a
 * single string.  The XmlReader must be positioned at the start of the
 * element to capture.  The method stops once it reaches the element's
 * matching end tag.
 *
 * @param reader The XmlReader object wrapping the source XML document.  The
 *   reader must be positioned at the start of the element you want to
 *   capture.
 * @param contentOnly The flag controls whether the element itself gets copied
 *   or just the entire content of the element.  If true, then the element
 *   itself (its start and end tag) is not copied but the element's content
 *   (all its attributes, any child elements, and any character data) is
 *   copied.
 * @param injectNsDecls When set to true, this flag causes this method to inject a
 *   "xmlns:prefix" declaration for each attribute that is found to have a
 *   namespace prefix and for which a namespace has been declared.  This helps
 *   prevent errors due to undeclared namespace prefixes when you copy the
 *   recorded element to a new document context.
 */
    public static String CaptureElement
        (XmlReader reader, bool contentOnly, bool injectNsDecls)
    {
        int depth = 0;
        StringBuilder value = new StringBuilder();

        // The reader must sit on a start tag, otherwise the depth count could never return to
        // zero.
        if (reader.NodeType != XmlNodeType.Element)
        {
            throw new Asn1Exception (Constant.XER_MISPLACED_ELEM_CAPTURE);
        }

        Stack<StackFrame> frameStack = null;
        LinkedList<Asn1XmlNamespace> namespaceList = null;
        if (injectNsDecls)
        {
            frameStack = new Stack<StackFrame>();
            namespaceList = new LinkedList<Asn1XmlNamespace>();
        }

        int insertPoint = 0;

        do
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                depth ++;
                // With contentOnly the outermost start tag is not copied; its attributes are still
                // moved over by the loop below only when the tag itself is copied.
                if (depth > 1 || !contentOnly)
                {
                    StackFrame frame = null;

                    /* copy start of element tag */
                    value.Append("<");
                    AppendName(reader.Prefix, reader.LocalName, value);

                    if (injectNsDecls)
                    {
                        /* count the namespaces already declared */
                        /* push another frame onto the stack */
                        frame = new StackFrame(namespaceList.Count);
                        frameStack.Push(frame);

                        /* record the insertion point */
                        if (depth == 1 || (depth == 2 && contentOnly))
                        {
                            insertPoint = value.Length;
                        }

                        /* first inject the namespace for the element itself */
                        if (reader.Prefix.Length > 0 &&
                            !NamespaceListContains(namespaceList, reader.Prefix))
                        {
                            namespaceList.AddFirst(new Asn1XmlNamespace(reader.Prefix,
                                reader.LookupNamespace(reader.Prefix)));
                        }
                    }

                    /* copy attributes */
                    while (reader.MoveToNextAttribute())
                    {
                        value.Append(" ");
                        AppendName(reader.Prefix, reader.LocalName, value);
                        value.Append("=\"");
                        // Attribute values escape '"' and '<'; text escapes '<' but
                        // keeps '"'. '&' is always escaped.
                        AppendToStringBuilder(reader.Value, value, true);
                        value.Append("\"");

                        if (injectNsDecls)
                        {
                            // An xmlns-prefixed attribute is a declaration already present in the
                            // copy, so it is recorded in the frame rather than queued for
                            // injection.
                            if (reader.Prefix.Equals("xmlns"))
                            {
                                /* this is a namespace declaration,
                                   make sure we count it */
                                frame.Add (new Asn1XmlNamespace(reader.LocalName,
                                    reader.Value));
                            }
                            else if (reader.Prefix.Length > 0 &&
                                !NamespaceListContains(namespaceList, reader.Prefix))
                            {
                                namespaceList.AddFirst(new Asn1XmlNamespace(reader.Prefix,
                                    reader.LookupNamespace(reader.Prefix)));
                            }
                        }
                    }
                    // Returns from the attributes to the element node so IsEmptyElement and the
                    // next Read work on the element.
                    reader.MoveToElement();
                    if (reader.IsEmptyElement)
                        value.Append("/>");
                    else
                        value.Append(">");
                }

                /* check for 1 element document */
                if (reader.IsEmptyElement)
                {
                    // An empty element has no EndElement node, so depth and the namespace frame
                    // are unwound here instead.
                    depth --;
                    if ((depth > 0 || !contentOnly) && injectNsDecls)
                    {
                        UndeclareNonNewNamespaces(frameStack, namespaceList, depth, contentOnly, value, insertPoint);
                    }
                }
            }
            else if (reader.NodeType == XmlNodeType.EndElement)
            {
                depth --;
                if (depth > 0 || !contentOnly)
                {
                    /* copy end of element tag */
                    value.Append("</");
                    AppendName(reader.Prefix, reader.LocalName, value);
                    value.Append(">");

                    if (injectNsDecls)
                    {
                        UndeclareNonNewNamespaces(frameStack, namespaceList, depth, contentOnly, value, insertPoint);
                    }
                }
            }
            else if (reader.NodeType == XmlNodeType.Text || reader.NodeType == XmlNodeType.CDATA)
            {
                AppendToStringBuilder(reader.Value, value, false);
            }

            // Runs once more after depth reaches zero, leaving the reader past the captured
            // element's end tag.
            reader.Read();
        } while (depth != 0);

        return value.ToString();
    }

    /**
     * This method decodes an open type when the actual type may not be known.
     */
    public static Asn1Type DecodeXerOpenType
        (Asn1OpenTypeField openType, XmlReader reader)
    {
        reader.MoveToContent ();

        if ((reader.NodeType != XmlNodeType.Element) &&
                (reader.NodeType != XmlNodeType.EndElement))
        {
            throw new XmlException (Constant.XER_UNEXPECTED_ELEM);
        }

        // A decoder attached to the open type takes precedence over creating an instance of
        // actualType.
        if ((openType.decoder != null) &&
                (openType.decoder is Asn1XerDecoder))
        {
            return ((Asn1XerDecoder)openType.decoder).Decode(reader, false);
        }

        Asn1Type instance = (Asn1Type)
            Activator.CreateInstance (openType.actualType);
        if (instance is Asn1XerDecodeMethod)
        {
            ((Asn1XerDecodeMethod)instance).Decode (reader, false);
        }
        else
        {
            // Types without their own XER decoder get the element's text content handed to
            // DecodeXML.
            instance.DecodeXML (reader.ReadElementContentAsString (), null);
        }
        return instance;
    }

    /**
     * This method collects the character data at the reader's position
     * up to the end of the enclosing element.
     */
    public static String GetTextContent (XmlReader reader)
    {
        StringBuilder textContent = new StringBuilder ();

        // Must start on character data; any child element found before the end tag is rejected.
        if ((reader.NodeType != XmlNodeType.Text) &&
            (reader.NodeType != XmlNodeType.CDATA))
        {
            throw new Asn1Exception (Constant.XER_UNEXPECTED_CONTENT);
        }

        while (true)
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                throw new Asn1Exception (Constant.XER_UNEXPECTED_CONTENT);
            }
            else if (reader.NodeType == XmlNodeType.EndElement)
            {
                // Consumes the end tag so the reader is left after the enclosing element.
                reader.Read (); break;
            }
            else if ((reader.NodeType == XmlNodeType.Text) ||
                (reader.NodeType == XmlNodeType.CDATA))
            {
                textContent.Append (reader.Value);
            }
            reader.Read ();
        }

        return textContent.ToString ();
    }

    private static void AppendName (string prefix, string name, StringBuilder sb)
    {
        if (!String.IsNullOrEmpty(prefix))
        {
            sb.Append (prefix);
            sb.Append (':');
        }
        sb.Append (name);
    }

    private static void AppendToStringBuilder (string str, StringBuilder builder, bool valNotText)
    {
        for (int i = 0; i < str.Length; i ++)
        {
            char ch = str[i];
            switch (ch) {
                case '"':
                    if (valNotText)
                    {
                        builder.Append("&quot;");
                    }
                    else
                        builder.Append(ch);
                    break;
                case '&':
                    builder.Append("&amp;");
                    break;
                case '<':
                    builder.Append("&lt;");
                    break;
                default:
                    builder.Append(ch);
                    break;
            }
        }
    }

    /**
     * Helper class for CaptureElement that sets up a stack frame keeping track
     * of declarations as they come in
     */
    sealed partial class StackFrame
    {
        int count;
        List<Asn1XmlNamespace> declarations;
        public StackFrame(int count)
        {
            this.count = count;
        }
    }
}
} // namespace
