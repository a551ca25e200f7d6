/*
 * Defines ASN.1 types for positions, position offsets, relevance zones, cause codes and time
 * values, each able to read and write itself through packed encoding rules (PER) buffers.
 * Composite types such as ReferencePosition hold child objects and decode or encode them one after
 * another in a fixed field order, which is also their order on the wire. Enumerated types map a
 * small index to cached instances through ValueOf and write that index as a constrained whole
 * number. Integer types pass fixed bounds to the Asn1Integer base. Encoding a composite reports
 * each field to the buffer's event dispatcher and throws as soon as it meets a null field. Every
 * type's static constructor hands the same _ITS_ContainerValues._rtkey to _SetKey2 before the type
 * is first used.
 */
namespace ITS_Container {
    using System.Runtime.CompilerServices;
    using System.Xml.Serialization;
    using Com.Garlabex.Asn1.Runtime;

/// <summary>
/// Sequence of two required parts, a value and a confidence; Encode refuses to write either one as
/// null.
/// </summary>
public class Altitude : Asn1Type {

	/// <summary>
	/// Public and null after Init or the parameterless constructor, so it must be assigned (or
	/// filled by Decode) before Encode.
	/// </summary>
	public AltitudeValue altitudeValue;

	public AltitudeConfidence altitudeConfidence;

        /// <summary>
        /// Runs once per type before first use, as any C# static constructor does, passing the
        /// shared key to _SetKey2.
        /// </summary>
        static Altitude()
        {
			_SetKey2(_ITS_ContainerValues._rtkey);
        }

	    /// <summary>
	    /// Leaves both fields null, so this object must be filled or decoded before Encode can
	    /// succeed.
	    /// </summary>
	    public Altitude()
	    {
		        Init();
	 
	    }

	    /// <summary>
	    /// Stores the given objects by reference, so later changes to those objects show up in this
	    /// Altitude.
	    /// </summary>
	    public Altitude(AltitudeValue altitudeValue_, AltitudeConfidence altitudeConfidence_)
	    {
	        this.altitudeValue = altitudeValue_;
	        this.altitudeConfidence = altitudeConfidence_;

	    }

	    /// <summary>
	    /// Wraps the raw number in a new AltitudeValue; no range check happens here.
	    /// </summary>
	    public Altitude(long altitudeValue_, AltitudeConfidence altitudeConfidence_)
	    {
	        this.altitudeValue = new AltitudeValue(altitudeValue_);
	        this.altitudeConfidence = altitudeConfidence_;

	    }

	/// <summary>
	/// Decode calls this first so a decode that fails partway leaves the unread fields null rather
	/// than holding values from an earlier message.
	/// </summary>
	public void Init() {
	altitudeValue = null;

	altitudeConfidence = null;


	}

	public override void Decode(Asn1PerDecodeBuffer buffer)
	{ 

		Init();


		// PER sends no field tags, so fields must be read in exactly the order Encode writes them:
		// value first, then confidence.
		altitudeValue = new AltitudeValue();

		altitudeValue.Decode(buffer);


		// The confidence arrives as a bare enumeration index, which ValueOf then turns into an
		// AltitudeConfidence object.
		int altitudeConfidence_index1 = AltitudeConfidence.DecodeEnumValue(buffer);
		altitudeConfidence = AltitudeConfidence.ValueOf(altitudeConfidence_index1);


	}

	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		// Checks happen field by field while writing, so a null confidence throws only after
		// altitudeValue is already in the buffer.
		if (altitudeValue != null)
		{
			// Brackets the child's encoding with start and end events named after the field.
			buffer.Context.EventDispatcher.StartElement(@"altitudeValue", -1);
			altitudeValue.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement(@"altitudeValue", -1);


		}

		else
		{
		    throw new Asn1MissingRequiredException(@"altitudeValue");
		}


