/*
 * Represents one value of an enumerated role list and converts it to and from PER bits and XML.
 * The list has 23 root values, 0 through 22, plus an undefined marker. Each value has one shared
 * instance created in the static fields, and ValueOf is the one route from an integer to an
 * instance; both decoding paths end there. PER decoding reads an extension bit, then either a
 * constrained index or an open number, and DecodeEnumValue turns that into a constant. XML
 * decoding reads an element name, and ParseValue turns that into a constant. The two Encode
 * methods run the same mappings in reverse, starting from the stored value.
 */
using Com.Garlabex.Asn1.Runtime;
using System;
using System.Text;
using System.Xml;

namespace DSRC
{
	public class BasicVehicleRole : Asn1Enumerated
	{
		/// <summary>
		/// Each constant equals its position in the root list, so the PER index and the stored
		/// value are the same number. ValueOf, DecodeEnumValue, both Encode methods and ParseValue
		/// each list these constants by hand. Adding or renumbering one means changing every one of
		/// those places and the 23 bound.
		/// </summary>
		public const int _BASICVEHICLE = 0;
		public const int _PUBLICTRANSPORT = 1;
		public const int _SPECIALTRANSPORT = 2;
		public const int _DANGEROUSGOODS = 3;
		public const int _ROADWORK = 4;
		public const int _ROADRESCUE = 5;
		public const int _EMERGENCY = 6;
		public const int _SAFETYCAR = 7;
		public const int _NONE_UNKNOWN = 8;
		public const int _TRUCK = 9;
		public const int _MOTORCYCLE = 10;
		public const int _ROADSIDESOURCE = 11;
		public const int _POLICE = 12;
		public const int _FIRE = 13;
		public const int _AMBULANCE = 14;
		public const int _DOT = 15;
		public const int _TRANSIT = 16;
		public const int _SLOWMOVING = 17;
		public const int _STOPNGO = 18;
		public const int _CYCLIST = 19;
		public const int _PEDESTRIAN = 20;
		public const int _NONMOTORIZED = 21;
		public const int _MILITARY = 22;
		/// <summary>
		/// -999 lies outside 0..22 and marks a value that was not recognised. ValueOf and
		/// ParseValue return it, or its instance, instead of throwing, but the PER Encode refuses
		/// it.
		/// </summary>
		public const int __UNDEFINED = -999;

		/// <summary>
		/// Shared instances, one per constant, built once when the type is first used. The public
		/// accessors and ValueOf hand out these same objects rather than new ones.
		/// </summary>
		private static BasicVehicleRole _basicVehicle = new BasicVehicleRole (_BASICVEHICLE);
		private static BasicVehicleRole _publicTransport = new BasicVehicleRole (_PUBLICTRANSPORT);
		private static BasicVehicleRole _specialTransport = new BasicVehicleRole (_SPECIALTRANSPORT);
		private static BasicVehicleRole _dangerousGoods = new BasicVehicleRole (_DANGEROUSGOODS);
		private static BasicVehicleRole _roadWork = new BasicVehicleRole (_ROADWORK);
		private static BasicVehicleRole _roadRescue = new BasicVehicleRole (_ROADRESCUE);
		private static BasicVehicleRole _emergency = new BasicVehicleRole (_EMERGENCY);
		private static BasicVehicleRole _safetyCar = new BasicVehicleRole (_SAFETYCAR);
		private static BasicVehicleRole _none_unknown = new BasicVehicleRole (_NONE_UNKNOWN);
		private static BasicVehicleRole _truck = new BasicVehicleRole (_TRUCK);
		private static BasicVehicleRole _motorcycle = new BasicVehicleRole (_MOTORCYCLE);
		private static BasicVehicleRole _roadSideSource = new BasicVehicleRole (_ROADSIDESOURCE);
		private static BasicVehicleRole _police = new BasicVehicleRole (_POLICE);
		private static BasicVehicleRole _fire = new BasicVehicleRole (_FIRE);
		private static BasicVehicleRole _ambulance = new BasicVehicleRole (_AMBULANCE);
		private static BasicVehicleRole _dot = new BasicVehicleRole (_DOT);
		private static BasicVehicleRole _transit = new BasicVehicleRole (_TRANSIT);
		private static BasicVehicleRole _slowMoving = new BasicVehicleRole (_SLOWMOVING);
		private static BasicVehicleRole _stopNgo = new BasicVehicleRole (_STOPNGO);
		private static BasicVehicleRole _cyclist = new BasicVehicleRole (_CYCLIST);
		private static BasicVehicleRole _pedestrian = new BasicVehicleRole (_PEDESTRIAN);
		private static BasicVehicleRole _nonMotorized = new BasicVehicleRole (_NONMOTORIZED);
		private static BasicVehicleRole _military = new BasicVehicleRole (_MILITARY);
		/// <summary>
		/// Instance for the undefined marker. It is reached through the protected __undefined_
		/// accessor, or through ValueOf with a number the switch does not match.
		/// </summary>
		private static BasicVehicleRole __undefined = new BasicVehicleRole (__UNDEFINED);

