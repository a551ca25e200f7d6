/*
 * PER-encoded ASN.1 types for a message header and related container fields. Each integer class
 * derives from Asn1Integer and fixes its value range in Encode and Decode. The sequence classes
 * ItsPduHeader, ActionID and PosConfidenceEllipse hold those integers as public fields and write
 * or read them one after another in a fixed order; on encode, a null field throws
 * Asn1MissingRequiredException. AltitudeConfidence is a sixteen-value enumeration whose instances
 * are shared and created lazily. Every type's static constructor passes the shared _rtkey to
 * Asn1Type._SetKey2.
 */
using Com.Garlabex.Asn1.Runtime;

namespace ITS_Container
{
    // sequence ItsPduHeader
    public class _ITS_ContainerValues
    {
        /// <summary>
        /// Shared by every static constructor in this file, each of which passes it to
        /// Asn1Type._SetKey2.
        /// </summary>
        static public readonly byte[] _rtkey = new byte[]  { 0x00 /* ASN.1 runtime key placeholder */ };

        public _ITS_ContainerValues() { }
    }

    /// <summary>
    /// Protocol version field of ItsPduHeader, limited to 0..255. The limits appear only in Encode
    /// and Decode, so the constructors accept any long.
    /// </summary>
    public class ItsPduHeader_protocolVersion : Asn1Integer    /*with constraints*/
    {

        static ItsPduHeader_protocolVersion()
        {
            // A static constructor runs once, before the type is first used, so the key is
            // registered before any Encode or Decode of this type. Every type below repeats this
            // call.
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Named version value 1, inside the 0..255 range that Encode accepts.
        /// </summary>
        public const int currentVersion = 1;

        public ItsPduHeader_protocolVersion() : base() { }
        public ItsPduHeader_protocolVersion(long value_) : base(value_) { }




        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // Reads a PER constrained whole number in 0..255. A range of 256 values takes 8 bits
            // on the wire.
            base.Decode(buffer, 0, 255);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            // Must use the same bounds as Decode, or writer and reader would disagree on the bit
            // width.
            base.Encode(buffer, 0, 255);
        }

    }

    /// <summary>
    /// Message type field of ItsPduHeader, also limited to 0..255.
    /// </summary>
    public class ItsPduHeader_messageID : Asn1Integer    /*with constraints*/
    {

        static ItsPduHeader_messageID()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Named message kinds 1 through 7. Value 0 and values 8..255 have no name here but still
        /// fall inside the encodable range.
        /// </summary>
        public const int denm = 1;
        public const int cam = 2;
        public const int poi = 3;
        public const int spat = 4;
        public const int map = 5;
        public const int ivi = 6;
        public const int ev_rsr = 7;

