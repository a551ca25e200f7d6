/*
 * Encodes and decodes a group of ASN.1 road and vehicle status types with the Packed Encoding
 * Rules. Each class has a Decode that reads from an Asn1PerDecodeBuffer and an Encode that writes
 * the same fields to an Asn1PerEncodeBuffer, in the same order and with the same bounds, so the
 * two must change together. Bit strings expose their flags as bit-index constants, integer types
 * carry only their value range, and enumerations hand out one shared instance per value through
 * lazy static factories and ValueOf. ClosedLanes, RestrictedTypes and ItineraryPath write their
 * own preamble bits or lengths, then call each member's Encode or Decode in turn.
 */
using Com.Garlabex.Asn1.Runtime;
using System.Collections;

namespace ITS_Container
{
    /// <summary>
    /// Fixed 20-bit string of four rows of five flags: left, right and mid occupied, then not
    /// detectable and not present. Row r's left flag sits at index 5*(r-1), so row3LeftOccupied is
    /// 10 and row3NotPresent is 14.
    /// </summary>
    public class PositionOfOccupants : Asn1BitString
    {
        /// <summary>
        /// These are bit positions, not values; pass one to the indexer to test or set that flag.
        /// </summary>
        public static readonly int row1LeftOccupied;
        public static readonly int row1RightOccupied;
        public static readonly int row1MidOccupied;
        public static readonly int row1NotDetectable;
        public static readonly int row1NotPresent;
        public static readonly int row2LeftOccupied;
        public static readonly int row2RightOccupied;
        public static readonly int row2MidOccupied;
        public static readonly int row2NotDetectable;
        public static readonly int row2NotPresent;
        public static readonly int row3LeftOccupied;
        public static readonly int row3RightOccupied;
        public static readonly int row3MidOccupied;
        public static readonly int row3NotDetectable;
        public static readonly int row3NotPresent;
        public static readonly int row4LeftOccupied;
        public static readonly int row4RightOccupied;
        public static readonly int row4MidOccupied;
        public static readonly int row4NotDetectable;
        public static readonly int row4NotPresent;

        /// <summary>
        /// Assigns indexes 0 to 19 in row order. Reordering them changes which wire bit each flag
        /// reads and writes, which breaks agreement with the other side.
        /// </summary>
        static PositionOfOccupants()
        {
            row1LeftOccupied = ((int)(0));
            row1RightOccupied = ((int)(1));
            row1MidOccupied = ((int)(2));
            row1NotDetectable = ((int)(3));
            row1NotPresent = ((int)(4));
            row2LeftOccupied = ((int)(5));
            row2RightOccupied = ((int)(6));
            row2MidOccupied = ((int)(7));
            row2NotDetectable = ((int)(8));
            row2NotPresent = ((int)(9));
            row3LeftOccupied = ((int)(10));
            row3RightOccupied = ((int)(11));
            row3MidOccupied = ((int)(12));
            row3NotDetectable = ((int)(13));
            row3NotPresent = ((int)(14));
            row4LeftOccupied = ((int)(15));
            row4RightOccupied = ((int)(16));
            row4MidOccupied = ((int)(17));
            row4NotDetectable = ((int)(18));
            row4NotPresent = ((int)(19));
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Three bytes give room for 24 bits, which covers indexes 0 to 19. The other constructors
        /// hand their input straight to the base type instead.
        /// </summary>
        public PositionOfOccupants() : base()
        {
            this.mValue = new byte[3];
            this[20] = false;
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public PositionOfOccupants(int numbits_, byte[] data) : base(numbits_, data)
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public PositionOfOccupants(bool[] bitValues) : base(bitValues)
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public PositionOfOccupants(string value_) : base(value_)
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public PositionOfOccupants(BitArray bitArray) : base(bitArray)
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// The lower and upper size bounds are both 20, so PER writes no length prefix, only the 20
        /// bits. Encode uses the same pair; changing one side alone would shift every field after
        /// this one.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            base.Decode(buffer, ((long)(20)), ((long)(20)));
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, ((long)(20)), ((long)(20)));
        }
    }
    /// <summary>
    /// Integer constrained to 1..1024. Of the two constants, hundredKg is the lowest value in that
    /// range and unavailable the highest; numbers outside the range cannot be represented.
    /// </summary>
    public class VehicleMass : Asn1Integer
    {
        public const int hundredKg = 1;
        public const int unavailable = 1024;

        static VehicleMass()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public VehicleMass() : base()
        {
        }

        public VehicleMass(long value_) : base(value_)
        {
        }