		if (altitudeConfidence != null)
		{
			buffer.Context.EventDispatcher.StartElement(@"altitudeConfidence", -1);
			altitudeConfidence.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement(@"altitudeConfidence", -1);


		}

		else
		{
		    throw new Asn1MissingRequiredException(@"altitudeConfidence");
		}
	}
}
/// <summary>
/// Sequence of four required fields; their wire order is latitude, longitude, confidence ellipse,
/// altitude.
/// </summary>
public class ReferencePosition : Asn1Type {

	public Latitude latitude;

	public Longitude longitude;

	public PosConfidenceEllipse positionConfidenceEllipse;

	public Altitude altitude;

        static ReferencePosition()
        {
			_SetKey2(_ITS_ContainerValues._rtkey);
        }

	    public ReferencePosition()
	    {
		        Init();
	 
	    }

	    /// <summary>
	    /// Keeps references to the given objects without copying or validating them.
	    /// </summary>
	    public ReferencePosition(Latitude latitude_, Longitude longitude_, PosConfidenceEllipse positionConfidenceEllipse_, Altitude altitude_)
	    {
	        this.latitude = latitude_;
	        this.longitude = longitude_;
	        this.positionConfidenceEllipse = positionConfidenceEllipse_;
	        this.altitude = altitude_;

	    }

	    /// <summary>
	    /// Wraps raw latitude and longitude numbers; the ellipse and altitude must still be
	    /// supplied as objects.
	    /// </summary>
	    public ReferencePosition(long latitude_, long longitude_, PosConfidenceEllipse positionConfidenceEllipse_, Altitude altitude_)
	    {
	        this.latitude = new Latitude(latitude_);
	        this.longitude = new Longitude(longitude_);
	        this.positionConfidenceEllipse = positionConfidenceEllipse_;
	        this.altitude = altitude_;

	    }

	public void Init() {
	latitude = null;

	longitude = null;

	positionConfidenceEllipse = null;

	altitude = null;


	}

	/// <summary>
	/// The nested Altitude reads its own two parts, so the full read order is latitude, longitude,
	/// ellipse, altitude value, altitude confidence.
	/// </summary>
	public override void Decode(Asn1PerDecodeBuffer buffer)
	{ 

		Init();



		latitude = new Latitude();

		latitude.Decode(buffer);


		longitude = new Longitude();

		longitude.Decode(buffer);


		positionConfidenceEllipse = new PosConfidenceEllipse();

		positionConfidenceEllipse.Decode(buffer);


		altitude = new Altitude();

		altitude.Decode(buffer);

	}

	/// <summary>
	/// If, say, longitude is null, latitude has already been written when
	/// Asn1MissingRequiredException names "longitude", so the buffer holds a partial message.
	/// </summary>
	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		 


		if (latitude != null)
		{
			buffer.Context.EventDispatcher.StartElement(@"latitude", -1);
			latitude.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement(@"latitude", -1);


		}

		else
		{
		    throw new Asn1MissingRequiredException(@"latitude");
		}


		if (longitude != null)
		{
			buffer.Context.EventDispatcher.StartElement(@"longitude", -1);
			longitude.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement(@"longitude", -1);


		}

		else
		{
		    throw new Asn1MissingRequiredException(@"longitude");
		}


		if (positionConfidenceEllipse != null)
		{
			buffer.Context.EventDispatcher.StartElement(@"positionConfidenceEllipse", -1);
			positionConfidenceEllipse.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement(@"positionConfidenceEllipse", -1);


		}

		else
		{
		    throw new Asn1MissingRequiredException(@"positionConfidenceEllipse");
		}


		if (altitude != null)
		{
			buffer.Context.EventDispatcher.StartElement(@"altitude", -1);
			altitude.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement(@"altitude", -1);


		}

		else
		{
		    throw new Asn1MissingRequiredException(@"altitude");
		}
	}
}
/// <summary>
/// Enumeration with eight indexes, 0 to 7, each value equal to its wire index.
/// </summary>
public class RelevanceDistance : Asn1Enumerated {


