/*
 * Defines ASN.1 value types that the runtime library writes and reads in two forms: PER bit
 * buffers (Decode and Encode on Asn1PerDecodeBuffer and Asn1PerEncodeBuffer) and XER XML
 * (DecodeDocument, Decode on an XmlReader, and Encode on an Asn1XerEncoder). The two SEQUENCE OF
 * classes keep their items in a public elements array. The bit string and integer classes keep
 * their value in base-class storage, and LaneAttributes keeps one field per component. Composite
 * types call Decode or Encode on each child in declared order, so the order of steps in each
 * method is the wire order. Each step reports element start and end to the buffer's event
 * dispatcher, and each XER path checks the size or value range given in the ASN.1 comment above
 * its class.
 */
using System.Collections;
using System.Collections.Generic;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{


// ASN.1 type IntersectionStateList
// SEQUENCE SIZE (1..32) ,IntersectionState
public class IntersectionStateList: Asn1SeqOf, Asn1XerDecodeMethod
{
	/// <summary>
	/// Holds the list items in wire order. It is null after the parameterless constructor until a
	/// decode or an assignment fills it, and both Encode methods and getLength read its Length
	/// without a null check.
	/// </summary>
	public IntersectionState[] elements;

	public string AsnTypeName
	{
		get { return "IntersectionStateList"; }
	}

	/// <summary>
	/// Runs once, before the type is first used, and passes the module-wide key to the runtime.
	/// </summary>
	static IntersectionStateList()
	{
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	public IntersectionStateList() 
	{
		this.elements = null;
		return;
	}

	/// <summary>
	/// Creates numRecords null slots. Each slot must be filled before Encode, because the encode
	/// loops call Encode on every entry.
	/// </summary>
	public IntersectionStateList(int numRecords) 
	{
		this.elements = new IntersectionState[numRecords];
		return;
	}

	public IntersectionStateList(IntersectionState[] elements_) 
	{
		this.elements = elements_;
		return;
	}

	public int getLength() 
	{
		return this.elements.Length;
	}

	/// <summary>
	/// Returns the same array rather than a copy. Through array covariance, storing anything but an
	/// IntersectionState into the returned Asn1Type[] throws ArrayTypeMismatchException.
	/// </summary>
	public override Asn1Type[] GetElementValues()  
	{
		Asn1Type[] elArray = this.elements;
		return elArray;
	}

	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		// The size constraint must be set before DecodeLength, because the count is read as a
		// constrained number. Under PER, the 32 possible counts 1..32 need 5 bits, so 3 items
		// arrive as the offset 2.
		buffer.SetSizeConstraint(1, 32);
		int recCount = (int) buffer.DecodeLength();
		// The array is sized from the decoded count before any item is read. Each item then
		// consumes its own bits in sequence, with no separators between items.
		this.elements = new IntersectionState[recCount];
		int num_decoded = 0;
		while (num_decoded < this.elements.Length)
		{
			((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("elements", num_decoded);
			// The dispatcher brackets each item with its index, so a listener can tell which list
			// entry a nested decode event belongs to.
			this.elements[num_decoded] = new IntersectionState();
			this.elements[num_decoded].Decode(buffer);
			((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("elements", num_decoded);
			num_decoded++;
		}
	}

	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		int num_encoded = 0;

		// The constraint must match the one used in Decode. Otherwise the length field would have
		// a different bit width and the reader would lose its place.
		buffer.SetSizeConstraint(1, 32);

		// The count is written before any item. A count outside 1..32 is not caught here, as it is
		// in the XER Encode, so the buffer's constrained-length handling decides the outcome.
		buffer.EncodeLength(this.elements.Length);
		while (num_encoded < this.elements.Length)
		{
			IntersectionState element = this.elements[num_encoded];
			((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("element", num_encoded);
			element.Encode(buffer);
			((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("element", num_encoded);
			num_encoded++;
		}
	}

	//**************** XER Methods starts here ************//
	public void DecodeDocument(System.Xml.XmlReader reader) 
	{
		// Read moves to the first node. IsStartElement then skips any declaration or whitespace
		// through MoveToContent, so the first real element must be the list's own tag.
		reader.Read();
		if(!reader.IsStartElement()) 
		{
			throw new Asn1Exception("start tag expected");
		}
		Decode(reader, false);
	}
	/// <summary>
	/// When asGroup is false, the reader sits on the list's own start tag: the method reads past
	/// it, decodes the items, and consumes the end tag. When asGroup is true, the items are read at
	/// the current position and decoding stops at the first element with a different name, which is
	/// left for the caller.
	/// </summary>
	public void Decode(System.Xml.XmlReader reader, bool asGroup) 
	{
		if(asGroup || !reader.IsEmptyElement ) 
		{
			if(!asGroup) 
			{
				// Steps past the wrapper start tag to the first child, or to the end tag of an
				// empty-bodied wrapper.
				reader.Read();
				reader.MoveToContent();
				if(reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
				{
					throw new System.Xml.XmlException("tag expected");
				}
			}

			List<IntersectionState> decodedList = new List<IntersectionState>(); 
			// Each IntersectionState child consumes its own element and leaves the reader on the
			// next tag, so the loop ends at the wrapper's end tag. In group mode, it also ends at
			// a foreign element.
			while(reader.NodeType == System.Xml.XmlNodeType.Element) 
			{
				System.String currentTagName = reader.LocalName;
				// Only children named IntersectionState are accepted. In non-group mode, any other
				// name throws instead of being skipped.
				if((currentTagName.Equals("IntersectionState") == true)) {
					IntersectionState item = new IntersectionState();
					item.Decode(reader, false);
					reader.MoveToContent();
					if(reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) 
					{
						throw new System.Xml.XmlException("tag expected");
					}
					decodedList.Add(item);
				}
				else if(!asGroup) 
				{
					throw new Asn1XmlUnexpElemExc(currentTagName);
				}
				else break;
			}
			// The items are gathered in a List first because the count is unknown until the
			// closing tag. They are then copied into an exactly sized array.
			this.elements = new IntersectionState[decodedList.Count]; 
			decodedList.CopyTo(this.elements);

			if(!asGroup) 
			{
				// An element still pending here means the loop stopped on a foreign tag. That is
				// rejected before the end tag is consumed.
				if(reader.NodeType == System.Xml.XmlNodeType.Element) 
				{
					throw new Asn1XmlUnexpElemExc(reader.LocalName);
				}
				reader.Read();
			}
		}
		else
		{
			// A self-closing tag such as <IntersectionStateList/> yields zero items. The size rule
			// below then rejects it, because at least one item is required.
			this.elements = new IntersectionState[0];
			reader.Read();
		}
		// The size rule is checked only after every item is parsed. With 33 children, all of them
		// are decoded before the Asn1ConsVioException is thrown.
		if((this.elements.Length < 1) || (this.elements.Length > 32))
		{
			throw new Asn1ConsVioException("elements.Length", this.elements.Length);
		}
	}

	/// <summary>
	/// With a null elemName, the wrapper tag is IntersectionStateList. Each item is always written
	/// as an IntersectionState child, matching the name the XER Decode expects.
	/// </summary>
	public override void Encode(Asn1XerEncoder buffer, string elemName) 
	{
		if(elemName == null) 
		{
			elemName = "IntersectionStateList";
		}
		buffer.EncodeStartElement(elemName);
		((Asn1XmlXerEncoder)buffer).IncrLevel();     
		// The size rule is checked after the start tag is written and the level is raised. A
		// caller that catches the exception therefore gets an encoder that already holds the
		// opening tag.
		if((this.elements.Length < 1) || (this.elements.Length > 32))
		{
			throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("elements.Length", this.elements.Length);
		}

		int num_encoded = 0;
		while (num_encoded < this.elements.Length)
		{
			IntersectionState element = this.elements[num_encoded];
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("elements[" + num_encoded + "]", -1);
			element.Encode(buffer, "IntersectionState");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("elements[" + num_encoded + "]", -1);
			num_encoded++;
		}
		((Asn1XmlXerEncoder)buffer).DecrLevel();
		buffer.EncodeEndElement(elemName); 
	}

}

// ASN.1 type IntersectionState_regional
// SEQUENCE SIZE (1..4) ,RegionalExtension
public class IntersectionState_regional: Asn1SeqOf, Asn1XerDecodeMethod
{
	/// <summary>
	/// Holds the 1 to 4 regional extension items. The rules for null and sizing are the same as for
	/// IntersectionStateList.elements.
	/// </summary>
	public RegionalExtension[] elements;

	public string AsnTypeName
	{
		// Returns the generic SEQUENCE OF label, which is also the base of the default XER tag
		// name in Encode.
		get { return "SEQUENCE OF"; }
	}

	static IntersectionState_regional()
	{
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	public IntersectionState_regional() 
	{
		this.elements = null;
		return;
	}

	public IntersectionState_regional(int numRecords) 
	{
		this.elements = new RegionalExtension[numRecords];
		return;
	}

	public IntersectionState_regional(RegionalExtension[] elements_) 
	{
		this.elements = elements_;
		return;
	}

	public int getLength() 
	{
		return this.elements.Length;
	}

	public override Asn1Type[] GetElementValues()  
	{
		Asn1Type[] elArray = this.elements;
		return elArray;
	}

	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		// Under PER, the four possible counts 1..4 fit in 2 bits, so a list of 4 is sent as offset
		// 3 (binary 11).
		buffer.SetSizeConstraint(1, 4);
		int recCount = (int) buffer.DecodeLength();
		this.elements = new RegionalExtension[recCount];
		int num_decoded = 0;
		while (num_decoded < this.elements.Length)
		{
			((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("elements", num_decoded);
			this.elements[num_decoded] = new RegionalExtension();
			this.elements[num_decoded].Decode(buffer);
			((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("elements", num_decoded);
			num_decoded++;
		}
	}

	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		int num_encoded = 0;

		// Must agree with the 1..4 constraint in Decode so both sides read the same 2-bit count
		// width.
		buffer.SetSizeConstraint(1, 4);

		buffer.EncodeLength(this.elements.Length);
		while (num_encoded < this.elements.Length)
		{
			RegionalExtension element = this.elements[num_encoded];
			((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("element", num_encoded);
			element.Encode(buffer);
			((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("element", num_encoded);
			num_encoded++;
		}
	}

	//**************** XER Methods starts here ************//
	public void DecodeDocument(System.Xml.XmlReader reader) 
	{
		reader.Read();
		if(!reader.IsStartElement()) 
		{
			throw new Asn1Exception("start tag expected");
		}
		Decode(reader, false);
	}
	/// <summary>
	/// Same control flow as IntersectionStateList's XER Decode, but children must be named
	/// RegionalExtension and the allowed count is 1..4.
	/// </summary>
	public void Decode(System.Xml.XmlReader reader, bool asGroup) 
	{
		if(asGroup || !reader.IsEmptyElement ) 
		{
			if(!asGroup) 
			{
				reader.Read();
				reader.MoveToContent();
				if(reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
				{
					throw new System.Xml.XmlException("tag expected");
				}
			}

			List<RegionalExtension> decodedList = new List<RegionalExtension>(); 
			while(reader.NodeType == System.Xml.XmlNodeType.Element) 
			{
				System.String currentTagName = reader.LocalName;
				if((currentTagName.Equals("RegionalExtension") == true)) {
					RegionalExtension item = new RegionalExtension();
					item.Decode(reader, false);
					reader.MoveToContent();
					if(reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) 
					{
						throw new System.Xml.XmlException("tag expected");
					}
					decodedList.Add(item);
				}
				else if(!asGroup) 
				{
					throw new Asn1XmlUnexpElemExc(currentTagName);
				}
				else break;
			}
			this.elements = new RegionalExtension[decodedList.Count]; 
			decodedList.CopyTo(this.elements);

			if(!asGroup) 
			{
				if(reader.NodeType == System.Xml.XmlNodeType.Element) 
				{
					throw new Asn1XmlUnexpElemExc(reader.LocalName);
				}
				reader.Read();
			}
		}
		else
		{
			// A self-closing wrapper gives an empty array, which the check below rejects as a size
			// violation.
			this.elements = new RegionalExtension[0];
			reader.Read();
		}
		// Checked only after all items are parsed, so five children are fully decoded before the
		// exception.
		if((this.elements.Length < 1) || (this.elements.Length > 4))
		{
			throw new Asn1ConsVioException("elements.Length", this.elements.Length);
		}
	}

	public override void Encode(Asn1XerEncoder buffer, string elemName) 
	{
		if(elemName == null) 
		{
			// Without a caller-supplied name, the tag becomes SEQUENCE_OF, with an underscore
			// because XML names cannot contain a space. Parents embedding this list should pass
			// their field name.
			elemName = "SEQUENCE_OF";
		}
		buffer.EncodeStartElement(elemName);
		((Asn1XmlXerEncoder)buffer).IncrLevel();     
		// As in IntersectionStateList, the range check follows the start tag, so a failure leaves
		// that tag already written.
		if((this.elements.Length < 1) || (this.elements.Length > 4))
		{
			throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("elements.Length", this.elements.Length);
		}

		int num_encoded = 0;
		while (num_encoded < this.elements.Length)
		{
			RegionalExtension element = this.elements[num_encoded];
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("elements[" + num_encoded + "]", -1);
			element.Encode(buffer, "RegionalExtension");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("elements[" + num_encoded + "]", -1);
			num_encoded++;
		}
		((Asn1XmlXerEncoder)buffer).DecrLevel();
		buffer.EncodeEndElement(elemName); 
	}

}

// ASN.1 type IntersectionStatusObject
// BIT STRING {manualControlIsEnabled(0), stopTimeIsActivated(1), failureFlash(2), preemptIsActive(3), signalPriorityIsActive(4), fixedTimeOperation(5), trafficDependentOperation(6), standbyOperation(7), failureMode(8), off(9), recentMAPmessageUpdate(10), recentChangeInMAPassignedLanesIDsUsed(11), noValidMAPisAvailableAtThisTime(12), noValidSPATisAvailableAtThisTime(13)} (SIZE (16))
public class IntersectionStatusObject: Asn1BitString, Asn1XerDecodeMethod
{
	/// <summary>
	/// Bit positions inside the 16-bit string, counted from 0. Bits 14 and 15 have no named meaning
	/// in the ASN.1 definition.
	/// </summary>
	public static readonly int manualControlIsEnabled = 0;
	public static readonly int stopTimeIsActivated = 1;
	public static readonly int failureFlash = 2;
	public static readonly int preemptIsActive = 3;
	public static readonly int signalPriorityIsActive = 4;
	public static readonly int fixedTimeOperation = 5;
	public static readonly int trafficDependentOperation = 6;
	public static readonly int standbyOperation = 7;
	public static readonly int failureMode = 8;
	public static readonly int off = 9;
	public static readonly int recentMAPmessageUpdate = 10;
	public static readonly int recentChangeInMAPassignedLanesIDsUsed = 11;
	public static readonly int noValidMAPisAvailableAtThisTime = 12;
	public static readonly int noValidSPATisAvailableAtThisTime = 13;

	public string AsnTypeName
	{
		get { return "IntersectionStatusObject"; }
	}

	static IntersectionStatusObject()
	{
		// Runs once per type. The instance constructors below repeat the same call.
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	public IntersectionStatusObject() 
	{
		// Two bytes give the 16 bits the SIZE (16) constraint requires, all starting as false.
		this.mValue = new byte[2];
		this[16] = false;
		// Marks the value so the base class may trim trailing zero bits. The BitArray constructor
		// does not set this flag.
		this.trimZeroBits = true;
		Asn1Type._SetKey2(_DSRCValues._rtkey);
		return;
	}

	/// <summary>
	/// The bit count is derived from the array: 2 bytes give 16 bits. A longer array gives more
	/// than 16, which the XER Encode rejects.
	/// </summary>
	public IntersectionStatusObject(byte[] data) : this(data.Length*8, data) 
	{
	}

	public IntersectionStatusObject(int numbits_, byte[] data) :  
		base(numbits_, data) 
	{
		this.trimZeroBits = true;
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	public IntersectionStatusObject(bool[] bitValues) : base(bitValues) 
	{
		this.trimZeroBits = true;
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	public IntersectionStatusObject(string value_) : base(value_) 
	{
		this.trimZeroBits = true;
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	public IntersectionStatusObject(BitArray bitArray) : base(bitArray) 
	{
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	public override void Decode(Asn1PerDecodeBuffer buffer)
	{ 
		// Fixed size 16..16, so under PER no length is sent and exactly 16 bits are read.
		Decode(buffer, 16, 16);
	}
	public override void Encode(Asn1PerEncodeBuffer buffer)
	{ 
		// Writes exactly 16 bits with no length prefix, mirroring Decode.
		Encode(buffer, 16, 16);
	}

	//**************** XER Methods starts here ************//
	public void DecodeDocument(System.Xml.XmlReader reader) 
	{
		reader.Read();
		if(!reader.IsStartElement()) 
		{
			throw new Asn1Exception("start tag expected");
		}
		Decode(reader, false);
	}
	
	public void Decode(System.Xml.XmlReader reader, bool asGroup) 
	{
		
		// ReadElementContentAsString consumes the whole element, start tag through end tag, so the
		// reader ends on the following node. No separate end-tag read is needed.
		System.String _tmp_val = reader.ReadElementContentAsString();

		DecodeXER(_tmp_val, (string)null);
		
		// If fewer than 16 bits came in, bit 15 is written as false so the highest fixed position
		// exists. A longer string is a size violation.
		if(this.Length < 16) 
		{
			this.Set(16 - 1, false);
		}
		else if(this.Length > 16) 
		{
			throw new Asn1ConsVioException("Length", this.Length);
		}
	}

	public override void Encode(Asn1XerEncoder buffer, string elemName) 
	{
		
		if(elemName == null) 
		{
			elemName = "IntersectionStatusObject";
		}
		
		// The same padding and size check run before encoding, so a shorter value is sent with its
		// upper positions as false.
		if(this.Length < 16) 
		{
			this.Set(16 - 1, false);
		}
		else if(this.Length > 16) 
		{
			throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("Length", this.Length);
		}
		
		base.Encode(buffer, elemName);
	}

}

// ASN.1 type Iso3833VehicleType
// INTEGER{passengerCar(0), saloon(1), convertibleSaloon(2), pullmanSaloon(3), stationWagon(4), truckStationWagon(5), coupe(6), convertible(7), multipurposePassengerCar(8), forwardControlPassengerCar(9), specialPassengerCar(10), bus(11), minibus(12), urbanBus(13), interurbanCoach(14), longDistanceCoach(15), articulatedBus(16), trolleyBus(17), specialBus(18), commercialVehicle(19), specialCommercialVehicle(20), specialVehicle(21), trailingTowingVehicle(22), semiTrailerTowingVehicle(23), trailer(24), busTrailer(25), generalPurposeTrailer(26), caravan(27), specialTrailer(28), semiTrailer(29), busSemiTrailer(30), generalPurposeSemiTrailer(31), specialSemiTrailer(32), roadTrain(33), passengerRoadTrain(34), articulatedRoadTrain(35), doubleRoadTrain(36), compositeRoadTrain(37), specialRoadTrain(38), moped(39), motorCycle(40)} (0..255)

public class Iso3833VehicleType: 
	Asn1Integer, Asn1XerDecodeMethod
{
	/// <summary>
	/// Named values cover only 0..40, but the constraint below allows any value from 0 to 255.
	/// Unnamed values in 41..255 are still encoded and decoded without error.
	/// </summary>
	public const int passengerCar = 0;
	public const int saloon = 1;
	public const int convertibleSaloon = 2;
	public const int pullmanSaloon = 3;
	public const int stationWagon = 4;
	public const int truckStationWagon = 5;
	public const int coupe = 6;
	public const int convertible = 7;
	public const int multipurposePassengerCar = 8;
	public const int forwardControlPassengerCar = 9;
	public const int specialPassengerCar = 10;
	public const int bus = 11;
	public const int minibus = 12;
	public const int urbanBus = 13;
	public const int interurbanCoach = 14;
	public const int longDistanceCoach = 15;
	public const int articulatedBus = 16;
	public const int trolleyBus = 17;
	public const int specialBus = 18;
	public const int commercialVehicle = 19;
	public const int specialCommercialVehicle = 20;
	public const int specialVehicle = 21;
	public const int trailingTowingVehicle = 22;
	public const int semiTrailerTowingVehicle = 23;
	public const int trailer = 24;
	public const int busTrailer = 25;
	public const int generalPurposeTrailer = 26;
	public const int caravan = 27;
	public const int specialTrailer = 28;
	public const int semiTrailer = 29;
	public const int busSemiTrailer = 30;
	public const int generalPurposeSemiTrailer = 31;
	public const int specialSemiTrailer = 32;
	public const int roadTrain = 33;
	public const int passengerRoadTrain = 34;
	public const int articulatedRoadTrain = 35;
	public const int doubleRoadTrain = 36;
	public const int compositeRoadTrain = 37;
	public const int specialRoadTrain = 38;
	public const int moped = 39;
	public const int motorCycle = 40;

	public string AsnTypeName
	{
		get { return "Iso3833VehicleType"; }
	}

	static Iso3833VehicleType()
	{
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	public Iso3833VehicleType() 
	{
	}

	public Iso3833VehicleType(long value_) : base(value_) 
	{
	}

	public override void Decode(Asn1PerDecodeBuffer buffer)
	{ 
		 
		// Under PER, the range 0..255 holds 256 values, so each value takes 8 bits. motorCycle
		// (40) is sent as 00101000.
		Decode(buffer, 0 , 255);
		return;
	}

	public override void Encode(Asn1PerEncodeBuffer buffer)
	{ 
		
		// Must use the same bounds as Decode so the 8-bit field width agrees on both sides.
		Encode(buffer, 0 , 255);
		return;
	}

	//**************** XER Methods starts here ************//
	public void DecodeDocument(System.Xml.XmlReader reader) 
	{
		reader.Read();
		if(!reader.IsStartElement()) 
		{
			throw new Asn1Exception("start tag expected");
		}
		Decode(reader, false);
	}
	
	public void Decode(System.Xml.XmlReader reader, bool asGroup) 
	{
		// Consumes the whole element and parses its text as an integer, leaving the reader past
		// the end tag.
		string _tmp_val = reader.ReadElementContentAsString();
		this.DecodeXER(_tmp_val, (string)null);
		// The range check runs after parsing. Text such as 300 parses, then fails here with
		// Asn1ConsVioException.
		if((this.mValue < 0) || (this.mValue > 255))
		{
			throw new Asn1ConsVioException("mValue", this.mValue);
		}
	}

	public override void Encode(Asn1XerEncoder buffer, string elemName) 
	{
		// Checked before anything is written, so an out-of-range value leaves the encoder
		// untouched.
		if((this.mValue < 0) || (this.mValue > 255))
		{
			throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", this.mValue);
		}
		base.Encode(buffer, elemName);
	}

}

// ASN.1 type LaneAttributes
public class LaneAttributes: Asn1Seq, Asn1XerDecodeMethod
{
	/// <summary>
	/// Three required components followed by one optional one, in wire order. Only regional may be
	/// null when encoding.
	/// </summary>
	public LaneDirection directionalUse;
	public LaneSharing sharedWith;
	public LaneTypeAttributes laneType;
	public RegionalExtension regional; // OPTIONAL

	public string AsnTypeName
	{
		get { return "LaneAttributes"; }
	}

	static LaneAttributes()
	{
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	public LaneAttributes() {
		// Clears every component to null so a reused object carries nothing over from an earlier
		// value.
		this.Init();
	}

	public LaneAttributes(LaneDirection directionalUse_,LaneSharing sharedWith_,LaneTypeAttributes laneType_,RegionalExtension regional_) 
	{
		this.directionalUse = directionalUse_;
		this.sharedWith = sharedWith_;
		this.laneType = laneType_;
		this.regional = regional_;
	}

	/// <summary>
	/// Leaves regional at its default null, so it is treated as absent on encode.
	/// </summary>
	public LaneAttributes(LaneDirection directionalUse_,LaneSharing sharedWith_,LaneTypeAttributes laneType_) 
	{
		this.directionalUse = directionalUse_;
		this.sharedWith = sharedWith_;
		this.laneType = laneType_;

	}

	
	public void Init() {
		
		this.directionalUse = null;
		this.sharedWith = null;
		this.laneType = null;
		this.regional = null;
	}
	
	/// <summary>
	/// Reports all four components, including the optional one, so index 3 can return null.
	/// </summary>
	public override int GetElementCount()
	{ 
		return 4;
	}

	/// <summary>
	/// Indexes follow declaration order, the same order used on the wire. Any index outside 0..3
	/// returns null rather than throwing.
	/// </summary>
	public override object GetElementValue(int index)
	{
		switch (index)
		{
			case 0:
				return this.directionalUse;
			case 1:
				return this.sharedWith;
			case 2:
				return this.laneType;
			case 3:
				return this.regional;
			default:
				return null;
		}
	}

	public override string GetElementName(int index) 
	{
		switch (index) 
		{
			case 0:
				return "directionalUse";
			case 1:
				return "sharedWith";
			case 2:
				return "laneType";
			case 3:
				return "regional";
			default:
				return null;
		}
	}

	public override void Decode(Asn1PerDecodeBuffer buffer)
	{ 
		bool optionalsPresent = false;
		
		// Clearing first ensures regional stays null when its presence bit is 0, even on a reused
		// object.
		Init();


		
		// PER writes one presence bit per optional component before the component data. This
		// single bit says whether regional follows laneType.
		optionalsPresent =  buffer.DecodeBit("regionalPresent");

		((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("directionalUse", -1);
		this.directionalUse = new LaneDirection();
		this.directionalUse.Decode(buffer);
		((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("directionalUse", -1);


		((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("sharedWith", -1);
		this.sharedWith = new LaneSharing();
		this.sharedWith.Decode(buffer);
		((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("sharedWith", -1);


		((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("laneType", -1);
		this.laneType = new LaneTypeAttributes();
		this.laneType.Decode(buffer);
		((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("laneType", -1);

		// Regional is read last, and only when its presence bit was 1. Reading it without the bit
		// would misalign every later field.
		if(optionalsPresent) 
		{

		((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("regional", -1);
		this.regional = new RegionalExtension();
		this.regional.Decode(buffer);
		((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("regional", -1);
		}
		else
		{
			this.regional = null;
		}
	}

	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		// The presence bit is written first and must agree with the regional branch at the end.
		// Setting regional after this call would desynchronise the stream.
		buffer.EncodeBit(this.regional != null, (string)null);
		// Each required component is checked for null in order and throws
		// Asn1MissingRequiredException by name. Components before it have already been written by
		// then.
		if(this.directionalUse != null) 
		{

		((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("directionalUse", -1);
		this.directionalUse.Encode(buffer);
		((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("directionalUse", -1);
		}
		else 
		{
			throw new Asn1MissingRequiredException("directionalUse");
		}
		if(this.sharedWith != null) 
		{

		((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("sharedWith", -1);
		this.sharedWith.Encode(buffer);
		((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("sharedWith", -1);
		}
		else 
		{
			throw new Asn1MissingRequiredException("sharedWith");
		}
		if(this.laneType != null) 
		{

		((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("laneType", -1);
		this.laneType.Encode(buffer);
		((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("laneType", -1);
		}
		else 
		{
			throw new Asn1MissingRequiredException("laneType");
		}
		// An absent regional writes nothing here, matching the 0 presence bit written above.
		if(this.regional != null) 
		{

		((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("regional", -1);
		this.regional.Encode(buffer);
		((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("regional", -1);
		}
	}

	//**************** XER Methods starts here ************//
	
	public void DecodeDocument(System.Xml.XmlReader reader)
	{
		reader.Read();
		if(!reader.IsStartElement()) 
		{
			throw new Asn1Exception("start tag expected");
		}
		Decode(reader, false);
	}
	
	/// <summary>
	/// Components are matched strictly in declared order. A required element with the wrong name
	/// throws Asn1XmlUnexpElemExc, and reaching an end tag early throws
	/// Asn1MissingRequiredException.
	/// </summary>
	public void Decode(System.Xml.XmlReader reader, bool asGroup) 
	{
		Init();

		if(asGroup || !reader.IsEmptyElement ) 
		{
			string currentTagName = null;
			if(!asGroup) 
			{
				reader.Read();
				reader.MoveToContent();
				if(reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
				{
					throw new System.Xml.XmlException("tag expected");
				}
			}

			// Expected element: "directionalUse" , Type: LaneDirection
			if(reader.NodeType == System.Xml.XmlNodeType.Element) 
			{
				currentTagName = reader.LocalName;
				
				if((currentTagName.Equals("directionalUse") == true)) 
				{
					this.directionalUse = new LaneDirection();
					this.directionalUse.Decode(reader, false);
					reader.MoveToContent();
					if(reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) 
					{
						throw new System.Xml.XmlException("tag expected");
					}
				}
				else
				{
					throw new Asn1XmlUnexpElemExc(currentTagName);
				}
			}
			else
			{
				throw new Asn1MissingRequiredException("directionalUse");
			}

			// Expected element: "sharedWith" , Type: LaneSharing
			if(reader.NodeType == System.Xml.XmlNodeType.Element) 
			{
				currentTagName = reader.LocalName;
				
				if((currentTagName.Equals("sharedWith") == true)) 
				{
					this.sharedWith = new LaneSharing();
					this.sharedWith.Decode(reader, false);
					reader.MoveToContent();
					if(reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) 
					{
						throw new System.Xml.XmlException("tag expected");
					}
				}
				else
				{
					throw new Asn1XmlUnexpElemExc(currentTagName);
				}
			}
			else
			{
				throw new Asn1MissingRequiredException("sharedWith");
			}

			// Expected element: "laneType" , Type: LaneTypeAttributes
			if(reader.NodeType == System.Xml.XmlNodeType.Element) 
			{
				currentTagName = reader.LocalName;
				
				if((currentTagName.Equals("laneType") == true)) 
				{
					this.laneType = new LaneTypeAttributes();
					this.laneType.Decode(reader, false);
					reader.MoveToContent();
					if(reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) 
					{
						throw new System.Xml.XmlException("tag expected");
					}
				}
				else
				{
					throw new Asn1XmlUnexpElemExc(currentTagName);
				}
			}
			else
			{
				throw new Asn1MissingRequiredException("laneType");
			}

			// OPTIONAL element : "regional" , Type : RegionalExtension
			if(reader.NodeType == System.Xml.XmlNodeType.Element) 
			{
				currentTagName = reader.LocalName;
				if((currentTagName.Equals("regional") == true)) 
				{
					this.regional = new RegionalExtension();
					this.regional.Decode(reader, false);
					reader.MoveToContent();
					if(reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) 
					{
						throw new System.Xml.XmlException("tag expected");
					}
					if(reader.NodeType == System.Xml.XmlNodeType.Element) 
					{
						currentTagName = reader.LocalName;
					}
				}
			}
			
			if(!asGroup) 
			{
				// In non-group mode, any element left at this point, including one out of order,
				// is rejected before the end tag is consumed.
				if(reader.NodeType == System.Xml.XmlNodeType.Element) 
				{
					throw new Asn1XmlUnexpElemExc(reader.LocalName);
				}
				reader.Read();
			}
		}
		else
		{
			// A self-closing LaneAttributes element has no children, so the first required
			// component is reported missing.
			throw new Asn1MissingRequiredException("directionalUse");
		}
	}

	/// <summary>
	/// Unlike the PER Encode, the required components are not null-checked here. A null one
	/// surfaces as a NullReferenceException after the start tag is written.
	/// </summary>
	public override void Encode(Asn1XerEncoder buffer, string elemName) 
	{
		if(elemName == null) 
		{
			elemName = "LaneAttributes";
		}
		buffer.EncodeStartElement(elemName);  
		((Asn1XmlXerEncoder)buffer).IncrLevel();
		
		((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("directionalUse", -1);
		// Child tags use the component names, so the XER Decode above can match them by LocalName.
		this.directionalUse.Encode(buffer, "directionalUse");
		((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("directionalUse", -1);

		((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("sharedWith", -1);
		this.sharedWith.Encode(buffer, "sharedWith");
		((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("sharedWith", -1);

		((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("laneType", -1);
		this.laneType.Encode(buffer, "laneType");
		((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("laneType", -1);

		// An absent regional produces no element, which the XER Decode reads back as null.
		if (this.regional != null) 
		{
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("regional", -1);
			this.regional.Encode(buffer,"regional");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("regional", -1);    
		}
		
		((Asn1XmlXerEncoder)buffer).DecrLevel();
		buffer.EncodeEndElement(elemName);    
	}

}

}