		public string AsnTypeName { get { return "BasicVehicleRole"; } }

		/// <summary>
		/// Protected, so code outside this class and its subclasses gets values through the
		/// accessors or ValueOf. The integer is handed to the base class and read back there as
		/// mValue.
		/// </summary>
		protected BasicVehicleRole (int value_) : base (value_)
		{
		}

		public static BasicVehicleRole basicVehicle ()
		{
			return _basicVehicle;
		}

		public static BasicVehicleRole publicTransport ()
		{
			return _publicTransport;
		}

		public static BasicVehicleRole specialTransport ()
		{
			return _specialTransport;
		}

		public static BasicVehicleRole dangerousGoods ()
		{
			return _dangerousGoods;
		}

		public static BasicVehicleRole roadWork ()
		{
			return _roadWork;
		}

		public static BasicVehicleRole roadRescue ()
		{
			return _roadRescue;
		}

		public static BasicVehicleRole emergency ()
		{
			return _emergency;
		}

		public static BasicVehicleRole safetyCar ()
		{
			return _safetyCar;
		}

		public static BasicVehicleRole none_unknown ()
		{
			return _none_unknown;
		}

		public static BasicVehicleRole truck ()
		{
			return _truck;
		}

		public static BasicVehicleRole motorcycle ()
		{
			return _motorcycle;
		}

		public static BasicVehicleRole roadSideSource ()
		{
			return _roadSideSource;
		}

		public static BasicVehicleRole police ()
		{
			return _police;
		}

		public static BasicVehicleRole fire ()
		{
			return _fire;
		}

		public static BasicVehicleRole ambulance ()
		{
			return _ambulance;
		}

		public static BasicVehicleRole dot ()
		{
			return _dot;
		}

		public static BasicVehicleRole transit ()
		{
			return _transit;
		}

		public static BasicVehicleRole slowMoving ()
		{
			return _slowMoving;
		}

		public static BasicVehicleRole stopNgo ()
		{
			return _stopNgo;
		}

		public static BasicVehicleRole cyclist ()
		{
			return _cyclist;
		}

		public static BasicVehicleRole pedestrian ()
		{
			return _pedestrian;
		}

		public static BasicVehicleRole nonMotorized ()
		{
			return _nonMotorized;
		}

		public static BasicVehicleRole military ()
		{
			return _military;
		}

		protected static BasicVehicleRole __undefined_ ()
		{
			return __undefined;
		}

