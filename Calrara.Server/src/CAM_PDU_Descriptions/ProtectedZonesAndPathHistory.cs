/*
 * Holds PER encode and decode types for protected communication zones, vehicle path history and a
 * few related values: vehicle role, exterior lights, embarkation status and activation type. Each
 * type reads itself from an Asn1PerDecodeBuffer and writes itself to an Asn1PerEncodeBuffer.
 * Composite types write the presence bits for their optional fields first, then each field in
 * declaration order, so each Decode must mirror its Encode step for step.
 * ProtectedCommunicationZonesRSU and PathHistory write a bounded element count and then each
 * element. PathPoint nests DeltaReferencePosition, which nests the three delta integers. Each
 * type's static constructor passes _ITS_ContainerValues._rtkey to Asn1Type._SetKey2 before the
 * type is first used.
 */
using Com.Garlabex.Asn1.Runtime;
using System;
using System.Collections;

namespace CAM_PDU_Descriptions
{
	// /**********************************************
	// 			Type definitions
	// ***********************************************/
	public class ProtectedCommunicationZone : Asn1Type 
	{
		/// <summary>
		/// Runs once, before the type is first used; the same call appears in the static
		/// constructor of each type here.
		/// </summary>
		static ProtectedCommunicationZone()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		/// <summary>
		/// Leaves all six fields null through Init. The required fields protectedZoneType, latitude
		/// and longitude must be set before Encode, or it throws Asn1MissingRequiredException.
		/// </summary>
		public ProtectedCommunicationZone()
		{
			Init();
		}

		public ProtectedCommunicationZone (ProtectedZoneType protectedZoneType_, TimestampIts expiryTime_, Latitude protectedZoneLatitude_, Longitude protectedZoneLongitude_, ProtectedZoneRadius protectedZoneRadius_, ProtectedZoneID protectedZoneID_)
		{
			protectedZoneType = protectedZoneType_;
			expiryTime = expiryTime_;
			protectedZoneLatitude = protectedZoneLatitude_;
			protectedZoneLongitude = protectedZoneLongitude_;
			protectedZoneRadius = protectedZoneRadius_;
			protectedZoneID = protectedZoneID_;
		}

		/// <summary>
		/// Sets only the three required fields. expiryTime, radius and ID stay null, so Encode
		/// writes their presence bits as false and skips them.
		/// </summary>
		public ProtectedCommunicationZone (ProtectedZoneType protectedZoneType_, Latitude protectedZoneLatitude_, Longitude protectedZoneLongitude_)
		{
			protectedZoneType = protectedZoneType_;
			protectedZoneLatitude = protectedZoneLatitude_;
			protectedZoneLongitude = protectedZoneLongitude_;
		}

		/// <summary>
		/// Wraps raw long values in their ASN.1 types; no range check happens here.
		/// </summary>
		public ProtectedCommunicationZone (ProtectedZoneType protectedZoneType_, long expiryTime_, long protectedZoneLatitude_, long protectedZoneLongitude_, long protectedZoneRadius_, long protectedZoneID_)
		{
			protectedZoneType = protectedZoneType_;
			expiryTime = new TimestampIts (expiryTime_);
			protectedZoneLatitude = new Latitude (protectedZoneLatitude_);
			protectedZoneLongitude = new Longitude (protectedZoneLongitude_);
			protectedZoneRadius = new ProtectedZoneRadius (protectedZoneRadius_);
			protectedZoneID = new ProtectedZoneID (protectedZoneID_);
		}

		public ProtectedCommunicationZone (ProtectedZoneType protectedZoneType_, long protectedZoneLatitude_, long protectedZoneLongitude_)
		{
			protectedZoneType = protectedZoneType_;
			protectedZoneLatitude = new Latitude (protectedZoneLatitude_);
			protectedZoneLongitude = new Longitude (protectedZoneLongitude_);
		}

		/// <summary>
		/// Nulls every field, so a Decode into a reused instance keeps no value from an earlier
		/// message.
		/// </summary>
		public void Init()
		{
			protectedZoneType = null;
			expiryTime = null;
			protectedZoneLatitude = null;
			protectedZoneLongitude = null;
			protectedZoneRadius = null;
			protectedZoneID = null;
		}

