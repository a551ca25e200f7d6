/*
 * Defines an enumeration of sixteen values, 0 through 15. Each value is one shared instance built
 * in the static constructor, and ValueOf returns the same object for the same number. Because the
 * constructor is protected, outside code gets instances from the static accessors, ValueOf or the
 * Decoder. In PER form the number goes through EncodeConsWholeNumber and DecodeConsWholeNumber
 * with 16, which equals the count of values. In XML form each value is written as a name that
 * ParseValue turns back into its number. The nested Decoder, exposed as DECODER, offers both read
 * paths and returns the shared instances.
 */
namespace DSRC {
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

public class RequestImportanceLevel :
	Asn1Enumerated {

	  
	//  Constants

	  
	public const int _REQUESTIMPORTANCELEVELUNKNOWN = 0;

	public const int _REQUESTIMPORTANCELEVEL1 = 1;

	public const int _REQUESTIMPORTANCELEVEL2 = 2;

	public const int _REQUESTIMPORTANCELEVEL3 = 3;

	public const int _REQUESTIMPORTANCELEVEL4 = 4;

	public const int _REQUESTIMPORTANCELEVEL5 = 5;

	public const int _REQUESTIMPORTANCELEVEL6 = 6;

	public const int _REQUESTIMPORTANCELEVEL7 = 7;

	public const int _REQUESTIMPORTANCELEVEL8 = 8;

	public const int _REQUESTIMPORTANCELEVEL9 = 9;

	public const int _REQUESTIMPORTANCELEVEL10 = 10;

	public const int _REQUESTIMPORTANCELEVEL11 = 11;

	public const int _REQUESTIMPORTANCELEVEL12 = 12;

	public const int _REQUESTIMPORTANCELEVEL13 = 13;

	public const int _REQUESTIMPORTANCELEVEL14 = 14;

	/// <summary>
	/// This is the highest value. Values 0 to 15 run without gaps, and each equals its PER index,
	/// so both PER switches map every value to itself. Adding or renumbering a value means updating
	/// the constant, its instance, its accessor, every switch, the XML name and the 16 in the PER
	/// calls together.
	/// </summary>
	public const int _REQUESTIMPORTANCERESERVED = 15;


	//  Statics
	  

	public String AsnTypeName {
		get {
			return "RequestImportanceLevel";
		}
	}
	  

	/// <summary>
	/// One shared instance per value. Each is assigned once in the static constructor and then
	/// returned by its accessor and by ValueOf.
	/// </summary>
	static RequestImportanceLevel _requestImportanceLevelUnKnown;

	static RequestImportanceLevel _requestImportanceLevel1;

	static RequestImportanceLevel _requestImportanceLevel2;

	static RequestImportanceLevel _requestImportanceLevel3;

	static RequestImportanceLevel _requestImportanceLevel4;

	static RequestImportanceLevel _requestImportanceLevel5;

	static RequestImportanceLevel _requestImportanceLevel6;

	static RequestImportanceLevel _requestImportanceLevel7;

	static RequestImportanceLevel _requestImportanceLevel8;

	static RequestImportanceLevel _requestImportanceLevel9;

	static RequestImportanceLevel _requestImportanceLevel10;

	static RequestImportanceLevel _requestImportanceLevel11;

	static RequestImportanceLevel _requestImportanceLevel12;

	static RequestImportanceLevel _requestImportanceLevel13;

	static RequestImportanceLevel _requestImportanceLevel14;

	static RequestImportanceLevel _requestImportanceReserved;

	/// <summary>
	/// Lets other code decode this type without first holding an instance; it is created in the
	/// static constructor after the sixteen value instances.
	/// </summary>
	public static readonly Decoder DECODER;

	/// <summary>
	/// Runs once, before any member of the type is first used, so every instance and DECODER are
	/// set by the time an accessor or ValueOf is called.
	/// </summary>
	static RequestImportanceLevel ()
	{
		_requestImportanceLevelUnKnown = new RequestImportanceLevel (_REQUESTIMPORTANCELEVELUNKNOWN);

		_requestImportanceLevel1 = new RequestImportanceLevel (_REQUESTIMPORTANCELEVEL1);

		_requestImportanceLevel2 = new RequestImportanceLevel (_REQUESTIMPORTANCELEVEL2);

		_requestImportanceLevel3 = new RequestImportanceLevel (_REQUESTIMPORTANCELEVEL3);

		_requestImportanceLevel4 = new RequestImportanceLevel (_REQUESTIMPORTANCELEVEL4);

		_requestImportanceLevel5 = new RequestImportanceLevel (_REQUESTIMPORTANCELEVEL5);

		_requestImportanceLevel6 = new RequestImportanceLevel (_REQUESTIMPORTANCELEVEL6);

		_requestImportanceLevel7 = new RequestImportanceLevel (_REQUESTIMPORTANCELEVEL7);

		_requestImportanceLevel8 = new RequestImportanceLevel (_REQUESTIMPORTANCELEVEL8);

		_requestImportanceLevel9 = new RequestImportanceLevel (_REQUESTIMPORTANCELEVEL9);

		_requestImportanceLevel10 = new RequestImportanceLevel (_REQUESTIMPORTANCELEVEL10);

		_requestImportanceLevel11 = new RequestImportanceLevel (_REQUESTIMPORTANCELEVEL11);

		_requestImportanceLevel12 = new RequestImportanceLevel (_REQUESTIMPORTANCELEVEL12);

		_requestImportanceLevel13 = new RequestImportanceLevel (_REQUESTIMPORTANCELEVEL13);

		_requestImportanceLevel14 = new RequestImportanceLevel (_REQUESTIMPORTANCELEVEL14);

		_requestImportanceReserved = new RequestImportanceLevel (_REQUESTIMPORTANCERESERVED);


		DECODER = new Decoder ();
      
		_SetKey2 (_DSRCValues._rtkey);
	}
  

	//  Constructor

	protected RequestImportanceLevel (int value_) : base (value_)
	{
	}
      

	//  Methods

	public static RequestImportanceLevel requestImportanceLevelUnKnown ()
	{
		// Each accessor returns the same stored object on every call; it never makes a new one.
		return _requestImportanceLevelUnKnown;
	}
      
	public static RequestImportanceLevel requestImportanceLevel1 ()
	{
		return _requestImportanceLevel1;
	}
      
	public static RequestImportanceLevel requestImportanceLevel2 ()
	{
		return _requestImportanceLevel2;
	}
      
	public static RequestImportanceLevel requestImportanceLevel3 ()
	{
		return _requestImportanceLevel3;
	}
      
	public static RequestImportanceLevel requestImportanceLevel4 ()
	{
		return _requestImportanceLevel4;
	}
      
	public static RequestImportanceLevel requestImportanceLevel5 ()
	{
		return _requestImportanceLevel5;
	}
      
	public static RequestImportanceLevel requestImportanceLevel6 ()
	{
		return _requestImportanceLevel6;
	}
      
	public static RequestImportanceLevel requestImportanceLevel7 ()
	{
		return _requestImportanceLevel7;
	}
      
	public static RequestImportanceLevel requestImportanceLevel8 ()
	{
		return _requestImportanceLevel8;
	}
      
	public static RequestImportanceLevel requestImportanceLevel9 ()
	{
		return _requestImportanceLevel9;
	}
      
	public static RequestImportanceLevel requestImportanceLevel10 ()
	{
		return _requestImportanceLevel10;
	}
      
	public static RequestImportanceLevel requestImportanceLevel11 ()
	{
		return _requestImportanceLevel11;
	}
      
	public static RequestImportanceLevel requestImportanceLevel12 ()
	{
		return _requestImportanceLevel12;
	}
      
	public static RequestImportanceLevel requestImportanceLevel13 ()
	{
		return _requestImportanceLevel13;
	}
      
	public static RequestImportanceLevel requestImportanceLevel14 ()
	{
		return _requestImportanceLevel14;
	}
      
	public static RequestImportanceLevel requestImportanceReserved ()
	{
		return _requestImportanceReserved;
	}
      
	/// <summary>
	/// Maps a number to its shared instance; ValueOf(4) returns the same object as
	/// requestImportanceLevel4(). Any number outside 0 to 15 throws Asn1InvalidEnumException,
	/// including the -999 that ParseValue returns for an unknown name, so a bad XML name surfaces
	/// here.
	/// </summary>
	public static RequestImportanceLevel ValueOf (int _value)
	{
		switch (_value) {

		case _REQUESTIMPORTANCELEVELUNKNOWN:
			return requestImportanceLevelUnKnown ();

		case _REQUESTIMPORTANCELEVEL1:
			return requestImportanceLevel1 ();

		case _REQUESTIMPORTANCELEVEL2:
			return requestImportanceLevel2 ();

		case _REQUESTIMPORTANCELEVEL3:
			return requestImportanceLevel3 ();

		case _REQUESTIMPORTANCELEVEL4:
			return requestImportanceLevel4 ();

		case _REQUESTIMPORTANCELEVEL5:
			return requestImportanceLevel5 ();

		case _REQUESTIMPORTANCELEVEL6:
			return requestImportanceLevel6 ();

		case _REQUESTIMPORTANCELEVEL7:
			return requestImportanceLevel7 ();

		case _REQUESTIMPORTANCELEVEL8:
			return requestImportanceLevel8 ();

		case _REQUESTIMPORTANCELEVEL9:
			return requestImportanceLevel9 ();

		case _REQUESTIMPORTANCELEVEL10:
			return requestImportanceLevel10 ();

		case _REQUESTIMPORTANCELEVEL11:
			return requestImportanceLevel11 ();

		case _REQUESTIMPORTANCELEVEL12:
			return requestImportanceLevel12 ();

		case _REQUESTIMPORTANCELEVEL13:
			return requestImportanceLevel13 ();

		case _REQUESTIMPORTANCELEVEL14:
			return requestImportanceLevel14 ();

		case _REQUESTIMPORTANCERESERVED:
			return requestImportanceReserved ();

		default:
      			throw new Asn1InvalidEnumException (_value);
		}
	}
      
	/// <summary>
	/// DecodeConsWholeNumber with 16 gives an index, and the switch turns it into the constant with
	/// the same number, for example index 7 gives 7. An index of 16 or more, if the buffer yields
	/// one, throws Asn1InvalidEnumException. The result is a plain int; callers that need an object
	/// pass it to ValueOf.
	/// </summary>
	public static int DecodeEnumValue (Asn1PerDecodeBuffer buffer)
	{
		int _value;
		int _tmpValue = (int)buffer.DecodeConsWholeNumber (16);

		switch (_tmpValue) {

		case 0:
			_value = _REQUESTIMPORTANCELEVELUNKNOWN;
			break;

		case 1:
			_value = _REQUESTIMPORTANCELEVEL1;
			break;

		case 2:
			_value = _REQUESTIMPORTANCELEVEL2;
			break;

		case 3:
			_value = _REQUESTIMPORTANCELEVEL3;
			break;

		case 4:
			_value = _REQUESTIMPORTANCELEVEL4;
			break;

		case 5:
			_value = _REQUESTIMPORTANCELEVEL5;
			break;

		case 6:
			_value = _REQUESTIMPORTANCELEVEL6;
			break;

		case 7:
			_value = _REQUESTIMPORTANCELEVEL7;
			break;

		case 8:
			_value = _REQUESTIMPORTANCELEVEL8;
			break;

		case 9:
			_value = _REQUESTIMPORTANCELEVEL9;
			break;

		case 10:
			_value = _REQUESTIMPORTANCELEVEL10;
			break;

		case 11:
			_value = _REQUESTIMPORTANCELEVEL11;
			break;

		case 12:
			_value = _REQUESTIMPORTANCELEVEL12;
			break;

		case 13:
			_value = _REQUESTIMPORTANCELEVEL13;
			break;

		case 14:
			_value = _REQUESTIMPORTANCELEVEL14;
			break;

		case 15:
			_value = _REQUESTIMPORTANCERESERVED;
			break;

		default:
      			throw new Asn1InvalidEnumException (_tmpValue);
      		}
		buffer.TypeCode = (short)_REQUESTIMPORTANCELEVEL10;
		return _value;
	}
      
	/// <summary>
	/// The switch checks mValue and throws Asn1InvalidEnumException for anything outside 0 to 15
	/// before anything is written.
	/// </summary>
	public override void Encode (Asn1PerEncodeBuffer buffer)
	{
		int _tmpValue;

		switch (mValue) {

		case _REQUESTIMPORTANCELEVELUNKNOWN:
			_tmpValue = 0;
			break;

		case _REQUESTIMPORTANCELEVEL1:
			_tmpValue = _REQUESTIMPORTANCELEVEL1;
			break;

		case _REQUESTIMPORTANCELEVEL2:
			_tmpValue = _REQUESTIMPORTANCELEVEL2;
			break;

		case _REQUESTIMPORTANCELEVEL3:
			_tmpValue = _REQUESTIMPORTANCELEVEL3;
			break;

		case _REQUESTIMPORTANCELEVEL4:
			_tmpValue = _REQUESTIMPORTANCELEVEL4;
			break;

		case _REQUESTIMPORTANCELEVEL5:
			_tmpValue = _REQUESTIMPORTANCELEVEL5;
			break;

		case _REQUESTIMPORTANCELEVEL6:
			_tmpValue = _REQUESTIMPORTANCELEVEL6;
			break;

		case _REQUESTIMPORTANCELEVEL7:
			_tmpValue = _REQUESTIMPORTANCELEVEL7;
			break;

		case _REQUESTIMPORTANCELEVEL8:
			_tmpValue = _REQUESTIMPORTANCELEVEL8;
			break;

		case _REQUESTIMPORTANCELEVEL9:
			_tmpValue = _REQUESTIMPORTANCELEVEL9;
			break;

		case _REQUESTIMPORTANCELEVEL10:
			_tmpValue = _REQUESTIMPORTANCELEVEL10;
			break;

		case _REQUESTIMPORTANCELEVEL11:
			_tmpValue = _REQUESTIMPORTANCELEVEL11;
			break;

		case _REQUESTIMPORTANCELEVEL12:
			_tmpValue = _REQUESTIMPORTANCELEVEL12;
			break;

		case _REQUESTIMPORTANCELEVEL13:
			_tmpValue = _REQUESTIMPORTANCELEVEL13;
			break;

		case _REQUESTIMPORTANCELEVEL14:
			_tmpValue = _REQUESTIMPORTANCELEVEL14;
			break;

		case _REQUESTIMPORTANCERESERVED:
			_tmpValue = _REQUESTIMPORTANCERESERVED;
			break;

		default:
      			throw new Asn1InvalidEnumException (mValue);
		}
		// Uses the same 16 that DecodeEnumValue reads with; the two must change together or values
		// will decode wrong.
		buffer.EncodeConsWholeNumber (_tmpValue, 16);
	}

	/// <summary>
	/// Any value outside the sixteen constants throws before output. Otherwise the value's name
	/// goes to EncodeNamedValue; for example, value 3 with a null elemName gives
	/// EncodeNamedValue("requestImportanceLevel3", "RequestImportanceLevel").
	/// </summary>
	public override void Encode (Asn1XerEncoder buffer, String elemName)
	{
		if (Value != _REQUESTIMPORTANCELEVELUNKNOWN &&
		    Value != _REQUESTIMPORTANCELEVEL1 &&
		    Value != _REQUESTIMPORTANCELEVEL2 &&
		    Value != _REQUESTIMPORTANCELEVEL3 &&
		    Value != _REQUESTIMPORTANCELEVEL4 &&
		    Value != _REQUESTIMPORTANCELEVEL5 &&
		    Value != _REQUESTIMPORTANCELEVEL6 &&
		    Value != _REQUESTIMPORTANCELEVEL7 &&
		    Value != _REQUESTIMPORTANCELEVEL8 &&
		    Value != _REQUESTIMPORTANCELEVEL9 &&
		    Value != _REQUESTIMPORTANCELEVEL10 &&
		    Value != _REQUESTIMPORTANCELEVEL11 &&
		    Value != _REQUESTIMPORTANCELEVEL12 &&
		    Value != _REQUESTIMPORTANCELEVEL13 &&
		    Value != _REQUESTIMPORTANCELEVEL14 &&
		    Value != _REQUESTIMPORTANCERESERVED) {

      			throw new Asn1InvalidEnumException (Value);
		}

		if (elemName == null) {
			elemName = "RequestImportanceLevel";
		}

		if (mValue == _REQUESTIMPORTANCELEVELUNKNOWN) {
    			buffer.EncodeNamedValue ("requestImportanceLevelUnKnown", elemName);
    			return;
		}
	      
		if (mValue == _REQUESTIMPORTANCELEVEL1) {
    			buffer.EncodeNamedValue ("requestImportanceLevel1", elemName);
    			return;
		}
	      
		if (mValue == _REQUESTIMPORTANCELEVEL2) {
    			buffer.EncodeNamedValue ("requestImportanceLevel2", elemName);
    			return;
		}
	      
		if (mValue == _REQUESTIMPORTANCELEVEL3) {
    			buffer.EncodeNamedValue ("requestImportanceLevel3", elemName);
    			return;
		}
	      
		if (mValue == _REQUESTIMPORTANCELEVEL4) {
    			buffer.EncodeNamedValue ("requestImportanceLevel4", elemName);
    			return;
		}
	      
		if (mValue == _REQUESTIMPORTANCELEVEL5) {
    			buffer.EncodeNamedValue ("requestImportanceLevel5", elemName);
    			return;
		}
	      
		if (mValue == _REQUESTIMPORTANCELEVEL6) {
    			buffer.EncodeNamedValue ("requestImportanceLevel6", elemName);
    			return;
		}
	      
		if (mValue == _REQUESTIMPORTANCELEVEL7) {
    			buffer.EncodeNamedValue ("requestImportanceLevel7", elemName);
    			return;
		}
	      
		if (mValue == _REQUESTIMPORTANCELEVEL8) {
    			buffer.EncodeNamedValue ("requestImportanceLevel8", elemName);
    			return;
		}
	      
		if (mValue == _REQUESTIMPORTANCELEVEL9) {
    			buffer.EncodeNamedValue ("requestImportanceLevel9", elemName);
    			return;
		}
	      
		if (mValue == _REQUESTIMPORTANCELEVEL10) {
    			buffer.EncodeNamedValue ("requestImportanceLevel10", elemName);
    			return;
		}
	      
		if (mValue == _REQUESTIMPORTANCELEVEL11) {
    			buffer.EncodeNamedValue ("requestImportanceLevel11", elemName);
    			return;
		}
	      
		if (mValue == _REQUESTIMPORTANCELEVEL12) {
    			buffer.EncodeNamedValue ("requestImportanceLevel12", elemName);
    			return;
		}
	      
		if (mValue == _REQUESTIMPORTANCELEVEL13) {
    			buffer.EncodeNamedValue ("requestImportanceLevel13", elemName);
    			return;
		}
	      
		if (mValue == _REQUESTIMPORTANCELEVEL14) {
    			buffer.EncodeNamedValue ("requestImportanceLevel14", elemName);
    			return;
		}
	      
		if (mValue == _REQUESTIMPORTANCERESERVED) {
    			buffer.EncodeNamedValue ("requestImportanceReserved", elemName);
    			return;
		}
	      
      		base.Encode (buffer, elemName);
   	}

    	/// <summary>
    	/// Reverses the names used by the XML Encode. The match is exact and case-sensitive, so
    	/// "requestImportanceLevel12" gives 12 but "RequestImportanceLevel12" gives -999, which
    	/// ValueOf rejects. A null argument throws on the first Equals call.
    	/// </summary>
    	public static int ParseValue (String value_) 
	{
		if (value_.Equals ("requestImportanceLevelUnKnown")) {
			return _REQUESTIMPORTANCELEVELUNKNOWN;
		}

		if (value_.Equals ("requestImportanceLevel1")) {
			return _REQUESTIMPORTANCELEVEL1;
		}

		if (value_.Equals ("requestImportanceLevel2")) {
			return _REQUESTIMPORTANCELEVEL2;
		}

		if (value_.Equals ("requestImportanceLevel3")) {
			return _REQUESTIMPORTANCELEVEL3;
		}

		if (value_.Equals ("requestImportanceLevel4")) {
			return _REQUESTIMPORTANCELEVEL4;
		}

		if (value_.Equals ("requestImportanceLevel5")) {
			return _REQUESTIMPORTANCELEVEL5;
		}

		if (value_.Equals ("requestImportanceLevel6")) {
			return _REQUESTIMPORTANCELEVEL6;
		}

		if (value_.Equals ("requestImportanceLevel7")) {
			return _REQUESTIMPORTANCELEVEL7;
		}

		if (value_.Equals ("requestImportanceLevel8")) {
			return _REQUESTIMPORTANCELEVEL8;
		}

		if (value_.Equals ("requestImportanceLevel9")) {
			return _REQUESTIMPORTANCELEVEL9;
		}

		if (value_.Equals ("requestImportanceLevel10")) {
			return _REQUESTIMPORTANCELEVEL10;
		}

		if (value_.Equals ("requestImportanceLevel11")) {
			return _REQUESTIMPORTANCELEVEL11;
		}

		if (value_.Equals ("requestImportanceLevel12")) {
			return _REQUESTIMPORTANCELEVEL12;
		}

		if (value_.Equals ("requestImportanceLevel13")) {
			return _REQUESTIMPORTANCELEVEL13;
		}

		if (value_.Equals ("requestImportanceLevel14")) {
			return _REQUESTIMPORTANCELEVEL14;
		}

		if (value_.Equals ("requestImportanceReserved")) {
			return _REQUESTIMPORTANCERESERVED;
		}

		return -999;
    	}


	/// <summary>
	/// The PER path hands DecodeEnumValue's number to ValueOf. The XML path reads a value name and
	/// does the same, so both return shared instances.
	/// </summary>
	public class Decoder : Asn1PerDecoder, Asn1XerDecoder {
 
      		public Asn1Type Decode (Asn1PerDecodeBuffer buffer) {
			return ValueOf (RequestImportanceLevel.DecodeEnumValue (buffer));
      		}

    		/// <summary>
    		/// Reads &lt;elem&gt;&lt;name/&gt;&lt;/elem&gt;, where name is a value name such as
    		/// requestImportanceLevel5. Without asGroup the reader starts on &lt;elem&gt;, steps
    		/// inside and consumes everything through &lt;/elem&gt;. With asGroup it starts on the
    		/// named element itself and consumes only that element.
    		/// </summary>
    		public Asn1Type Decode (XmlReader reader, bool asGroup) 
		{
			RequestImportanceLevel _rImLevel;

			if (!asGroup) {
		      		// A self-closed wrapper holds no value name, so it is rejected.
		      		if (reader.IsEmptyElement) {
                  			throw new Asn1Exception ("unexpected empty element");
              			}

			      reader.Read ();

			      reader.MoveToContent ();
			      if (reader.NodeType != XmlNodeType.Element && 
			          reader.NodeType != XmlNodeType.EndElement) {

				    throw new XmlException ("tag expected");
			      }

				// Reaching the wrapper's end tag right away means no value was given.
				if (reader.NodeType != XmlNodeType.Element) {
                  			throw new Asn1Exception ("empty element content");
              			}

			}

			// The value is carried by the element's name, not its text.
			string s = reader.LocalName;

	    		// The named element may be self-closed or an empty pair such as <name></name>. Any
	    		// text or child inside it stops on a non-tag or an element and throws.
	    		if (!reader.IsEmptyElement) {

                  		reader.Read ();
                  		reader.MoveToContent ();

				if (reader.NodeType != XmlNodeType.Element && 
				    reader.NodeType != XmlNodeType.EndElement) {
					throw new XmlException ("tag expected");
				}

				if (reader.NodeType != XmlNodeType.EndElement) {
		      			throw new Asn1Exception ("non-empty element content");
		  		}
	    		}

			// In wrapper mode, only the wrapper's end tag may follow the named element, so a
			// second value element is an error.
			if (!asGroup) {

                  		reader.Read ();
                  		reader.MoveToContent ();

				if (reader.NodeType != XmlNodeType.Element && 
				    reader.NodeType != XmlNodeType.EndElement) {
					throw new XmlException ("tag expected");
				}

				if (reader.NodeType != XmlNodeType.EndElement) {
		      			throw new Asn1Exception ("end of element content expected");
		  		}
			}

		      // Consumes the last node handled. In wrapper mode that is the wrapper's end tag; in
		      // group mode it is the named element or its end tag. The reader is left on whatever
		      // follows.
		      reader.Read ();

	    		// The name is looked up only after all markup is consumed. An unknown name becomes
	    		// -999, and ValueOf then throws Asn1InvalidEnumException(-999).
	    		int _v = RequestImportanceLevel.ParseValue (s);
                  	_rImLevel = (RequestImportanceLevel)
                             	     RequestImportanceLevel.ValueOf (_v);
	    		return _rImLevel;

		}
	} //Decoder

} // RequestImportanceLevel
} // DSRC