		/// <summary>
		/// Maps an integer to its shared instance and never raises a range error. For example,
		/// ValueOf(9) returns the truck instance, while ValueOf(23), ValueOf(-1) and ValueOf(-999)
		/// all fall past the switch and return the undefined instance.
		/// </summary>
		public static BasicVehicleRole ValueOf (int _value)
		{
			switch (_value)	{
				case _BASICVEHICLE:
					return basicVehicle ();
				case _PUBLICTRANSPORT:
					return publicTransport ();
				case _SPECIALTRANSPORT:
					return specialTransport ();
				case _DANGEROUSGOODS:
					return dangerousGoods ();
				case _ROADWORK:
					return roadWork ();
				case _ROADRESCUE:
					return roadRescue ();
				case _EMERGENCY:
					return emergency ();
				case _SAFETYCAR:
					return safetyCar ();
				case _NONE_UNKNOWN:
					return none_unknown ();
				case _TRUCK:
					return truck ();
				case _MOTORCYCLE:
					return motorcycle ();
				case _ROADSIDESOURCE:
					return roadSideSource ();
				case _POLICE:
					return police ();
				case _FIRE:
					return fire ();
				case _AMBULANCE:
					return ambulance ();
				case _DOT:
					return dot ();
				case _TRANSIT:
					return transit ();
				case _SLOWMOVING:
					return slowMoving ();
				case _STOPNGO:
					return stopNgo ();
				case _CYCLIST:
					return cyclist ();
				case _PEDESTRIAN:
					return pedestrian ();
				case _NONMOTORIZED:
					return nonMotorized ();
				case _MILITARY:
					return military ();
			}
			return __undefined_ ();
		}

		/// <summary>
		/// One shared decoder. The Decoder class declares no fields, so a single instance serves
		/// every call.
		/// </summary>
		public static readonly BasicVehicleRole.Decoder DECODER = new BasicVehicleRole.Decoder ();
		public class Decoder : Asn1PerDecoder, Asn1XerDecoder
		{
			/// <summary>
			/// PER path: DecodeEnumValue reads the bits and yields a constant, and ValueOf turns it
			/// into the shared instance. A value marked as an extension therefore comes back as the
			/// undefined instance.
			/// </summary>
			public Asn1Type Decode (Asn1PerDecodeBuffer buffer)
			{
				return ValueOf (DecodeEnumValue (buffer));
			}