		public ProtectedZoneType protectedZoneType;
		public TimestampIts expiryTime;
		public Latitude protectedZoneLatitude;
		public Longitude protectedZoneLongitude;
		public ProtectedZoneRadius protectedZoneRadius;
		public ProtectedZoneID protectedZoneID;

        /// <summary>
        /// Reads the three presence bits first, in the order Encode writes them: expiryTime,
        /// radius, ID. It then reads the fields in declaration order, building a fresh object for
        /// each present optional field and leaving absent ones null.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Init();

            bool expiryTimePresent, protectedZoneRadiusPresent, protectedZoneIDPresent;
            int val_;

			expiryTimePresent = buffer.DecodeBit("expiryTimePresent");
			protectedZoneRadiusPresent = buffer.DecodeBit("protectedZoneRadiusPresent");
			protectedZoneIDPresent = buffer.DecodeBit("protectedZoneIDPresent");
			// The enum is read as a bare index and then mapped to its shared ProtectedZoneType
			// instance through ValueOf, so no new object is decoded into.
			val_ = ProtectedZoneType.DecodeEnumValue(buffer);
			protectedZoneType = ProtectedZoneType.ValueOf(val_);
			if (expiryTimePresent)
			{
				expiryTime = new TimestampIts();
                expiryTime.Decode(buffer);
			}
			else
			{
				expiryTime = null;
			}
			protectedZoneLatitude = new Latitude();
            protectedZoneLatitude.Decode(buffer);
			protectedZoneLongitude = new Longitude();
            protectedZoneLongitude.Decode(buffer);
			if (protectedZoneRadiusPresent)
			{
				protectedZoneRadius = new ProtectedZoneRadius();
                protectedZoneRadius.Decode(buffer);
			}
			else
			{
				protectedZoneRadius = null;
			}
			if (protectedZoneIDPresent)
			{
				protectedZoneID = new ProtectedZoneID();
                protectedZoneID.Decode(buffer);
			}
			else
			{
				protectedZoneID = null;
			}
		}

