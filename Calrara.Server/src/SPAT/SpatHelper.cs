#pragma warning disable

namespace SPAT
{
	using System;
	using Com.Garlabex.Asn1.Runtime;



	/// <summary>
	/// A bit string whose named bits are the lane attributes listed below. Each constant is a bit
	/// position, not a mask: bus is bit 12, not the value 12.
	/// </summary>
	public class VehicleLaneAttributes : Com.Garlabex.Asn1.Runtime.Asn1BitString
	{
		public static readonly int noData = 0;
		public static readonly int egressPath = 1;
		public static readonly int maneuverStraightAllowed = 2;
		public static readonly int maneuverLeftAllowed = 3;
		public static readonly int maneuverRightAllowed = 4;
		public static readonly int yield = 5;
		public static readonly int maneuverNoUTurn = 6;
		public static readonly int maneuverNoTurnOnRed = 7;
		public static readonly int maneuverNoStop = 8;
		public static readonly int noStop = 9;
		public static readonly int noTurnOnRed = 10;
		public static readonly int hovLane = 11;
		public static readonly int bus = 12;
		public static readonly int taxi = 13;
		public static readonly int maneuverHOVLane = 14;
		public static readonly int maneuverSharedLane = 15;
		public static readonly int bike = 16;
		public static readonly int train = 17;
		public static readonly int individualTraffic = 18;
		public static readonly int vehiclesEntering = 19;
		public static readonly int vehiclesLeaving = 20;


		static VehicleLaneAttributes()
		{
			// Each generated type registers the same runtime key in its static constructor. The
			// default constructor registers it again before any encoding.
			VehicleLaneAttributes._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public VehicleLaneAttributes()
			: base()
		{
			// Three bytes give room for 24 bits, enough for the named bit positions 0 to 20 above.
			this.mValue = new byte[3];
			VehicleLaneAttributes._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public VehicleLaneAttributes(int numbits_, byte[] data)
			: base(numbits_, data)
		{
			VehicleLaneAttributes._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public VehicleLaneAttributes(bool[] bitValues)
			: base(bitValues)
		{
			VehicleLaneAttributes._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public VehicleLaneAttributes(System.String value_)
			: base(value_)
		{
			VehicleLaneAttributes._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public VehicleLaneAttributes(System.Collections.BitArray bitArray)
			: base(bitArray)
		{
			VehicleLaneAttributes._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}
	}

	public class TimeToChange : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		static TimeToChange()
		{
			TimeToChange._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public TimeToChange()
			: base()
		{
		}


		public TimeToChange(long value_)
			: base(value_)
		{
		}


		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) 
		{
			// Constrained to 0..65535. Encode must use the same bounds. A value outside the range
			// fails when encoded instead of being truncated.
			base.Decode(buffer, 0, 65535);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) 
		{
			base.Encode(buffer, 0, 65535);
		}
	}


	public class Confidence : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		static Confidence()
		{
			Confidence._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public Confidence()
			: base()
		{
		}


		public Confidence(long value_)
			: base(value_)
		{
		}


		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) 
		{
			// 0..15 is sixteen values, so every confidence value fits in four bits.
			base.Decode(buffer, 0, 15);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) 
		{
			base.Encode(buffer, 0, 15);
		}
	}


	public class IntersectionID : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		static IntersectionID()
		{
			IntersectionID._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public IntersectionID()
			: base()
		{
		}


		public IntersectionID(long value_)
			: base(value_)
		{
		}


		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) 
		{
			// IntersectionID is constrained to 0..999999. Encode must keep the same bounds, since
			// any difference shifts every later field.
			base.Decode(buffer, 0, 999999);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) 
		{
			base.Encode(buffer, 0, 999999);
		}
	}


	public class LaneNumber : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		static LaneNumber()
		{
			LaneNumber._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public LaneNumber()
			: base()
		{
		}


		public LaneNumber(long value_)
			: base(value_)
		{
		}
	}


	public class Dimension : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		static Dimension()
		{
			Dimension._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public Dimension()
			: base()
		{
		}


		public Dimension(long value_)
			: base(value_)
		{
		}


		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) 
		{
			// 0..16383 spans 16384 values, so every value fits in 14 bits.
			base.Decode(buffer, 0, 16383);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) 
		{
			base.Encode(buffer, 0, 16383);
		}
	}