	/// <summary>
	/// One cached instance per enumerator, created lazily by the matching factory method.
	/// </summary>
	private static RelevanceDistance _lessThan50m;
	private static RelevanceDistance _lessThan100m;
	private static RelevanceDistance _lessThan200m;
	private static RelevanceDistance _lessThan500m;
	private static RelevanceDistance _lessThan1000m;
	private static RelevanceDistance _lessThan5km;
	private static RelevanceDistance _lessThan10km;
	private static RelevanceDistance _over10km;


        static RelevanceDistance()
        {
			_SetKey2(_ITS_ContainerValues._rtkey);
        }

	    /// <summary>
	    /// Protected, so outside code obtains instances only through the factory methods or
	    /// ValueOf.
	    /// </summary>
	    protected RelevanceDistance(int value_) : base(value_)
	    {
	    }

	/// <summary>
	/// Creates the instance on first call and returns that same object on every later call.
	/// </summary>
	public static RelevanceDistance lessThan50m()
	{
		if (_lessThan50m == null)
		{
		    _lessThan50m = new RelevanceDistance(0);
		}

		return _lessThan50m;
	}

	public static RelevanceDistance lessThan100m()
	{
		if (_lessThan100m == null)
		{
		    _lessThan100m = new RelevanceDistance(1);
		}

		return _lessThan100m;
	}

	public static RelevanceDistance lessThan200m()
	{
		if (_lessThan200m == null)
		{
		    _lessThan200m = new RelevanceDistance(2);
		}

		return _lessThan200m;
	}

	public static RelevanceDistance lessThan500m()
	{
		if (_lessThan500m == null)
		{
		    _lessThan500m = new RelevanceDistance(3);
		}

		return _lessThan500m;
	}

	public static RelevanceDistance lessThan1000m()
	{
		if (_lessThan1000m == null)
		{
		    _lessThan1000m = new RelevanceDistance(4);
		}

		return _lessThan1000m;
	}

	public static RelevanceDistance lessThan5km()
	{
		if (_lessThan5km == null)
		{
		    _lessThan5km = new RelevanceDistance(5);
		}

		return _lessThan5km;
	}

	public static RelevanceDistance lessThan10km()
	{
		if (_lessThan10km == null)
		{
		    _lessThan10km = new RelevanceDistance(6);
		}

		return _lessThan10km;
	}

	public static RelevanceDistance over10km()
	{
		if (_over10km == null)
		{
		    _over10km = new RelevanceDistance(7);
		}

		return _over10km;
	}

	/// <summary>
	/// Maps a raw index to its cached instance; for example ValueOf(3) returns lessThan500m(),
	/// while 8 or -1 falls out of the switch and throws.
	/// </summary>
	public static new RelevanceDistance ValueOf(int _value)
	{

		switch (_value)
		{
				case 0:
				    return lessThan50m();

				case 1:
				    return lessThan100m();

				case 2:
				    return lessThan200m();

				case 3:
				    return lessThan500m();

				case 4:
				    return lessThan1000m();

				case 5:
				    return lessThan5km();

				case 6:
				    return lessThan10km();

				case 7:
				    return over10km();
		}

		throw new Asn1InvalidEnumException(_value);
	}

	/// <summary>
	/// Unlike ValueOf, this sets mValue on the object it is called on instead of returning a cached
	/// instance.
	/// </summary>
	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		// The argument 8 is the count of allowed values, so under PER the index fits in 3 bits and
		// can only be 0 to 7.
		int indexVal = (int)buffer.DecodeConsWholeNumber(8);

		switch (indexVal)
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

