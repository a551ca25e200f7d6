/*
 * Encodes and decodes three types in PER and XML form: two bounded integers and a fixed seven-bit
 * bit string. Each class passes its bounds or bit count to the runtime base for PER and checks
 * them itself after parsing XML text or before writing XML. The named constants give meanings to
 * particular values or bit positions, but no code here limits values to them. Static constructors,
 * and every AccelerationControl instance constructor, hand _ITS_ContainerValues._rtkey to
 * Asn1Type._SetKey2.
 */
using System;
using System.Collections;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace Spatem {
/// <summary>
/// Integer constrained to 0–102; values 1, 101 and 102 have names, and other values in that range
/// are accepted too.
/// </summary>
public class AccelerationConfidence : Asn1Integer, Asn1XerDecodeMethod
{
	#region Public constants
	public const int pointOneMeterPerSecSquared                = 1;		// pointOneMeterPerSecSquared
	public const int outOfRange                                = 101;		// outOfRange
	public const int unavailable                               = 102;		// unavailable
	#endregion

	#region Public virtual methods
	public override void Decode (Asn1PerDecodeBuffer buffer)
	  // throws Asn1Exception, System.IO.IOException
	{
		// Bounds 0 and 102 must match Encode and the XML checks below, or values would not
		// round-trip.
		base.Decode (buffer, 0, 102);
	}
	public override void Encode (Asn1PerEncodeBuffer buffer)
	  // throws Asn1Exception, System.IO.IOException
	{
		base.Encode (buffer, 0, 102);
	}
	public void DecodeDocument (XmlReader reader)
	 // throws XmlException, Asn1Exception, System.IO.IOException
	{
		reader.Read ();
		if (!reader.IsStartElement ())
		  throw new Asn1Exception ("start tag expected");
		Decode (reader, false);
	}
	public void Decode (XmlReader reader, bool asGroup)
	  // throws XmlException, Asn1Exception, System.IO.IOException
	{

		// Text is read up to the end tag and parsed by DecodeXER before the range check, e.g. 103
		// is stored and then rejected.
		string str = reader.ReadElementContentAsString ();
		DecodeXER (str, null);
		if (mValue < 0 || mValue > 102)
		  throw new Asn1ConsVioException ("mValue", mValue);
		return;
	}
	#endregion
	public string AsnTypeName
	  { get { return "AccelerationConfidence"; } }
	public override void Encode (Asn1XerEncoder buffer, string elemName)
	  // throws Asn1Exception, System.IO.IOException
	{
		if (mValue < 0 || mValue > 102)
		  throw new Asn1ConsVioException ("mValue", mValue);
		base.Encode (buffer, elemName);
		return;
	}

	#region Constructors
	public AccelerationConfidence () { }
	public AccelerationConfidence (long value_) : base (value_) { }
	#endregion

	#region Static constructor
	static AccelerationConfidence ()
	{
		Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
	}
	#endregion
} // End of class AccelerationConfidence 

/// <summary>
/// Bit string of exactly seven bits; the constants are bit positions 0–6 used as indexes into the
/// string, not values.
/// </summary>
public class AccelerationControl : Asn1BitString, Asn1XerDecodeMethod
{
	#region Public constants
	public static readonly int brakePedalEngaged               = 0;		// brakePedalEngaged
	public static readonly int gasPedalEngaged                 = 1;		// gasPedalEngaged
	public static readonly int emergencyBrakeEngaged           = 2;		// emergencyBrakeEngaged
	public static readonly int collisionWarningEngaged         = 3;		// collisionWarningEngaged
	public static readonly int accEngaged                      = 4;		// accEngaged
	public static readonly int cruiseControlEngaged            = 5;		// cruiseControlEngaged
	public static readonly int speedLimiterEngaged             = 6;		// speedLimiterEngaged
	#endregion

	#region Public virtual methods
	public override void Decode (Asn1PerDecodeBuffer buffer)
	  // throws Asn1Exception, System.IO.IOException
	{
		// Equal lower and upper size bounds of 7 make the PER size fixed, so no length field is
		// coded.
		base.Decode (buffer, 7, 7);
	}
	public override void Encode (Asn1PerEncodeBuffer buffer)
	  // throws Asn1Exception, System.IO.IOException
	{
		base.Encode (buffer, 7, 7);
	}
	public void DecodeDocument (XmlReader reader)
	 // throws XmlException, Asn1Exception, System.IO.IOException
	{
		reader.Read ();
		if (!reader.IsStartElement ())
		  throw new Asn1Exception ("start tag expected");
		Decode (reader, false);
	}
	public void Decode (XmlReader reader, bool asGroup)
	  // throws XmlException, Asn1Exception, System.IO.IOException
	{
		
		// The XML text is parsed into bits first, and the length is checked afterwards.
		string str = reader.ReadElementContentAsString ();
		DecodeXER (str, null);
		int tmpint = this.Length;
		// A string shorter than seven bits, e.g. 5 parsed bits, gets Set(6, false) to address the
		// last position and returns without the upper-bound check.
		if (tmpint < 7)
		  {
			Set (6, false);
			
			return;
		  
		  }
		// More than seven bits is rejected.
		if (this.Length > 7)
		  throw new Asn1ConsVioException ("Length", this.Length);

		return;
	}
	#endregion
	public string AsnTypeName
	  { get { return "AccelerationControl"; } }
	public override void Encode (Asn1XerEncoder buffer, string elemName)
	  // throws Asn1Exception, System.IO.IOException
	{
		if (elemName == null)
		  elemName = "AccelerationControl";
		// Same length handling as XML decoding, applied to this object before writing, so encoding
		// can change it.
		int tmpint = this.Length;
		if (tmpint < 7)
		  {
			Set (6, false);
			
		  }
		else  if (this.Length > 7)
		  throw new Asn1ConsVioException ("Length", this.Length);

		base.Encode (buffer, elemName);
		return;
	}

	#region Constructors
	/// <summary>
	/// Starts with a one-byte backing array, enough for seven bits, and sets trimZeroBits as most
	/// other constructors do.
	/// </summary>
	public AccelerationControl ()
	{
		mValue = new Byte[1];
		this[7] = false;
			 trimZeroBits = true;
		Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
	}
	/// <summary>
	/// The bit count is the array length times eight, e.g. one byte gives 8 bits, one more than the
	/// seven the type allows.
	/// </summary>
	public AccelerationControl (byte[] data) : this (data.Length*8, data) {}
	public AccelerationControl (int numbits_, byte [] data) : base (
	  numbits_, data) { trimZeroBits = true; Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey); }
	public AccelerationControl (bool[] bitValues) : base (
	  bitValues) { trimZeroBits = true; Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey); }
	public AccelerationControl (string value_) : base (
	  value_) { trimZeroBits = true; Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey); }
	public AccelerationControl (BitArray bitArray) : base (bitArray) { Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey); }
	#endregion

	#region Static constructor
	static AccelerationControl ()
	{
		Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
	}
	#endregion
} // End of class AccelerationControl 