	public class LaneWidth : Dimension
	{
		static LaneWidth()
		{
			LaneWidth._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public LaneWidth()
			: base()
		{
		}


		public LaneWidth(long value_)
			: base(value_)
		{
		}


		/// <summary>
		/// It has no constraint of its own. It defers to Dimension, so a lane width is encoded in
		/// Dimension's 0..16383 range.
		/// </summary>
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) 
		{
			base.Decode(buffer);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) 
		{
			base.Encode(buffer);
		}
	}


	public class Latitude : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		static Latitude()
		{
			Latitude._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public Latitude()
			: base()
		{
		}


		public Latitude(long value_)
			: base(value_)
		{
		}


		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) 
		{
			// The upper bound 900000001 is one above 900000000, so that one extra value falls
			// inside the range. Encode must use the same pair of bounds.
			base.Decode(buffer, -900000000, 900000001);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) 
		{
			base.Encode(buffer, -900000000, 900000001);
		}
	}


	public class Longitude : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		static Longitude()
		{
			Longitude._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public Longitude()
			: base()
		{
		}


		public Longitude(long value_)
			: base(value_)
		{
		}


		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) 
		{
			// As with Latitude, the upper bound sits one above 1800000000, allowing one extra
			// value. Encode must use the same bounds.
			base.Decode(buffer, -1800000000, 1800000001);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) 
		{
			base.Encode(buffer, -1800000000, 1800000001);
		}
	}


	public class ApproachNumber : Com.Garlabex.Asn1.Runtime.Asn1Integer
	{
		static ApproachNumber()
		{
			ApproachNumber._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public ApproachNumber()
			: base()
		{
		}


		public ApproachNumber(long value_)
			: base(value_)
		{
		}


		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) 
		{
			// 0..127 gives 128 values, which fits in 7 bits.
			base.Decode(buffer, 0, 127);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) 
		{
			base.Encode(buffer, 0, 127);
		}
	}


	public class LaneSet : Com.Garlabex.Asn1.Runtime.Asn1Type
	{
		public LaneNumber[] elements;
	
		static LaneSet()
		{
			LaneSet._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public LaneSet()
			: base()
		{
			this.elements = null;
		}

		public LaneSet(int numRecords)
			: base()
		{
			this.elements = new LaneNumber[numRecords];
		}


		public LaneSet(LaneNumber[] elements_)
			: base()
		{
			this.elements = elements_;
		}

		/**
		 * Decodes an instance of <CODE>LaneSet</CODE>
		 * from the specified message buffer containing encoded
		 * PER data.
		 *
		 * @param buffer <CODE>Asn1PerDecodeBuffer</CODE> from which 
		 *	encoded PER data will be read and decoded
		 *
		 * @exception Asn1Exception
		 *	An ASN.1 error was detected during the decoding process.
		 *
		 * @exception Asn1BufferOverflowException
		 *	End of message buffer reached unexpectedly.  This
		 *	could indicate that invalid encoded data was detected
		 *	during the decoding process.
		 **/
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) 
		{
			int varLength;

			// Decode repeat count
			varLength = (int)buffer.DecodeLength(1, 127);
			this.elements = new LaneNumber[varLength];

			// Decode each element
			for (int i = 0; i < this.elements.Length; i++)
			{
				// LaneNumber overrides no Decode, so each entry is read as the runtime's
				// unconstrained integer, each with its own length.
				this.elements[i] = new LaneNumber();
				this.elements[i].Decode(buffer);
			}
		}

		/**
		 * Encodes an instance of <CODE>LaneSet</CODE>
		 * and writes the encoded data to the specified
		 * message buffer.
		 *
		 * @param buffer <CODE>Asn1PerEncodeBuffer</CODE> used
		 *	to write encoded PER data.
		 *
		 * @exception Asn1Exception
		 *	An ASN.1 error was detected during the encoding
		 *	process.
		 *
		 * @exception Asn1BufferOverflowException
		 *	The message buffer provided is too short.  The buffer
		 *	will have to be resized and the encode method must be
		 *	reinvoked.
		 **/
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) 
		{
			// Encode the repeat count
			buffer.EncodeLength(this.elements.Length, 1, 127);

			// Encode each element
			for (int i = 0; i < this.elements.Length; i++)
			{
				buffer.Context.EventDispatcher.StartElement("element", i);
				this.elements[i].Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("element", i);
			}
		}
	}


	/// <summary>
	/// One predicted signal change. The three times share the 0..65535 range of TimeToChange and
	/// confidence is 0..15. Six fields are required, and greenWaveSpeed is optional, marked by a
	/// leading presence bit.
	/// </summary>
	public class Change : Com.Garlabex.Asn1.Runtime.Asn1Type
	{
		public TimeToChange minTimeToChange;
		public TimeToChange maxTimeToChange;
		public TimeToChange likelyTimeToChange;
		public Confidence confidence;
		public Com.Garlabex.Asn1.Runtime.Asn1Boolean passState;
		public Com.Garlabex.Asn1.Runtime.Asn1Integer predCnt;
		public Com.Garlabex.Asn1.Runtime.Asn1Integer greenWaveSpeed;

		static Change()
		{
			Change._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public Change()
			: base()
		{
			Init();
		}

		/*
		 * Constructor with component values specified
		 * @param minTimeToChange_
		 * @param maxTimeToChange_
		 * @param likelyTimeToChange_
		 * @param confidence_
		 * @param passState_
		 * @param predCnt_
		 * @param greenWaveSpeed_
		 */
		public Change(TimeToChange minTimeToChange_, TimeToChange maxTimeToChange_, TimeToChange likelyTimeToChange_, Confidence confidence_,
		              Com.Garlabex.Asn1.Runtime.Asn1Boolean passState_, Com.Garlabex.Asn1.Runtime.Asn1Integer predCnt_,
		              Com.Garlabex.Asn1.Runtime.Asn1Integer greenWaveSpeed_)
			: base()
		{
			this.minTimeToChange = minTimeToChange_;
			this.maxTimeToChange = maxTimeToChange_;
			this.likelyTimeToChange = likelyTimeToChange_;
			this.confidence = confidence_;
			this.passState = passState_;
			this.predCnt = predCnt_;
			this.greenWaveSpeed = greenWaveSpeed_;
		}

		/*
		 * Constructor with component values specified
		 * @param minTimeToChange_
		 * @param maxTimeToChange_
		 * @param likelyTimeToChange_
		 * @param confidence_
		 * @param passState_
		 * @param predCnt_
		 */
		public Change(TimeToChange minTimeToChange_, TimeToChange maxTimeToChange_, TimeToChange likelyTimeToChange_, Confidence confidence_,
		              Com.Garlabex.Asn1.Runtime.Asn1Boolean passState_, Com.Garlabex.Asn1.Runtime.Asn1Integer predCnt_)
			: base()
		{
			this.minTimeToChange = minTimeToChange_;
			this.maxTimeToChange = maxTimeToChange_;
			this.likelyTimeToChange = likelyTimeToChange_;
			this.confidence = confidence_;
			this.passState = passState_;
			this.predCnt = predCnt_;
		}

		/*
		 * Constructor with component values specified
		 * @param minTimeToChange_
		 * @param maxTimeToChange_
		 * @param likelyTimeToChange_
		 * @param confidence_
		 * @param passState_
		 * @param predCnt_
		 * @param greenWaveSpeed_
		 */
		public Change(long minTimeToChange_, long maxTimeToChange_, long likelyTimeToChange_, long confidence_,
		              System.Boolean passState_, long predCnt_, long greenWaveSpeed_)
			: base()
		{
			this.minTimeToChange = new TimeToChange(minTimeToChange_);
			this.maxTimeToChange = new TimeToChange(maxTimeToChange_);
			this.likelyTimeToChange = new TimeToChange(likelyTimeToChange_);
			this.confidence = new Confidence(confidence_);
			this.passState = new Com.Garlabex.Asn1.Runtime.Asn1Boolean(passState_);
			this.predCnt = new Com.Garlabex.Asn1.Runtime.Asn1Integer(predCnt_);
			this.greenWaveSpeed = new Com.Garlabex.Asn1.Runtime.Asn1Integer(greenWaveSpeed_);
		}

		/*
		 * Constructor with component values specified
		 * @param minTimeToChange_
		 * @param maxTimeToChange_
		 * @param likelyTimeToChange_
		 * @param confidence_
		 * @param passState_
		 * @param predCnt_
		 */
		public Change(long minTimeToChange_, long maxTimeToChange_, long likelyTimeToChange_, long confidence_,
		              System.Boolean passState_, long predCnt_)
			: base()
		{
			this.minTimeToChange = new TimeToChange(minTimeToChange_);
			this.maxTimeToChange = new TimeToChange(maxTimeToChange_);
			this.likelyTimeToChange = new TimeToChange(likelyTimeToChange_);
			this.confidence = new Confidence(confidence_);
			this.passState = new Com.Garlabex.Asn1.Runtime.Asn1Boolean(passState_);
			this.predCnt = new Com.Garlabex.Asn1.Runtime.Asn1Integer(predCnt_);
		}

		/*
		 * Sets the values of all non-extension components to default values
		 * if their default value is defined, or resets them to default state if
		 * their defaut values are undefined.  (Defaults are specified in ASN.1
		 * with the DEFAULT keyword on components which are OPTIONAL.)
		 */
		public void Init()
		{
			this.minTimeToChange = null;
			this.maxTimeToChange = null;
			this.likelyTimeToChange = null;
			this.confidence = null;
			this.passState = null;
			this.predCnt = null;
			this.greenWaveSpeed = null;
		}


		/**
		 * Decodes an instance of <CODE>Change</CODE>
		 * from the specified message buffer containing encoded
		 * PER data.
		 *
		 * @param buffer <CODE>Asn1PerDecodeBuffer</CODE> from which 
		 *	encoded PER data will be read and decoded
		 *
		 * @exception Asn1Exception
		 *	An ASN.1 error was detected during the decoding process.
		 *
		 * @exception Asn1BufferOverflowException
		 *	End of message buffer reached unexpectedly.  This
		 *	could indicate that invalid encoded data was detected
		 *	during the decoding process.
		 **/
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) 
		{
			// Clear non-extension components to default/absent state
			Init();

			// Decode optional bit fields
			System.Boolean greenWaveSpeedPresent = buffer.DecodeBit("greenWaveSpeedPresent");

			// Decode non-optional, non-default fields
			this.minTimeToChange = new TimeToChange();
			this.minTimeToChange.Decode(buffer);
			this.maxTimeToChange = new TimeToChange();
			this.maxTimeToChange.Decode(buffer);
			this.likelyTimeToChange = new TimeToChange();
			this.likelyTimeToChange.Decode(buffer);
			this.confidence = new Confidence();
			this.confidence.Decode(buffer);
			this.passState = new Com.Garlabex.Asn1.Runtime.Asn1Boolean();
			this.passState.Decode(buffer);
			this.predCnt = new Com.Garlabex.Asn1.Runtime.Asn1Integer();
			// predCnt and passState use the runtime's own Asn1Integer and Asn1Boolean with no
			// bounds. predCnt is therefore written with its own length and can be any size, unlike
			// the constrained fields before it.
			this.predCnt.Decode(buffer);

			// Decode optional present fields
			if (greenWaveSpeedPresent)
			{
				this.greenWaveSpeed = new Com.Garlabex.Asn1.Runtime.Asn1Integer();
				// greenWaveSpeed is constrained to 0..255 here, not by its own type. The Encode
				// call uses the same bounds, so changing one side alone misaligns every value read
				// after it.
				this.greenWaveSpeed.Decode(buffer, 0, 255);
			}
			else
				this.greenWaveSpeed = null;
		}

		/**
		 * Encodes an instance of <CODE>Change</CODE>
		 * and writes the encoded data to the specified
		 * message buffer.
		 *
		 * @param buffer <CODE>Asn1PerEncodeBuffer</CODE> used
		 *	to write encoded PER data.
		 *
		 * @exception Asn1Exception
		 *	An ASN.1 error was detected during the encoding
		 *	process.
		 *
		 * @exception Asn1BufferOverflowException
		 *	The message buffer provided is too short.  The buffer
		 *	will have to be resized and the encode method must be
		 *	reinvoked.
		 **/
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) 
		{
			// Encode optional bits
			buffer.EncodeBit(this.greenWaveSpeed != null, null);

			// Encode non-optional, non-default fields
			if (this.minTimeToChange != null)
			{
				buffer.Context.EventDispatcher.StartElement("minTimeToChange", -1);
				this.minTimeToChange.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("minTimeToChange", -1);
			}
			else throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("minTimeToChange");
			if (this.maxTimeToChange != null)
			{
				buffer.Context.EventDispatcher.StartElement("maxTimeToChange", -1);
				this.maxTimeToChange.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("maxTimeToChange", -1);
			}
			else throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("maxTimeToChange");
			if (this.likelyTimeToChange != null)
			{
				buffer.Context.EventDispatcher.StartElement("likelyTimeToChange", -1);
				this.likelyTimeToChange.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("likelyTimeToChange", -1);
			}
			else throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("likelyTimeToChange");
			if (this.confidence != null)
			{
				buffer.Context.EventDispatcher.StartElement("confidence", -1);
				this.confidence.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("confidence", -1);
			}
			else throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("confidence");
			if (this.passState != null)
			{
				buffer.Context.EventDispatcher.StartElement("passState", -1);
				this.passState.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("passState", -1);
			}
			else throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("passState");
			if (this.predCnt != null)
			{
				buffer.Context.EventDispatcher.StartElement("predCnt", -1);
				this.predCnt.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("predCnt", -1);
			}
			else throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("predCnt");

			// Encode optional fields
			if (this.greenWaveSpeed != null)
			{
				buffer.Context.EventDispatcher.StartElement("greenWaveSpeed", -1);
				// Must use the same 0..255 bounds as Decode, or the receiver reads the wrong
				// number of bits.
				this.greenWaveSpeed.Encode(buffer, 0, 255);
				buffer.Context.EventDispatcher.EndElement("greenWaveSpeed", -1);
			}
		}
	}

	public class _SeqOfChange : Com.Garlabex.Asn1.Runtime.Asn1Type
	{
		public Change[] elements;
	
		static _SeqOfChange()
		{
			_SeqOfChange._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public _SeqOfChange()
			: base()
		{
			this.elements = null;
		}

		public _SeqOfChange(int numRecords)
			: base()
		{
			this.elements = new Change[numRecords];
		}


		public _SeqOfChange(Change[] elements_)
			: base()
		{
			this.elements = elements_;
		}

		/// <summary>
		/// Throws NullReferenceException when elements has not been set, as after the default
		/// constructor.
		/// </summary>
		public int getLength()
		{
			return elements.Length;
		}

		/**
		 * Decodes an instance of <CODE>_SeqOfChange</CODE>
		 * from the specified message buffer containing encoded
		 * PER data.
		 *
		 * @param buffer <CODE>Asn1PerDecodeBuffer</CODE> from which 
		 *	encoded PER data will be read and decoded
		 *
		 * @exception Asn1Exception
		 *	An ASN.1 error was detected during the decoding process.
		 *
		 * @exception Asn1BufferOverflowException
		 *	End of message buffer reached unexpectedly.  This
		 *	could indicate that invalid encoded data was detected
		 *	during the decoding process.
		 **/
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) 
		{
			// len keeps the size of the last fragment read. The loop condition tests it to decide
			// whether another fragment follows.
			int len;
			System.Collections.ArrayList orecs = new System.Collections.ArrayList();

			// Unconstrained lists arrive in length-prefixed fragments. Another fragment follows
			// only when the previous length was 16384 or more, and a zero length ends the list.
			// Elements from every fragment are added to one list in the order they arrive.
			do
			{
				// Decode repeat count
				len = (int)buffer.DecodeLength();
				// A zero length adds nothing. Whether it marks an empty list or closes a
				// fragmented one, the loop stops here and elements ends up as an empty array,
				// never null.
				if (len == 0) break;

				// Decode each element
				for (int i = 0; i < len; i++)
				{
					Change nrec = new Change();
					nrec.Decode(buffer);
					orecs.Add(nrec);
				}
			} while (len >= 16384);

			// The ArrayList is copied into a fixed array, so elements always has exactly the
			// decoded count, including zero.
			this.elements = new Change[orecs.Count];
			orecs.CopyTo(this.elements);
		}

		/**
		 * Encodes an instance of <CODE>_SeqOfChange</CODE>
		 * and writes the encoded data to the specified
		 * message buffer.
		 *
		 * @param buffer <CODE>Asn1PerEncodeBuffer</CODE> used
		 *	to write encoded PER data.
		 *
		 * @exception Asn1Exception
		 *	An ASN.1 error was detected during the encoding
		 *	process.
		 *
		 * @exception Asn1BufferOverflowException
		 *	The message buffer provided is too short.  The buffer
		 *	will have to be resized and the encode method must be
		 *	reinvoked.
		 **/
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) 
		{
			long remaining = 0, encoded;
			int i = 0;

			// Encode each fragment of data
			do
			{
				// Each pass encodes as many of the not-yet-written elements as one length field
				// allows and returns that count, so remaining tracks how many elements are already
				// written. With 40000 elements the first pass might write 32768 and the second the
				// rest.
				encoded = buffer.EncodeLength(this.elements.Length - remaining);
				remaining += encoded;
				for (; i < remaining; i++)
				{
					buffer.Context.EventDispatcher.StartElement("element", i);
					this.elements[i].Encode(buffer);
					buffer.Context.EventDispatcher.EndElement("element", i);
				}
			} while ((this.elements.Length != remaining) || (encoded >= 16384));
		}
	}

	public class MovementState : Com.Garlabex.Asn1.Runtime.Asn1Type
	{
		public LaneSet laneSet;
		public ColorState currState;
		public _SeqOfChange nextChanges;

		static MovementState()
		{
			MovementState._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public MovementState()
			: base()
		{
			Init();
		}

		/*
		 * Constructor with component values specified
		 * @param laneSet_
		 * @param currState_
		 * @param nextChanges_
		 */
		public MovementState(LaneSet laneSet_, ColorState currState_, _SeqOfChange nextChanges_)
			: base()
		{
			this.laneSet = laneSet_;
			this.currState = currState_;
			this.nextChanges = nextChanges_;
		}

		/*
		 * Sets the values of all non-extension components to default values
		 * if their default value is defined, or resets them to default state if
		 * their defaut values are undefined.  (Defaults are specified in ASN.1
		 * with the DEFAULT keyword on components which are OPTIONAL.)
		 */
		public void Init()
		{
			this.laneSet = null;
			this.currState = null;
			this.nextChanges = null;
		}


		/**
		 * Decodes an instance of <CODE>MovementState</CODE>
		 * from the specified message buffer containing encoded
		 * PER data.
		 *
		 * @param buffer <CODE>Asn1PerDecodeBuffer</CODE> from which 
		 *	encoded PER data will be read and decoded
		 *
		 * @exception Asn1Exception
		 *	An ASN.1 error was detected during the decoding process.
		 *
		 * @exception Asn1BufferOverflowException
		 *	End of message buffer reached unexpectedly.  This
		 *	could indicate that invalid encoded data was detected
		 *	during the decoding process.
		 **/
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) 
		{
			// Clear non-extension components to default/absent state
			Init();

			// Decode non-optional, non-default fields
			this.laneSet = new LaneSet();
			this.laneSet.Decode(buffer);
			this.currState = new ColorState();
			this.currState.Decode(buffer);
			this.nextChanges = new _SeqOfChange();
			this.nextChanges.Decode(buffer);
		}

		/**
		 * Encodes an instance of <CODE>MovementState</CODE>
		 * and writes the encoded data to the specified
		 * message buffer.
		 *
		 * @param buffer <CODE>Asn1PerEncodeBuffer</CODE> used
		 *	to write encoded PER data.
		 *
		 * @exception Asn1Exception
		 *	An ASN.1 error was detected during the encoding
		 *	process.
		 *
		 * @exception Asn1BufferOverflowException
		 *	The message buffer provided is too short.  The buffer
		 *	will have to be resized and the encode method must be
		 *	reinvoked.
		 **/
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) 
		{
			// Encode non-optional, non-default fields
			if (this.laneSet != null)
			{
				buffer.Context.EventDispatcher.StartElement("laneSet", -1);
				this.laneSet.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("laneSet", -1);
			}
			else throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("laneSet");
			if (this.currState != null)
			{
				buffer.Context.EventDispatcher.StartElement("currState", -1);
				this.currState.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("currState", -1);
			}
			else throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("currState");
			if (this.nextChanges != null)
			{
				buffer.Context.EventDispatcher.StartElement("nextChanges", -1);
				this.nextChanges.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("nextChanges", -1);
			}
			else throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("nextChanges");
		}
	}


	public class SPAT_states : Com.Garlabex.Asn1.Runtime.Asn1Type
	{
		public MovementState[] elements;
	
		static SPAT_states()
		{
			SPAT_states._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public SPAT_states()
			: base()
		{
			this.elements = null;
		}

		public SPAT_states(int numRecords)
			: base()
		{
			this.elements = new MovementState[numRecords];
		}


		public SPAT_states(MovementState[] elements_)
			: base()
		{
			this.elements = elements_;
		}

		public int getLength()
		{
			return elements.Length;
		}

		/**
		 * Decodes an instance of <CODE>SPAT_states</CODE>
		 * from the specified message buffer containing encoded
		 * PER data.
		 *
		 * @param buffer <CODE>Asn1PerDecodeBuffer</CODE> from which 
		 *	encoded PER data will be read and decoded
		 *
		 * @exception Asn1Exception
		 *	An ASN.1 error was detected during the decoding process.
		 *
		 * @exception Asn1BufferOverflowException
		 *	End of message buffer reached unexpectedly.  This
		 *	could indicate that invalid encoded data was detected
		 *	during the decoding process.
		 **/
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) 
		{
			int varLength;

			// Decode repeat count
			varLength = (int)buffer.DecodeLength(1, 255);
			this.elements = new MovementState[varLength];

			// Decode each element
			for (int i = 0; i < this.elements.Length; i++)
			{
				this.elements[i] = new MovementState();
				this.elements[i].Decode(buffer);
			}
		}

		/**
		 * Encodes an instance of <CODE>SPAT_states</CODE>
		 * and writes the encoded data to the specified
		 * message buffer.
		 *
		 * @param buffer <CODE>Asn1PerEncodeBuffer</CODE> used
		 *	to write encoded PER data.
		 *
		 * @exception Asn1Exception
		 *	An ASN.1 error was detected during the encoding
		 *	process.
		 *
		 * @exception Asn1BufferOverflowException
		 *	The message buffer provided is too short.  The buffer
		 *	will have to be resized and the encode method must be
		 *	reinvoked.
		 **/
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) 
		{
			// Encode the repeat count
			buffer.EncodeLength(this.elements.Length, 1, 255);

			// Encode each element
			for (int i = 0; i < this.elements.Length; i++)
			{
				buffer.Context.EventDispatcher.StartElement("element", i);
				this.elements[i].Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("element", i);
			}
		}
	}

	public class SPAT : Com.Garlabex.Asn1.Runtime.Asn1Type
	{
		public IntersectionID id;
		public SPAT_states states;

		static SPAT()
		{
			SPAT._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public SPAT()
			: base()
		{
			Init();
		}

		/*
		 * Constructor with component values specified
		 * @param id_
		 * @param states_
		 */
		public SPAT(IntersectionID id_, SPAT_states states_)
			: base()
		{
			this.id = id_;
			this.states = states_;
		}

		/*
		 * Constructor with component values specified
		 * @param id_
		 * @param states_
		 */
		public SPAT(long id_, SPAT_states states_)
			: base()
		{
			this.id = new IntersectionID(id_);
			this.states = states_;
		}

		/*
		 * Sets the values of all non-extension components to default values
		 * if their default value is defined, or resets them to default state if
		 * their defaut values are undefined.  (Defaults are specified in ASN.1
		 * with the DEFAULT keyword on components which are OPTIONAL.)
		 */
		public void Init()
		{
			this.id = null;
			this.states = null;
		}


		/**
		 * Decodes an instance of <CODE>SPAT</CODE>
		 * from the specified message buffer containing encoded
		 * PER data.
		 *
		 * @param buffer <CODE>Asn1PerDecodeBuffer</CODE> from which 
		 *	encoded PER data will be read and decoded
		 *
		 * @exception Asn1Exception
		 *	An ASN.1 error was detected during the decoding process.
		 *
		 * @exception Asn1BufferOverflowException
		 *	End of message buffer reached unexpectedly.  This
		 *	could indicate that invalid encoded data was detected
		 *	during the decoding process.
		 **/
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) 
		{
			// Clear non-extension components to default/absent state
			Init();

			// Decode non-optional, non-default fields
			this.id = new IntersectionID();
			this.id.Decode(buffer);
			this.states = new SPAT_states();
			this.states.Decode(buffer);
		}

		/**
		 * Encodes an instance of <CODE>SPAT</CODE>
		 * and writes the encoded data to the specified
		 * message buffer.
		 *
		 * @param buffer <CODE>Asn1PerEncodeBuffer</CODE> used
		 *	to write encoded PER data.
		 *
		 * @exception Asn1Exception
		 *	An ASN.1 error was detected during the encoding
		 *	process.
		 *
		 * @exception Asn1BufferOverflowException
		 *	The message buffer provided is too short.  The buffer
		 *	will have to be resized and the encode method must be
		 *	reinvoked.
		 **/
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) 
		{
			// Encode non-optional, non-default fields
			if (this.id != null)
			{
				buffer.Context.EventDispatcher.StartElement("id", -1);
				this.id.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("id", -1);
			}
			else throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("id");
			if (this.states != null)
			{
				buffer.Context.EventDispatcher.StartElement("states", -1);
				this.states.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("states", -1);
			}
			else throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("states");
		}
	}

	/// <summary>
	/// A position as two required scaled integers, latitude first and then longitude. Neither has a
	/// presence bit, so both must be set before Encode.
	/// </summary>
	public class ReferencePosition : Com.Garlabex.Asn1.Runtime.Asn1Type
	{
		public Latitude lat;
		public Longitude long_;

		static ReferencePosition()
		{
			ReferencePosition._SetKey2(_TOPO_SPAT_DRIVE_C2X_DescriptionsValues._rtkey);
		}


		public ReferencePosition()
			: base()
		{
			Init();
		}

		/*
		 * Constructor with component values specified
		 * @param lat_
		 * @param long__
		 */
		public ReferencePosition(Latitude lat_, Longitude long__)
			: base()
		{
			this.lat = lat_;
			this.long_ = long__;
		}

		/*
		 * Constructor with component values specified
		 * @param lat_
		 * @param long__
		 */
		public ReferencePosition(long lat_, long long__)
			: base()
		{
			this.lat = new Latitude(lat_);
			this.long_ = new Longitude(long__);
		}

		/*
		 * Sets the values of all non-extension components to default values
		 * if their default value is defined, or resets them to default state if
		 * their defaut values are undefined.  (Defaults are specified in ASN.1
		 * with the DEFAULT keyword on components which are OPTIONAL.)
		 */
		public void Init()
		{
			this.lat = null;
			this.long_ = null;
		}


		/**
		 * Decodes an instance of <CODE>ReferencePosition</CODE>
		 * from the specified message buffer containing encoded
		 * PER data.
		 *
		 * @param buffer <CODE>Asn1PerDecodeBuffer</CODE> from which 
		 *	encoded PER data will be read and decoded
		 *
		 * @exception Asn1Exception
		 *	An ASN.1 error was detected during the decoding process.
		 *
		 * @exception Asn1BufferOverflowException
		 *	End of message buffer reached unexpectedly.  This
		 *	could indicate that invalid encoded data was detected
		 *	during the decoding process.
		 **/
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) 
		{
			// Clear non-extension components to default/absent state
			Init();

			// Decode non-optional, non-default fields
			this.lat = new Latitude();
			this.lat.Decode(buffer);
			this.long_ = new Longitude();
			this.long_.Decode(buffer);
		}

		/**
		 * Encodes an instance of <CODE>ReferencePosition</CODE>
		 * and writes the encoded data to the specified
		 * message buffer.
		 *
		 * @param buffer <CODE>Asn1PerEncodeBuffer</CODE> used
		 *	to write encoded PER data.
		 *
		 * @exception Asn1Exception
		 *	An ASN.1 error was detected during the encoding
		 *	process.
		 *
		 * @exception Asn1BufferOverflowException
		 *	The message buffer provided is too short.  The buffer
		 *	will have to be resized and the encode method must be
		 *	reinvoked.
		 **/
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) 
		{
			// Encode non-optional, non-default fields
			if (this.lat != null)
			{
				buffer.Context.EventDispatcher.StartElement("lat", -1);
				this.lat.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("lat", -1);
			}
			else throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("lat");
			// The element event name "long_" carries the trailing underscore. That underscore
			// keeps the field name from clashing with the C# keyword long.
			if (this.long_ != null)
			{
				buffer.Context.EventDispatcher.StartElement("long_", -1);
				this.long_.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("long_", -1);
			}
			else throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("long_");
		}
	}
}
