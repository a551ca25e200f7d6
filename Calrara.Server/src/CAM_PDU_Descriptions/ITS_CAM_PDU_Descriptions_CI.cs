/*
 * Classes here encode and decode ASN.1 types with packed encoding rules, each by overriding Decode
 * and Encode on a runtime base type. The types are a length-bounded octet string, bit strings
 * whose bit indexes are named constants, enumerations that hand out one cached instance per value,
 * integer codes bounded to 0..255 with named values, and two sequences built from these. Every
 * class runs Asn1Type._SetKey2 with the shared _ITS_ContainerValues._rtkey in its static
 * constructor, before its first use. Each Decode reads exactly the fields, bounds and order that
 * the matching Encode writes, so a change to one side has to be made on the other or encoded data
 * stops round-tripping. The sequences decode their members one after another and, when encoding,
 * throw Asn1MissingRequiredException for a required member left null.
 */
namespace CAM_PDU_Descriptions {
    using System.Collections;
    using Com.Garlabex.Asn1.Runtime;


    #pragma warning disable 642

    /// <summary>
    /// Octet string whose Encode and Decode both pass the size bounds 1 and 20 to the base codec;
    /// the constructors forward their arguments unchanged to the base class.
    /// </summary>
    public class PtActivationData : Asn1OctetString {
        static PtActivationData()
        {
        // Runs once, before the type is first used; the same call with the same key appears in the
        // static constructor of every type in this namespace block.
        Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /*
         * Constructor
         */

        public PtActivationData() {
        }

        /* Constructor */
        public PtActivationData(byte[] data) : base(data) {
        }

        /* Constructor */
        public PtActivationData(byte[] data, int offset, int nbytes) : base (data, offset, nbytes) {
        }

        /* Constructor */
        public PtActivationData(string value_) : base(value_) {
        }


        /// <summary>
        /// Passes lower bound 1 and upper bound 20, which must stay equal to the pair in Encode;
        /// with those bounds the length is a constrained number with 20 possible values, which
        /// takes 5 bits.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer , 1, 20);
        }


