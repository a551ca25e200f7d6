/*
 * Holds optional XML Schema-instance attribute values and writes them into an XER encode buffer as
 * attributes of the element being started. Encode always declares the xsi namespace, then adds
 * each of schemaLocation, noNamespaceSchemaLocation and type only when its value is set.
 */
namespace Com.Garlabex.Asn1.Runtime
{
	using System;
	
	/*
     * This class holds XML Schema-instance attributes, which may be encoded
     * by encode methods.
     */
    public class Asn1XmlXSIAttrs
    {
        /// <summary>
        /// Null, the starting value, means the attribute is left out; the property setters store
        /// values without checking them.
        /// </summary>
        internal String schemaLocation = null;

        internal String noNSSchemaLoc = null;
        internal String xsiType = null;

        public Asn1XmlXSIAttrs ()
        {
        }

        public virtual String SchemaLocation
        {
            set
            {
                this.schemaLocation = value;
            }
            get
            {
                return this.schemaLocation;
            }
        }

        public virtual String NoNSSchemaLoc
        {
            set
            {
                this.noNSSchemaLoc = value;
            }
            get
            {
                return this.noNSSchemaLoc;
            }
        }

        public virtual String XSIType
        {
            set
            {
                this.xsiType = value;
            }
            get
            {
                return this.xsiType;
            }
        }

        /// <summary>
        /// The buffer must be an Asn1XmlXerEncoder, or the cast throws InvalidCastException. The
        /// xsi declaration is written even when all three values are null or empty.
        /// </summary>
        public virtual void  Encode(Asn1XmlEncoder buffer)
        {
            ((Asn1XmlXerEncoder)buffer).Copy(" xmlns:xsi=\"");
            ((Asn1XmlXerEncoder)buffer).Copy(Constant.XMLSchemaInstanceNamespace);
            ((Asn1XmlXerEncoder)buffer).Copy("\"");
            if ((schemaLocation != null) && (schemaLocation.Length > 0))
            {
                // The names are passed to EncodeAttr as is; the prefix
                // depends on the xsi declaration written above.
                buffer.EncodeAttr("xsi:schemaLocation", schemaLocation);
            }
            // An empty string is skipped just like null, so setting NoNSSchemaLoc to "" emits
            // nothing.
            if ((noNSSchemaLoc != null) && (noNSSchemaLoc.Length > 0))
            {
                buffer.EncodeAttr("xsi:noNamespaceSchemaLocation", noNSSchemaLoc);
            }
            if ((xsiType != null) && (xsiType.Length > 0))
            {
                buffer.EncodeAttr("xsi:type", xsiType);
            }
        }
    }
}
