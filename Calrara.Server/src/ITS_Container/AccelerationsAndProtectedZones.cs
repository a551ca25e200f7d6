/*
 * Defines ASN.1 record and list types that read and write themselves through PER buffers. Each
 * record's Decode clears its fields with Init and then reads them in one fixed order, and Encode
 * writes them in that same order. PER carries no field tags, so the two orders must match, or
 * every later field is misread. Records with optional fields start with one presence bit per
 * optional field, written and read before any field. Encode raises Asn1MissingRequiredException
 * for a null required field and wraps each written field in StartElement/EndElement events on the
 * buffer's dispatcher.
 */
using Com.Garlabex.Asn1.Runtime;

namespace ITS_Container
{
	/// <summary>
	/// Record of a lateral acceleration value and its confidence, both required, so Encode throws
	/// if either is null.
	/// </summary>
	public class LateralAcceleration : Asn1Type
	{
		public LateralAccelerationValue lateralAccelerationValue;
		public AccelerationConfidence lateralAccelerationConfidence;
		/// <summary>
		/// Runs once, before the type is first used, and hands the container's shared key to the
		/// runtime; every type in this file does the same.
		/// </summary>
		static LateralAcceleration()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		/// <summary>
		/// Leaves both fields null, so Encode throws until they are assigned or Decode fills them.
		/// </summary>
		public LateralAcceleration()
		{
			Init();
		}

		/// <summary>
		/// Stores the given references without checks; a null argument only surfaces later, as an
		/// exception from Encode.
		/// </summary>
		public LateralAcceleration(LateralAccelerationValue lateralAccelerationValue_, AccelerationConfidence lateralAccelerationConfidence_)
		{
			this.lateralAccelerationValue = lateralAccelerationValue_;
			this.lateralAccelerationConfidence = lateralAccelerationConfidence_;
		}

		/// <summary>
		/// Wraps each raw long in its field type, so callers can build the record from plain
		/// numbers.
		/// </summary>
		public LateralAcceleration(long lateralAccelerationValue_, long lateralAccelerationConfidence_)
		{
			this.lateralAccelerationValue = new LateralAccelerationValue(lateralAccelerationValue_);
			this.lateralAccelerationConfidence = new AccelerationConfidence(lateralAccelerationConfidence_);
		}

		/// <summary>
		/// Decode calls this first, so if a decode throws partway, fields read so far keep their
		/// new values and later ones are null.
		/// </summary>
		public void Init()
		{
			lateralAccelerationValue = null;
			lateralAccelerationConfidence = null;
		}

		/// <summary>
		/// Reads the value before the confidence, the same order Encode writes them.
		/// </summary>
		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Init();
			lateralAccelerationValue = new LateralAccelerationValue();
			lateralAccelerationValue.Decode(buffer);
			lateralAccelerationConfidence = new AccelerationConfidence();
			lateralAccelerationConfidence.Decode(buffer);
		}

		/// <summary>
		/// The -1 passed to the dispatcher marks a named field rather than an array element. If the
		/// confidence is null, the value has already been written to the buffer before the
		/// exception is thrown.
		/// </summary>
		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			if (lateralAccelerationValue != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("lateralAccelerationValue", -1);
				lateralAccelerationValue.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("lateralAccelerationValue", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("lateralAccelerationValue");
			}
			if (lateralAccelerationConfidence != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("lateralAccelerationConfidence", -1);
				lateralAccelerationConfidence.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("lateralAccelerationConfidence", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("lateralAccelerationConfidence");
			}
		}
	}

	/// <summary>
	/// Same two-required-field shape as LateralAcceleration, with its own value type and the shared
	/// AccelerationConfidence type.
	/// </summary>
	public class VerticalAcceleration : Asn1Type
	{
		public VerticalAccelerationValue verticalAccelerationValue;
		public AccelerationConfidence verticalAccelerationConfidence;
		static VerticalAcceleration()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public VerticalAcceleration()
		{
			Init();
		}

		public VerticalAcceleration(VerticalAccelerationValue verticalAccelerationValue_, AccelerationConfidence verticalAccelerationConfidence_)
		{
			this.verticalAccelerationValue = verticalAccelerationValue_;
			this.verticalAccelerationConfidence = verticalAccelerationConfidence_;
		}

		public VerticalAcceleration(long verticalAccelerationValue_, long verticalAccelerationConfidence_)
		{
			this.verticalAccelerationValue = new VerticalAccelerationValue(verticalAccelerationValue_);
			this.verticalAccelerationConfidence = new AccelerationConfidence(verticalAccelerationConfidence_);
		}