			// Kept so a change to the value count that allowed an unknown index still fails
			// loudly.
			default:
			    throw new Asn1InvalidEnumException(indexVal);
		}
	}

 	/// <summary>
 	/// Static form that returns only the index, so a container can read the field and then call
 	/// ValueOf to get the cached object.
 	/// </summary>
 	public static new int DecodeEnumValue(Asn1PerDecodeBuffer buffer) {
		int indexVal =  (int)buffer.DecodeConsWholeNumber(8);

		int retVal;
		switch (indexVal)
		{
				case 0:
				    retVal = 0;
					break;

				case 1:
				    retVal = 1;
					break;

				case 2:
				    retVal = 2;
					break;

				case 3:
				    retVal = 3;
					break;

				case 4:
				    retVal = 4;
					break;

				case 5:
				    retVal = 5;
					break;

				case 6:
				    retVal = 6;
					break;

				case 7:
				    retVal = 7;
					break;

			default:
				throw new Asn1InvalidEnumException(indexVal);
		}

		return (retVal);
	}

	/// <summary>
	/// Maps mValue back to the wire index; an mValue outside 0 to 7 throws before anything is
	/// written.
	/// </summary>
	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		int indexVal = 0;

		switch (mValue)
		{
				case 0:
				    indexVal = 0;
				    break;

				case 1:
				    indexVal = 1;
				    break;

				case 2:
				    indexVal = 2;
				    break;

				case 3:
				    indexVal = 3;
				    break;

				case 4:
				    indexVal = 4;
				    break;

				case 5:
				    indexVal = 5;
				    break;

				case 6:
				    indexVal = 6;
				    break;

				case 7:
				    indexVal = 7;
				    break;

			default:
			    throw new Asn1InvalidEnumException(mValue);
		}

		// For example over10km() holds 7 and is written as index 7 out of 8 possible values.
		buffer.EncodeConsWholeNumber(indexVal, 8);
	}
}
/// <summary>
/// Enumeration with four indexes, 0 to 3, read and written the same way as RelevanceDistance.
/// </summary>
public class RelevanceTrafficDirection : Asn1Enumerated {


	/// <summary>
	/// Lazily created shared instances, one for each direction.
	/// </summary>
	private static RelevanceTrafficDirection _allTrafficDirections;
	private static RelevanceTrafficDirection _upstreamTraffic;
	private static RelevanceTrafficDirection _downstreamTraffic;
	private static RelevanceTrafficDirection _oppositeTraffic;


        static RelevanceTrafficDirection()
        {
			_SetKey2(_ITS_ContainerValues._rtkey);
        }

	    protected RelevanceTrafficDirection(int value_) : base(value_)
	    {
	    }

	public static RelevanceTrafficDirection allTrafficDirections()
	{
		if (_allTrafficDirections == null)
		{
		    _allTrafficDirections = new RelevanceTrafficDirection(0);
		}

		return _allTrafficDirections;
	}

	public static RelevanceTrafficDirection upstreamTraffic()
	{
		if (_upstreamTraffic == null)
		{
		    _upstreamTraffic = new RelevanceTrafficDirection(1);
		}

		return _upstreamTraffic;
	}

	public static RelevanceTrafficDirection downstreamTraffic()
	{
		if (_downstreamTraffic == null)
		{
		    _downstreamTraffic = new RelevanceTrafficDirection(2);
		}

		return _downstreamTraffic;
	}

	public static RelevanceTrafficDirection oppositeTraffic()
	{
		if (_oppositeTraffic == null)
		{
		    _oppositeTraffic = new RelevanceTrafficDirection(3);
		}

		return _oppositeTraffic;
	}

	/// <summary>
	/// ValueOf(2) returns downstreamTraffic(); any index above 3 or below 0 throws
	/// Asn1InvalidEnumException.
	/// </summary>
	public static new RelevanceTrafficDirection ValueOf(int _value)
	{

		switch (_value)
		{
				case 0:
				    return allTrafficDirections();

				case 1:
				    return upstreamTraffic();

				case 2:
				    return downstreamTraffic();

				case 3:
				    return oppositeTraffic();
		}

		throw new Asn1InvalidEnumException(_value);
	}

	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		// Four possible values, so under PER the index takes 2 bits.
		int indexVal = (int)buffer.DecodeConsWholeNumber(4);