        /// <summary>
        /// Must use the same pair as Decode; changing one without the other makes the reader take
        /// the wrong number of bits for the length.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer , 1, 20);
        }

    }

    /// <summary>
    /// Two-member sequence with no optional members and no extension bit: Decode reads a
    /// PtActivationType and then a PtActivationData back to back, and Encode writes them in the
    /// same order, so no presence bits sit between them.
    /// </summary>
    public class PtActivation : Asn1Type {
        static PtActivation()
        {
        Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Both fields are public and are null after Init or the default constructor; Encode
        /// rejects null for either one.
        /// </summary>
        public PtActivationType ptActivationType;
        public PtActivationData ptActivationData;

        /*
         * Constructor
         */
        public PtActivation() {
            // Leaves both members null; they must be assigned before Encode is called or it
            // throws.
            Init();
        }

        /** 
         * Constructor for all required elements.
         */
        public PtActivation(PtActivationType ptActivationType_ , PtActivationData ptActivationData_) {

            // Does not check for null; a null member is only reported when Encode runs.
            ptActivationType = ptActivationType_;

            ptActivationData = ptActivationData_;
        }

        /** 
         * Constructor for all required elements.
         */
        public PtActivation(long ptActivationType_ , byte[] ptActivationData_) {

            // Wraps raw values: the long becomes a new PtActivationType and the byte array a new
            // PtActivationData, whose 1..20 bounds are passed only by its Encode and Decode.
            ptActivationType = new PtActivationType(ptActivationType_);

            ptActivationData = new PtActivationData(ptActivationData_);
        }

        // method to initialize the data members

        public void Init()
        {

            // Resets both members so a Decode on a reused object keeps nothing from an earlier
            // message.
            ptActivationType = null;
            ptActivationData = null;
        }
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            // Because of this reset, if PtActivationType's Decode throws, ptActivationData is
            // still null rather than left over from a previous decode.
            Init();

            // New member objects are created on each decode instead of reusing the old ones, so
            // objects handed out after an earlier decode are not overwritten.
            ptActivationType = new PtActivationType();
            ptActivationType.Decode(buffer);

            ptActivationData = new PtActivationData();
            ptActivationData.Decode(buffer);
        }

        /// <summary>
        /// Each present member is bracketed by StartElement and EndElement calls on the buffer's
        /// event dispatcher with the member name and -1.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            if(ptActivationType!=null){
                buffer.Context.EventDispatcher.StartElement("ptActivationType", -1);
ptActivationType.Encode(buffer);
buffer.Context.EventDispatcher.EndElement("ptActivationType", -1);
            }else{
                throw new Asn1MissingRequiredException("ptActivationType");
            }

            if(ptActivationData!=null){
                buffer.Context.EventDispatcher.StartElement("ptActivationData", -1);
ptActivationData.Encode(buffer);
buffer.Context.EventDispatcher.EndElement("ptActivationData", -1);
            }else{
                // When only ptActivationData is missing, ptActivationType's bits and element
                // events are already in the buffer before this throw, so the buffer then holds a
                // partial sequence.
                throw new Asn1MissingRequiredException("ptActivationData");
            }
        }

    }

    /// <summary>
    /// Bit string of exactly four bits; Encode and Decode pass 4 as both the lower and upper size
    /// bound, and the static readonly fields below give the bit index of each flag, 0 through 3.
    /// </summary>
    public class SpecialTransportType : Asn1BitString {
        static SpecialTransportType()
        {
        Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /*
         * Constructor
         */
        public SpecialTransportType()
        {
            // Allocates one zeroed byte, room for 8 bits, then writes false at index 4, one past
            // the highest named bit.
            mValue = new byte[1];
            this[4] = false;
            Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /*
         * BIT_STRING constructor
         */
        public SpecialTransportType(int numbits_, byte[] data) : base(numbits_, data)
        {
            Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /* BIT_STRING constructor from bit array */
        public SpecialTransportType(bool[] bitValues) : base(bitValues)
        {
            Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /* Constructor */
        public SpecialTransportType(string value_) : base(value_)
        {
            Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /* Constructor */
        public SpecialTransportType(BitArray bitArray) : base(bitArray)
        {
            Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// These are indexes used with the indexer, as in this[4] above, not bit masks;
        /// excessHeight = 3 names the fourth bit, not the numeric value 3.
        /// </summary>
        public static readonly int heavyLoad = 0;
        public static readonly int excessWidth = 1;
        public static readonly int excessLength = 2;
        public static readonly int excessHeight = 3;

        /// <summary>
        /// With 4 as both bounds the size is fixed, so no length field is read; exactly four bits
        /// follow in the stream.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer , 4, 4);
        }


        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer , 4, 4);
        }

    }

    /// <summary>
    /// Two-bit fixed-size bit string set up like SpecialTransportType: bit 0 is lightBarActivated,
    /// bit 1 is sirenActivated, and the default constructor writes false at index 2 of a one-byte
    /// buffer.
    /// </summary>
    public class LightBarSirenInUse : Asn1BitString {
        static LightBarSirenInUse()
        {
        Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /*
         * Constructor
         */
        public LightBarSirenInUse()
        {
            mValue = new byte[1];
            this[2] = false;
            Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /*
         * BIT_STRING constructor
         */
        public LightBarSirenInUse(int numbits_, byte[] data) : base(numbits_, data)
        {
            Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /* BIT_STRING constructor from bit array */
        public LightBarSirenInUse(bool[] bitValues) : base(bitValues)
        {
            Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /* Constructor */
        public LightBarSirenInUse(string value_) : base(value_)
        {
            Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /* Constructor */
        public LightBarSirenInUse(BitArray bitArray) : base(bitArray)
        {
            Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        public static readonly int lightBarActivated = 0;
        public static readonly int sirenActivated = 1;

        /// <summary>
        /// Bounds 2 and 2 fix the size at exactly two bits, one per named position.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer , 2, 2);
        }


        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer , 2, 2);
        }

    }

    /// <summary>
    /// Enumeration with 20 values, 0 through 19, each returned as a lazily created shared instance
    /// by its named static method; ValueOf maps an int to those same instances, and the protected
    /// constructor keeps code outside the class and its subclasses from creating others.
    /// </summary>
    public class DangerousGoodsBasic : Asn1Enumerated {

        // start static enum defs.

        private static DangerousGoodsBasic _explosives1;
        private static DangerousGoodsBasic _explosives2;
        private static DangerousGoodsBasic _explosives3;
        private static DangerousGoodsBasic _explosives4;
        private static DangerousGoodsBasic _explosives5;
        private static DangerousGoodsBasic _explosives6;
        private static DangerousGoodsBasic _flammableGases;
        private static DangerousGoodsBasic _nonFlammableGases;
        private static DangerousGoodsBasic _toxicGases;
        private static DangerousGoodsBasic _flammableLiquids;
        private static DangerousGoodsBasic _flammableSolids;
        private static DangerousGoodsBasic _substancesLiableToSpontaneousCombustion;
        private static DangerousGoodsBasic _substancesEmittingFlammableGasesUponContactWithWater;
        private static DangerousGoodsBasic _oxidizingSubstances;
        private static DangerousGoodsBasic _organicPeroxides;
        private static DangerousGoodsBasic _toxicSubstances;
        private static DangerousGoodsBasic _infectiousSubstances;
        private static DangerousGoodsBasic _radioactiveMaterial;
        private static DangerousGoodsBasic _corrosiveSubstances;
        private static DangerousGoodsBasic _miscellaneousDangerousSubstances;

        /// <summary>
        /// Each accessor creates its instance on the first call and returns that same object
        /// afterwards; since Decode assigns mValue on the object it runs on, calling Decode on one
        /// of these shared instances changes the value every holder of it sees.
        /// </summary>
        public static DangerousGoodsBasic explosives1() {
            if (_explosives1 == null) {
                _explosives1 = new DangerousGoodsBasic(0);
            }
            return _explosives1;
        }

        public static DangerousGoodsBasic explosives2() {
            if (_explosives2 == null) {
                _explosives2 = new DangerousGoodsBasic(1);
            }
            return _explosives2;
        }

        public static DangerousGoodsBasic explosives3() {
            if (_explosives3 == null) {
                _explosives3 = new DangerousGoodsBasic(2);
            }
            return _explosives3;
        }

        public static DangerousGoodsBasic explosives4() {
            if (_explosives4 == null) {
                _explosives4 = new DangerousGoodsBasic(3);
            }
            return _explosives4;
        }

        public static DangerousGoodsBasic explosives5() {
            if (_explosives5 == null) {
                _explosives5 = new DangerousGoodsBasic(4);
            }
            return _explosives5;
        }

        public static DangerousGoodsBasic explosives6() {
            if (_explosives6 == null) {
                _explosives6 = new DangerousGoodsBasic(5);
            }
            return _explosives6;
        }

        public static DangerousGoodsBasic flammableGases() {
            if (_flammableGases == null) {
                _flammableGases = new DangerousGoodsBasic(6);
            }
            return _flammableGases;
        }

        public static DangerousGoodsBasic nonFlammableGases() {
            if (_nonFlammableGases == null) {
                _nonFlammableGases = new DangerousGoodsBasic(7);
            }
            return _nonFlammableGases;
        }

        public static DangerousGoodsBasic toxicGases() {
            if (_toxicGases == null) {
                _toxicGases = new DangerousGoodsBasic(8);
            }
            return _toxicGases;
        }

        public static DangerousGoodsBasic flammableLiquids() {
            if (_flammableLiquids == null) {
                _flammableLiquids = new DangerousGoodsBasic(9);
            }
            return _flammableLiquids;
        }

        public static DangerousGoodsBasic flammableSolids() {
            if (_flammableSolids == null) {
                _flammableSolids = new DangerousGoodsBasic(10);
            }
            return _flammableSolids;
        }

        public static DangerousGoodsBasic substancesLiableToSpontaneousCombustion() {
            if (_substancesLiableToSpontaneousCombustion == null) {
                _substancesLiableToSpontaneousCombustion = new DangerousGoodsBasic(11);
            }
            return _substancesLiableToSpontaneousCombustion;
        }

        public static DangerousGoodsBasic substancesEmittingFlammableGasesUponContactWithWater() {
            if (_substancesEmittingFlammableGasesUponContactWithWater == null) {
                _substancesEmittingFlammableGasesUponContactWithWater = new DangerousGoodsBasic(12);
            }
            return _substancesEmittingFlammableGasesUponContactWithWater;
        }

        public static DangerousGoodsBasic oxidizingSubstances() {
            if (_oxidizingSubstances == null) {
                _oxidizingSubstances = new DangerousGoodsBasic(13);
            }
            return _oxidizingSubstances;
        }

        public static DangerousGoodsBasic organicPeroxides() {
            if (_organicPeroxides == null) {
                _organicPeroxides = new DangerousGoodsBasic(14);
            }
            return _organicPeroxides;
        }

        public static DangerousGoodsBasic toxicSubstances() {
            if (_toxicSubstances == null) {
                _toxicSubstances = new DangerousGoodsBasic(15);
            }
            return _toxicSubstances;
        }

        public static DangerousGoodsBasic infectiousSubstances() {
            if (_infectiousSubstances == null) {
                _infectiousSubstances = new DangerousGoodsBasic(16);
            }
            return _infectiousSubstances;
        }

        public static DangerousGoodsBasic radioactiveMaterial() {
            if (_radioactiveMaterial == null) {
                _radioactiveMaterial = new DangerousGoodsBasic(17);
            }
            return _radioactiveMaterial;
        }

        public static DangerousGoodsBasic corrosiveSubstances() {
            if (_corrosiveSubstances == null) {
                _corrosiveSubstances = new DangerousGoodsBasic(18);
            }
            return _corrosiveSubstances;
        }

        public static DangerousGoodsBasic miscellaneousDangerousSubstances() {
            if (_miscellaneousDangerousSubstances == null) {
                _miscellaneousDangerousSubstances = new DangerousGoodsBasic(19);
            }
            return _miscellaneousDangerousSubstances;
        }

        /// <summary>
        /// Maps a number to its cached instance, for example 9 to flammableLiquids() and 19 to
        /// miscellaneousDangerousSubstances(); any number outside 0..19, negative ones included,
        /// reaches the throw below.
        /// </summary>
        public static DangerousGoodsBasic ValueOf(int _value) {
            switch (_value) {
                case (int)0:
                    return explosives1();
                case (int)1:
                    return explosives2();
                case (int)2:
                    return explosives3();
                case (int)3:
                    return explosives4();
                case (int)4:
                    return explosives5();
                case (int)5:
                    return explosives6();
                case (int)6:
                    return flammableGases();
                case (int)7:
                    return nonFlammableGases();
                case (int)8:
                    return toxicGases();
                case (int)9:
                    return flammableLiquids();
                case (int)10:
                    return flammableSolids();
                case (int)11:
                    return substancesLiableToSpontaneousCombustion();
                case (int)12:
                    return substancesEmittingFlammableGasesUponContactWithWater();
                case (int)13:
                    return oxidizingSubstances();
                case (int)14:
                    return organicPeroxides();
                case (int)15:
                    return toxicSubstances();
                case (int)16:
                    return infectiousSubstances();
                case (int)17:
                    return radioactiveMaterial();
                case (int)18:
                    return corrosiveSubstances();
                case (int)19:
                    return miscellaneousDangerousSubstances();
            }
            throw new Asn1InvalidEnumException(_value);
        }


        static DangerousGoodsBasic()
        {
        Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Reads a constrained whole number over a range of 20 values and stores it unchanged in
        /// mValue; every case copies the decoded number, so the switch acts only as a range check.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            // A range of 20 values takes 5 bits, since 4 bits give only 16 patterns and 5 give 32.
            int val_ = (int)buffer.DecodeConsWholeNumber(20);
            switch (val_) {
                case (int)0:
                        mValue = 0;
                        return;
                case (int)1:
                        mValue = 1;
                        return;
                case (int)2:
                        mValue = 2;
                        return;
                case (int)3:
                        mValue = 3;
                        return;
                case (int)4:
                        mValue = 4;
                        return;
                case (int)5:
                        mValue = 5;
                        return;
                case (int)6:
                        mValue = 6;
                        return;
                case (int)7:
                        mValue = 7;
                        return;
                case (int)8:
                        mValue = 8;
                        return;
                case (int)9:
                        mValue = 9;
                        return;
                case (int)10:
                        mValue = 10;
                        return;
                case (int)11:
                        mValue = 11;
                        return;
                case (int)12:
                        mValue = 12;
                        return;
                case (int)13:
                        mValue = 13;
                        return;
                case (int)14:
                        mValue = 14;
                        return;
                case (int)15:
                        mValue = 15;
                        return;
                case (int)16:
                        mValue = 16;
                        return;
                case (int)17:
                        mValue = 17;
                        return;
                case (int)18:
                        mValue = 18;
                        return;
                case (int)19:
                        mValue = 19;
                        return;
            }
            // Reached for any decoded number without a case, that is above 19; mValue keeps its
            // previous value because nothing was assigned before the throw.
            throw new Asn1InvalidEnumException(val_);
        }

        /// <summary>
        /// Reads the same field as Decode but returns the number without creating or changing an
        /// instance, so a caller can pass it to ValueOf and use a cached instance, as ClosedLanes
        /// does for HardShoulderStatus.
        /// </summary>
        public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer) {
            int val_ = (int)buffer.DecodeConsWholeNumber(20);
            int _val;
            switch (val_) {
                case (int)0:
                        _val = 0;
                        break;
                case (int)1:
                        _val = 1;
                        break;
                case (int)2:
                        _val = 2;
                        break;
                case (int)3:
                        _val = 3;
                        break;
                case (int)4:
                        _val = 4;
                        break;
                case (int)5:
                        _val = 5;
                        break;
                case (int)6:
                        _val = 6;
                        break;
                case (int)7:
                        _val = 7;
                        break;
                case (int)8:
                        _val = 8;
                        break;
                case (int)9:
                        _val = 9;
                        break;
                case (int)10:
                        _val = 10;
                        break;
                case (int)11:
                        _val = 11;
                        break;
                case (int)12:
                        _val = 12;
                        break;
                case (int)13:
                        _val = 13;
                        break;
                case (int)14:
                        _val = 14;
                        break;
                case (int)15:
                        _val = 15;
                        break;
                case (int)16:
                        _val = 16;
                        break;
                case (int)17:
                        _val = 17;
                        break;
                case (int)18:
                        _val = 18;
                        break;
                case (int)19:
                        _val = 19;
                        break;
                default:
                    throw new Asn1InvalidEnumException(val_);
            }
            return _val;
        }

        /// <summary>
        /// Checks mValue before writing anything: a value outside 0..19 throws
        /// Asn1InvalidEnumException with the buffer unchanged by this method, otherwise the same
        /// number goes out in the 20-value range Decode reads.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            int val_;
            switch(mValue) {
                case (int)0:
                    val_ = 0;
                    break;
                case (int)1:
                    val_ = 1;
                    break;
                case (int)2:
                    val_ = 2;
                    break;
                case (int)3:
                    val_ = 3;
                    break;
                case (int)4:
                    val_ = 4;
                    break;
                case (int)5:
                    val_ = 5;
                    break;
                case (int)6:
                    val_ = 6;
                    break;
                case (int)7:
                    val_ = 7;
                    break;
                case (int)8:
                    val_ = 8;
                    break;
                case (int)9:
                    val_ = 9;
                    break;
                case (int)10:
                    val_ = 10;
                    break;
                case (int)11:
                    val_ = 11;
                    break;
                case (int)12:
                    val_ = 12;
                    break;
                case (int)13:
                    val_ = 13;
                    break;
                case (int)14:
                    val_ = 14;
                    break;
                case (int)15:
                    val_ = 15;
                    break;
                case (int)16:
                    val_ = 16;
                    break;
                case (int)17:
                    val_ = 17;
                    break;
                case (int)18:
                    val_ = 18;
                    break;
                case (int)19:
                    val_ = 19;
                    break;
                default:
                    throw new Asn1InvalidEnumException(mValue);
            }
            buffer.EncodeConsWholeNumber(val_, 20);
        }


        #region Constructors
        protected DangerousGoodsBasic(int value_) : base(value_) {}

        #endregion Constructors
    }

    /// <summary>
    /// Integer whose Encode and Decode pass bounds 0 and 255; the constants name only 0 through 6,
    /// so numbers from 7 to 255 lie inside the bounds passed to the base codec even though nothing
    /// names them.
    /// </summary>
    public class RoadworksSubCauseCode : Asn1Integer {
        static RoadworksSubCauseCode()
        {
        Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /*
         * Constructor
         */
        public RoadworksSubCauseCode()
        {
        }

        public RoadworksSubCauseCode(long value_) : base (value_)
        {
        }

        /// <summary>
        /// Plain int constants for comparison with the value; neither Encode nor Decode checks
        /// against them.
        /// </summary>
        public const int unavailable = 0;
        public const int majorRoadworks = 1;
        public const int roadMarkingWork = 2;
        public const int slowMovingRoadMaintenance = 3;
        public const int shortTermStationaryRoadworks = 4;
        public const int streetCleaning = 5;
        public const int winterService = 6;

        /// <summary>
        /// Bounds 0 and 255 give 256 possible values, which fit in 8 bits; Encode must pass the
        /// same pair.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer , 0, 255);
        }


        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer , 0, 255);
        }

    }

    /// <summary>
    /// Three-value enumeration with the same structure as DangerousGoodsBasic: cached instances 0
    /// availableForStopping, 1 closed and 2 availableForDriving, with the number on the wire equal
    /// to mValue.
    /// </summary>
    public class HardShoulderStatus : Asn1Enumerated {

        // start static enum defs.

        private static HardShoulderStatus _availableForStopping;
        private static HardShoulderStatus _closed;
        private static HardShoulderStatus _availableForDriving;

        public static HardShoulderStatus availableForStopping() {
            if (_availableForStopping == null) {
                _availableForStopping = new HardShoulderStatus(0);
            }
            return _availableForStopping;
        }

        public static HardShoulderStatus closed() {
            if (_closed == null) {
                _closed = new HardShoulderStatus(1);
            }
            return _closed;
        }

        public static HardShoulderStatus availableForDriving() {
            if (_availableForDriving == null) {
                _availableForDriving = new HardShoulderStatus(2);
            }
            return _availableForDriving;
        }

        public static HardShoulderStatus ValueOf(int _value) {
            switch (_value) {
                case (int)0:
                    return availableForStopping();
                case (int)1:
                    return closed();
                case (int)2:
                    return availableForDriving();
            }
            throw new Asn1InvalidEnumException(_value);
        }


        static HardShoulderStatus()
        {
        Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        public override void Decode(Asn1PerDecodeBuffer buffer) {
            // A range of 3 values needs 2 bits; the fourth bit pattern, 3, has no case, so Decode
            // throws for it.
            int val_ = (int)buffer.DecodeConsWholeNumber(3);
            switch (val_) {
                case (int)0:
                        mValue = 0;
                        return;
                case (int)1:
                        mValue = 1;
                        return;
                case (int)2:
                        mValue = 2;
                        return;
            }
            throw new Asn1InvalidEnumException(val_);
        }

        /// <summary>
        /// Called by ClosedLanes.Decode, which turns the result into a cached instance with
        /// ValueOf.
        /// </summary>
        public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer) {
            int val_ = (int)buffer.DecodeConsWholeNumber(3);
            int _val;
            switch (val_) {
                case (int)0:
                        _val = 0;
                        break;
                case (int)1:
                        _val = 1;
                        break;
                case (int)2:
                        _val = 2;
                        break;
                default:
                    throw new Asn1InvalidEnumException(val_);
            }
            return _val;
        }

        /// <summary>
        /// Throws before writing when mValue is not 0, 1 or 2.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            int val_;
            switch(mValue) {
                case (int)0:
                    val_ = 0;
                    break;
                case (int)1:
                    val_ = 1;
                    break;
                case (int)2:
                    val_ = 2;
                    break;
                default:
                    throw new Asn1InvalidEnumException(mValue);
            }
            buffer.EncodeConsWholeNumber(val_, 3);
        }


        #region Constructors
        protected HardShoulderStatus(int value_) : base(value_) {}

        #endregion Constructors
    }

    /// <summary>
    /// Bit string whose size may be anything from 1 to 14 bits, so unlike the fixed-size types
    /// above its length is part of the encoding; the named flags start at index 1, and index 0 has
    /// no name.
    /// </summary>
    public class DrivingLaneStatus : Asn1BitString {
        static DrivingLaneStatus()
        {
        Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /*
         * Constructor
         */
        public DrivingLaneStatus()
        {
            // Two zeroed bytes give room for 16 bits; false is written at index 14, one past the
            // largest index, 13, that a 14-bit value can use.
            mValue = new byte[2];
            this[14] = false;
            Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /*
         * BIT_STRING constructor
         */
        public DrivingLaneStatus(int numbits_, byte[] data) : base(numbits_, data)
        {
            Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /* BIT_STRING constructor from bit array */
        public DrivingLaneStatus(bool[] bitValues) : base(bitValues)
        {
            Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /* Constructor */
        public DrivingLaneStatus(string value_) : base(value_)
        {
            Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /* Constructor */
        public DrivingLaneStatus(BitArray bitArray) : base(bitArray)
        {
            Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        public static readonly int outermostLaneClosed = 1;
        public static readonly int secondLaneFromOutsideClosed = 2;

        /// <summary>
        /// Lower bound 1 and upper bound 14 must match Encode; 14 possible sizes need a 4-bit
        /// length.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer , 1, 14);
        }


        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer , 1, 14);
        }

    }

    /// <summary>
    /// Extensible sequence of an optional HardShoulderStatus, a required DrivingLaneStatus and any
    /// extension additions kept as open types in extElem1; Decode and Encode go in the same order:
    /// extension bit, one presence bit for the optional member, the members, then the extension
    /// block.
    /// </summary>
    public class ClosedLanes : Asn1Type {
        static ClosedLanes()
        {
        Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Null means absent; on encode it decides the presence bit, and on decode it receives a
        /// cached instance from HardShoulderStatus.ValueOf, not a fresh object.
        /// </summary>
        public HardShoulderStatus hardShoulderStatus;
        public DrivingLaneStatus drivingLaneStatus;
        /// <summary>
        /// Extension additions by slot index; when null or empty, Encode clears the extension bit
        /// and writes no extension block.
        /// </summary>
        public Asn1OpenExt extElem1;

        /*
         * Constructor
         */
        public ClosedLanes() {
            Init();
        }

        /** 
         * Constructor for all required elements.
         */
        public ClosedLanes(HardShoulderStatus hardShoulderStatus_ , DrivingLaneStatus drivingLaneStatus_) {

            // extElem1 is not set here and stays at its default null, so a sequence built this way
            // encodes without an extension block.
            hardShoulderStatus = hardShoulderStatus_;

            drivingLaneStatus = drivingLaneStatus_;
        }

        /** 
         * Constructor for all required elements.
         */
        public ClosedLanes(DrivingLaneStatus drivingLaneStatus_) {

            drivingLaneStatus = drivingLaneStatus_;

            hardShoulderStatus=null;
            }

        // method to initialize the data members

        public void Init()
        {

            // Clearing extElem1 too keeps additions from an earlier decode out of the next Encode.
            hardShoulderStatus = null;
            drivingLaneStatus = null;
            extElem1 = null;
        }
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            Init();

            // Read before any member, as Encode writes it first; it decides whether an extension
            // block follows the members.
            bool extbit = buffer.DecodeBit("extbit");

            // Presence bit for the only optional member; when it is clear nothing is read for
            // hardShoulderStatus.
            bool hardShoulderStatusPresent = buffer.DecodeBit("hardShoulderStatusPresent");
            if (hardShoulderStatusPresent) {

                // Decodes the raw number first and then takes the cached instance for it, so no
                // new HardShoulderStatus object is made per message.
                int _hardShoulderStatus = HardShoulderStatus.DecodeEnumValue(buffer);
                hardShoulderStatus = HardShoulderStatus.ValueOf(_hardShoulderStatus);
            } 
            else {
                hardShoulderStatus = null;
            }

            // Required member, read unconditionally with its own 1..14 length.
            drivingLaneStatus = new DrivingLaneStatus();
            drivingLaneStatus.Decode(buffer);

            if (extbit) {

                // The count of extension presence bits is sent as count minus one, so adding 1
                // restores it; a decoded 0 means one slot.
                int extnbits = buffer.DecodeSmallNonNegWholeNumber()+1;

                int i=0;
                long endExtOffset = buffer.BitOffset + extnbits;

                // All presence bits are read before any addition, because in the stream they come
                // as one run ahead of the additions themselves.
                bool[] extbits = new bool[extnbits];
                while (i < extnbits) {
                    extbits[i++] = buffer.DecodeBit("unknown");
                }
                i = 0;
                // With extnbits = 3 and presence bits 1, 0, 1, open types are decoded into slots 0
                // and 2 and slot 1 is set to null, keeping slot numbers aligned with bit
                // positions.
                if (i < extnbits) {

                    Asn1OpenType extElem2=null;

                    extElem1 = new Asn1OpenExt();

                    int j = 0;
                    while (i < extnbits) {
                        // i walks the presence bits and j the slot index; both advance once per
                        // bit, so they stay equal.
                        if (extbits[i++]) {
                            extElem2 = extElem1.DecodeOpenType(buffer , true, j++);
                        } 
                        else {
                            extElem1.SetOpenType(null, j++);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes in the order Decode reads; the extension bit is set only when extElem1 holds at
        /// least one entry.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            bool extbit = ((extElem1 != null) && (extElem1.mValue.Count != 0));

            buffer.EncodeBit(extbit, "extbit");

            // Presence bit written with a null name, unlike the extension bit; its value matches
            // whether hardShoulderStatus is encoded just below.
            buffer.EncodeBit((hardShoulderStatus != null), null);
            if(hardShoulderStatus!=null){
                buffer.Context.EventDispatcher.StartElement("hardShoulderStatus", -1);
hardShoulderStatus.Encode(buffer);
buffer.Context.EventDispatcher.EndElement("hardShoulderStatus", -1);
            }

            if(drivingLaneStatus!=null){
                buffer.Context.EventDispatcher.StartElement("drivingLaneStatus", -1);
drivingLaneStatus.Encode(buffer);
buffer.Context.EventDispatcher.EndElement("drivingLaneStatus", -1);
            }else{
                // By this point the extension bit, the presence bit and any hardShoulderStatus
                // bits are already in the buffer.
                throw new Asn1MissingRequiredException("drivingLaneStatus");
            }

            if (extbit) {
                int i = 0;

                if (extElem1 != null) {
                    i += extElem1.mValue.Count;
                } 
                // Sends the entry count minus one, which Decode adds 1 back to; with 3 entries
                // this writes 2, and because extbit requires at least one entry the argument is
                // never negative.
                buffer.EncodeSmallNonNegWholeNumber(i - 1);

                // EncodeExtBits runs before extElem1.Encode, the same bits-then-contents order in
                // which Decode reads the block.
                if ((extElem1 != null) && (extElem1.mValue.Count > 0)) {
                    extElem1.EncodeExtBits(buffer);
                }
                if ((extElem1 != null) && (extElem1.mValue.Count > 0)) {
                    extElem1.Encode(buffer);
                }
            }
        }
    }

    /// <summary>
    /// Integer bounded 0..255 like RoadworksSubCauseCode; its named constants leave gaps, for
    /// example nothing names 4, 5 or 20 through 25, yet those numbers are inside the bounds passed
    /// to the base codec.
    /// </summary>
    public class CauseCodeType : Asn1Integer {
        static CauseCodeType()
        {
        Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /*
         * Constructor
         */
        public CauseCodeType()
        {
        }

        public CauseCodeType(long value_) : base (value_)
        {
        }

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

        public override void Decode(Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer , 0, 255);
        }


        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer , 0, 255);
        }

    }

    /// <summary>
    /// Same 0..255 bounds as CauseCodeType but with no named values, so what a number means is left
    /// to the caller.
    /// </summary>
    public class SubCauseCodeType : Asn1Integer {
        static SubCauseCodeType()
        {
        Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /*
         * Constructor
         */
        public SubCauseCodeType()
        {
        }

        public SubCauseCodeType(long value_) : base (value_)
        {
        }

        /// <summary>
        /// Bounds must match Encode; 256 possible values give an 8-bit field.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer , 0, 255);
        }


        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer , 0, 255);
        }

    }
}

#pragma warning restore 642