        /// <summary>
        /// PER sends the value minus the lower bound 1, so 1 goes out as 0 and 1024 as 1023. Encode
        /// must keep the same bounds.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            base.Decode(buffer, ((long)(1)), ((long)(1024)));
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, ((long)(1)), ((long)(1024)));
        }
    }
    /// <summary>
    /// Two-value enumeration with no extension marker. Each value has one shared instance, made on
    /// first use. ValueOf maps 0 and 1 to those instances and throws Asn1InvalidEnumException for
    /// any other number.
    /// </summary>
    public class RequestResponseIndication : Asn1Enumerated
    {
        protected RequestResponseIndication(int value_) : base(value_)
        {
        }

        static RequestResponseIndication()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        private static RequestResponseIndication _request;
        private static RequestResponseIndication _response;

        /// <summary>
        /// Every call after the first returns the same object, so callers may compare results by
        /// reference.
        /// </summary>
        public static RequestResponseIndication request()
        {
            if ((_request == null))
            {
                _request = new RequestResponseIndication(((int)(0)));
            }
            return _request;
        }

        public static RequestResponseIndication response()
        {
            if ((_response == null))
            {
                _response = new RequestResponseIndication(((int)(1)));
            }
            return _response;
        }


        public static RequestResponseIndication ValueOf(int _value)
        {
            switch (_value)
            {
                case ((int)(0)):
                    return request();

                case ((int)(1)):
                    return response();

                default:
                    throw new Asn1InvalidEnumException(((long)(_value)));
            }
        }

        /// <summary>
        /// Reads a constrained whole number over 2 values, which is one bit, and stores it in this
        /// object. Because it overwrites mValue in place, it belongs on a fresh object, not on one
        /// returned by request() or response(), which are shared.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            int o__Int = ((int)(buffer.DecodeConsWholeNumber(((long)(2)))));
            switch (o__Int)
            {
                case ((int)(0)):
                    this.mValue = ((int)(0));
                    return;

                case ((int)(1)):
                    this.mValue = ((int)(1));
                    return;

                default:
                    throw new Asn1InvalidEnumException(((long)(o__Int)));
            }
        }

        /// <summary>
        /// Same read as Decode, but it returns the number instead of storing it, for callers that
        /// then take the shared instance from ValueOf.
        /// </summary>
        public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
        {
            int o__Int = ((int)(buffer.DecodeConsWholeNumber(((long)(2)))));
            switch (o__Int)
            {
                case ((int)(0)):
                    return ((int)(0));

                case ((int)(1)):
                    return ((int)(1));

                default:
                    throw new Asn1InvalidEnumException(((long)(o__Int)));
            }
        }

        /// <summary>
        /// Anything but 0 or 1 throws before a bit is written, so the buffer never receives a
        /// partial value.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            int o__Int;
            switch (this.mValue)
            {
                case ((int)(0)):
                    o__Int = ((int)(0));
                    break;

                case ((int)(1)):
                    o__Int = ((int)(1));
                    break;

                default:
                    throw new Asn1InvalidEnumException(((long)(this.mValue)));
            }
            buffer.EncodeConsWholeNumber(((long)(o__Int)), ((long)(2)));
        }
    }
    /// <summary>
    /// Integer constrained to -60..67. The two end constants are the bounds themselves, so a value
    /// must already lie within that range before Encode.
    /// </summary>
    public class Temperature : Asn1Integer
    {
        public const int equalOrSmallerThanMinus60Deg = -60;
        public const int oneDegreeCelsius = 1;
        public const int equalOrGreaterThan67Deg = 67;

        static Temperature()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public Temperature() : base()
        {
        }

        public Temperature(long value_) : base(value_)
        {
        }

        /// <summary>
        /// The range holds 128 values, so PER writes value + 60 in 7 bits: -60 becomes 0, 0 becomes
        /// 60 and 67 becomes 127.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            base.Decode(buffer, -60, ((long)(67)));
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, -60, ((long)(67)));
        }
    }
    /// <summary>
    /// Fixed two-bit string: bit 0 is lightBarActivated and bit 1 is sirenActivated. With only the
    /// siren on, bit 0 is false and bit 1 is true.
    /// </summary>
    public class LightBarSirenInUse : Asn1BitString
    {
        public static readonly int lightBarActivated;
        public static readonly int sirenActivated;

        static LightBarSirenInUse()
        {
            lightBarActivated = ((int)(0));
            sirenActivated = ((int)(1));
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// One byte is enough for the two bits.
        /// </summary>
        public LightBarSirenInUse() : base()
        {
            this.mValue = new byte[1];
            this[2] = false;
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public LightBarSirenInUse(int numbits_, byte[] data) : base(numbits_, data)
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public LightBarSirenInUse(bool[] bitValues) : base(bitValues)
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public LightBarSirenInUse(string value_) : base(value_)
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public LightBarSirenInUse(BitArray bitArray) : base(bitArray)
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Both size bounds are 2, so exactly two bits go on the wire, with no length.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            base.Decode(buffer, ((long)(2)), ((long)(2)));
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, ((long)(2)), ((long)(2)));
        }
    }
    /// <summary>
    /// Three-value enumeration without extension. Unlike TrafficRule, its ValueOf throws for
    /// unknown numbers instead of returning an undefined instance.
    /// </summary>
    public class HardShoulderStatus : Asn1Enumerated
    {
        protected HardShoulderStatus(int value_) : base(value_)
        {
        }

        static HardShoulderStatus()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        private static HardShoulderStatus _availableForStopping;
        private static HardShoulderStatus _closed;
        private static HardShoulderStatus _availableForDriving;

        /// <summary>
        /// Created once on first call and shared from then on; ClosedLanes.Decode ends up holding
        /// these shared objects.
        /// </summary>
        public static HardShoulderStatus availableForStopping()
        {
            if ((_availableForStopping == null))
            {
                _availableForStopping = new HardShoulderStatus(((int)(0)));
            }
            return _availableForStopping;
        }

        public static HardShoulderStatus closed()
        {
            if ((_closed == null))
            {
                _closed = new HardShoulderStatus(((int)(1)));
            }
            return _closed;
        }

        public static HardShoulderStatus availableForDriving()
        {
            if ((_availableForDriving == null))
            {
                _availableForDriving = new HardShoulderStatus(((int)(2)));
            }
            return _availableForDriving;
        }


        /// <summary>
        /// 0, 1 and 2 map to the shared instances; any other number throws
        /// Asn1InvalidEnumException.
        /// </summary>
        public static HardShoulderStatus ValueOf(int _value)
        {
            switch (_value)
            {
                case ((int)(0)):
                    return availableForStopping();

                case ((int)(1)):
                    return closed();

                case ((int)(2)):
                    return availableForDriving();

                default:
                    throw new Asn1InvalidEnumException(((long)(_value)));
            }
        }

        /// <summary>
        /// Three values are read as a constrained whole number over 3 choices. A number outside
        /// 0..2 reaches the default case and throws rather than being stored.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            int o__Int = ((int)(buffer.DecodeConsWholeNumber(((long)(3)))));
            switch (o__Int)
            {
                case ((int)(0)):
                    this.mValue = ((int)(0));
                    return;

                case ((int)(1)):
                    this.mValue = ((int)(1));
                    return;

                case ((int)(2)):
                    this.mValue = ((int)(2));
                    return;

                default:
                    throw new Asn1InvalidEnumException(((long)(o__Int)));
            }
        }

        /// <summary>
        /// ClosedLanes.Decode calls this and passes the result to ValueOf. As a result its field
        /// holds a shared instance and no object is decoded in place.
        /// </summary>
        public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
        {
            int o__Int = ((int)(buffer.DecodeConsWholeNumber(((long)(3)))));
            switch (o__Int)
            {
                case ((int)(0)):
                    return ((int)(0));

                case ((int)(1)):
                    return ((int)(1));

                case ((int)(2)):
                    return ((int)(2));

                default:
                    throw new Asn1InvalidEnumException(((long)(o__Int)));
            }
        }

        /// <summary>
        /// The wire number equals mValue. Renumbering a case here means changing Decode and
        /// DecodeEnumValue the same way, or decoded values shift.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            int o__Int;
            switch (this.mValue)
            {
                case ((int)(0)):
                    o__Int = ((int)(0));
                    break;

                case ((int)(1)):
                    o__Int = ((int)(1));
                    break;

                case ((int)(2)):
                    o__Int = ((int)(2));
                    break;

                default:
                    throw new Asn1InvalidEnumException(((long)(this.mValue)));
            }
            buffer.EncodeConsWholeNumber(((long)(o__Int)), ((long)(3)));
        }
    }
    /// <summary>
    /// Bit string of 1 to 14 bits. The named constants start at index 1; bit 0 has no name here.
    /// </summary>
    public class DrivingLaneStatus : Asn1BitString
    {
        /// <summary>
        /// Bit positions for use with the indexer, not flag values.
        /// </summary>
        public static readonly int outermostLaneClosed;
        public static readonly int secondLaneFromOutsideClosed;

        static DrivingLaneStatus()
        {
            outermostLaneClosed = ((int)(1));
            secondLaneFromOutsideClosed = ((int)(2));
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Two bytes give 16 bits, which is enough for the largest size of 14.
        /// </summary>
        public DrivingLaneStatus() : base()
        {
            this.mValue = new byte[2];
            this[14] = false;
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public DrivingLaneStatus(int numbits_, byte[] data) : base(numbits_, data)
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public DrivingLaneStatus(bool[] bitValues) : base(bitValues)
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public DrivingLaneStatus(string value_) : base(value_)
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public DrivingLaneStatus(BitArray bitArray) : base(bitArray)
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// The size varies from 1 to 14, so PER first writes a length over those 14 choices, then
        /// the bits. A 3-bit value goes out as length 3 followed by three bits.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            base.Decode(buffer, ((long)(1)), ((long)(14)));
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, ((long)(1)), ((long)(14)));
        }
    }
    /// <summary>
    /// Extensible SEQUENCE with an optional hard shoulder status, a required driving lane status,
    /// and any extension additions kept opaque in extElem1. Both directions follow the PER order:
    /// extension bit, presence bit, root fields, then additions.
    /// </summary>
    public class ClosedLanes : Asn1Type
    {

        static ClosedLanes()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        /// <summary>
        /// Optional: null means absent, and that is what the presence bit in Encode reflects.
        /// </summary>
        public HardShoulderStatus hardShoulderStatus;

        /// <summary>
        /// Required: Encode throws Asn1MissingRequiredException when it is null.
        /// </summary>
        public DrivingLaneStatus drivingLaneStatus;

        /// <summary>
        /// Holds extension additions as opaque open types, one entry per addition index. Null or
        /// empty means there are none.
        /// </summary>
        public Asn1OpenExt extElem1;

        /// <summary>
        /// Starts with all fields null, so drivingLaneStatus must be set before Encode.
        /// </summary>
        public ClosedLanes() : base()
        {
            this.Init();
        }

        public ClosedLanes(HardShoulderStatus hardShoulderStatus_, DrivingLaneStatus drivingLaneStatus_) : base()
        {
            this.hardShoulderStatus = hardShoulderStatus_;
            this.drivingLaneStatus = drivingLaneStatus_;
        }

        /// <summary>
        /// Leaves hardShoulderStatus null, which Encode writes as absent.
        /// </summary>
        public ClosedLanes(DrivingLaneStatus drivingLaneStatus_) : base()
        {
            this.drivingLaneStatus = drivingLaneStatus_;
        }

        public void Init()
        {
            this.hardShoulderStatus = null;
            this.drivingLaneStatus = null;
            this.extElem1 = null;
        }

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // Clears all three fields first so nothing from an earlier decode survives. For
            // example, a stale extElem1 would otherwise remain when the new input has no
            // additions.
            this.Init();
            // The extension bit comes before the presence bit. Reading them in the other order
            // would shift every later field.
            bool extbit = buffer.DecodeBit("extbit");
            bool hardShoulderStatusPresent = buffer.DecodeBit("hardShoulderStatusPresent");
            if ((hardShoulderStatusPresent == true))
            {
                // The status is read as a plain number and turned into the shared instance by
                // ValueOf. Decoded objects with the same status therefore share one
                // HardShoulderStatus.
                int o__Int = HardShoulderStatus.DecodeEnumValue(buffer);
                this.hardShoulderStatus = HardShoulderStatus.ValueOf(o__Int);
            }
            else
            {
                this.hardShoulderStatus = null;
            }
            // This field is required, so it is always read. A new object is needed because Decode
            // fills it in place.
            this.drivingLaneStatus = new DrivingLaneStatus();
            this.drivingLaneStatus.Decode(buffer);
            if ((extbit == true))
            {
                // The count of additions is sent as count minus one, so adding 1 restores it: a
                // wire value of 0 means one addition.
                int elemCount = (buffer.DecodeSmallNonNegWholeNumber() + 1);
                int index = 0;
                long unknownBitOff = ((buffer.BitOffset + elemCount));
                // One presence bit per addition follows the count, and all of them come before any
                // addition's content.
                bool[] unknownBits = new bool[elemCount];
                while ((index < elemCount))
                {
                    unknownBits[index++] = buffer.DecodeBit("unknown");
                }
                index = 0;
                if ((index < elemCount))
                {
                    Asn1OpenType openType = null;
                    // Each addition keeps its index j. Present ones are read as open types and
                    // absent ones are stored as null at j, so the slots line up with the presence
                    // bits.
                    this.extElem1 = new Asn1OpenExt();
                    int j = 0;
                    while ((index < elemCount))
                    {
                        if ((unknownBits[index] == true))
                        {
                            openType = this.extElem1.DecodeOpenType(buffer, true, j++);
                        }
                        else
                        {
                            this.extElem1.SetOpenType(null, j++);
                        }
                        index++;
                    }
                }
            }
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            // Additions are signalled only when extElem1 holds at least one entry. A null or empty
            // container sends the extension bit as 0 and nothing after the root fields.
            bool extbit = this.extElem1 != null && this.extElem1.mValue.Count != 0;

            buffer.EncodeBit(extbit, ("extbit"));
            // The presence bit for the optional status must come right after the extension bit and
            // agree with whether the status is written below.
            if ((this.hardShoulderStatus != null))
            {
                buffer.EncodeBit(((bool)(true)), null);
            }
            else
            {
                buffer.EncodeBit(((bool)(false)), null);
            }
            if ((this.hardShoulderStatus != null))
            {
                // StartElement and EndElement only frame the field for the buffer's event
                // dispatcher. Here -1 is passed where there is no list index, while the list types
                // pass their element counter.
                buffer.Context.EventDispatcher.StartElement("hardShoulderStatus", -1);
                hardShoulderStatus.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("hardShoulderStatus", -1);
            }
            if ((this.drivingLaneStatus != null))
            {
                buffer.Context.EventDispatcher.StartElement("drivingLaneStatus", -1);
                drivingLaneStatus.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("drivingLaneStatus", -1);
            }
            else
            {
                // By this point the preamble bits are already in the buffer, so a failed encode
                // leaves it partly written.
                throw new Asn1MissingRequiredException("drivingLaneStatus");
            }
            if (extbit == true)
            {
                int extElemCount = 0;
                if (this.extElem1 != null)
                {
                    extElemCount += this.extElem1.mValue.Count;
                }
                // Sent as count minus one, the inverse of the +1 in Decode: two additions go out
                // as 1.
                buffer.EncodeSmallNonNegWholeNumber((extElemCount - 1));
                if (this.extElem1 != null && this.extElem1.mValue.Count > 0)
                {
                    // All presence bits go first, then the contents, in the same order Decode
                    // reads them.
                    this.extElem1.EncodeExtBits(buffer);
                }
                if (this.extElem1 != null && this.extElem1.mValue.Count > 0)
                {
                    this.extElem1.Encode(buffer);
                }
            }
        }
    }
    /// <summary>
    /// SEQUENCE OF StationType with a size root of 1 to 3 and an extension marker, so other counts
    /// are still encoded, through the extension path.
    /// </summary>
    public class RestrictedTypes : Asn1Type
    {

        static RestrictedTypes()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        /// <summary>
        /// Null until set by a constructor or by Decode.
        /// </summary>
        public StationType[] elements;

        /// <summary>
        /// Leaves elements null. getLength and Encode read elements.Length, so an array must be
        /// assigned first.
        /// </summary>
        public RestrictedTypes() : base()
        {
            this.elements = null;
        }

        public RestrictedTypes(int numRecords) : base()
        {
            this.elements = new StationType[numRecords];
        }

        public RestrictedTypes(StationType[] elements_) : base()
        {
            this.elements = elements_;
        }

        public int getLength()
        {
            return this.elements.Length;
        }

        /// <summary>
        /// With the extension bit at 0, the length is a constrained number over 1..3. With it at 1,
        /// the length is a general determinant, which can be 0 or more than 3.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            bool extbit = buffer.DecodeBit("extbit");
            int elements_length = 0;
            if (!extbit)
            {
                elements_length = (int)buffer.DecodeLength(1, 3);
            }
            else
            {
                elements_length = (int)buffer.DecodeLength();
            }
            this.elements = new StationType[elements_length];
            // Each slot gets a new StationType, decoded in list order.
            for (int element_counter = 0; element_counter < this.elements.Length; element_counter++)
            {
                this.elements[element_counter] = new StationType();
                this.elements[element_counter].Decode(buffer);
            }
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            bool extbit;
            // Counts 1 to 3 use the root form; anything else, including an empty array, sets the
            // extension bit. For example, 2 elements give bit 0 and a constrained length, while 5
            // elements give bit 1 and a general length.
            if (((elements.Length >= 1) &&
                (elements.Length <= 3)))
            {
                extbit = false;
            }
            else
            {
                extbit = true;
            }
            buffer.EncodeBit(extbit, ("extbit"));
            if (extbit)
            {
                buffer.EncodeLength(elements.Length);
            }
            else
            {
                buffer.EncodeLength(((long)(elements.Length)), ((long)(1)), ((long)(3)));
            }
            for (int elements_counter = 0; (elements_counter < elements.Length); elements_counter = (elements_counter + 1))
            {
                // Element events carry the list index, so the dispatcher can tell elements apart.
                buffer.Context.EventDispatcher.StartElement("element", elements_counter);
                elements[elements_counter].Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("element", elements_counter);
            }
        }
    }
    /// <summary>
    /// Integer constrained to 1..255; oneKmPerHour is the lowest value of that range.
    /// </summary>
    public class SpeedLimit : Asn1Integer
    {
        public const int oneKmPerHour = 1;

        static SpeedLimit()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public SpeedLimit() : base()
        {
        }

        public SpeedLimit(long value_) : base(value_)
        {
        }

        /// <summary>
        /// 255 possible values fit in 8 bits. PER writes value minus 1, so 1 is sent as 0 and 255
        /// as 254.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            base.Decode(buffer, ((long)(1)), ((long)(255)));
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, ((long)(1)), ((long)(255)));
        }
    }
    /// <summary>
    /// SEQUENCE OF ReferencePosition sized 1 to 40 with no extension marker. Unlike
    /// RestrictedTypes, no extension bit comes before the length.
    /// </summary>
    public class ItineraryPath : Asn1Type
    {

        static ItineraryPath()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        /// <summary>
        /// Null until a constructor or Decode sets it; getLength reads its Length directly.
        /// </summary>
        public ReferencePosition[] elements;

        public ItineraryPath() : base()
        {
            this.elements = null;
        }

        public ItineraryPath(int numRecords) : base()
        {
            this.elements = new ReferencePosition[numRecords];
        }

        public ItineraryPath(ReferencePosition[] elements_) : base()
        {
            this.elements = elements_;
        }

        public int getLength()
        {
            return this.elements.Length;
        }

        /// <summary>
        /// The length is read first as a constrained number over 1..40. Each position is then
        /// decoded into a new object, in order.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            int elements_length = ((int)(buffer.DecodeLength(((long)(1)), ((long)(40)))));
            this.elements = new ReferencePosition[elements_length];
            for (int element_counter = 0; (element_counter < this.elements.Length); element_counter = (element_counter + 1))
            {
                this.elements[element_counter] = new ReferencePosition();
                this.elements[element_counter].Decode(buffer);
            }
        }

        /// <summary>
        /// The array must be non-null and hold 1 to 40 positions. The length written here is what
        /// Decode uses to size its array.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            buffer.EncodeLength(((long)(elements.Length)), ((long)(1)), ((long)(40)));
            for (int elements_counter = 0; (elements_counter < elements.Length); elements_counter = (elements_counter + 1))
            {
                buffer.Context.EventDispatcher.StartElement("element", elements_counter);
                elements[elements_counter].Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("element", elements_counter);
            }
        }
    }
    /// <summary>
    /// Extensible enumeration whose root values are 0 to 3. Later values travel as extension
    /// indexes offset by 4. For a number without a factory, ValueOf returns a shared undefined
    /// instance holding -999 instead of throwing.
    /// </summary>
    public class TrafficRule : Asn1Enumerated
    {
        protected TrafficRule(int value_) : base(value_)
        {
        }

        /// <summary>
        /// Only the undefined instance is built here; the named ones stay null until their factory
        /// first runs.
        /// </summary>
        static TrafficRule()
        {
            _noPassing = null;
            _noPassingForTrucks = null;
            _passToRight = null;
            _passToLeft = null;
            __undefined = new TrafficRule(-999);
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        private static TrafficRule _noPassing;
        private static TrafficRule _noPassingForTrucks;
        private static TrafficRule _passToRight;
        private static TrafficRule _passToLeft;
        private static TrafficRule __undefined;

        public static TrafficRule noPassing()
        {
            if ((_noPassing == null))
            {
                _noPassing = new TrafficRule(((int)(0)));
            }
            return _noPassing;
        }

        public static TrafficRule noPassingForTrucks()
        {
            if ((_noPassingForTrucks == null))
            {
                _noPassingForTrucks = new TrafficRule(((int)(1)));
            }
            return _noPassingForTrucks;
        }

        public static TrafficRule passToRight()
        {
            if ((_passToRight == null))
            {
                _passToRight = new TrafficRule(((int)(2)));
            }
            return _passToRight;
        }

        public static TrafficRule passToLeft()
        {
            if ((_passToLeft == null))
            {
                _passToLeft = new TrafficRule(((int)(3)));
            }
            return _passToLeft;
        }

        /// <summary>
        /// Gives subclasses the shared -999 instance that ValueOf uses as a fallback.
        /// </summary>
        protected static TrafficRule __undefined_()
        {
            return __undefined;
        }


        /// <summary>
        /// Extension values such as 5 also land on the undefined instance, so the number itself is
        /// lost when it goes through ValueOf.
        /// </summary>
        public static TrafficRule ValueOf(int _value)
        {
            switch (_value)
            {
                case ((int)(0)):
                    return noPassing();

                case ((int)(1)):
                    return noPassingForTrucks();

                case ((int)(2)):
                    return passToRight();

                case ((int)(3)):
                    return passToLeft();

                default:
                    return __undefined_();
            }
        }

        /// <summary>
        /// An extension bit of 1 means a value after the root. The small number read is an index
        /// from 0, and adding 4 places it after passToLeft, so index 1 becomes 5.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            bool extbit = buffer.DecodeBit("extbit");
            int o__Int;
            if ((extbit == true))
            {
                o__Int = buffer.DecodeSmallNonNegWholeNumber();
                this.mValue = o__Int + 4;
                return;
            }
            // Root values are a constrained number over 4 choices, which takes 2 bits.
            o__Int = ((int)(buffer.DecodeConsWholeNumber(((long)(4)))));
            switch (o__Int)
            {
                case ((int)(0)):
                    this.mValue = ((int)(0));
                    return;

                case ((int)(1)):
                    this.mValue = ((int)(1));
                    return;

                case ((int)(2)):
                    this.mValue = ((int)(2));
                    return;

                case ((int)(3)):
                    this.mValue = ((int)(3));
                    return;

                default:
                    throw new Asn1InvalidEnumException(((long)(o__Int)));
            }
        }

        /// <summary>
        /// Same two branches as Decode, but the number is returned rather than stored. ValueOf
        /// turns any extension result into the undefined instance.
        /// </summary>
        public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
        {
            bool extbit_1 = buffer.DecodeBit("extbit_1");
            int o__Int;
            if ((extbit_1 == true))
            {
                o__Int = buffer.DecodeSmallNonNegWholeNumber();
                return o__Int + 4;
            }
            o__Int = ((int)(buffer.DecodeConsWholeNumber(((long)(4)))));
            switch (o__Int)
            {
                case ((int)(0)):
                    return ((int)(0));

                case ((int)(1)):
                    return ((int)(1));

                case ((int)(2)):
                    return ((int)(2));

                case ((int)(3)):
                    return ((int)(3));

                default:
                    throw new Asn1InvalidEnumException(((long)(o__Int)));
            }
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            int o__Int;
            bool extbit = false;
            switch (this.mValue)
            {
                case ((int)(0)):
                    o__Int = ((int)(0));
                    break;

                case ((int)(1)):
                    o__Int = ((int)(1));
                    break;

                case ((int)(2)):
                    o__Int = ((int)(2));
                    break;

                case ((int)(3)):
                    o__Int = ((int)(3));
                    break;

                // Any value other than 0 to 3 is sent as an extension. The -999 of the undefined
                // instance is rejected; a negative value cannot be written as a non-negative
                // number.
                default:
                    if (this.mValue < 0)
                    {
                        throw new Asn1InvalidEnumException(this.mValue);
                    }
                    o__Int = this.mValue - 4;
                    extbit = true;
                    break;
            }
            // The extension bit is written first and decides the form. An index goes out as a
            // small non-negative number, a root value as a constrained number over 4. For example,
            // mValue 6 gives bit 1, then index 2.
            buffer.EncodeBit(extbit, ("extbit"));
            if ((extbit == true))
            {
                buffer.EncodeSmallNonNegWholeNumber(o__Int);
            }
            else
            {
                buffer.EncodeConsWholeNumber(((long)(o__Int)), ((long)(4)));
            }
        }
    }
    /// <summary>
    /// Same extensible-enumeration pattern as TrafficRule, with six root values 0 to 5, so
    /// extension indexes are offset by 6.
    /// </summary>
    public class PositioningSolutionType : Asn1Enumerated
    {
        protected PositioningSolutionType(int value_) : base(value_)
        {
        }


        static PositioningSolutionType()
        {
            _noPositioningSolution = null;
            _sGNSS = null;
            _dGNSS = null;
            _sGNSSplusDR = null;
            _dGNSSplusDR = null;
            _dR = null;
            // The -999 fallback is created eagerly; the six named instances are created lazily by
            // their factories.
            __undefined = new PositioningSolutionType(-999);
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        private static PositioningSolutionType _noPositioningSolution;
        private static PositioningSolutionType _sGNSS;
        private static PositioningSolutionType _dGNSS;
        private static PositioningSolutionType _sGNSSplusDR;
        private static PositioningSolutionType _dGNSSplusDR;
        private static PositioningSolutionType _dR;
        private static PositioningSolutionType __undefined;

        /// <summary>
        /// Each factory builds its instance once and returns the same object afterwards.
        /// </summary>
        public static PositioningSolutionType noPositioningSolution()
        {
            if ((_noPositioningSolution == null))
            {
                _noPositioningSolution = new PositioningSolutionType(((int)(0)));
            }
            return _noPositioningSolution;
        }

        public static PositioningSolutionType sGNSS()
        {
            if ((_sGNSS == null))
            {
                _sGNSS = new PositioningSolutionType(((int)(1)));
            }
            return _sGNSS;
        }

        public static PositioningSolutionType dGNSS()
        {
            if ((_dGNSS == null))
            {
                _dGNSS = new PositioningSolutionType(((int)(2)));
            }
            return _dGNSS;
        }

        public static PositioningSolutionType sGNSSplusDR()
        {
            if ((_sGNSSplusDR == null))
            {
                _sGNSSplusDR = new PositioningSolutionType(((int)(3)));
            }
            return _sGNSSplusDR;
        }

        public static PositioningSolutionType dGNSSplusDR()
        {
            if ((_dGNSSplusDR == null))
            {
                _dGNSSplusDR = new PositioningSolutionType(((int)(4)));
            }
            return _dGNSSplusDR;
        }

        public static PositioningSolutionType dR()
        {
            if ((_dR == null))
            {
                _dR = new PositioningSolutionType(((int)(5)));
            }
            return _dR;
        }

        protected static PositioningSolutionType __undefined_()
        {
            return __undefined;
        }


        /// <summary>
        /// As in TrafficRule, unknown numbers map to the undefined instance instead of throwing.
        /// That includes extension values 6 and up.
        /// </summary>
        public static PositioningSolutionType ValueOf(int _value)
        {
            switch (_value)
            {
                case ((int)(0)):
                    return noPositioningSolution();

                case ((int)(1)):
                    return sGNSS();

                case ((int)(2)):
                    return dGNSS();

                case ((int)(3)):
                    return sGNSSplusDR();

                case ((int)(4)):
                    return dGNSSplusDR();

                case ((int)(5)):
                    return dR();

                default:
                    return __undefined_();
            }
        }

        /// <summary>
        /// Extension index k decodes as 6 + k, so 0 becomes 6. Root values are a constrained number
        /// over 6 choices, which takes 3 bits.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            bool extbit = buffer.DecodeBit("extbit");
            int o__Int;
            if ((extbit == true))
            {
                o__Int = buffer.DecodeSmallNonNegWholeNumber();
                this.mValue = o__Int + 6;
                return;
            }
            o__Int = ((int)(buffer.DecodeConsWholeNumber(((long)(6)))));
            switch (o__Int)
            {
                case ((int)(0)):
                    this.mValue = ((int)(0));
                    return;

                case ((int)(1)):
                    this.mValue = ((int)(1));
                    return;

                case ((int)(2)):
                    this.mValue = ((int)(2));
                    return;

                case ((int)(3)):
                    this.mValue = ((int)(3));
                    return;

                case ((int)(4)):
                    this.mValue = ((int)(4));
                    return;

                case ((int)(5)):
                    this.mValue = ((int)(5));
                    return;

                default:
                    throw new Asn1InvalidEnumException(((long)(o__Int)));
            }
        }

        /// <summary>
        /// Returns the number instead of storing it, following the same branches and offset as
        /// Decode.
        /// </summary>
        public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
        {
            bool extbit_1 = buffer.DecodeBit("extbit_1");
            int o__Int;
            if ((extbit_1 == true))
            {
                o__Int = buffer.DecodeSmallNonNegWholeNumber();
                return o__Int + 6;
            }
            o__Int = ((int)(buffer.DecodeConsWholeNumber(((long)(6)))));
            switch (o__Int)
            {
                case ((int)(0)):
                    return ((int)(0));

                case ((int)(1)):
                    return ((int)(1));

                case ((int)(2)):
                    return ((int)(2));

                case ((int)(3)):
                    return ((int)(3));

                case ((int)(4)):
                    return ((int)(4));

                case ((int)(5)):
                    return ((int)(5));

                default:
                    throw new Asn1InvalidEnumException(((long)(o__Int)));
            }
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            int o__Int;
            bool extbit = false;
            switch (this.mValue)
            {
                case ((int)(0)):
                    o__Int = ((int)(0));
                    break;

                case ((int)(1)):
                    o__Int = ((int)(1));
                    break;

                case ((int)(2)):
                    o__Int = ((int)(2));
                    break;

                case ((int)(3)):
                    o__Int = ((int)(3));
                    break;

                case ((int)(4)):
                    o__Int = ((int)(4));
                    break;

                case ((int)(5)):
                    o__Int = ((int)(5));
                    break;

                // Any value outside 0 to 5 takes the extension path, as extension index
                // mValue - 6; the -999 undefined value is rejected.
                default:
                    if (this.mValue < 0)
                    {
                        throw new Asn1InvalidEnumException(this.mValue);
                    }
                    o__Int = this.mValue - 6;
                    extbit = true;
                    break;
            }
            // Writes the extension bit, then either the index mValue - 6 or the root value over 6
            // choices. For example, mValue 8 goes out as bit 1, then index 2.
            buffer.EncodeBit(extbit, ("extbit"));
            if ((extbit == true))
            {
                buffer.EncodeSmallNonNegWholeNumber(o__Int);
            }
            else
            {
                buffer.EncodeConsWholeNumber(((long)(o__Int)), ((long)(6)));
            }
        }
    }
}