		switch (indexVal)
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

			default:
			    throw new Asn1InvalidEnumException(indexVal);
		}
	}

 	/// <summary>
 	/// Index-only read, matching Decode but without touching an instance.
 	/// </summary>
 	public static new int DecodeEnumValue(Asn1PerDecodeBuffer buffer) {
		int indexVal =  (int)buffer.DecodeConsWholeNumber(4);

		int retVal;
		switch (indexVal)
		{
				case 0:
				    retVal = 0;
					break;

				case 1:
				    retVal = 1;
					break;

				case 2:
				    retVal = 2;
					break;

				case 3:
				    retVal = 3;
					break;

			default:
				throw new Asn1InvalidEnumException(indexVal);
		}

		return (retVal);
	}

	/// <summary>
	/// Rejects an mValue outside 0 to 3 before writing anything.
	/// </summary>
	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		int indexVal = 0;

		switch (mValue)
		{
				case 0:
				    indexVal = 0;
				    break;

				case 1:
				    indexVal = 1;
				    break;

				case 2:
				    indexVal = 2;
				    break;

				case 3:
				    indexVal = 3;
				    break;

			default:
			    throw new Asn1InvalidEnumException(mValue);
		}

		// The count 4 must match the one used in both decode methods, or writer and reader would
		// disagree on the bit width.
		buffer.EncodeConsWholeNumber(indexVal, 4);
	}
}
/// <summary>
/// Integer bounded to 0 through 86400; the constants name only the values 0 and 1.
/// </summary>
public class ValidityDuration : Asn1Integer {

	public const int timeOfDetection = 0;
	public const int oneSecondAfterDetection = 1;


        static ValidityDuration()
        {
			_SetKey2(_ITS_ContainerValues._rtkey);
        }

	    public ValidityDuration() : base()
	    {
	 
	    }

	    public ValidityDuration(long value_) : base(value_)
	    {
	    }

	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		// Decode and Encode must use the same bounds, since under PER the bounds fix how the
		// number is laid out.
		base.Decode(buffer, 0, 86400);
	}

	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		base.Encode(buffer, 0, 86400);
	}
}
/// <summary>
/// Integer bounded to 1 through 10000, with the constants naming both ends; 0 lies outside the
/// range.
/// </summary>
public class TransmissionInterval : Asn1Integer {

	public const int oneMilliSecond = 1;
	public const int tenSeconds = 10000;


        static TransmissionInterval()
        {
			_SetKey2(_ITS_ContainerValues._rtkey);
        }

	    public TransmissionInterval() : base()
	    {
	 
	    }

	    public TransmissionInterval(long value_) : base(value_)
	    {
	    }

	/// <summary>
	/// The lower bound is 1, not 0, which shifts every PER offset by one.
	/// </summary>
	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		base.Decode(buffer, 1, 10000);
	}

	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		base.Encode(buffer, 1, 10000);
	}
}
/// <summary>
/// Integer bounded to 0 through 255; the constants name only some values (0 to 11 and 15), but any
/// number in range passes the bounds.
/// </summary>
public class StationType : Asn1Integer {

	public const int unknown = 0;
	public const int pedestrian = 1;
	public const int cyclist = 2;
	public const int moped = 3;
	public const int motorcycle = 4;
	public const int passengerCar = 5;
	public const int bus = 6;
	public const int lightTruck = 7;
	public const int heavyTruck = 8;
	public const int trailer = 9;
	public const int specialVehicles = 10;
	public const int tram = 11;
	public const int roadSideUnit = 15;


        static StationType()
        {
			_SetKey2(_ITS_ContainerValues._rtkey);
        }

	    public StationType() : base()
	    {
	 
	    }

	    public StationType(long value_) : base(value_)
	    {
	    }