		public void Init()
		{
			verticalAccelerationValue = null;
			verticalAccelerationConfidence = null;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Init();
			verticalAccelerationValue = new VerticalAccelerationValue();
			verticalAccelerationValue.Decode(buffer);
			verticalAccelerationConfidence = new AccelerationConfidence();
			verticalAccelerationConfidence.Decode(buffer);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			if (verticalAccelerationValue != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("verticalAccelerationValue", -1);
				verticalAccelerationValue.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("verticalAccelerationValue", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("verticalAccelerationValue");
			}
			if (verticalAccelerationConfidence != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("verticalAccelerationConfidence", -1);
				verticalAccelerationConfidence.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("verticalAccelerationConfidence", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("verticalAccelerationConfidence");
			}
		}
	}

	/// <summary>
	/// Vehicle length record whose confidence field is an enumerated type rather than a numeric
	/// wrapper.
	/// </summary>
	public class VehicleLength : Asn1Type
	{
		public VehicleLengthValue vehicleLengthValue;
		public VehicleLengthConfidenceIndication vehicleLengthConfidenceIndication;
		static VehicleLength()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public VehicleLength()
		{
			Init();
		}

		public VehicleLength(VehicleLengthValue vehicleLengthValue_, VehicleLengthConfidenceIndication vehicleLengthConfidenceIndication_)
		{
			this.vehicleLengthValue = vehicleLengthValue_;
			this.vehicleLengthConfidenceIndication = vehicleLengthConfidenceIndication_;
		}

		/// <summary>
		/// Only the length comes from a long; the confidence must be passed as an existing
		/// enumeration instance.
		/// </summary>
		public VehicleLength(long vehicleLengthValue_, VehicleLengthConfidenceIndication vehicleLengthConfidenceIndication_)
		{
			this.vehicleLengthValue = new VehicleLengthValue(vehicleLengthValue_);
			this.vehicleLengthConfidenceIndication = vehicleLengthConfidenceIndication_;
		}

		public void Init()
		{
			vehicleLengthValue = null;
			vehicleLengthConfidenceIndication = null;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Init();
			vehicleLengthValue = new VehicleLengthValue();
			vehicleLengthValue.Decode(buffer);
			// The enumeration is decoded in two steps: DecodeEnumValue reads an index from the
			// buffer, and ValueOf maps that index to the instance that is stored.
			int a = VehicleLengthConfidenceIndication.DecodeEnumValue(buffer);
			vehicleLengthConfidenceIndication = VehicleLengthConfidenceIndication.ValueOf(a);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			if (vehicleLengthValue != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("vehicleLengthValue", -1);
				vehicleLengthValue.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("vehicleLengthValue", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("vehicleLengthValue");
			}
			// A null enumeration counts as missing, just like a null value field.
			if (vehicleLengthConfidenceIndication != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("vehicleLengthConfidenceIndication", -1);
				vehicleLengthConfidenceIndication.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("vehicleLengthConfidenceIndication", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("vehicleLengthConfidenceIndication");
			}
		}
	}

	/// <summary>
	/// Steering wheel angle record with two required numeric fields, handled like
	/// LateralAcceleration.
	/// </summary>
	public class SteeringWheelAngle : Asn1Type
	{
		public SteeringWheelAngleValue steeringWheelAngleValue;
		public SteeringWheelAngleConfidence steeringWheelAngleConfidence;
		static SteeringWheelAngle()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public SteeringWheelAngle()
		{
			Init();
		}

		public SteeringWheelAngle(SteeringWheelAngleValue steeringWheelAngleValue_, SteeringWheelAngleConfidence steeringWheelAngleConfidence_)
		{
			this.steeringWheelAngleValue = steeringWheelAngleValue_;
			this.steeringWheelAngleConfidence = steeringWheelAngleConfidence_;
		}

		public SteeringWheelAngle(long steeringWheelAngleValue_, long steeringWheelAngleConfidence_)
		{
			this.steeringWheelAngleValue = new SteeringWheelAngleValue(steeringWheelAngleValue_);
			this.steeringWheelAngleConfidence = new SteeringWheelAngleConfidence(steeringWheelAngleConfidence_);
		}

		public void Init()
		{
			steeringWheelAngleValue = null;
			steeringWheelAngleConfidence = null;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Init();
			steeringWheelAngleValue = new SteeringWheelAngleValue();
			steeringWheelAngleValue.Decode(buffer);
			steeringWheelAngleConfidence = new SteeringWheelAngleConfidence();
			steeringWheelAngleConfidence.Decode(buffer);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			if (steeringWheelAngleValue != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("steeringWheelAngleValue", -1);
				steeringWheelAngleValue.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("steeringWheelAngleValue", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("steeringWheelAngleValue");
			}
			if (steeringWheelAngleConfidence != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("steeringWheelAngleConfidence", -1);
				steeringWheelAngleConfidence.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("steeringWheelAngleConfidence", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("steeringWheelAngleConfidence");
			}
		}
	}

	/// <summary>
	/// Yaw rate record whose confidence, like VehicleLength's, is an enumeration decoded by index.
	/// </summary>
	public class YawRate : Asn1Type
	{
		public YawRateValue yawRateValue;
		public YawRateConfidence yawRateConfidence;
		static YawRate()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public YawRate()
		{
			Init();
		}

		public YawRate(YawRateValue yawRateValue_, YawRateConfidence yawRateConfidence_)
		{
			this.yawRateValue = yawRateValue_;
			this.yawRateConfidence = yawRateConfidence_;
		}

		/// <summary>
		/// Only the rate is built from a long; the confidence enumeration instance is passed in
		/// directly.
		/// </summary>
		public YawRate(long yawRateValue_, YawRateConfidence yawRateConfidence_)
		{
			this.yawRateValue = new YawRateValue(yawRateValue_);
			this.yawRateConfidence = yawRateConfidence_;
		}

		public void Init()
		{
			yawRateValue = null;
			yawRateConfidence = null;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Init();
			yawRateValue = new YawRateValue();
			yawRateValue.Decode(buffer);
			// The index read here is turned into the stored instance by ValueOf, the same two-step
			// decode as VehicleLength.
			int a = YawRateConfidence.DecodeEnumValue(buffer);
			yawRateConfidence = YawRateConfidence.ValueOf(a);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			if (yawRateValue != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("yawRateValue", -1);
				yawRateValue.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("yawRateValue", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("yawRateValue");
			}
			if (yawRateConfidence != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("yawRateConfidence", -1);
				yawRateConfidence.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("yawRateConfidence", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("yawRateConfidence");
			}
		}
	}

	/// <summary>
	/// Zone record with three required fields (type, latitude, longitude) and three optional ones
	/// (expiry time, radius, ID). The optional ones are signalled by presence bits at the start of
	/// the encoding.
	/// </summary>
	public class ProtectedCommunicationZone : Asn1Type
	{
		public ProtectedZoneType protectedZoneType;
		public TimestampIts expiryTime;
		public Latitude protectedZoneLatitude;
		public Longitude protectedZoneLongitude;
		public ProtectedZoneRadius protectedZoneRadius;
		public ProtectedZoneID protectedZoneID;
		static ProtectedCommunicationZone()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public ProtectedCommunicationZone()
		{
			Init();
		}

		public ProtectedCommunicationZone(ProtectedZoneType protectedZoneType_, TimestampIts expiryTime_, Latitude protectedZoneLatitude_, Longitude protectedZoneLongitude_, ProtectedZoneRadius protectedZoneRadius_, ProtectedZoneID protectedZoneID_)
		{
			this.protectedZoneType = protectedZoneType_;
			this.expiryTime = expiryTime_;
			this.protectedZoneLatitude = protectedZoneLatitude_;
			this.protectedZoneLongitude = protectedZoneLongitude_;
			this.protectedZoneRadius = protectedZoneRadius_;
			this.protectedZoneID = protectedZoneID_;
		}

		/// <summary>
		/// Leaves expiry time, radius and ID null, so Encode marks all three absent and writes only
		/// the required fields.
		/// </summary>
		public ProtectedCommunicationZone(ProtectedZoneType protectedZoneType_, Latitude protectedZoneLatitude_, Longitude protectedZoneLongitude_)
		{
			this.protectedZoneType = protectedZoneType_;
			this.protectedZoneLatitude = protectedZoneLatitude_;
			this.protectedZoneLongitude = protectedZoneLongitude_;
		}

		/// <summary>
		/// The zone type is taken as an instance; the other five values are wrapped from raw longs.
		/// </summary>
		public ProtectedCommunicationZone(ProtectedZoneType protectedZoneType_, long expiryTime_, long protectedZoneLatitude_, long protectedZoneLongitude_, long protectedZoneRadius_, long protectedZoneID_)
		{
			this.protectedZoneType = protectedZoneType_;
			this.expiryTime = new TimestampIts(expiryTime_);
			this.protectedZoneLatitude = new Latitude(protectedZoneLatitude_);
			this.protectedZoneLongitude = new Longitude(protectedZoneLongitude_);
			this.protectedZoneRadius = new ProtectedZoneRadius(protectedZoneRadius_);
			this.protectedZoneID = new ProtectedZoneID(protectedZoneID_);
		}

		/// <summary>
		/// Long-based counterpart of the three-argument constructor; the optional fields stay null.
		/// </summary>
		public ProtectedCommunicationZone(ProtectedZoneType protectedZoneType_, long protectedZoneLatitude_, long protectedZoneLongitude_)
		{
			this.protectedZoneType = protectedZoneType_;
			this.protectedZoneLatitude = new Latitude(protectedZoneLatitude_);
			this.protectedZoneLongitude = new Longitude(protectedZoneLongitude_);
		}

		public void Init()
		{
			protectedZoneType = null;
			expiryTime = null;
			protectedZoneLatitude = null;
			protectedZoneLongitude = null;
			protectedZoneRadius = null;
			protectedZoneID = null;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Init();
			// The three presence bits come first, in the order expiry time, radius, ID, before any
			// field data. For example, with only a radius present the bits read 0,1,0, and then
			// come type, latitude, longitude and radius.
			bool a = buffer.DecodeBit("expiryTimePresent");
			bool b = buffer.DecodeBit("protectedZoneRadiusPresent");
			bool c = buffer.DecodeBit("protectedZoneIDPresent");
			// The zone type is an enumeration, read as an index and mapped to its instance by
			// ValueOf.
			int d = ProtectedZoneType.DecodeEnumValue(buffer);
			protectedZoneType = ProtectedZoneType.ValueOf(d);
			// The expiry time is read between the type and the latitude, matching its position in
			// Encode.
			if (a)
			{
				expiryTime = new TimestampIts();
				expiryTime.Decode(buffer);
			}
			else
			{
				// An absent optional field is set to null explicitly, which matches what Init
				// already left.
				expiryTime = null;
			}
			protectedZoneLatitude = new Latitude();
			protectedZoneLatitude.Decode(buffer);
			protectedZoneLongitude = new Longitude();
			protectedZoneLongitude.Decode(buffer);
			// Radius and ID follow longitude, each read only if its presence bit was set.
			if (b)
			{
				protectedZoneRadius = new ProtectedZoneRadius();
				protectedZoneRadius.Decode(buffer);
			}
			else
			{
				protectedZoneRadius = null;
			}
			if (c)
			{
				protectedZoneID = new ProtectedZoneID();
				protectedZoneID.Decode(buffer);
			}
			else
			{
				protectedZoneID = null;
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			// Presence bits are written before the required-field checks, so a null zone type
			// throws after these three bits are already in the buffer.
			buffer.EncodeBit(expiryTime != null, null);
			buffer.EncodeBit(protectedZoneRadius != null, null);
			buffer.EncodeBit(protectedZoneID != null, null);
			if (protectedZoneType != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("protectedZoneType", -1);
				protectedZoneType.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("protectedZoneType", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("protectedZoneType");
			}
			// Optional: when null it is skipped without an error, and the decoder knows to skip it
			// from the presence bit written above.
			if (expiryTime != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("expiryTime", -1);
				expiryTime.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("expiryTime", -1);
			}
			if (protectedZoneLatitude != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("protectedZoneLatitude", -1);
				protectedZoneLatitude.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("protectedZoneLatitude", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("protectedZoneLatitude");
			}
			if (protectedZoneLongitude != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("protectedZoneLongitude", -1);
				protectedZoneLongitude.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("protectedZoneLongitude", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("protectedZoneLongitude");
			}
			// Radius and ID are written last, in the same order the presence bits and Decode use.
			if (protectedZoneRadius != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("protectedZoneRadius", -1);
				protectedZoneRadius.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("protectedZoneRadius", -1);
			}
			if (protectedZoneID != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("protectedZoneID", -1);
				protectedZoneID.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("protectedZoneID", -1);
			}
		}
	}

	/// <summary>
	/// List of protected zones whose length is constrained to 1 through 16 in both directions.
	/// </summary>
	public class ProtectedCommunicationZonesRSU : Asn1Type
	{
		public ProtectedCommunicationZone[] elements;
		static ProtectedCommunicationZonesRSU()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		/// <summary>
		/// Leaves elements null; it must be assigned before getLength or Encode, which both read
		/// elements.Length.
		/// </summary>
		public ProtectedCommunicationZonesRSU()
		{
			elements = null;
		}

		/// <summary>
		/// Every slot starts null and must be filled before Encode, which calls Encode on each
		/// element.
		/// </summary>
		public ProtectedCommunicationZonesRSU(int numRecords)
		{
			elements = new ProtectedCommunicationZone[numRecords];
		}

		/// <summary>
		/// Uses the caller's array directly, so later changes to that array are seen by this list.
		/// </summary>
		public ProtectedCommunicationZonesRSU(ProtectedCommunicationZone[] elements_)
		{
			elements = elements_;
		}

		public int getLength()
		{
			return elements.Length;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			// The count is decoded against the bounds 1 and 16 and then sizes a fresh array that
			// replaces any earlier elements.
			int a = (int)buffer.DecodeLength(1L, 16L);
			elements = new ProtectedCommunicationZone[a];
			for (int i = 0; i < elements.Length; i++)
			{
				// Each zone is decoded in place, one after another, from the same buffer.
				elements[i] = new ProtectedCommunicationZone();
				elements[i].Decode(buffer);
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			// The length is encoded with the same 1 to 16 bounds Decode uses, so the two sides
			// agree on the field size.
			buffer.EncodeLength(elements.Length, 1L, 16L);
			for (int i = 0; i < elements.Length; i++)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("element", i);
				elements[i].Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("element", i);
			}
		}
	}

	/// <summary>
	/// Tolling zone record with required latitude and longitude and one optional ID, signalled by a
	/// single leading presence bit.
	/// </summary>
	public class CenDsrcTollingZone : Asn1Type
	{
		public Latitude protectedZoneLatitude;
		public Longitude protectedZoneLongitude;
		public CenDsrcTollingZoneID cenDsrcTollingZoneID;
		static CenDsrcTollingZone()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public CenDsrcTollingZone()
		{
			Init();
		}

		public CenDsrcTollingZone(Latitude protectedZoneLatitude_, Longitude protectedZoneLongitude_, CenDsrcTollingZoneID cenDsrcTollingZoneID_)
		{
			this.protectedZoneLatitude = protectedZoneLatitude_;
			this.protectedZoneLongitude = protectedZoneLongitude_;
			this.cenDsrcTollingZoneID = cenDsrcTollingZoneID_;
		}

		/// <summary>
		/// Omits the ID, so Encode writes a 0 presence bit and no ID.
		/// </summary>
		public CenDsrcTollingZone(Latitude protectedZoneLatitude_, Longitude protectedZoneLongitude_)
		{
			this.protectedZoneLatitude = protectedZoneLatitude_;
			this.protectedZoneLongitude = protectedZoneLongitude_;
		}

		public CenDsrcTollingZone(long protectedZoneLatitude_, long protectedZoneLongitude_, long cenDsrcTollingZoneID_)
		{
			this.protectedZoneLatitude = new Latitude(protectedZoneLatitude_);
			this.protectedZoneLongitude = new Longitude(protectedZoneLongitude_);
			this.cenDsrcTollingZoneID = new CenDsrcTollingZoneID(cenDsrcTollingZoneID_);
		}

		/// <summary>
		/// Long-based form that also omits the ID.
		/// </summary>
		public CenDsrcTollingZone(long protectedZoneLatitude_, long protectedZoneLongitude_)
		{
			this.protectedZoneLatitude = new Latitude(protectedZoneLatitude_);
			this.protectedZoneLongitude = new Longitude(protectedZoneLongitude_);
		}

		public void Init()
		{
			protectedZoneLatitude = null;
			protectedZoneLongitude = null;
			cenDsrcTollingZoneID = null;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Init();
			// The single presence bit is read before latitude and longitude, and it decides
			// whether an ID follows them.
			bool a = buffer.DecodeBit("cenDsrcTollingZoneIDPresent");
			protectedZoneLatitude = new Latitude();
			protectedZoneLatitude.Decode(buffer);
			protectedZoneLongitude = new Longitude();
			protectedZoneLongitude.Decode(buffer);
			if (a)
			{
				cenDsrcTollingZoneID = new CenDsrcTollingZoneID();
				cenDsrcTollingZoneID.Decode(buffer);
			}
			else
			{
				cenDsrcTollingZoneID = null;
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			// The presence bit is written first; a null latitude or longitude then throws after
			// this bit is already in the buffer.
			buffer.EncodeBit(cenDsrcTollingZoneID != null, null);
			if (protectedZoneLatitude != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("protectedZoneLatitude", -1);
				protectedZoneLatitude.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("protectedZoneLatitude", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("protectedZoneLatitude");
			}
			if (protectedZoneLongitude != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("protectedZoneLongitude", -1);
				protectedZoneLongitude.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("protectedZoneLongitude", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("protectedZoneLongitude");
			}
			// Optional ID, written last and only when present, to match the presence bit.
			if (cenDsrcTollingZoneID != null)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("cenDsrcTollingZoneID", -1);
				cenDsrcTollingZoneID.Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("cenDsrcTollingZoneID", -1);
			}
		}
	}
}