        public ItsPduHeader_messageID() : base() { }
        public ItsPduHeader_messageID(long value_) : base(value_) { }




        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // Same 0..255 bounds as protocolVersion, so both header fields take the same width.
            base.Decode(buffer, 0, 255);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, 0, 255);
        }

    }

    /// <summary>
    /// Station identifier limited to 0..4294967295, the full unsigned 32-bit range. ItsPduHeader
    /// and ActionID both use it.
    /// </summary>
    public class StationID : Asn1Integer    /*with constraints*/
    {

        static StationID()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }


        public StationID() : base() { }
        public StationID(long value_) : base(value_) { }




        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // PER writes the value minus the lower bound. With a lower bound of 0 the value goes
            // out as is; for example, station 1000 becomes offset 1000.
            base.Decode(buffer, 0, 4294967295);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, 0, 4294967295);
        }

    }

    /// <summary>
    /// Header sequence of protocolVersion, messageID and stationID, in that order. PER puts no
    /// field names on the wire, so Encode and Decode must keep this order.
    /// </summary>
    public class ItsPduHeader : Asn1Type
    {

        static ItsPduHeader()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Null until set by a constructor or by Decode. Encode throws if any of the three is still
        /// null.
        /// </summary>
        public ItsPduHeader_protocolVersion protocolVersion;
        public ItsPduHeader_messageID messageID;
        public StationID stationID;
        /// <summary>
        /// Leaves all fields null, so the object must be filled before Encode.
        /// </summary>
        public ItsPduHeader()
        {
            Init();
        }
        /// <summary>
        /// Stores the given objects as they are. A null argument is caught only later, by Encode.
        /// </summary>
        public ItsPduHeader(ItsPduHeader_protocolVersion protocolVersion_,
                            ItsPduHeader_messageID messageID_,
                            StationID stationID_)
        {
            protocolVersion = protocolVersion_;
            messageID = messageID_;
            stationID = stationID_;
        }
        /// <summary>
        /// Wraps raw numbers without range checks. An out-of-range value is met only when Encode
        /// applies the bounds.
        /// </summary>
        public ItsPduHeader(long protocolVersion_,
                            long messageID_,
                            long stationID_)
        {
            protocolVersion = new ItsPduHeader_protocolVersion(protocolVersion_);
            messageID = new ItsPduHeader_messageID(messageID_);
            stationID = new StationID(stationID_);
        }

        /// <summary>
        /// Clears every field. Decode calls it first so nothing from an earlier decode remains.
        /// </summary>
        public void Init()
        {
            protocolVersion = null;
            messageID = null;
            stationID = null;
        }

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // If a field throws, earlier fields keep their decoded values, the failing one holds a
            // fresh unfilled object, and later ones stay null.
            Init();

            // Each field is a new object, so decoding never changes instances that other code
            // passed to a constructor.
            protocolVersion = new ItsPduHeader_protocolVersion();
            protocolVersion.Decode(buffer);

            messageID = new ItsPduHeader_messageID();
            messageID.Decode(buffer);

            stationID = new StationID();
            stationID.Decode(buffer);
        }
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            // Each present field is wrapped in StartElement and EndElement calls to the buffer's
            // event dispatcher. A missing field stops the encode with
            // Asn1MissingRequiredException, and any fields before it are already in the buffer.
            if (protocolVersion != null)
            {
                buffer.Context.EventDispatcher.StartElement("protocolVersion", -1);
                protocolVersion.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("protocolVersion", -1);
            }
            else
                throw new Asn1MissingRequiredException("protocolVersion");
            if (messageID != null)
            {
                buffer.Context.EventDispatcher.StartElement("messageID", -1);
                messageID.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("messageID", -1);
            }
            else
                throw new Asn1MissingRequiredException("messageID");
            if (stationID != null)
            {
                buffer.Context.EventDispatcher.StartElement("stationID", -1);
                stationID.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("stationID", -1);
            }
            else
                throw new Asn1MissingRequiredException("stationID");
        }

    }

    // sequence ActionID

    // integer (0..65535)
    public class SequenceNumber : Asn1Integer    /*with constraints*/
    {

        static SequenceNumber()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }


        public SequenceNumber() : base() { }
        public SequenceNumber(long value_) : base(value_) { }




        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // A range of 65536 values takes 16 bits in PER; for example, 300 is written as the
            // 16-bit number 300.
            base.Decode(buffer, 0, 65535);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, 0, 65535);
        }

    }

    /// <summary>
    /// Identifier made of an originating station and a sequence number, encoded and decoded in that
    /// order.
    /// </summary>
    public class ActionID : Asn1Type
    {

        static ActionID()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Both fields are required. Encode throws Asn1MissingRequiredException naming whichever
        /// one is null.
        /// </summary>
        public StationID originatingStationID;
        public SequenceNumber sequenceNumber;
        public ActionID()
        {
            Init();
        }
        /// <summary>
        /// Keeps the passed objects, so later changes to them show up in this ActionID.
        /// </summary>
        public ActionID(StationID originatingStationID_,
                        SequenceNumber sequenceNumber_)
        {
            originatingStationID = originatingStationID_;
            sequenceNumber = sequenceNumber_;
        }
        /// <summary>
        /// Builds the field objects from raw values. The ranges 0..4294967295 and 0..65535 apply
        /// only when encoding or decoding.
        /// </summary>
        public ActionID(long originatingStationID_,
                        long sequenceNumber_)
        {
            originatingStationID = new StationID(originatingStationID_);
            sequenceNumber = new SequenceNumber(sequenceNumber_);
        }

        public void Init()
        {
            originatingStationID = null;
            sequenceNumber = null;
        }

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // Clears both fields before reading, then reads them in the order Encode writes them.
            Init();

            originatingStationID = new StationID();
            originatingStationID.Decode(buffer);

            sequenceNumber = new SequenceNumber();
            sequenceNumber.Decode(buffer);
        }
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            // originatingStationID goes first. Swapping the two blocks would break reading by
            // Decode above.
            if (originatingStationID != null)
            {
                buffer.Context.EventDispatcher.StartElement("originatingStationID", -1);
                originatingStationID.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("originatingStationID", -1);
            }
            else
                throw new Asn1MissingRequiredException("originatingStationID");
            if (sequenceNumber != null)
            {
                buffer.Context.EventDispatcher.StartElement("sequenceNumber", -1);
                sequenceNumber.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("sequenceNumber", -1);
            }
            else
                throw new Asn1MissingRequiredException("sequenceNumber");
        }

    }

    #region  TimestampIts  VALUE
    // integer (0..4398046511103)
    public class TimestampIts : Asn1Integer    /*with constraints*/
    {

        static TimestampIts()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Named values at the bottom of the range. The upper bound 4398046511103 is 2^42 - 1,
        /// beyond int, and the constructor takes value_ as a long.
        /// </summary>
        public const int utcStartOf2004 = 0;
        public const int oneMillisecAfterUTCStartOf2004 = 1;

        public TimestampIts() : base() { }
        public TimestampIts(long value_) : base(value_) { }




        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // The bounds span 2^42 values, wider than any other integer type here.
            base.Decode(buffer, 0, 4398046511103);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, 0, 4398046511103);
        }

    }
    #endregion
    // integer (-900000000..900000001)
    public class Latitude : Asn1Integer    /*with constraints*/
    {

        static Latitude()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// By these constants, 10 units make one microdegree, so the lower bound -900000000 stands
        /// for 90 degrees south. The unavailable value, 900000001, sits one above 900000000.
        /// </summary>
        public const int oneMicrodegreeSouth = -10;
        public const int oneMicrodegreeNorth = 10;
        public const int unavailable = 900000001;

        public Latitude() : base() { }
        public Latitude(long value_) : base(value_) { }




        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // PER writes the value minus the lower bound; for example, 0 goes out as 900000000 and
            // -900000000 as 0.
            base.Decode(buffer, -900000000, 900000001);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, -900000000, 900000001);
        }

    }

    // integer (-1800000000..1800000001)
    public class Longitude : Asn1Integer    /*with constraints*/
    {

        static Longitude()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Same 10-units-per-microdegree scale as Latitude over twice the span. The unavailable
        /// value, 1800000001, is one above 1800000000.
        /// </summary>
        public const int oneMicrodegreeWest = -10;
        public const int oneMicrodegreeEast = 10;
        public const int unavailable = 1800000001;

        public Longitude() : base() { }
        public Longitude(long value_) : base(value_) { }




        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // Spans 3600000002 possible values, against Latitude's 1800000002.
            base.Decode(buffer, -1800000000, 1800000001);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, -1800000000, 1800000001);
        }

    }
    #region  SemiAxisLength  VALUE
    // integer (0..4095)
    public class SemiAxisLength : Asn1Integer    /*with constraints*/
    {

        static SemiAxisLength()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public const int oneCentimeter = 1;
        /// <summary>
        /// The values 4094 and 4095 carry the named meanings outOfRange and unavailable, which
        /// leaves 0..4093 for ordinary lengths.
        /// </summary>
        public const int outOfRange = 4094;
        public const int unavailable = 4095;

        public SemiAxisLength() : base() { }
        public SemiAxisLength(long value_) : base(value_) { }




        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            base.Decode(buffer, 0, 4095);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, 0, 4095);
        }

    }

    // integer (0..3601)
    public class HeadingValue : Asn1Integer    /*with constraints*/
    {

        static HeadingValue()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// The four compass constants are 900 units apart. The unavailable value, 3601, is the top
        /// of the 0..3601 range.
        /// </summary>
        public const int wgs84North = 0;
        public const int wgs84East = 900;
        public const int wgs84South = 1800;
        public const int wgs84West = 2700;
        public const int unavailable = 3601;

        public HeadingValue() : base() { }
        public HeadingValue(long value_) : base(value_) { }




        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            base.Decode(buffer, 0, 3601);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, 0, 3601);
        }

    }
    #endregion
    /// <summary>
    /// Sequence of two SemiAxisLength values and one HeadingValue. The field order here is the wire
    /// order.
    /// </summary>
    public class PosConfidenceEllipse : Asn1Type
    {

        static PosConfidenceEllipse()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public SemiAxisLength semiMajorConfidence;
        public SemiAxisLength semiMinorConfidence;
        /// <summary>
        /// Typed as HeadingValue, so its 0..3601 bounds apply rather than the 0..4095 of the two
        /// lengths above.
        /// </summary>
        public HeadingValue semiMajorOrientation;
        public PosConfidenceEllipse()
        {
            Init();
        }
        public PosConfidenceEllipse(SemiAxisLength semiMajorConfidence_,
                                    SemiAxisLength semiMinorConfidence_,
                                    HeadingValue semiMajorOrientation_)
        {
            semiMajorConfidence = semiMajorConfidence_;
            semiMinorConfidence = semiMinorConfidence_;
            semiMajorOrientation = semiMajorOrientation_;
        }
        /// <summary>
        /// Raw values go to SemiAxisLength, SemiAxisLength and HeadingValue, in that order. No
        /// bounds are checked here.
        /// </summary>
        public PosConfidenceEllipse(long semiMajorConfidence_,
                                    long semiMinorConfidence_,
                                    long semiMajorOrientation_)
        {
            semiMajorConfidence = new SemiAxisLength(semiMajorConfidence_);
            semiMinorConfidence = new SemiAxisLength(semiMinorConfidence_);
            semiMajorOrientation = new HeadingValue(semiMajorOrientation_);
        }

        public void Init()
        {
            semiMajorConfidence = null;
            semiMinorConfidence = null;
            semiMajorOrientation = null;
        }

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // Same reset-then-read pattern as ItsPduHeader.Decode.
            Init();

            semiMajorConfidence = new SemiAxisLength();
            semiMajorConfidence.Decode(buffer);

            semiMinorConfidence = new SemiAxisLength();
            semiMinorConfidence.Decode(buffer);

            semiMajorOrientation = new HeadingValue();
            semiMajorOrientation.Decode(buffer);
        }
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            // Fields are written major, minor, then orientation, matching the order Decode reads.
            if (semiMajorConfidence != null)
            {
                buffer.Context.EventDispatcher.StartElement("semiMajorConfidence", -1);
                semiMajorConfidence.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("semiMajorConfidence", -1);
            }
            else
                throw new Asn1MissingRequiredException("semiMajorConfidence");
            if (semiMinorConfidence != null)
            {
                buffer.Context.EventDispatcher.StartElement("semiMinorConfidence", -1);
                semiMinorConfidence.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("semiMinorConfidence", -1);
            }
            else
                throw new Asn1MissingRequiredException("semiMinorConfidence");
            if (semiMajorOrientation != null)
            {
                buffer.Context.EventDispatcher.StartElement("semiMajorOrientation", -1);
                semiMajorOrientation.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("semiMajorOrientation", -1);
            }
            else
                throw new Asn1MissingRequiredException("semiMajorOrientation");
        }

    }

    #region  AltitudeValue  VALUE
    // integer (-100000..800001)
    public class AltitudeValue : Asn1Integer    /*with constraints*/
    {

        static AltitudeValue()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Value 0 is named referenceEllipsoidSurface and 1 is named oneCentimeter, so negative
        /// values down to -100000 lie below that surface. The value 800001 is named unavailable and
        /// is the top of the range.
        /// </summary>
        public const int referenceEllipsoidSurface = 0;
        public const int oneCentimeter = 1;
        public const int unavailable = 800001;

        public AltitudeValue() : base() { }
        public AltitudeValue(long value_) : base(value_) { }


  

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // PER writes the value plus 100000; for example, 0 goes out as 100000 and 800001 as
            // 900001.
            base.Decode(buffer, -100000, 800001);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, -100000, 800001);
        }

    }
    #endregion
    /// <summary>
    /// Sixteen-value enumeration. Each index 0..15 has one shared instance, made on first request
    /// by its named factory method.
    /// </summary>
    public class AltitudeConfidence : Asn1Enumerated
    {

        static AltitudeConfidence()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Caches for the factory methods, each null until its method is first called.
        /// </summary>
        private static AltitudeConfidence _alt_000_01;
        private static AltitudeConfidence _alt_000_02;
        private static AltitudeConfidence _alt_000_05;
        private static AltitudeConfidence _alt_000_10;
        private static AltitudeConfidence _alt_000_20;
        private static AltitudeConfidence _alt_000_50;
        private static AltitudeConfidence _alt_001_00;
        private static AltitudeConfidence _alt_002_00;
        private static AltitudeConfidence _alt_005_00;
        private static AltitudeConfidence _alt_010_00;
        private static AltitudeConfidence _alt_020_00;
        private static AltitudeConfidence _alt_050_00;
        private static AltitudeConfidence _alt_100_00;
        private static AltitudeConfidence _alt_200_00;
        private static AltitudeConfidence _outOfRange;
        private static AltitudeConfidence _unavailable;

        /// <summary>
        /// Protected, so code outside this class and its subclasses gets instances only through the
        /// factory methods or ValueOf.
        /// </summary>
        protected AltitudeConfidence(int value_) : base(value_) { }
        /// <summary>
        /// Each factory returns the same instance on every call after the first. Names follow index
        /// order, from alt_000_01 at 0 up to alt_200_00 at 13.
        /// </summary>
        public static AltitudeConfidence alt_000_01()
        {
            if (_alt_000_01 == null)
                _alt_000_01 = new AltitudeConfidence(0);
            return _alt_000_01;
        }


        public static AltitudeConfidence alt_000_02()
        {
            if (_alt_000_02 == null)
                _alt_000_02 = new AltitudeConfidence(1);
            return _alt_000_02;
        }


        public static AltitudeConfidence alt_000_05()
        {
            if (_alt_000_05 == null)
                _alt_000_05 = new AltitudeConfidence(2);
            return _alt_000_05;
        }


        public static AltitudeConfidence alt_000_10()
        {
            if (_alt_000_10 == null)
                _alt_000_10 = new AltitudeConfidence(3);
            return _alt_000_10;
        }


        public static AltitudeConfidence alt_000_20()
        {
            if (_alt_000_20 == null)
                _alt_000_20 = new AltitudeConfidence(4);
            return _alt_000_20;
        }


        public static AltitudeConfidence alt_000_50()
        {
            if (_alt_000_50 == null)
                _alt_000_50 = new AltitudeConfidence(5);
            return _alt_000_50;
        }


        public static AltitudeConfidence alt_001_00()
        {
            if (_alt_001_00 == null)
                _alt_001_00 = new AltitudeConfidence(6);
            return _alt_001_00;
        }


        public static AltitudeConfidence alt_002_00()
        {
            if (_alt_002_00 == null)
                _alt_002_00 = new AltitudeConfidence(7);
            return _alt_002_00;
        }


        public static AltitudeConfidence alt_005_00()
        {
            if (_alt_005_00 == null)
                _alt_005_00 = new AltitudeConfidence(8);
            return _alt_005_00;
        }


        public static AltitudeConfidence alt_010_00()
        {
            if (_alt_010_00 == null)
                _alt_010_00 = new AltitudeConfidence(9);
            return _alt_010_00;
        }


        public static AltitudeConfidence alt_020_00()
        {
            if (_alt_020_00 == null)
                _alt_020_00 = new AltitudeConfidence(10);
            return _alt_020_00;
        }


        public static AltitudeConfidence alt_050_00()
        {
            if (_alt_050_00 == null)
                _alt_050_00 = new AltitudeConfidence(11);
            return _alt_050_00;
        }


        public static AltitudeConfidence alt_100_00()
        {
            if (_alt_100_00 == null)
                _alt_100_00 = new AltitudeConfidence(12);
            return _alt_100_00;
        }


        public static AltitudeConfidence alt_200_00()
        {
            if (_alt_200_00 == null)
                _alt_200_00 = new AltitudeConfidence(13);
            return _alt_200_00;
        }


        /// <summary>
        /// outOfRange and unavailable take the last two indexes, 14 and 15.
        /// </summary>
        public static AltitudeConfidence outOfRange()
        {
            if (_outOfRange == null)
                _outOfRange = new AltitudeConfidence(14);
            return _outOfRange;
        }


        public static AltitudeConfidence unavailable()
        {
            if (_unavailable == null)
                _unavailable = new AltitudeConfidence(15);
            return _unavailable;
        }


        /// <summary>
        /// Maps an index to its shared instance; for example, ValueOf(7) returns alt_002_00().
        /// Anything outside 0..15, negatives included, throws Asn1InvalidEnumException carrying
        /// that value.
        /// </summary>
        public static AltitudeConfidence ValueOf(int _value)
        {
            switch (_value)
            {
                case 0 : return alt_000_01();
                case 1 : return alt_000_02();
                case 2 : return alt_000_05();
                case 3 : return alt_000_10();
                case 4 : return alt_000_20();
                case 5 : return alt_000_50();
                case 6 : return alt_001_00();
                case 7 : return alt_002_00();
                case 8 : return alt_005_00();
                case 9 : return alt_010_00();
                case 10 : return alt_020_00();
                case 11 : return alt_050_00();
                case 12 : return alt_100_00();
                case 13 : return alt_200_00();
                case 14 : return outOfRange();
                case 15 : return unavailable();
                default:
                    throw new Asn1InvalidEnumException((long)_value);
            }
        }

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // The 16 matches the sixteen enumerators. PER writes an index chosen from 16 values in
            // 4 bits.
            int enumValue = (int)buffer.DecodeConsWholeNumber(16);

            // The wire index and mValue are the same number. The switch only rejects values
            // outside 0..15.
            switch (enumValue)
            {
                case 0 : mValue = 0; break;
                case 1 : mValue = 1; break;
                case 2 : mValue = 2; break;
                case 3 : mValue = 3; break;
                case 4 : mValue = 4; break;
                case 5 : mValue = 5; break;
                case 6 : mValue = 6; break;
                case 7 : mValue = 7; break;
                case 8 : mValue = 8; break;
                case 9 : mValue = 9; break;
                case 10 : mValue = 10; break;
                case 11 : mValue = 11; break;
                case 12 : mValue = 12; break;
                case 13 : mValue = 13; break;
                case 14 : mValue = 14; break;
                case 15 : mValue = 15; break;
                default:
                    throw new Asn1InvalidEnumException((long)enumValue);
            }

        }
        

        /// <summary>
        /// Reads the same index as Decode but needs no instance. It returns the raw int, which
        /// ValueOf can turn into the shared object.
        /// </summary>
        public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
        {
            int enumValue = (int)buffer.DecodeConsWholeNumber(16);
            switch (enumValue)
            {
                case 0 : return 0;
                case 1 : return 1;
                case 2 : return 2;
                case 3 : return 3;
                case 4 : return 4;
                case 5 : return 5;
                case 6 : return 6;
                case 7 : return 7;
                case 8 : return 8;
                case 9 : return 9;
                case 10 : return 10;
                case 11 : return 11;
                case 12 : return 12;
                case 13 : return 13;
                case 14 : return 14;
                case 15 : return 15;
                default:
                    throw new Asn1InvalidEnumException((long)enumValue);
            }
        }
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            int enumValue;
            // Rejects an mValue outside 0..15 before this method writes anything, so a bad value
            // leaves the buffer untouched.
            switch (this.mValue)
            {
                case 0 :
                    enumValue = 0;
                    break;
                case 1 :
                    enumValue = 1;
                    break;
                case 2 :
                    enumValue = 2;
                    break;
                case 3 :
                    enumValue = 3;
                    break;
                case 4 :
                    enumValue = 4;
                    break;
                case 5 :
                    enumValue = 5;
                    break;
                case 6 :
                    enumValue = 6;
                    break;
                case 7 :
                    enumValue = 7;
                    break;
                case 8 :
                    enumValue = 8;
                    break;
                case 9 :
                    enumValue = 9;
                    break;
                case 10 :
                    enumValue = 10;
                    break;
                case 11 :
                    enumValue = 11;
                    break;
                case 12 :
                    enumValue = 12;
                    break;
                case 13 :
                    enumValue = 13;
                    break;
                case 14 :
                    enumValue = 14;
                    break;
                case 15 :
                    enumValue = 15;
                    break;
                default:
                    throw new Asn1InvalidEnumException((long)this.mValue);
            }

            // This 16 must match the 16 in Decode and DecodeEnumValue, or the reader would use a
            // different width.
            buffer.EncodeConsWholeNumber((long)enumValue, 16);
        }

    }
}