	/// <summary>
	/// Same bounds on both sides, 256 possible values.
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
/// <summary>
/// Integer bounded to 0 through 7, where 0 is unavailable and 1 to 7 run from lowest to highest.
/// </summary>
public class InformationQuality : Asn1Integer {

	public const int unavailable = 0;
	public const int lowest = 1;
	public const int highest = 7;


        static InformationQuality()
        {
			_SetKey2(_ITS_ContainerValues._rtkey);
        }

	    public InformationQuality() : base()
	    {
	 
	    }

	    public InformationQuality(long value_) : base(value_)
	    {
	    }

	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		base.Decode(buffer, 0, 7);
	}

	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		base.Encode(buffer, 0, 7);
	}
}
/// <summary>
/// Integer bounded to 0 through 255; the named codes leave gaps, such as 4, 5 and 28 to 90, and
/// unnamed numbers still encode.
/// </summary>
public class CauseCodeType : Asn1Integer {

	public const int reserved = 0;
	public const int trafficCondition = 1;
	public const int accident = 2;
	public const int roadworks = 3;
	public const int adverseWeatherCondition_Adhesion = 6;
	public const int hazardousLocation_SurfaceCondition = 9;
	public const int hazardousLocation_ObstacleOnTheRoad = 10;
	public const int hazardousLocation_AnimalOnTheRoad = 11;
	public const int humanPresenceOnTheRoad = 12;
	public const int wrongWayDriving = 14;
	public const int rescueAndRecoveryWorkInProgress = 15;
	public const int adverseWeatherCondition_ExtremeWeatherCondition = 17;
	public const int adverseWeatherCondition_Visibility = 18;
	public const int adverseWeatherCondition_Precipitation = 19;
	public const int slowVehicle = 26;
	public const int dangerousEndOfQueue = 27;
	public const int vehicleBreakdown = 91;
	public const int postCrash = 92;
	public const int humanProblem = 93;
	public const int stationaryVehicle = 94;
	public const int emergencyVehicleApproaching = 95;
	public const int hazardousLocation_DangerousCurve = 96;
	public const int collisionRisk = 97;
	public const int signalViolation = 98;
	public const int dangerousSituation = 99;


        static CauseCodeType()
        {
			_SetKey2(_ITS_ContainerValues._rtkey);
        }

	    public CauseCodeType() : base()
	    {
	 
	    }

	    public CauseCodeType(long value_) : base(value_)
	    {
	    }

	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		base.Decode(buffer, 0, 255);
	}

	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		base.Encode(buffer, 0, 255);
	}
}
/// <summary>
/// Integer bounded to 0 through 255 with no named values.
/// </summary>
public class SubCauseCodeType : Asn1Integer {


        static SubCauseCodeType()
        {
			_SetKey2(_ITS_ContainerValues._rtkey);
        }

	    public SubCauseCodeType() : base()
	    {
	 
	    }

	    public SubCauseCodeType(long value_) : base(value_)
	    {
	    }

	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		base.Decode(buffer, 0, 255);
	}

	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		base.Encode(buffer, 0, 255);
	}
}
/// <summary>
/// Sequence of a cause code and a sub cause code, both required, written in that order.
/// </summary>
public class CauseCode : Asn1Type {

	public CauseCodeType causeCode;

	public SubCauseCodeType subCauseCode;

        static CauseCode()
        {
			_SetKey2(_ITS_ContainerValues._rtkey);
        }

	    public CauseCode()
	    {
		        Init();
	 
	    }

	    public CauseCode(CauseCodeType causeCode_, SubCauseCodeType subCauseCode_)
	    {
	        this.causeCode = causeCode_;
	        this.subCauseCode = subCauseCode_;

	    }

	    /// <summary>
	    /// Builds both integer wrappers from raw numbers, so new CauseCode(2, 0) holds cause 2
	    /// (accident) and sub cause 0.
	    /// </summary>
	    public CauseCode(long causeCode_, long subCauseCode_)
	    {
	        this.causeCode = new CauseCodeType(causeCode_);
	        this.subCauseCode = new SubCauseCodeType(subCauseCode_);

	    }

