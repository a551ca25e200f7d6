/*
 * Holds one enumerated value from 38 named root values, numbered 0 through 37, plus a -999
 * sentinel for anything else, and converts it to and from packed binary and XML form through the
 * Asn1 runtime. One shared instance is built per value in static fields, and ValueOf and both
 * decoders hand out those instances rather than new ones. Binary decoding runs DecodeEnumValue for
 * an int and then ValueOf; XML decoding maps an element's local name through ParseValue and then
 * ValueOf. Encoding goes the other way from mValue.
 */
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace DSRC
{
	
	/// <summary>
	/// Values obtained from ValueOf, the accessors or the decoders can be compared by reference,
	/// since each of 0 through 37 and the sentinel has one static instance; objects made elsewhere
	/// through the protected constructor are not among them.
	/// </summary>
	public class SegmentAttributeXY : Asn1Enumerated
	{

	    /// <summary>
	    /// Each root constant's value equals its binary index, from 0 for _RESERVED up to 37 for
	    /// _UNEVENPAVEMENTPRESENT, which is why the encode and decode switches pair each number
	    /// with itself.
	    /// </summary>
	    public const int _RESERVED = 0;

	    public const int _DONOTBLOCK = 1;

	    public const int _WHITELINE = 2;

	    public const int _MERGINGLANELEFT = 3;

	    public const int _MERGINGLANERIGHT = 4;

	    public const int _CURBONLEFT = 5;

	    public const int _CURBONRIGHT = 6;

	    public const int _LOADINGZONEONLEFT = 7;

	    public const int _LOADINGZONEONRIGHT = 8;

	    public const int _TURNOUTPOINTONLEFT = 9;

	    public const int _TURNOUTPOINTONRIGHT = 10;

	    public const int _ADJACENTPARKINGONLEFT = 11;

	    public const int _ADJACENTPARKINGONRIGHT = 12;

	    public const int _ADJACENTBIKELANEONLEFT = 13;

	    public const int _ADJACENTBIKELANEONRIGHT = 14;

	    public const int _SHAREDBIKELANE = 15;

	    public const int _BIKEBOXINFRONT = 16;

	    public const int _TRANSITSTOPONLEFT = 17;

	    public const int _TRANSITSTOPONRIGHT = 18;

	    public const int _TRANSITSTOPINLANE = 19;

	    public const int _SHAREDWITHTRACKEDVEHICLE = 20;

	    public const int _SAFEISLAND = 21;

	    public const int _LOWCURBSPRESENT = 22;

	    public const int _RUMBLESTRIPPRESENT = 23;

	    public const int _AUDIBLESIGNALINGPRESENT = 24;

	    public const int _ADAPTIVETIMINGPRESENT = 25;

	    public const int _RFSIGNALREQUESTPRESENT = 26;

	    public const int _PARTIALCURBINTRUSION = 27;

	    public const int _TAPERTOLEFT = 28;

	    public const int _TAPERTORIGHT = 29;

	    public const int _TAPERTOCENTERLINE = 30;

	    public const int _PARALLELPARKING = 31;

	    public const int _HEADINPARKING = 32;

	    public const int _FREEPARKING = 33;

	    public const int _TIMERESTRICTIONSONPARKING = 34;

	    public const int _COSTTOPARK = 35;

	    public const int _MIDBLOCKCURBPRESENT = 36;

	    public const int _UNEVENPAVEMENTPRESENT = 37;

	    /// <summary>
	    /// Sentinel outside 0 to 37, returned by ParseValue for unknown names and by
	    /// DecodeEnumValue for extension values; ValueOf maps it, like any other unmatched int, to
	    /// the __undefined instance.
	    /// </summary>
	    public const int __UNDEFINED = -999;

		/// <summary>
		/// Shared instances, one per constant; C# runs these initializers in textual order before
		/// the static constructor body, so all of them exist before _SetKey2 is called and before
		/// any accessor returns them.
		/// </summary>
		private static SegmentAttributeXY _reserved = new SegmentAttributeXY(_RESERVED);
		private static SegmentAttributeXY _doNotBlock = new SegmentAttributeXY(_DONOTBLOCK);
		private static SegmentAttributeXY _whiteLine = new SegmentAttributeXY(_WHITELINE);
		private static SegmentAttributeXY _mergingLaneLeft = new SegmentAttributeXY(_MERGINGLANELEFT);
		private static SegmentAttributeXY _mergingLaneRight = new SegmentAttributeXY(_MERGINGLANERIGHT);
		private static SegmentAttributeXY _curbOnLeft = new SegmentAttributeXY(_CURBONLEFT);
		private static SegmentAttributeXY _curbOnRight = new SegmentAttributeXY(_CURBONRIGHT);
		private static SegmentAttributeXY _loadingzoneOnLeft = new SegmentAttributeXY(_LOADINGZONEONLEFT);
		private static SegmentAttributeXY _loadingzoneOnRight = new SegmentAttributeXY(_LOADINGZONEONRIGHT);
		private static SegmentAttributeXY _turnOutPointOnLeft = new SegmentAttributeXY(_TURNOUTPOINTONLEFT);
		private static SegmentAttributeXY _turnOutPointOnRight = new SegmentAttributeXY(_TURNOUTPOINTONRIGHT);
		private static SegmentAttributeXY _adjacentParkingOnLeft = new SegmentAttributeXY(_ADJACENTPARKINGONLEFT);
		private static SegmentAttributeXY _adjacentParkingOnRight = new SegmentAttributeXY(_ADJACENTPARKINGONRIGHT);
		private static SegmentAttributeXY _adjacentBikeLaneOnLeft = new SegmentAttributeXY(_ADJACENTBIKELANEONLEFT);
		private static SegmentAttributeXY _adjacentBikeLaneOnRight = new SegmentAttributeXY(_ADJACENTBIKELANEONRIGHT);
		private static SegmentAttributeXY _sharedBikeLane = new SegmentAttributeXY(_SHAREDBIKELANE);
		private static SegmentAttributeXY _bikeBoxInFront = new SegmentAttributeXY(_BIKEBOXINFRONT);
		private static SegmentAttributeXY _transitStopOnLeft = new SegmentAttributeXY(_TRANSITSTOPONLEFT);
		private static SegmentAttributeXY _transitStopOnRight = new SegmentAttributeXY(_TRANSITSTOPONRIGHT);
		private static SegmentAttributeXY _transitStopInLane = new SegmentAttributeXY(_TRANSITSTOPINLANE);
		private static SegmentAttributeXY _sharedWithTrackedVehicle = new SegmentAttributeXY(_SHAREDWITHTRACKEDVEHICLE);
		private static SegmentAttributeXY _safeIsland = new SegmentAttributeXY(_SAFEISLAND);
		private static SegmentAttributeXY _lowCurbsPresent = new SegmentAttributeXY(_LOWCURBSPRESENT);
		private static SegmentAttributeXY _rumbleStripPresent = new SegmentAttributeXY(_RUMBLESTRIPPRESENT);
		private static SegmentAttributeXY _audibleSignalingPresent = new SegmentAttributeXY(_AUDIBLESIGNALINGPRESENT);
		private static SegmentAttributeXY _adaptiveTimingPresent = new SegmentAttributeXY(_ADAPTIVETIMINGPRESENT);
		private static SegmentAttributeXY _rfSignalRequestPresent = new SegmentAttributeXY(_RFSIGNALREQUESTPRESENT);
		private static SegmentAttributeXY _partialCurbIntrusion = new SegmentAttributeXY(_PARTIALCURBINTRUSION);
		private static SegmentAttributeXY _taperToLeft = new SegmentAttributeXY(_TAPERTOLEFT);
		private static SegmentAttributeXY _taperToRight = new SegmentAttributeXY(_TAPERTORIGHT);
		private static SegmentAttributeXY _taperToCenterLine = new SegmentAttributeXY(_TAPERTOCENTERLINE);
		private static SegmentAttributeXY _parallelParking = new SegmentAttributeXY(_PARALLELPARKING);
		private static SegmentAttributeXY _headInParking = new SegmentAttributeXY(_HEADINPARKING);
		private static SegmentAttributeXY _freeParking = new SegmentAttributeXY(_FREEPARKING);
		private static SegmentAttributeXY _timeRestrictionsOnParking = new SegmentAttributeXY(_TIMERESTRICTIONSONPARKING);
		private static SegmentAttributeXY _costToPark = new SegmentAttributeXY(_COSTTOPARK);
		private static SegmentAttributeXY _midBlockCurbPresent = new SegmentAttributeXY(_MIDBLOCKCURBPRESENT);
		private static SegmentAttributeXY _unEvenPavementPresent = new SegmentAttributeXY(_UNEVENPAVEMENTPRESENT);
		/// <summary>
		/// Instance for the sentinel; outside code reaches it only through ValueOf and the
		/// decoders, since its accessor is protected.
		/// </summary>
		private static SegmentAttributeXY __undefined = new SegmentAttributeXY(__UNDEFINED);
		
	    /// <summary>
	    /// Fixed type name; the XML Encode uses the same string as element name when it is given
	    /// none.
	    /// </summary>
	    public string AsnTypeName
	    {
	      get
	      {
	        return "SegmentAttributeXY";
		  }
		}

		/// <summary>
		/// Single shared decoder; Decoder declares no fields, so sharing it across callers keeps no
		/// per-call state in it.
		/// </summary>
		public static readonly Decoder DECODER = new Decoder();

		/// <summary>
		/// Protected, so code outside this class and its subclasses gets instances only from the
		/// shared statics.
		/// </summary>
		protected SegmentAttributeXY(int value_) : base(value_) {}

		/// <summary>
		/// Passes the key held in _DSRCValues._rtkey to the inherited _SetKey2 once for the type,
		/// before any static member other than a constant is first used.
		/// </summary>
		static SegmentAttributeXY()
		{
			_SetKey2(_DSRCValues._rtkey);	
		}
	
		/// <summary>
		/// This and each named accessor below return the same cached instance on every call, so
		/// repeated calls allocate nothing and compare equal by reference.
		/// </summary>
		public static SegmentAttributeXY reserved()
		{	
			return _reserved;
		}
		
		public static SegmentAttributeXY doNotBlock()
		{	
			return _doNotBlock;
		}
		
		public static SegmentAttributeXY whiteLine()
		{	
			return _whiteLine;
		}
		
		public static SegmentAttributeXY mergingLaneLeft()
		{	
			return _mergingLaneLeft;
		}
		
		public static SegmentAttributeXY mergingLaneRight()
		{	
			return _mergingLaneRight;
		}
		
		public static SegmentAttributeXY curbOnLeft()
		{	
			return _curbOnLeft;
		}
		
		public static SegmentAttributeXY curbOnRight()
		{	
			return _curbOnRight;
		}
		
		public static SegmentAttributeXY loadingzoneOnLeft()
		{	
			return _loadingzoneOnLeft;
		}
		
		public static SegmentAttributeXY loadingzoneOnRight()
		{	
			return _loadingzoneOnRight;
		}
		
		public static SegmentAttributeXY turnOutPointOnLeft()
		{	
			return _turnOutPointOnLeft;
		}
		
		public static SegmentAttributeXY turnOutPointOnRight()
		{	
			return _turnOutPointOnRight;
		}
		
		public static SegmentAttributeXY adjacentParkingOnLeft()
		{	
			return _adjacentParkingOnLeft;
		}
		
		public static SegmentAttributeXY adjacentParkingOnRight()
		{	
			return _adjacentParkingOnRight;
		}
		
		public static SegmentAttributeXY adjacentBikeLaneOnLeft()
		{	
			return _adjacentBikeLaneOnLeft;
		}
		
		public static SegmentAttributeXY adjacentBikeLaneOnRight()
		{	
			return _adjacentBikeLaneOnRight;
		}
		
		public static SegmentAttributeXY sharedBikeLane()
		{	
			return _sharedBikeLane;
		}
		
		public static SegmentAttributeXY bikeBoxInFront()
		{	
			return _bikeBoxInFront;
		}
		
		public static SegmentAttributeXY transitStopOnLeft()
		{	
			return _transitStopOnLeft;
		}
		
		public static SegmentAttributeXY transitStopOnRight()
		{	
			return _transitStopOnRight;
		}
		
		public static SegmentAttributeXY transitStopInLane()
		{	
			return _transitStopInLane;
		}
		
		public static SegmentAttributeXY sharedWithTrackedVehicle()
		{	
			return _sharedWithTrackedVehicle;
		}
		
		public static SegmentAttributeXY safeIsland()
		{	
			return _safeIsland;
		}
		
		public static SegmentAttributeXY lowCurbsPresent()
		{	
			return _lowCurbsPresent;
		}
		
		public static SegmentAttributeXY rumbleStripPresent()
		{	
			return _rumbleStripPresent;
		}
		
		public static SegmentAttributeXY audibleSignalingPresent()
		{	
			return _audibleSignalingPresent;
		}
		
		public static SegmentAttributeXY adaptiveTimingPresent()
		{	
			return _adaptiveTimingPresent;
		}
		
		public static SegmentAttributeXY rfSignalRequestPresent()
		{	
			return _rfSignalRequestPresent;
		}
		
		public static SegmentAttributeXY partialCurbIntrusion()
		{	
			return _partialCurbIntrusion;
		}
		
		public static SegmentAttributeXY taperToLeft()
		{	
			return _taperToLeft;
		}
		
		public static SegmentAttributeXY taperToRight()
		{	
			return _taperToRight;
		}
		
		public static SegmentAttributeXY taperToCenterLine()
		{	
			return _taperToCenterLine;
		}
		
		public static SegmentAttributeXY parallelParking()
		{	
			return _parallelParking;
		}
		
		public static SegmentAttributeXY headInParking()
		{	
			return _headInParking;
		}
		
		public static SegmentAttributeXY freeParking()
		{	
			return _freeParking;
		}
		
		public static SegmentAttributeXY timeRestrictionsOnParking()
		{	
			return _timeRestrictionsOnParking;
		}
		
		public static SegmentAttributeXY costToPark()
		{	
			return _costToPark;
		}
		
		public static SegmentAttributeXY midBlockCurbPresent()
		{	
			return _midBlockCurbPresent;
		}
		
		public static SegmentAttributeXY unEvenPavementPresent()
		{	
			return _unEvenPavementPresent;
		}
		
		/// <summary>
		/// Protected accessor for the sentinel instance, used by ValueOf as its fallback.
		/// </summary>
		protected static SegmentAttributeXY __undefined_()
		{
			return __undefined;
		}

		/// <summary>
		/// Maps an int to its shared instance by switching on the constants; for example
		/// ValueOf(21) returns the same object as safeIsland(). Any int with no matching case, such
		/// as -1, 38, 40 or __UNDEFINED itself, falls to the default and returns the undefined
		/// instance instead of throwing.
		/// </summary>
		public static SegmentAttributeXY ValueOf(int _value)
		{
			switch (_value)
			{
			  case _RESERVED:
					return reserved();

			  case _DONOTBLOCK:
					return doNotBlock();

			  case _WHITELINE:
					return whiteLine();

			  case _MERGINGLANELEFT:
					return mergingLaneLeft();

			  case _MERGINGLANERIGHT:
					return mergingLaneRight();

			  case _CURBONLEFT:
					return curbOnLeft();

			  case _CURBONRIGHT:
					return curbOnRight();

			  case _LOADINGZONEONLEFT:
					return loadingzoneOnLeft();

			  case _LOADINGZONEONRIGHT:
					return loadingzoneOnRight();

			  case _TURNOUTPOINTONLEFT:
					return turnOutPointOnLeft();

			  case _TURNOUTPOINTONRIGHT:
					return turnOutPointOnRight();

			  case _ADJACENTPARKINGONLEFT:
					return adjacentParkingOnLeft();

			  case _ADJACENTPARKINGONRIGHT:
					return adjacentParkingOnRight();

			  case _ADJACENTBIKELANEONLEFT:
					return adjacentBikeLaneOnLeft();

			  case _ADJACENTBIKELANEONRIGHT:
					return adjacentBikeLaneOnRight();

			  case _SHAREDBIKELANE:
					return sharedBikeLane();

			  case _BIKEBOXINFRONT:
					return bikeBoxInFront();

			  case _TRANSITSTOPONLEFT:
					return transitStopOnLeft();

			  case _TRANSITSTOPONRIGHT:
					return transitStopOnRight();

			  case _TRANSITSTOPINLANE:
					return transitStopInLane();

			  case _SHAREDWITHTRACKEDVEHICLE:
					return sharedWithTrackedVehicle();

			  case _SAFEISLAND:
					return safeIsland();

			  case _LOWCURBSPRESENT:
					return lowCurbsPresent();

			  case _RUMBLESTRIPPRESENT:
					return rumbleStripPresent();

			  case _AUDIBLESIGNALINGPRESENT:
					return audibleSignalingPresent();

			  case _ADAPTIVETIMINGPRESENT:
					return adaptiveTimingPresent();

			  case _RFSIGNALREQUESTPRESENT:
					return rfSignalRequestPresent();

			  case _PARTIALCURBINTRUSION:
					return partialCurbIntrusion();

			  case _TAPERTOLEFT:
					return taperToLeft();

			  case _TAPERTORIGHT:
					return taperToRight();

			  case _TAPERTOCENTERLINE:
					return taperToCenterLine();

			  case _PARALLELPARKING:
					return parallelParking();

			  case _HEADINPARKING:
					return headInParking();

			  case _FREEPARKING:
					return freeParking();

			  case _TIMERESTRICTIONSONPARKING:
					return timeRestrictionsOnParking();

			  case _COSTTOPARK:
					return costToPark();

			  case _MIDBLOCKCURBPRESENT:
					return midBlockCurbPresent();

			  case _UNEVENPAVEMENTPRESENT:
					return unEvenPavementPresent();

			  // Unmatched values land here without an exception, so callers that need a real value
			  // must compare the result against the undefined instance.
			  default:
					return __undefined_();

			}
			
		}

		/// <summary>
		/// Reads one value in packed form: a leading extension bit, then either a constrained index
		/// for root values or a small non-negative number for extension values. Returns the int
		/// value, not an instance; Decoder.Decode passes it on to ValueOf. For example, bit 0
		/// followed by index 13 yields _ADJACENTBIKELANEONLEFT, which is 13.
		/// </summary>
		public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
		{	
			int _value;
			int _index;
			// The bit must be read first because it tells which of the two number formats follows;
			// reading the other format would misalign every later field in the buffer.
			bool extbit = buffer.DecodeBit("extbit");
		  if (extbit)
		  {

			// For extension values, the decoded number is an extension index, so the value is
			// __UNDEFINED, which ValueOf turns into the undefined instance rather than raising an
			// error.
			_index = buffer.DecodeSmallNonNegWholeNumber();
			// Encoding an instance whose mValue is 40 writes extension bit 1 and then 40; decoding
			// those bits lands here, so the round trip gives __UNDEFINED rather than 40.
			_value = __UNDEFINED;

		  }
		  else
		  {

			// The constrained number is read with 38 as its argument, matching the 38 root values
			// 0 through 37, the same argument Encode writes with.
			_index = (int)buffer.DecodeConsWholeNumber(38L);
			// Each index maps to the constant of the same number; changing a constant's value or
			// order must be mirrored in Encode, or values change meaning on the wire.
			switch (_index)
			{
			  case 0:
					_value = _RESERVED;
				  break;
				
			  case 1:
					_value = _DONOTBLOCK;
				  break;
				
			  case 2:
					_value = _WHITELINE;
				  break;
				
			  case 3:
					_value = _MERGINGLANELEFT;
				  break;
				
			  case 4:
					_value = _MERGINGLANERIGHT;
				  break;
				
			  case 5:
					_value = _CURBONLEFT;
				  break;
				
			  case 6:
					_value = _CURBONRIGHT;
				  break;
				
			  case 7:
					_value = _LOADINGZONEONLEFT;
				  break;
				
			  case 8:
					_value = _LOADINGZONEONRIGHT;
				  break;
				
			  case 9:
					_value = _TURNOUTPOINTONLEFT;
				  break;
				
			  case 10:
					_value = _TURNOUTPOINTONRIGHT;
				  break;
				
			  case 11:
					_value = _ADJACENTPARKINGONLEFT;
				  break;
				
			  case 12:
					_value = _ADJACENTPARKINGONRIGHT;
				  break;
				
			  case 13:
					_value = _ADJACENTBIKELANEONLEFT;
				  break;
				
			  case 14:
					_value = _ADJACENTBIKELANEONRIGHT;
				  break;
				
			  case 15:
					_value = _SHAREDBIKELANE;
				  break;
				
			  case 16:
					_value = _BIKEBOXINFRONT;
				  break;
				
			  case 17:
					_value = _TRANSITSTOPONLEFT;
				  break;
				
			  case 18:
					_value = _TRANSITSTOPONRIGHT;
				  break;
				
			  case 19:
					_value = _TRANSITSTOPINLANE;
				  break;
				
			  case 20:
					_value = _SHAREDWITHTRACKEDVEHICLE;
				  break;
				
			  case 21:
					_value = _SAFEISLAND;
				  break;
				
			  case 22:
					_value = _LOWCURBSPRESENT;
				  break;
				
			  case 23:
					_value = _RUMBLESTRIPPRESENT;
				  break;
				
			  case 24:
					_value = _AUDIBLESIGNALINGPRESENT;
				  break;
				
			  case 25:
					_value = _ADAPTIVETIMINGPRESENT;
				  break;
				
			  case 26:
					_value = _RFSIGNALREQUESTPRESENT;
				  break;
				
			  case 27:
					_value = _PARTIALCURBINTRUSION;
				  break;
				
			  case 28:
					_value = _TAPERTOLEFT;
				  break;
				
			  case 29:
					_value = _TAPERTORIGHT;
				  break;
				
			  case 30:
					_value = _TAPERTOCENTERLINE;
				  break;
				
			  case 31:
					_value = _PARALLELPARKING;
				  break;
				
			  case 32:
					_value = _HEADINPARKING;
				  break;
				
			  case 33:
					_value = _FREEPARKING;
				  break;
				
			  case 34:
					_value = _TIMERESTRICTIONSONPARKING;
				  break;
				
			  case 35:
					_value = _COSTTOPARK;
				  break;
				
			  case 36:
					_value = _MIDBLOCKCURBPRESENT;
				  break;
				
			  case 37:
					_value = _UNEVENPAVEMENTPRESENT;
				  break;

			  // An index the switch does not list is an error on this path, unlike the extension
			  // path, which yields the undefined value.
			  default:
					throw new Asn1InvalidEnumException(_index);

			}

		  }
		  buffer.TypeCode = (short)_TURNOUTPOINTONRIGHT;
			
		  return _value;
		}

		/// <summary>
		/// Writes mValue in packed form, mirroring DecodeEnumValue: an extension bit, then a
		/// constrained index for root values or a small non-negative number otherwise. For example
		/// _CURBONRIGHT (6) writes bit 0 then index 6 constrained by 38, and DecodeEnumValue reads
		/// that back as 6.
		/// </summary>
		public override void Encode(Asn1PerEncodeBuffer buffer)
		{	
			int _index;
			// Starts false so every root value takes the constrained path; only the default case
			// below sets it.
			bool extbit = false;
			switch (mValue)
			{
			  case _RESERVED:
			    _index = 0;
				break;
			   
			  case _DONOTBLOCK:
			    _index = 1;
				break;
			   
			  case _WHITELINE:
			    _index = 2;
				break;
			   
			  case _MERGINGLANELEFT:
			    _index = 3;
				break;
			   
			  case _MERGINGLANERIGHT:
			    _index = 4;
				break;
			   
			  case _CURBONLEFT:
			    _index = 5;
				break;
			   
			  case _CURBONRIGHT:
			    _index = 6;
				break;
			   
			  case _LOADINGZONEONLEFT:
			    _index = 7;
				break;
			   
			  case _LOADINGZONEONRIGHT:
			    _index = 8;
				break;
			   
			  case _TURNOUTPOINTONLEFT:
			    _index = 9;
				break;
			   
			  case _TURNOUTPOINTONRIGHT:
			    _index = 10;
				break;
			   
			  case _ADJACENTPARKINGONLEFT:
			    _index = 11;
				break;
			   
			  case _ADJACENTPARKINGONRIGHT:
			    _index = 12;
				break;
			   
			  case _ADJACENTBIKELANEONLEFT:
			    _index = 13;
				break;
			   
			  case _ADJACENTBIKELANEONRIGHT:
			    _index = 14;
				break;
			   
			  case _SHAREDBIKELANE:
			    _index = 15;
				break;
			   
			  case _BIKEBOXINFRONT:
			    _index = 16;
				break;
			   
			  case _TRANSITSTOPONLEFT:
			    _index = 17;
				break;
			   
			  case _TRANSITSTOPONRIGHT:
			    _index = 18;
				break;
			   
			  case _TRANSITSTOPINLANE:
			    _index = 19;
				break;
			   
			  case _SHAREDWITHTRACKEDVEHICLE:
			    _index = 20;
				break;
			   
			  case _SAFEISLAND:
			    _index = 21;
				break;
			   
			  case _LOWCURBSPRESENT:
			    _index = 22;
				break;
			   
			  case _RUMBLESTRIPPRESENT:
			    _index = 23;
				break;
			   
			  case _AUDIBLESIGNALINGPRESENT:
			    _index = 24;
				break;
			   
			  case _ADAPTIVETIMINGPRESENT:
			    _index = 25;
				break;
			   
			  case _RFSIGNALREQUESTPRESENT:
			    _index = 26;
				break;
			   
			  case _PARTIALCURBINTRUSION:
			    _index = 27;
				break;
			   
			  case _TAPERTOLEFT:
			    _index = 28;
				break;
			   
			  case _TAPERTORIGHT:
			    _index = 29;
				break;
			   
			  case _TAPERTOCENTERLINE:
			    _index = 30;
				break;
			   
			  case _PARALLELPARKING:
			    _index = 31;
				break;
			   
			  case _HEADINPARKING:
			    _index = 32;
				break;
			   
			  case _FREEPARKING:
			    _index = 33;
				break;
			   
			  case _TIMERESTRICTIONSONPARKING:
			    _index = 34;
				break;
			   
			  case _COSTTOPARK:
			    _index = 35;
				break;
			   
			  case _MIDBLOCKCURBPRESENT:
			    _index = 36;
				break;
			   
			  case _UNEVENPAVEMENTPRESENT:
			    _index = 37;
				break;
			   
			  // Any value outside the 38 known constants is written on the extension path with its
			  // raw value as the index; __UNDEFINED has no encoding. Known values always take the
			  // constrained path.
			  default:
					// The check comes before anything is written, so when the sentinel throws, the
					// buffer has received no bits for this value.
					if (mValue == __UNDEFINED)
						throw new Asn1InvalidEnumException(mValue);
					_index = mValue;
					extbit = true;
				break;
			
			}
			// Written after the switch, so a throw in the default case leaves the buffer
			// untouched; its value then picks which number format follows, in the order
			// DecodeEnumValue reads them.
			buffer.EncodeBit(extbit, "extbit");
			if (extbit)
			{
			  buffer.EncodeSmallNonNegWholeNumber(_index);
			}
			else
			{
			  // Uses the same 38 that DecodeEnumValue passes, so indexes 0 through 37 written here
			  // read back unchanged.
			  buffer.EncodeConsWholeNumber(_index, 38L);
			}
		}

		/// <summary>
		/// Writes mValue as XML by emitting a named value for each root constant, using the same
		/// names ParseValue accepts, so a value written here parses back to the same constant. A
		/// null elemName is replaced by the type name before any output. Values with no name,
		/// including __UNDEFINED, go to the inherited Encode.
		/// </summary>
		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{	
			if (elemName == null)
			  elemName = "SegmentAttributeXY";
			 
			// Each test returns once matched, so exactly one named value is written for a root
			// constant; the order of the tests does not change the result because the constants
			// are distinct.
			if (mValue == _RESERVED)
			{
			  buffer.EncodeNamedValue("reserved", elemName);
			return;
			}
			 
			if (mValue == _DONOTBLOCK)
			{
			  buffer.EncodeNamedValue("doNotBlock", elemName);
			return;
			}
			 
			if (mValue == _WHITELINE)
			{
			  buffer.EncodeNamedValue("whiteLine", elemName);
			return;
			}
			 
			if (mValue == _MERGINGLANELEFT)
			{
			  buffer.EncodeNamedValue("mergingLaneLeft", elemName);
			return;
			}
			 
			if (mValue == _MERGINGLANERIGHT)
			{
			  buffer.EncodeNamedValue("mergingLaneRight", elemName);
			return;
			}
			 
			if (mValue == _CURBONLEFT)
			{
			  buffer.EncodeNamedValue("curbOnLeft", elemName);
			return;
			}
			 
			if (mValue == _CURBONRIGHT)
			{
			  buffer.EncodeNamedValue("curbOnRight", elemName);
			return;
			}
			 
			if (mValue == _LOADINGZONEONLEFT)
			{
			  buffer.EncodeNamedValue("loadingzoneOnLeft", elemName);
			return;
			}
			 
			if (mValue == _LOADINGZONEONRIGHT)
			{
			  buffer.EncodeNamedValue("loadingzoneOnRight", elemName);
			return;
			}
			 
			if (mValue == _TURNOUTPOINTONLEFT)
			{
			  buffer.EncodeNamedValue("turnOutPointOnLeft", elemName);
			return;
			}
			 
			if (mValue == _TURNOUTPOINTONRIGHT)
			{
			  buffer.EncodeNamedValue("turnOutPointOnRight", elemName);
			return;
			}
			 
			if (mValue == _ADJACENTPARKINGONLEFT)
			{
			  buffer.EncodeNamedValue("adjacentParkingOnLeft", elemName);
			return;
			}
			 
			if (mValue == _ADJACENTPARKINGONRIGHT)
			{
			  buffer.EncodeNamedValue("adjacentParkingOnRight", elemName);
			return;
			}
			 
			if (mValue == _ADJACENTBIKELANEONLEFT)
			{
			  buffer.EncodeNamedValue("adjacentBikeLaneOnLeft", elemName);
			return;
			}
			 
			if (mValue == _ADJACENTBIKELANEONRIGHT)
			{
			  buffer.EncodeNamedValue("adjacentBikeLaneOnRight", elemName);
			return;
			}
			 
			if (mValue == _SHAREDBIKELANE)
			{
			  buffer.EncodeNamedValue("sharedBikeLane", elemName);
			return;
			}
			 
			if (mValue == _BIKEBOXINFRONT)
			{
			  buffer.EncodeNamedValue("bikeBoxInFront", elemName);
			return;
			}
			 
			if (mValue == _TRANSITSTOPONLEFT)
			{
			  buffer.EncodeNamedValue("transitStopOnLeft", elemName);
			return;
			}
			 
			if (mValue == _TRANSITSTOPONRIGHT)
			{
			  buffer.EncodeNamedValue("transitStopOnRight", elemName);
			return;
			}
			 
			if (mValue == _TRANSITSTOPINLANE)
			{
			  buffer.EncodeNamedValue("transitStopInLane", elemName);
			return;
			}
			 
			if (mValue == _SHAREDWITHTRACKEDVEHICLE)
			{
			  buffer.EncodeNamedValue("sharedWithTrackedVehicle", elemName);
			return;
			}
			 
			if (mValue == _SAFEISLAND)
			{
			  buffer.EncodeNamedValue("safeIsland", elemName);
			return;
			}
			 
			if (mValue == _LOWCURBSPRESENT)
			{
			  buffer.EncodeNamedValue("lowCurbsPresent", elemName);
			return;
			}
			 
			if (mValue == _RUMBLESTRIPPRESENT)
			{
			  buffer.EncodeNamedValue("rumbleStripPresent", elemName);
			return;
			}
			 
			if (mValue == _AUDIBLESIGNALINGPRESENT)
			{
			  buffer.EncodeNamedValue("audibleSignalingPresent", elemName);
			return;
			}
			 
			if (mValue == _ADAPTIVETIMINGPRESENT)
			{
			  buffer.EncodeNamedValue("adaptiveTimingPresent", elemName);
			return;
			}
			 
			if (mValue == _RFSIGNALREQUESTPRESENT)
			{
			  buffer.EncodeNamedValue("rfSignalRequestPresent", elemName);
			return;
			}
			 
			if (mValue == _PARTIALCURBINTRUSION)
			{
			  buffer.EncodeNamedValue("partialCurbIntrusion", elemName);
			return;
			}
			 
			if (mValue == _TAPERTOLEFT)
			{
			  buffer.EncodeNamedValue("taperToLeft", elemName);
			return;
			}
			 
			if (mValue == _TAPERTORIGHT)
			{
			  buffer.EncodeNamedValue("taperToRight", elemName);
			return;
			}
			 
			if (mValue == _TAPERTOCENTERLINE)
			{
			  buffer.EncodeNamedValue("taperToCenterLine", elemName);
			return;
			}
			 
			if (mValue == _PARALLELPARKING)
			{
			  buffer.EncodeNamedValue("parallelParking", elemName);
			return;
			}
			 
			if (mValue == _HEADINPARKING)
			{
			  buffer.EncodeNamedValue("headInParking", elemName);
			return;
			}
			 
			if (mValue == _FREEPARKING)
			{
			  buffer.EncodeNamedValue("freeParking", elemName);
			return;
			}
			 
			if (mValue == _TIMERESTRICTIONSONPARKING)
			{
			  buffer.EncodeNamedValue("timeRestrictionsOnParking", elemName);
			return;
			}
			 
			if (mValue == _COSTTOPARK)
			{
			  buffer.EncodeNamedValue("costToPark", elemName);
			return;
			}
			 
			if (mValue == _MIDBLOCKCURBPRESENT)
			{
			  buffer.EncodeNamedValue("midBlockCurbPresent", elemName);
			return;
			}
			 
			if (mValue == _UNEVENPAVEMENTPRESENT)
			{
			  buffer.EncodeNamedValue("unEvenPavementPresent", elemName);
			return;
			}
			 
			// Reached only when mValue is none of the 38 root constants; what is written then is
			// left to Asn1Enumerated.
			base.Encode(buffer, elemName);
		}

		/// <summary>
		/// Maps an XML name to its constant by exact, case-sensitive comparison, since
		/// string.Equals(string) compares ordinally. An unknown or differently cased name, such as
		/// "CurbOnLeft", returns __UNDEFINED instead of throwing; a null argument throws
		/// NullReferenceException at the first Equals call.
		/// </summary>
		public static int ParseValue(System.String value_)
		{
			if (value_.Equals("reserved"))
				return _RESERVED;
			if (value_.Equals("doNotBlock"))
				return _DONOTBLOCK;
			if (value_.Equals("whiteLine"))
				return _WHITELINE;
			if (value_.Equals("mergingLaneLeft"))
				return _MERGINGLANELEFT;
			if (value_.Equals("mergingLaneRight"))
				return _MERGINGLANERIGHT;
			if (value_.Equals("curbOnLeft"))
				return _CURBONLEFT;
			if (value_.Equals("curbOnRight"))
				return _CURBONRIGHT;
			if (value_.Equals("loadingzoneOnLeft"))
				return _LOADINGZONEONLEFT;
			if (value_.Equals("loadingzoneOnRight"))
				return _LOADINGZONEONRIGHT;
			if (value_.Equals("turnOutPointOnLeft"))
				return _TURNOUTPOINTONLEFT;
			if (value_.Equals("turnOutPointOnRight"))
				return _TURNOUTPOINTONRIGHT;
			if (value_.Equals("adjacentParkingOnLeft"))
				return _ADJACENTPARKINGONLEFT;
			if (value_.Equals("adjacentParkingOnRight"))
				return _ADJACENTPARKINGONRIGHT;
			if (value_.Equals("adjacentBikeLaneOnLeft"))
				return _ADJACENTBIKELANEONLEFT;
			if (value_.Equals("adjacentBikeLaneOnRight"))
				return _ADJACENTBIKELANEONRIGHT;
			if (value_.Equals("sharedBikeLane"))
				return _SHAREDBIKELANE;
			if (value_.Equals("bikeBoxInFront"))
				return _BIKEBOXINFRONT;
			if (value_.Equals("transitStopOnLeft"))
				return _TRANSITSTOPONLEFT;
			if (value_.Equals("transitStopOnRight"))
				return _TRANSITSTOPONRIGHT;
			if (value_.Equals("transitStopInLane"))
				return _TRANSITSTOPINLANE;
			if (value_.Equals("sharedWithTrackedVehicle"))
				return _SHAREDWITHTRACKEDVEHICLE;
			if (value_.Equals("safeIsland"))
				return _SAFEISLAND;
			if (value_.Equals("lowCurbsPresent"))
				return _LOWCURBSPRESENT;
			if (value_.Equals("rumbleStripPresent"))
				return _RUMBLESTRIPPRESENT;
			if (value_.Equals("audibleSignalingPresent"))
				return _AUDIBLESIGNALINGPRESENT;
			if (value_.Equals("adaptiveTimingPresent"))
				return _ADAPTIVETIMINGPRESENT;
			if (value_.Equals("rfSignalRequestPresent"))
				return _RFSIGNALREQUESTPRESENT;
			if (value_.Equals("partialCurbIntrusion"))
				return _PARTIALCURBINTRUSION;
			if (value_.Equals("taperToLeft"))
				return _TAPERTOLEFT;
			if (value_.Equals("taperToRight"))
				return _TAPERTORIGHT;
			if (value_.Equals("taperToCenterLine"))
				return _TAPERTOCENTERLINE;
			if (value_.Equals("parallelParking"))
				return _PARALLELPARKING;
			if (value_.Equals("headInParking"))
				return _HEADINPARKING;
			if (value_.Equals("freeParking"))
				return _FREEPARKING;
			if (value_.Equals("timeRestrictionsOnParking"))
				return _TIMERESTRICTIONSONPARKING;
			if (value_.Equals("costToPark"))
				return _COSTTOPARK;
			if (value_.Equals("midBlockCurbPresent"))
				return _MIDBLOCKCURBPRESENT;
			if (value_.Equals("unEvenPavementPresent"))
				return _UNEVENPAVEMENTPRESENT;
			
			// Callers pass this on to ValueOf, which turns it into the undefined instance.
			return __UNDEFINED;
		}

		/// <summary>
		/// Decoder the runtime calls for this type from packed binary or XML; both paths end in
		/// ValueOf, so both return the shared instances.
		/// </summary>
		public class Decoder : Asn1PerDecoder, Asn1XerDecoder
		{
			/// <summary>
			/// Chains the two static steps; an out-of-range root index throws inside
			/// DecodeEnumValue before ValueOf runs.
			/// </summary>
			public Asn1Type Decode(Asn1PerDecodeBuffer buffer)
			{
				return SegmentAttributeXY.ValueOf(SegmentAttributeXY.DecodeEnumValue(buffer));
			}

			 /// <summary>
			 /// Reads one value written as an element named after it. With asGroup false the reader
			 /// sits on a wrapper such as
			 /// &lt;SegmentAttributeXY&gt;&lt;curbOnLeft/&gt;&lt;/SegmentAttributeXY&gt;, and the
			 /// wrapper's start and end tags are consumed too; with asGroup true it must already
			 /// sit on the value element, such as &lt;curbOnLeft/&gt;. Either way the reader ends
			 /// just past the last tag consumed.
			 /// </summary>
			 public Asn1Type Decode(XmlReader reader, bool asGroup)
			{
			  if (!asGroup)
			  {
				// An empty wrapper has no value element inside, so it is rejected before the
				// reader moves into it.
				if (reader.IsEmptyElement)
					throw new Asn1Exception("unexpected empty element");
				reader.Read();
				// MoveToContent skips whitespace, comments and processing instructions, so the
				// checks below see the first real node: text gives tag expected, and an immediate
				// end tag gives empty element content.
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
					throw new XmlException("tag expected");
				if (reader.NodeType != XmlNodeType.Element)
					throw new Asn1Exception("empty element content");
			  }
			  
			  // The local name, without any prefix, is the value's name; it is captured here
			  // before the reader moves on.
			  String _str = reader.LocalName;

			  // Both <curbOnLeft/> and <curbOnLeft></curbOnLeft> are accepted; the longer form
			  // must close at once, with only whitespace or comments between the tags.
			  if (!reader.IsEmptyElement)
			  {
				reader.Read();
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
					throw new XmlException("tag expected");
				if (reader.NodeType != XmlNodeType.EndElement)
					throw new Asn1Exception("non-empty element content");
			  }

			  if (!asGroup)
			  {
				// Moves from the value element to the wrapper's end tag, which must come next; a
				// second value element raises end of element content expected.
				reader.Read();
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
					throw new XmlException("tag expected");
				if (reader.NodeType != XmlNodeType.EndElement)
					throw new Asn1Exception("end of element content expected");
			  }	  
			  // Steps past the last tag read: the wrapper's end tag with asGroup false, or the
			  // value element's empty or closing tag with asGroup true, leaving the reader on the
			  // following node for the caller.
			  reader.Read();
			 
			  // An unknown name does not throw here: ParseValue gives __UNDEFINED and ValueOf
			  // returns the undefined instance, so callers must check for it.
			  int _value = SegmentAttributeXY.ParseValue(_str);
			  SegmentAttributeXY _enum = SegmentAttributeXY.ValueOf(_value);
			  
			  return _enum;
			}
		}
	}
}