/// <summary>
/// Integer constrained to 0–255 with names for 0–8; higher values in range are still accepted.
/// </summary>
public class AccidentSubCauseCode : Asn1Integer, Asn1XerDecodeMethod
{
	#region Public constants
	public const int unavailable                               = 0;		// unavailable
	public const int multiVehicleAccident                      = 1;		// multiVehicleAccident
	public const int heavyAccident                             = 2;		// heavyAccident
	public const int accidentInvolvingLorry                    = 3;		// accidentInvolvingLorry
	public const int accidentInvolvingBus                      = 4;		// accidentInvolvingBus
	public const int accidentInvolvingHazardousMaterials       = 5;		// accidentInvolvingHazardousMaterials
	public const int accidentOnOppositeLane                    = 6;		// accidentOnOppositeLane
	public const int unsecuredAccident                         = 7;		// unsecuredAccident
	public const int assistanceRequested                       = 8;		// assistanceRequested
	#endregion

	#region Public virtual methods
	public override void Decode (Asn1PerDecodeBuffer buffer)
	  // throws Asn1Exception, System.IO.IOException
	{
		base.Decode (buffer, 0, 255);
	}
	public override void Encode (Asn1PerEncodeBuffer buffer)
	  // throws Asn1Exception, System.IO.IOException
	{
		base.Encode (buffer, 0, 255);
	}
	public void DecodeDocument (XmlReader reader)
	 // throws XmlException, Asn1Exception, System.IO.IOException
	{
		reader.Read ();
		if (!reader.IsStartElement ())
		  throw new Asn1Exception ("start tag expected");
		Decode (reader, false);
	}
	public void Decode (XmlReader reader, bool asGroup)
	  // throws XmlException, Asn1Exception, System.IO.IOException
	{

		string str = reader.ReadElementContentAsString ();
		DecodeXER (str, null);
		// E.g. 256 is stored by DecodeXER and then rejected.
		if (mValue < 0 || mValue > 255)
		  throw new Asn1ConsVioException ("mValue", mValue);
		return;
	}
	#endregion
	public string AsnTypeName
	  { get { return "AccidentSubCauseCode"; } }
	public override void Encode (Asn1XerEncoder buffer, string elemName)
	  // throws Asn1Exception, System.IO.IOException
	{
		if (mValue < 0 || mValue > 255)
		  throw new Asn1ConsVioException ("mValue", mValue);
		base.Encode (buffer, elemName);
		return;
	}

	#region Constructors
	public AccidentSubCauseCode () { }
	public AccidentSubCauseCode (long value_) : base (value_) { }
	#endregion

	#region Static constructor
	static AccidentSubCauseCode ()
	{
		Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
	}
	#endregion
} // End of class AccidentSubCauseCode 

} // End of namespace Spatem