			/// <summary>
			/// XML path. With asGroup false, the reader sits on an outer element whose only content
			/// must be one child element named after the value, as in
			/// &lt;BasicVehicleRole&gt;&lt;truck/&gt;&lt;/BasicVehicleRole&gt;. With asGroup true,
			/// the reader already sits on that child. Text or a second element where a tag is
			/// required raises an exception.
			/// </summary>
			public Asn1Type Decode (System.Xml.XmlReader reader, bool asGroup)
			{
				if (!asGroup) {
					if (reader.IsEmptyElement) {
						throw new Asn1Exception ("unexpected empty element");
					}
					// Step inside the outer element; an end tag here means the wrapper held no
					// value element.
					reader.Read ();
					reader.MoveToContent ();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
						throw new System.Xml.XmlException ("tag expected");
					}
					if (reader.NodeType != System.Xml.XmlNodeType.Element) {
						throw new Asn1Exception ("empty element content");
					}
				}
				BasicVehicleRole _retval;
				// The value is carried by the child's local name, not by its text, so the name is
				// captured before the reader moves on.
				string _s = reader.LocalName;
				// An empty child such as <truck/> has no separate end tag. So this block runs only
				// for the form <truck></truck>, and it requires that nothing but the closing tag
				// follows.
				if (!reader.IsEmptyElement) {
					reader.Read ();
					reader.MoveToContent ();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
						throw new System.Xml.XmlException ("tag expected");
					}
					if (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
						throw new Asn1Exception ("non-empty element content");
					}
				}
				// Move past the child and require the outer element's end tag, so a second value
				// element inside the wrapper is rejected.
				if (!asGroup) {
					reader.Read ();
					reader.MoveToContent ();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
						throw new System.Xml.XmlException ("tag expected");
					}
					if (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
						throw new Asn1Exception ("end of element content expected");
					}
				}
				// Consumes the last node of this value, so the caller's reader lands on whatever
				// follows. That node is the wrapper's end tag, or with asGroup true the empty
				// child or the child's end tag.
				reader.Read ();
				// ParseValue gives -999 for an unknown name, which ValueOf maps to the undefined
				// instance rather than throwing.
				int _v = ParseValue (_s);
				_retval = BasicVehicleRole.ValueOf (_v);
				return _retval;
			}
		}

		/// <summary>
		/// Reads one value in PER form and returns a constant rather than an instance; callers pass
		/// the result to ValueOf.
		/// </summary>
		public static int DecodeEnumValue (Asn1PerDecodeBuffer buffer)
		{
			int _v;
			int _tmpIx;
			// A set extension bit means the value is outside the root list, so the index is read
			// as a small non-negative whole number and mapped to the undefined marker; ValueOf then
			// gives the undefined instance instead of failing.
			if (buffer.DecodeBit ("extbit")) {
				// Reading the number moves the buffer past it, even though _v is not used
				// afterwards. Without this read, the fields that follow would be decoded from the
				// wrong position.
				_v = buffer.DecodeSmallNonNegWholeNumber ();
				_tmpIx = __UNDEFINED;
			}
			else {
				// Root values are read as a whole number constrained to 23 possible values, 0
				// through 22. Each index maps to the constant with the same number, for example
				// index 17 gives _SLOWMOVING, which is 17. Any other index reaching the switch
				// throws Asn1InvalidEnumException.
				_v = (int)buffer.DecodeConsWholeNumber (23);
				switch (_v)	{
					case 0:
						_tmpIx = _BASICVEHICLE;
						break;
					case 1:
						_tmpIx = _PUBLICTRANSPORT;
						break;
					case 2:
						_tmpIx = _SPECIALTRANSPORT;
						break;
					case 3:
						_tmpIx = _DANGEROUSGOODS;
						break;
					case 4:
						_tmpIx = _ROADWORK;
						break;
					case 5:
						_tmpIx = _ROADRESCUE;
						break;
					case 6:
						_tmpIx = _EMERGENCY;
						break;
					case 7:
						_tmpIx = _SAFETYCAR;
						break;
					case 8:
						_tmpIx = _NONE_UNKNOWN;
						break;
					case 9:
						_tmpIx = _TRUCK;
						break;
					case 10:
						_tmpIx = _MOTORCYCLE;
						break;
					case 11:
						_tmpIx = _ROADSIDESOURCE;
						break;
					case 12:
						_tmpIx = _POLICE;
						break;
					case 13:
						_tmpIx = _FIRE;
						break;
					case 14:
						_tmpIx = _AMBULANCE;
						break;
					case 15:
						_tmpIx = _DOT;
						break;
					case 16:
						_tmpIx = _TRANSIT;
						break;
					case 17:
						_tmpIx = _SLOWMOVING;
						break;
					case 18:
						_tmpIx = _STOPNGO;
						break;
					case 19:
						_tmpIx = _CYCLIST;
						break;
					case 20:
						_tmpIx = _PEDESTRIAN;
						break;
					case 21:
						_tmpIx = _NONMOTORIZED;
						break;
					case 22:
						_tmpIx = _MILITARY;
						break;
					default:
						throw new Asn1InvalidEnumException (_v);
				}
			}
			buffer.TypeCode = _MOTORCYCLE;
			return _tmpIx;
		}

		/// <summary>
		/// Writes the stored value in PER form: an extension bit first, then the number. Root
		/// values use the 23-value constrained range, and values beyond the root list use an open
		/// small number. A stored 14 writes bit 0, then 14 constrained to 23 values. A stored 30
		/// writes bit 1, then 30, which DecodeEnumValue reads back as the undefined marker, not as
		/// 30.
		/// </summary>
		public override void Encode (Asn1PerEncodeBuffer buffer)
		{
			int _v;
			bool _isExtended = false;
			// Each root case copies the constant unchanged because constant and index are equal.
			// If a constant were given a number different from its position, this switch is where
			// its index would have to be set.
			switch (mValue)	{
				case _BASICVEHICLE:
					_v = _BASICVEHICLE;
					break;
				case _PUBLICTRANSPORT:
					_v = _PUBLICTRANSPORT;
					break;
				case _SPECIALTRANSPORT:
					_v = _SPECIALTRANSPORT;
					break;
				case _DANGEROUSGOODS:
					_v = _DANGEROUSGOODS;
					break;
				case _ROADWORK:
					_v = _ROADWORK;
					break;
				case _ROADRESCUE:
					_v = _ROADRESCUE;
					break;
				case _EMERGENCY:
					_v = _EMERGENCY;
					break;
				case _SAFETYCAR:
					_v = _SAFETYCAR;
					break;
				case _NONE_UNKNOWN:
					_v = _NONE_UNKNOWN;
					break;
				case _TRUCK:
					_v = _TRUCK;
					break;
				case _MOTORCYCLE:
					_v = _MOTORCYCLE;
					break;
				case _ROADSIDESOURCE:
					_v = _ROADSIDESOURCE;
					break;
				case _POLICE:
					_v = _POLICE;
					break;
				case _FIRE:
					_v = _FIRE;
					break;
				case _AMBULANCE:
					_v = _AMBULANCE;
					break;
				case _DOT:
					_v = _DOT;
					break;
				case _TRANSIT:
					_v = _TRANSIT;
					break;
				case _SLOWMOVING:
					_v = _SLOWMOVING;
					break;
				case _STOPNGO:
					_v = _STOPNGO;
					break;
				case _CYCLIST:
					_v = _CYCLIST;
					break;
				case _PEDESTRIAN:
					_v = _PEDESTRIAN;
					break;
				case _NONMOTORIZED:
					_v = _NONMOTORIZED;
					break;
				case _MILITARY:
					_v = _MILITARY;
					break;
				// Any value outside 0..22 takes the extension path and is written as a small
				// non-negative whole number; the undefined marker -999 has no encoding.
				default:
					if (mValue == __UNDEFINED)
						throw new Asn1InvalidEnumException (mValue);
					_v = mValue;
					_isExtended = true;
					break;
			}
			buffer.EncodeBit (_isExtended, "extbit");
			if (_isExtended) {
				buffer.EncodeSmallNonNegWholeNumber (_v);
			}
			else {
				buffer.EncodeConsWholeNumber (_v, 23);
			}
		}

		/// <summary>
		/// Writes the value as an element named elemName whose content is the value's name, through
		/// EncodeNamedValue. These names must match the ones ParseValue accepts, including the
		/// hyphen in none-unknown, or reading the XML back yields the undefined value.
		/// </summary>
		public override void Encode (Asn1XerEncoder buffer, System.String elemName)
		{
			// A null element name falls back to the type's name. The XML decoder does not check
			// the wrapper's name, so any name is read back the same way.
			if (elemName == null) {
				elemName = "BasicVehicleRole";
			}
			if (mValue == _BASICVEHICLE) {
				buffer.EncodeNamedValue ("basicVehicle", elemName);
				return;
			}
			if (mValue == _PUBLICTRANSPORT) {
				buffer.EncodeNamedValue ("publicTransport", elemName);
				return;
			}
			if (mValue == _SPECIALTRANSPORT) {
				buffer.EncodeNamedValue ("specialTransport", elemName);
				return;
			}
			if (mValue == _DANGEROUSGOODS) {
				buffer.EncodeNamedValue ("dangerousGoods", elemName);
				return;
			}
			if (mValue == _ROADWORK) {
				buffer.EncodeNamedValue ("roadWork", elemName);
				return;
			}
			if (mValue == _ROADRESCUE) {
				buffer.EncodeNamedValue ("roadRescue", elemName);
				return;
			}
			if (mValue == _EMERGENCY) {
				buffer.EncodeNamedValue ("emergency", elemName);
				return;
			}
			if (mValue == _SAFETYCAR) {
				buffer.EncodeNamedValue ("safetyCar", elemName);
				return;
			}
			if (mValue == _NONE_UNKNOWN) {
				buffer.EncodeNamedValue ("none-unknown", elemName);
				return;
			}
			if (mValue == _TRUCK) {
				buffer.EncodeNamedValue ("truck", elemName);
				return;
			}
			if (mValue == _MOTORCYCLE) {
				buffer.EncodeNamedValue ("motorcycle", elemName);
				return;
			}
			if (mValue == _ROADSIDESOURCE) {
				buffer.EncodeNamedValue ("roadSideSource", elemName);
				return;
			}
			if (mValue == _POLICE) {
				buffer.EncodeNamedValue ("police", elemName);
				return;
			}
			if (mValue == _FIRE) {
				buffer.EncodeNamedValue ("fire", elemName);
				return;
			}
			if (mValue == _AMBULANCE) {
				buffer.EncodeNamedValue ("ambulance", elemName);
				return;
			}
			if (mValue == _DOT) {
				buffer.EncodeNamedValue ("dot", elemName);
				return;
			}
			if (mValue == _TRANSIT) {
				buffer.EncodeNamedValue ("transit", elemName);
				return;
			}
			if (mValue == _SLOWMOVING) {
				buffer.EncodeNamedValue ("slowMoving", elemName);
				return;
			}
			if (mValue == _STOPNGO) {
				buffer.EncodeNamedValue ("stopNgo", elemName);
				return;
			}
			if (mValue == _CYCLIST) {
				buffer.EncodeNamedValue ("cyclist", elemName);
				return;
			}
			if (mValue == _PEDESTRIAN) {
				buffer.EncodeNamedValue ("pedestrian", elemName);
				return;
			}
			if (mValue == _NONMOTORIZED) {
				buffer.EncodeNamedValue ("nonMotorized", elemName);
				return;
			}
			if (mValue == _MILITARY) {
				buffer.EncodeNamedValue ("military", elemName);
				return;
			}
			// Reached for any stored value that has no name here, such as extension values and the
			// undefined marker. What gets written then is up to the base class.
			base.Encode (buffer, elemName);
		}

		/// <summary>
		/// Turns an XML element name into a constant with an ordinal, case-sensitive comparison. So
		/// "Truck" or "none_unknown" match nothing and return -999 instead of throwing. A null
		/// argument throws on the first Equals call.
		/// </summary>
		public static int ParseValue (String value_)
		{
			if (value_.Equals ("basicVehicle")) {
				return _BASICVEHICLE;
			}
			if (value_.Equals ("publicTransport")) {
				return _PUBLICTRANSPORT;
			}
			if (value_.Equals ("specialTransport")) {
				return _SPECIALTRANSPORT;
			}
			if (value_.Equals ("dangerousGoods")) {
				return _DANGEROUSGOODS;
			}
			if (value_.Equals ("roadWork")) {
				return _ROADWORK;
			}
			if (value_.Equals ("roadRescue")) {
				return _ROADRESCUE;
			}
			if (value_.Equals ("emergency")) {
				return _EMERGENCY;
			}
			if (value_.Equals ("safetyCar")) {
				return _SAFETYCAR;
			}
			if (value_.Equals ("none-unknown")) {
				return _NONE_UNKNOWN;
			}
			if (value_.Equals ("truck")) {
				return _TRUCK;
			}
			if (value_.Equals ("motorcycle")) {
				return _MOTORCYCLE;
			}
			if (value_.Equals ("roadSideSource")) {
				return _ROADSIDESOURCE;
			}
			if (value_.Equals ("police")) {
				return _POLICE;
			}
			if (value_.Equals ("fire")) {
				return _FIRE;
			}
			if (value_.Equals ("ambulance")) {
				return _AMBULANCE;
			}
			if (value_.Equals ("dot")) {
				return _DOT;
			}
			if (value_.Equals ("transit")) {
				return _TRANSIT;
			}
			if (value_.Equals ("slowMoving")) {
				return _SLOWMOVING;
			}
			if (value_.Equals ("stopNgo")) {
				return _STOPNGO;
			}
			if (value_.Equals ("cyclist")) {
				return _CYCLIST;
			}
			if (value_.Equals ("pedestrian")) {
				return _PEDESTRIAN;
			}
			if (value_.Equals ("nonMotorized")) {
				return _NONMOTORIZED;
			}
			if (value_.Equals ("military")) {
				return _MILITARY;
			}
			return __UNDEFINED;
		}

		/// <summary>
		/// Runs once, after the static field initializers above have built the shared instances and
		/// the decoder, and before any outside code uses a static member. It passes a key from
		/// _DSRCValues to Asn1Type.
		/// </summary>
		static BasicVehicleRole ()
		{
			Asn1Type._SetKey2 (_DSRCValues._rtkey);
		}
	}
}