	public void Init() {
	causeCode = null;

	subCauseCode = null;


	}

	/// <summary>
	/// The cause code is read before the sub cause code, in the same order Encode writes them.
	/// </summary>
	public override void Decode(Asn1PerDecodeBuffer buffer)
	{ 

		Init();




		causeCode = new CauseCodeType();

		causeCode.Decode(buffer);


		subCauseCode = new SubCauseCodeType();

		subCauseCode.Decode(buffer);

	}

	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		 



		// A null causeCode throws before anything is written; a null subCauseCode throws only
		// after causeCode has been written.
		if (causeCode != null)
		{
			buffer.Context.EventDispatcher.StartElement(@"causeCode", -1);
			causeCode.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement(@"causeCode", -1);


		}

		else
		{
		    throw new Asn1MissingRequiredException(@"causeCode");
		}


		if (subCauseCode != null)
		{
			buffer.Context.EventDispatcher.StartElement(@"subCauseCode", -1);
			subCauseCode.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement(@"subCauseCode", -1);


		}

		else
		{
		    throw new Asn1MissingRequiredException(@"subCauseCode");
		}
	}
}
/// <summary>
/// Signed integer bounded to -131071 through 131072, which gives 262144 possible values; the upper
/// bound itself is the named unavailable value.
/// </summary>
public class DeltaLatitude : Asn1Integer {

	public const int oneMicrodegreeSouth = -10;
	public const int oneMicrodegreeNorth = 10;
	public const int unavailable = 131072;


        static DeltaLatitude()
        {
			_SetKey2(_ITS_ContainerValues._rtkey);
        }

	    public DeltaLatitude() : base()
	    {
	 
	    }

	    public DeltaLatitude(long value_) : base(value_)
	    {
	    }

	/// <summary>
	/// Under PER a constrained integer is sent as its offset from the lower bound, so 10 goes on
	/// the wire as 10 + 131071 = 131081.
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
/// Same bounds and layout as DeltaLatitude, with west negative and east positive.
/// </summary>
public class DeltaLongitude : Asn1Integer {

	public const int oneMicrodegreeWest = -10;
	public const int oneMicrodegreeEast = 10;
	public const int unavailable = 131072;


        static DeltaLongitude()
        {
			_SetKey2(_ITS_ContainerValues._rtkey);
        }

	    public DeltaLongitude() : base()
	    {
	 
	    }

	    public DeltaLongitude(long value_) : base(value_)
	    {
	    }

	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		// Keep these bounds in step with DeltaLatitude only if the two are meant to stay alike;
		// each class holds its own copy.
		base.Decode(buffer, -131071, 131072);
	}

	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		base.Encode(buffer, -131071, 131072);
	}
}
/// <summary>
/// Signed integer bounded to -12700 through 12800; unavailable equals the upper bound.
/// </summary>
public class DeltaAltitude : Asn1Integer {

	public const int oneCentimeterDown = -1;
	public const int oneCentimeterUp = 1;
	public const int unavailable = 12800;


        static DeltaAltitude()
        {
			_SetKey2(_ITS_ContainerValues._rtkey);
        }

	    public DeltaAltitude() : base()
	    {
	 
	    }

	    public DeltaAltitude(long value_) : base(value_)
	    {
	    }

	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		// Offset from the lower bound: -1 is sent as -1 + 12700 = 12699, and unavailable as 25500.
		base.Decode(buffer, -12700, 12800);
	}

	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		base.Encode(buffer, -12700, 12800);
	}
}
/// <summary>
/// Sequence of three required offsets, written in the order latitude, longitude, altitude.
/// </summary>
public class DeltaReferencePosition : Asn1Type {

	public DeltaLatitude deltaLatitude;

	public DeltaLongitude deltaLongitude;

	public DeltaAltitude deltaAltitude;