		// //*********************************************
		// // Encoding functions
		// //*********************************************
		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			// The presence bits come before any field and reflect the null state of the optional
			// fields. For example, a zone with only expiryTime set writes true, false, false, then
			// type, expiryTime, latitude and longitude.
			buffer.EncodeBit(expiryTime != null, null);
			buffer.EncodeBit(protectedZoneRadius != null, null);
			buffer.EncodeBit(protectedZoneID != null, null);
		    // Required field: a null here aborts encoding with Asn1MissingRequiredException naming
		    // the field.
		    if (protectedZoneType != null)
			{
				// Each field's encoding is bracketed by start and end events named after the
				// field. Plain fields pass -1 here, where array elements pass their index.
				buffer.Context.EventDispatcher.StartElement("protectedZoneType", - 1);
                protectedZoneType.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("protectedZoneType", - 1);
			}
			else
				throw new Asn1MissingRequiredException("protectedZoneType");
			// A null optional field is simply skipped; the presence bit written earlier already
			// tells the decoder not to expect it.
			if (expiryTime != null)
			{
				buffer.Context.EventDispatcher.StartElement("expiryTime", - 1);
                expiryTime.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("expiryTime", - 1);
			}
			if (protectedZoneLatitude != null)
			{
				buffer.Context.EventDispatcher.StartElement("protectedZoneLatitude", - 1);
                protectedZoneLatitude.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("protectedZoneLatitude", - 1);
			}
			else
				throw new Asn1MissingRequiredException("protectedZoneLatitude");
			if (protectedZoneLongitude != null)
			{
				buffer.Context.EventDispatcher.StartElement("protectedZoneLongitude", - 1);
                protectedZoneLongitude.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("protectedZoneLongitude", - 1);
			}
			else
				throw new Asn1MissingRequiredException("protectedZoneLongitude");
			if (protectedZoneRadius != null)
			{
				buffer.Context.EventDispatcher.StartElement("protectedZoneRadius", - 1);
                protectedZoneRadius.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("protectedZoneRadius", - 1);
			}
			if (protectedZoneID != null)
			{
				buffer.Context.EventDispatcher.StartElement("protectedZoneID", - 1);
                protectedZoneID.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("protectedZoneID", - 1);
			}
		}
	}

	// /*
	// 	The basic element of an array. Each sequence-of
	// 	data group or a zero-bounded data group will
	// 	have a corresponding element type.
	//  */
	public class ProtectedCommunicationZonesRSU : Asn1Type 
	{
		/// <summary>
		/// Null after the default constructor. getLength and Encode dereference it, so it must be
		/// assigned first.
		/// </summary>
		public ProtectedCommunicationZone[] elements;

		static ProtectedCommunicationZonesRSU()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public ProtectedCommunicationZonesRSU()
		{
			elements = null;
		}

		/// <summary>
		/// Creates numRecords null slots. Each slot must hold a zone before Encode, which calls
		/// Encode on every slot.
		/// </summary>
		public ProtectedCommunicationZonesRSU(int numRecords)
		{
			elements = new ProtectedCommunicationZone[numRecords];
		}

		public ProtectedCommunicationZonesRSU(ProtectedCommunicationZone[] elements_)
		{
			elements = elements_;
		}

		public int getLength()
		{
			return elements.Length;
		}

        /// <summary>
        /// Reads an element count constrained to 1..16, so a decoded list is never empty. It then
        /// decodes that many zones back to back.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			int len_;
			
			len_ = (int)buffer.DecodeLength(1, 16);
			elements = new ProtectedCommunicationZone[len_];

			for (int i_ = 0; i_ < elements.Length; ++i_) 
			{
				elements[i_] = new ProtectedCommunicationZone();
                elements[i_].Decode(buffer);
			}
		}

		// //*********************************************
		// // Encoding functions
		// //*********************************************

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			// The bounds 1..16 must match Decode. An array outside that range is passed to
			// EncodeLength unchanged.
			buffer.EncodeLength(elements.Length, 1, 16);
			for (int i_ = 0; i_ < elements.Length; i_++)
			{
				// The element index i_ goes to the start and end events around each zone.
				buffer.Context.EventDispatcher.StartElement("element", i_);
                elements[i_].Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("element", i_);
			}
		}
	}


	/// <summary>
	/// Enumerated type with sixteen values, 0 to 15. Each named factory lazily builds one shared
	/// instance per value, so callers asking for the same role get the same object.
	/// </summary>
	public class VehicleRole : Asn1Enumerated 
	{
		static VehicleRole()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		private static VehicleRole _default_;
		/// <summary>
		/// Creates the instance on the first call and returns that instance on every later call.
		/// The other fifteen factories follow the same pattern.
		/// </summary>
		public static VehicleRole default_()  
		{
			if (_default_ == null) 
			{
				_default_ = new VehicleRole(0);
			}
			return _default_;
		}

		private static VehicleRole _publicTransport;
		public static VehicleRole publicTransport()  
		{
			if (_publicTransport == null) 
			{
				_publicTransport = new VehicleRole(1);
			}
			return _publicTransport;
		}

		private static VehicleRole _specialTransport;
		public static VehicleRole specialTransport()  
		{
			if (_specialTransport == null) 
			{
				_specialTransport = new VehicleRole(2);
			}
			return _specialTransport;
		}

		private static VehicleRole _dangerousGoods;
		public static VehicleRole dangerousGoods()  
		{
			if (_dangerousGoods == null) 
			{
				_dangerousGoods = new VehicleRole(3);
			}
			return _dangerousGoods;
		}

		private static VehicleRole _roadWork;
		public static VehicleRole roadWork()  
		{
			if (_roadWork == null) 
			{
				_roadWork = new VehicleRole(4);
			}
			return _roadWork;
		}

		private static VehicleRole _rescue;
		public static VehicleRole rescue()  
		{
			if (_rescue == null) 
			{
				_rescue = new VehicleRole(5);
			}
			return _rescue;
		}

		private static VehicleRole _emergency;
		public static VehicleRole emergency()  
		{
			if (_emergency == null) 
			{
				_emergency = new VehicleRole(6);
			}
			return _emergency;
		}

		private static VehicleRole _safetyCar;
		public static VehicleRole safetyCar()  
		{
			if (_safetyCar == null) 
			{
				_safetyCar = new VehicleRole(7);
			}
			return _safetyCar;
		}

		private static VehicleRole _agriculture;
		public static VehicleRole agriculture()  
		{
			if (_agriculture == null) 
			{
				_agriculture = new VehicleRole(8);
			}
			return _agriculture;
		}

		private static VehicleRole _commercial;
		public static VehicleRole commercial()  
		{
			if (_commercial == null) 
			{
				_commercial = new VehicleRole(9);
			}
			return _commercial;
		}

		private static VehicleRole _military;
		public static VehicleRole military()  
		{
			if (_military == null) 
			{
				_military = new VehicleRole(10);
			}
			return _military;
		}

		private static VehicleRole _roadOperator;
		public static VehicleRole roadOperator()  
		{
			if (_roadOperator == null) 
			{
				_roadOperator = new VehicleRole(11);
			}
			return _roadOperator;
		}

		private static VehicleRole _taxi;
		public static VehicleRole taxi()  
		{
			if (_taxi == null) 
			{
				_taxi = new VehicleRole(12);
			}
			return _taxi;
		}

		private static VehicleRole _reserved1;
		public static VehicleRole reserved1()  
		{
			if (_reserved1 == null) 
			{
				_reserved1 = new VehicleRole(13);
			}
			return _reserved1;
		}

		private static VehicleRole _reserved2;
		public static VehicleRole reserved2()  
		{
			if (_reserved2 == null) 
			{
				_reserved2 = new VehicleRole(14);
			}
			return _reserved2;
		}

		private static VehicleRole _reserved3;
		public static VehicleRole reserved3()  
		{
			if (_reserved3 == null) 
			{
				_reserved3 = new VehicleRole(15);
			}
			return _reserved3;
		}

		/// <summary>
		/// Protected, so instances come only from the factories or from ValueOf.
		/// </summary>
		protected VehicleRole(int value_) : base ((int) value_) {}

		/// <summary>
		/// Maps an integer to its shared instance. For example, 6 returns emergency(), while 16 or
		/// -1 throws Asn1InvalidEnumException.
		/// </summary>
		public static VehicleRole ValueOf(int _value)
		{
			switch(_value)
			{
			case 0:
				return default_();
			case 1:
				return publicTransport();
			case 2:
				return specialTransport();
			case 3:
				return dangerousGoods();
			case 4:
				return roadWork();
			case 5:
				return rescue();
			case 6:
				return emergency();
			case 7:
				return safetyCar();
			case 8:
				return agriculture();
			case 9:
				return commercial();
			case 10:
				return military();
			case 11:
				return roadOperator();
			case 12:
				return taxi();
			case 13:
				return reserved1();
			case 14:
				return reserved2();
			case 15:
				return reserved3();
			default:
				throw new Asn1InvalidEnumException(_value);
			}
		}

        /// <summary>
        /// Reads a constrained whole number with 16 possible values and stores it as mValue. The
        /// switch maps index to value one to one and rejects anything outside 0..15. Adding a role
        /// means changing this switch, DecodeEnumValue, Encode, ValueOf and the count 16 together.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
		{
            int enum_index_ = (int)buffer.DecodeConsWholeNumber(16);
            
			switch(enum_index_)
			{
			case 0:
				mValue = 0;
				break;
			case 1:
				mValue = 1;
				break;
			case 2:
				mValue = 2;
				break;
			case 3:
				mValue = 3;
				break;
			case 4:
				mValue = 4;
				break;
			case 5:
				mValue = 5;
				break;
			case 6:
				mValue = 6;
				break;
			case 7:
				mValue = 7;
				break;
			case 8:
				mValue = 8;
				break;
			case 9:
				mValue = 9;
				break;
			case 10:
				mValue = 10;
				break;
			case 11:
				mValue = 11;
				break;
			case 12:
				mValue = 12;
				break;
			case 13:
				mValue = 13;
				break;
			case 14:
				mValue = 14;
				break;
			case 15:
				mValue = 15;
				break;
			default:
				throw new Asn1InvalidEnumException(enum_index_);
			}
		}

		/// <summary>
		/// Performs the same read as Decode but returns the value instead of setting an instance.
		/// Callers can then pick the shared instance through ValueOf, as ProtectedCommunicationZone
		/// does with ProtectedZoneType.
		/// </summary>
		public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
		{
			int retVal_; 
            int enum_index_ = (int)buffer.DecodeConsWholeNumber(16);

			switch(enum_index_)
			{
			case 0:
				retVal_ = 0;
				break;
			case 1:
				retVal_ = 1;
				break;
			case 2:
				retVal_ = 2;
				break;
			case 3:
				retVal_ = 3;
				break;
			case 4:
				retVal_ = 4;
				break;
			case 5:
				retVal_ = 5;
				break;
			case 6:
				retVal_ = 6;
				break;
			case 7:
				retVal_ = 7;
				break;
			case 8:
				retVal_ = 8;
				break;
			case 9:
				retVal_ = 9;
				break;
			case 10:
				retVal_ = 10;
				break;
			case 11:
				retVal_ = 11;
				break;
			case 12:
				retVal_ = 12;
				break;
			case 13:
				retVal_ = 13;
				break;
			case 14:
				retVal_ = 14;
				break;
			case 15:
				retVal_ = 15;
				break;
			default:
				throw new Asn1InvalidEnumException(enum_index_);
			}
			return retVal_;
		}

		/// <summary>
		/// Maps mValue back to its index and writes it within the 16-value range. An mValue outside
		/// 0..15 throws before anything is written.
		/// </summary>
		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			int retVal_;
			switch(mValue)
			{ 
			case 0:
				retVal_ = 0;
				break;
			case 1:
				retVal_ = 1;
				break;
			case 2:
				retVal_ = 2;
				break;
			case 3:
				retVal_ = 3;
				break;
			case 4:
				retVal_ = 4;
				break;
			case 5:
				retVal_ = 5;
				break;
			case 6:
				retVal_ = 6;
				break;
			case 7:
				retVal_ = 7;
				break;
			case 8:
				retVal_ = 8;
				break;
			case 9:
				retVal_ = 9;
				break;
			case 10:
				retVal_ = 10;
				break;
			case 11:
				retVal_ = 11;
				break;
			case 12:
				retVal_ = 12;
				break;
			case 13:
				retVal_ = 13;
				break;
			case 14:
				retVal_ = 14;
				break;
			case 15:
				retVal_ = 15;
				break;
			default:
				throw new Asn1InvalidEnumException(mValue);
			}
			buffer.EncodeConsWholeNumber(retVal_, 16);
		}
	}


	/// <summary>
	/// Fixed-size bit string of eight flags. The static fields give each flag's bit position, from
	/// 0 for lowBeamHeadlightsOn to 7 for parkingLightsOn.
	/// </summary>
	public class ExteriorLights : Asn1BitString {
		static ExteriorLights()
		{
			// Positions are assigned here, so the fields are readonly rather than const. For
			// example, an instance with only bits 0 and 2 set has the low beam and the left turn
			// signal on.
			lowBeamHeadlightsOn = 0;
			highBeamHeadlightsOn = 1;
			leftTurnSignalOn = 2;
			rightTurnSignalOn = 3;
			daytimeRunningLightsOn = 4;
			reverseLightOn = 5;
			fogLightOn = 6;
			parkingLightsOn = 7;
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public ExteriorLights() 
		{
			// Allocates one byte, enough for the eight flag bits.
			mValue = new byte[1];
			this[8] = false;
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		/// <summary>
		/// Unlike the other types here, each instance constructor also passes
		/// _ITS_ContainerValues._rtkey to _SetKey2.
		/// </summary>
		public ExteriorLights(int numbits_, byte[] data) : base(numbits_, data) { Asn1Type._SetKey2(_ITS_ContainerValues._rtkey); }
		public ExteriorLights(bool[] bitValues) : base(bitValues) { Asn1Type._SetKey2(_ITS_ContainerValues._rtkey); }
		public ExteriorLights(String value_) : base(value_) { Asn1Type._SetKey2(_ITS_ContainerValues._rtkey); }
		public ExteriorLights(BitArray bitArray) : base(bitArray) { Asn1Type._SetKey2(_ITS_ContainerValues._rtkey); }
		
		public static readonly int lowBeamHeadlightsOn;
		public static readonly int highBeamHeadlightsOn;
		public static readonly int leftTurnSignalOn;
		public static readonly int rightTurnSignalOn;
		public static readonly int daytimeRunningLightsOn;
		public static readonly int reverseLightOn;
		public static readonly int fogLightOn;
		public static readonly int parkingLightsOn;

        /// <summary>
        /// Both bounds are 8, so exactly eight bits are read; Encode uses the same fixed size.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
		{
            base.Decode(buffer, 8, 8);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 8, 8);
		}
	}


	/// <summary>
	/// Signed latitude offset in which oneMicrodegreeNorth is 10, so one unit is a tenth of that
	/// step. For example, 25 is 2.5 steps north and -10 is one step south.
	/// </summary>
	public class DeltaLatitude : Asn1Integer 
	{
		public const int oneMicrodegreeSouth = -10;
		public const int oneMicrodegreeNorth = 10;
		/// <summary>
		/// Shares its value with the top of the encoded range -131071..131072.
		/// </summary>
		public const int unavailable = 131072;

		static DeltaLatitude()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public DeltaLatitude() {}
        public DeltaLatitude(long value_) : base (value_) { }


        /// <summary>
        /// Reads an integer constrained to -131071..131072. Encode uses the same bounds, and the
        /// two must stay equal.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
		{
            base.Decode(buffer, -131071, 131072);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, -131071, 131072);
		}
	}


	/// <summary>
	/// Same layout as DeltaLatitude, with west negative and east positive.
	/// </summary>
	public class DeltaLongitude : Asn1Integer 
	{
		public const int oneMicrodegreeWest = -10;
		public const int oneMicrodegreeEast = 10;
		public const int unavailable = 131072;

		static DeltaLongitude()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public DeltaLongitude() {}
        public DeltaLongitude(long value_) : base (value_) { }


        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            base.Decode(buffer, -131071, 131072);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, -131071, 131072);
		}
	}


	/// <summary>
	/// Signed altitude offset in which oneCentimeterUp is 1. For example, -150 is 150 steps of
	/// oneCentimeterDown.
	/// </summary>
	public class DeltaAltitude : Asn1Integer 
	{
		public const int oneCentimeterDown = -1;
		public const int oneCentimeterUp = 1;
		public const int unavailable = 12800;

		static DeltaAltitude()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public DeltaAltitude() {}
        public DeltaAltitude(long value_) : base (value_) { }


        /// <summary>
        /// Constrained to -12700..12800, with unavailable at the upper end; Encode uses the same
        /// bounds.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
		{
            base.Decode(buffer, -12700, 12800);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, -12700, 12800);
		}
	}


	/// <summary>
	/// Groups three offsets taken from a reference position. All three are required, so there are
	/// no presence bits, and Decode reads latitude, longitude and altitude in turn.
	/// </summary>
	public class DeltaReferencePosition : Asn1Type 
	{
		static DeltaReferencePosition()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public DeltaReferencePosition()
		{
			Init();
		}

		public DeltaReferencePosition (DeltaLatitude deltaLatitude_, DeltaLongitude deltaLongitude_, DeltaAltitude deltaAltitude_)
		{
			deltaLatitude = deltaLatitude_;
			deltaLongitude = deltaLongitude_;
			deltaAltitude = deltaAltitude_;
		}

		/// <summary>
		/// Wraps raw offsets. For example, (10, -10, 1) gives one step north, one step west and one
		/// step up, by the constants of each type.
		/// </summary>
		public DeltaReferencePosition (long deltaLatitude_, long deltaLongitude_, long deltaAltitude_)
		{
			deltaLatitude = new DeltaLatitude (deltaLatitude_);
			deltaLongitude = new DeltaLongitude (deltaLongitude_);
			deltaAltitude = new DeltaAltitude (deltaAltitude_);
		}

		public void Init()
		{
			deltaLatitude = null;
			deltaLongitude = null;
			deltaAltitude = null;
		}

		public DeltaLatitude deltaLatitude;
		public DeltaLongitude deltaLongitude;
		public DeltaAltitude deltaAltitude;

        /// <summary>
        /// The order latitude, longitude, altitude must match Encode, because PER carries no field
        /// tags to tell the fields apart.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Init();

			deltaLatitude = new DeltaLatitude();
            deltaLatitude.Decode(buffer);
			deltaLongitude = new DeltaLongitude();
            deltaLongitude.Decode(buffer);
			deltaAltitude = new DeltaAltitude();
		    deltaAltitude.Decode(buffer);
		}

		// //*********************************************
		// // Encoding functions
		// //*********************************************
		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			// A missing offset throws Asn1MissingRequiredException; no field of this type can be
			// omitted.
			if (deltaLatitude != null)
			{
				buffer.Context.EventDispatcher.StartElement("deltaLatitude", - 1);
                deltaLatitude.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("deltaLatitude", - 1);
			}
			else
				throw new Asn1MissingRequiredException("deltaLatitude");
			if (deltaLongitude != null)
			{
				buffer.Context.EventDispatcher.StartElement("deltaLongitude", - 1);
                deltaLongitude.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("deltaLongitude", - 1);
			}
			else
				throw new Asn1MissingRequiredException("deltaLongitude");
			if (deltaAltitude != null)
			{
				buffer.Context.EventDispatcher.StartElement("deltaAltitude", - 1);
				deltaAltitude.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("deltaAltitude", - 1);
			}
			else
				throw new Asn1MissingRequiredException("deltaAltitude");
		}
	}


	/// <summary>
	/// Extensible integer whose root range is 1..65535, with tenMilliSecondsInPast as the value 1.
	/// </summary>
	public class PathDeltaTime : Asn1Integer 
	{
		public const int tenMilliSecondsInPast = 1;

		static PathDeltaTime()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public PathDeltaTime() {}
        public PathDeltaTime(long value_) : base (value_) { }


        public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			// A leading extension bit picks the form. False means the value follows constrained to
			// the root range; true means it follows unconstrained and is read by
			// base.Decode(buffer).
			bool extbit_ = buffer.DecodeBit("extbit");
			if (!extbit_)
			{
                base.Decode(buffer, 1, 65535);
			}
			else
				base.Decode(buffer);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			bool extbit_;
			
			// Values within 1..65535 use the root form. For example, 300 writes a false bit, then
			// a constrained value; 0 or 70000 writes a true bit, then an unconstrained integer.
			if ((mValue >= 1) && (mValue <= 65535)) extbit_ = false;
			else extbit_ = true;
			
			buffer.EncodeBit(extbit_, "extbit");
			if (extbit_)
				base.Encode(buffer);
			else
				base.Encode(buffer, 1, 65535);
		}
	}


	/// <summary>
	/// One history entry: a required position offset and an optional time offset.
	/// </summary>
	public class PathPoint : Asn1Type 
	{
		static PathPoint()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public PathPoint()
		{
			Init();
		}

		public PathPoint (DeltaReferencePosition pathPosition_, PathDeltaTime pathDeltaTime_)
		{
			pathPosition = pathPosition_;
			pathDeltaTime = pathDeltaTime_;
		}

		/// <summary>
		/// Leaves pathDeltaTime null, so Encode marks it absent.
		/// </summary>
		public PathPoint (DeltaReferencePosition pathPosition_)
		{
			pathPosition = pathPosition_;
		}

		public PathPoint (DeltaReferencePosition pathPosition_, long pathDeltaTime_)
		{
			pathPosition = pathPosition_;
			pathDeltaTime = new PathDeltaTime (pathDeltaTime_);
		}

		public void Init()
		{
			pathPosition = null;
			pathDeltaTime = null;
		}

		public DeltaReferencePosition pathPosition;
		public PathDeltaTime pathDeltaTime;

        /// <summary>
        /// The single presence bit for pathDeltaTime comes before pathPosition, matching Encode.
        /// The time value, when present, follows the position.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Init();

            bool pathDeltaTimePresent;

			pathDeltaTimePresent = buffer.DecodeBit("pathDeltaTimePresent");
			pathPosition = new DeltaReferencePosition();
			pathPosition.Decode(buffer);
			if (pathDeltaTimePresent)
			{
				pathDeltaTime = new PathDeltaTime();
                pathDeltaTime.Decode(buffer);
			}
			else
			{
				pathDeltaTime = null;
			}
		}

		// //*********************************************
		// // Encoding functions
		// //*********************************************
		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			// The presence bit is written before the required position, even though the time value
			// itself comes after the position.
			buffer.EncodeBit(pathDeltaTime != null, null);
			if (pathPosition != null)
			{
				buffer.Context.EventDispatcher.StartElement("pathPosition", - 1);
                pathPosition.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("pathPosition", - 1);
			}
			else
				throw new Asn1MissingRequiredException("pathPosition");
			if (pathDeltaTime != null)
			{
				buffer.Context.EventDispatcher.StartElement("pathDeltaTime", - 1);
                pathDeltaTime.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("pathDeltaTime", - 1);
			}
		}
	}

	// /*
	// 	The basic element of an array. Each sequence-of
	// 	data group or a zero-bounded data group will
	// 	have a corresponding element type.
	//  */
	public class PathHistory : Asn1Type 
	{
		/// <summary>
		/// Null after the default constructor; it must be set before getLength or Encode.
		/// </summary>
		public PathPoint[] elements;

		static PathHistory()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public PathHistory()
		{
			elements = null;
		}

		public PathHistory(int numRecords)
		{
			elements = new PathPoint[numRecords];
		}

		public PathHistory(PathPoint[] elements_)
		{
			elements = elements_;
		}

		public int getLength()
		{
			return elements.Length;
		}

		/// <summary>
		/// Reads a count from 0 to 40, then decodes each PathPoint in order. Unlike
		/// ProtectedCommunicationZonesRSU, an empty history is valid.
		/// </summary>
		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			int len_;
			
			len_ = (int)buffer.DecodeLength(0, 40);
			elements = new PathPoint[len_];

			for (int i_ = 0; i_ < elements.Length; ++i_) 
			{
				elements[i_] = new PathPoint();
				elements[i_].Decode(buffer);
			}
		}

		// //*********************************************
		// // Encoding functions
		// //*********************************************
		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			// The bounds 0..40 must stay equal to those in Decode.
			buffer.EncodeLength(elements.Length, 0, 40);
			for (int i_ = 0; i_ < elements.Length; i_++)
			{
				buffer.Context.EventDispatcher.StartElement("element", i_);
				elements[i_].Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("element", i_);
			}
		}
	}


	/// <summary>
	/// Boolean wrapper with no overrides, so encoding and decoding come from Asn1Boolean.
	/// </summary>
	public class EmbarkationStatus : Asn1Boolean 
	{
		static EmbarkationStatus()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public EmbarkationStatus () {}
		public EmbarkationStatus (Boolean value_) : base (value_) {}
	}


	/// <summary>
	/// Integer constrained to 0..255. The three constants name 0, 1 and 2, yet Decode and Encode
	/// accept any value in range.
	/// </summary>
	public class PtActivationType : Asn1Integer 
	{
		public const int undefinedCodingType = 0;
		public const int r09_16CodingType = 1;
		public const int vdv_50149CodingType = 2;

		static PtActivationType()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public PtActivationType() {}
        public PtActivationType(long value_) : base (value_) { }


        /// <summary>
        /// Uses the same bounds as Encode; the two must change together.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            base.Decode(buffer, 0, 255);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0, 255);
		}
	}
}