        static DeltaReferencePosition()
        {
			_SetKey2(_ITS_ContainerValues._rtkey);
        }

	    public DeltaReferencePosition()
	    {
		        Init();
	 
	    }

	    public DeltaReferencePosition(DeltaLatitude deltaLatitude_, DeltaLongitude deltaLongitude_, DeltaAltitude deltaAltitude_)
	    {
	        this.deltaLatitude = deltaLatitude_;
	        this.deltaLongitude = deltaLongitude_;
	        this.deltaAltitude = deltaAltitude_;

	    }

	    /// <summary>
	    /// Wraps three raw numbers without checking them; an out-of-range number only comes to
	    /// light when the wrapper is encoded.
	    /// </summary>
	    public DeltaReferencePosition(long deltaLatitude_, long deltaLongitude_, long deltaAltitude_)
	    {
	        this.deltaLatitude = new DeltaLatitude(deltaLatitude_);
	        this.deltaLongitude = new DeltaLongitude(deltaLongitude_);
	        this.deltaAltitude = new DeltaAltitude(deltaAltitude_);

	    }

	public void Init() {
	deltaLatitude = null;

	deltaLongitude = null;

	deltaAltitude = null;


	}

	/// <summary>
	/// Field order here must mirror Encode, because the wire carries no names between the three
	/// numbers.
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

	/// <summary>
	/// Each null check comes just before its field is written, so a failure leaves the earlier
	/// offsets already in the buffer.
	/// </summary>
	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		





		if (deltaLatitude != null)
		{
			buffer.Context.EventDispatcher.StartElement(@"deltaLatitude", -1);
			deltaLatitude.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement(@"deltaLatitude", -1);


		}

		else
		{
		    throw new Asn1MissingRequiredException(@"deltaLatitude");
		}


		if (deltaLongitude != null)
		{
			buffer.Context.EventDispatcher.StartElement(@"deltaLongitude", -1);
			deltaLongitude.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement(@"deltaLongitude", -1);


		}

		else
		{
		    throw new Asn1MissingRequiredException(@"deltaLongitude");
		}


		if (deltaAltitude != null)
		{
			buffer.Context.EventDispatcher.StartElement(@"deltaAltitude", -1);
			deltaAltitude.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement(@"deltaAltitude", -1);


		}

		else
		{
		    throw new Asn1MissingRequiredException(@"deltaAltitude");
		}
	}
}
/// <summary>
/// Integer with an extensible bound of 1 through 65535, so a single leading bit tells the reader
/// whether the constrained or the unconstrained form follows.
/// </summary>
public class PathDeltaTime : Asn1Integer {

	public const int tenMilliSecondsInPast = 1;


        static PathDeltaTime()
        {
			_SetKey2(_ITS_ContainerValues._rtkey);
        }

	    public PathDeltaTime() : base()
	    {
	 
	    }

	    public PathDeltaTime(long value_) : base(value_)
	    {
	    }

	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		// The extension bit is always read first; false means the number lies within 1 through
		// 65535.
		bool extbit = buffer.DecodeBit(@"extbit");
		if (!extbit)
		{
		// Within the root range the value is read with the same bounds Encode uses.
		base.Decode(buffer, 1, 65535);
		}
		else
		{
		// A set bit means the value was written without bounds, so the unbounded base read must be
		// used.
		base.Decode(buffer);
		}
	}

	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		// True for any value outside 1 through 65535: 0 and 70000 give true, while 1 and 65535
		// give false.
		bool outsideExtendedRange = mValue >= 1 &&
			mValue <= 65535 ? false : true;
		// The bit is written before the number so Decode knows which of the two forms to read.
		buffer.EncodeBit(outsideExtendedRange, @"extbit");
		if (outsideExtendedRange)
		{
			// Values outside the root range, such as 0 or 70000, are written with no bounds.
			base.Encode(buffer);
		}
		else
		{
			base.Encode(buffer, 1, 65535);
		}
	}
}
}
