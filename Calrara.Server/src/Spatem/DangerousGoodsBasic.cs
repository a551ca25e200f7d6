/*
 * Holds a closed set of twenty dangerous-goods categories, numbered 0 to 19, and converts them to
 * and from a packed encoding and an XML form. Each category exists as one shared instance created
 * when the type initializes, and the named factory methods and ValueOf all return those instances
 * rather than new objects. On the packed path, Encode maps the value to an index and writes it as
 * a constrained whole number with a range of 20. DecodeEnumValue reads that index back and maps it
 * to a value, and the nested Decoder turns the number into an instance through ValueOf. On the XML
 * path, the category name is written as a named value, and the Decoder reads an element's local
 * name, converts it with ParseValue and also finishes in ValueOf. The constants, the two index
 * tables, the name strings and the switch in ValueOf each list the twenty values separately, so
 * all of them must be changed together.
 */
using System;
using Com.Garlabex.Asn1.Runtime;

namespace Spatem
{
    /// <summary>
    /// Asn1 enumerated class - DangerousGoodsBasic.
    /// </summary>
    public class DangerousGoodsBasic : Asn1Enumerated
    {
        /// <summary>
        /// The numbers run from 0 to 19 with no gaps, and each one equals its own index in the
        /// packed range of 20. The Encode and DecodeEnumValue tables depend on this one-to-one
        /// match.
        /// </summary>
        public const int _EXPLOSIVES1 = 0;
        public const int _EXPLOSIVES2 = 1;
        public const int _EXPLOSIVES3 = 2;
        public const int _EXPLOSIVES4 = 3;
        public const int _EXPLOSIVES5 = 4;
        public const int _EXPLOSIVES6 = 5;
        public const int _FLAMMABLEGASES = 6;
        public const int _NONFLAMMABLEGASES = 7;
        public const int _TOXICGASES = 8;
        public const int _FLAMMABLELIQUIDS = 9;
        public const int _FLAMMABLESOLIDS = 10;
        /// <summary>
        /// From this constant on, the Encode and DecodeEnumValue tables use the constant names
        /// instead of literals. The numbers still equal the index one for one.
        /// </summary>
        public const int _SUBSTANCESLIABLETOSPONTANEOUSCOMBUSTION = 11;
        public const int _SUBSTANCESEMITTINGFLAMMABLEGASESUPONCONTACTWITHWATER = 12;
        public const int _OXIDIZINGSUBSTANCES = 13;
        public const int _ORGANICPEROXIDES = 14;
        public const int _TOXICSUBSTANCES = 15;
        public const int _INFECTIOUSSUBSTANCES = 16;
        public const int _RADIOACTIVEMATERIAL = 17;
        public const int _CORROSIVESUBSTANCES = 18;
        public const int _MISCELLANEOUSDANGEROUSSUBSTANCES = 19;

        /// <summary>
        /// One shared instance per constant, built by the static field initializers when the type
        /// first initializes. Because the factory methods return these, two lookups of the same
        /// category give the same object reference.
        /// </summary>
        private static DangerousGoodsBasic _explosives1 = new DangerousGoodsBasic(_EXPLOSIVES1);
        private static DangerousGoodsBasic _explosives2 = new DangerousGoodsBasic(_EXPLOSIVES2);
        private static DangerousGoodsBasic _explosives3 = new DangerousGoodsBasic(_EXPLOSIVES3);
        private static DangerousGoodsBasic _explosives4 = new DangerousGoodsBasic(_EXPLOSIVES4);
        private static DangerousGoodsBasic _explosives5 = new DangerousGoodsBasic(_EXPLOSIVES5);
        private static DangerousGoodsBasic _explosives6 = new DangerousGoodsBasic(_EXPLOSIVES6);
        private static DangerousGoodsBasic _flammableGases = new DangerousGoodsBasic(_FLAMMABLEGASES);
        private static DangerousGoodsBasic _nonFlammableGases = new DangerousGoodsBasic(_NONFLAMMABLEGASES);
        private static DangerousGoodsBasic _toxicGases = new DangerousGoodsBasic(_TOXICGASES);
        private static DangerousGoodsBasic _flammableLiquids = new DangerousGoodsBasic(_FLAMMABLELIQUIDS);
        private static DangerousGoodsBasic _flammableSolids = new DangerousGoodsBasic(_FLAMMABLESOLIDS);
        private static DangerousGoodsBasic _substancesLiableToSpontaneousCombustion = new DangerousGoodsBasic(_SUBSTANCESLIABLETOSPONTANEOUSCOMBUSTION);
        private static DangerousGoodsBasic _substancesEmittingFlammableGasesUponContactWithWater = new DangerousGoodsBasic(_SUBSTANCESEMITTINGFLAMMABLEGASESUPONCONTACTWITHWATER);
        private static DangerousGoodsBasic _oxidizingSubstances = new DangerousGoodsBasic(_OXIDIZINGSUBSTANCES);
        private static DangerousGoodsBasic _organicPeroxides = new DangerousGoodsBasic(_ORGANICPEROXIDES);
        private static DangerousGoodsBasic _toxicSubstances = new DangerousGoodsBasic(_TOXICSUBSTANCES);
        private static DangerousGoodsBasic _infectiousSubstances = new DangerousGoodsBasic(_INFECTIOUSSUBSTANCES);
        private static DangerousGoodsBasic _radioactiveMaterial = new DangerousGoodsBasic(_RADIOACTIVEMATERIAL);
        private static DangerousGoodsBasic _corrosiveSubstances = new DangerousGoodsBasic(_CORROSIVESUBSTANCES);
        private static DangerousGoodsBasic _miscellaneousDangerousSubstances = new DangerousGoodsBasic(_MISCELLANEOUSDANGEROUSSUBSTANCES);

        /// <summary>
        /// Shared decoder instance that callers can use to read this type from packed or XML input.
        /// </summary>
        public static readonly Decoder DECODER = new Decoder();

        /// <summary>
        /// ASN.1 type name.
        /// </summary>
        public string AsnTypeName
        {
            get
            {
                // The encoder uses this same text as the element name when a caller passes a null
                // name to the XML Encode.
                return "DangerousGoodsBasic";
            }
        }

        /// <summary>
        /// Runs once when the type initializes. C# runs the static field initializers above before
        /// this body, so the twenty instances already exist when this call is made.
        /// </summary>
        static DangerousGoodsBasic()
        {
            // Passes _ITS_ContainerValues._rtkey to Asn1Type._SetKey2 during type initialization,
            // before any encode or decode through this class can run.
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Constructor initializes enumerated value.
        /// </summary>
        /// <param name="value_">Enumerated value
        /// (see public static constants starting with _ in this class).</param>
        protected DangerousGoodsBasic(int value_):base(value_){}

        /// <summary>
        /// Factory method returns enumerated type initialized to explosives1.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic explosives1()
        {
            // Returns the instance made by the static field initializer. No object is allocated,
            // so repeated calls return the same reference.
            return _explosives1;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to explosives2.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic explosives2()
        {
            return _explosives2;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to explosives3.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic explosives3()
        {
            return _explosives3;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to explosives4.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic explosives4()
        {
            return _explosives4;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to explosives5.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic explosives5()
        {
            return _explosives5;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to explosives6.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic explosives6()
        {
            return _explosives6;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to flammableGases.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic flammableGases()
        {
            return _flammableGases;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to nonFlammableGases.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic nonFlammableGases()
        {
            return _nonFlammableGases;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to toxicGases.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic toxicGases()
        {
            return _toxicGases;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to flammableLiquids.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic flammableLiquids()
        {
            return _flammableLiquids;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to flammableSolids.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic flammableSolids()
        {
            return _flammableSolids;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to substancesLiableToSpontaneousCombustion.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic substancesLiableToSpontaneousCombustion()
        {
            return _substancesLiableToSpontaneousCombustion;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to substancesEmittingFlammableGasesUponContactWithWater.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic substancesEmittingFlammableGasesUponContactWithWater()
        {
            return _substancesEmittingFlammableGasesUponContactWithWater;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to oxidizingSubstances.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic oxidizingSubstances()
        {
            return _oxidizingSubstances;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to organicPeroxides.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic organicPeroxides()
        {
            return _organicPeroxides;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to toxicSubstances.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic toxicSubstances()
        {
            return _toxicSubstances;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to infectiousSubstances.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic infectiousSubstances()
        {
            return _infectiousSubstances;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to radioactiveMaterial.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic radioactiveMaterial()
        {
            return _radioactiveMaterial;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to corrosiveSubstances.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic corrosiveSubstances()
        {
            return _corrosiveSubstances;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to miscellaneousDangerousSubstances.
        /// </summary>
        /// <returns>Asn1Type object.</returns>
        public static DangerousGoodsBasic miscellaneousDangerousSubstances()
        {
            // The last category, value 19, which is the highest index the packed range of 20 can
            // hold.
            return _miscellaneousDangerousSubstances;
        }

        /// <summary>
        /// Factory method returns enumerated type initialized to _value.
        /// </summary>
        /// <param name="_value">Enumerated value.</param>
        /// <returns>Asn1Type object.</returns>
        /// <exception cref="Asn1InvalidEnumException">Thrown if <I>_value</I> is an invalid enum.</exception>
        public static DangerousGoodsBasic ValueOf(int _value)
        {
            // Maps each of the twenty numbers to its shared instance through the named factory
            // methods. Any other number, including negatives and the -999 that ParseValue returns
            // for an unknown name, reaches the default case. For example, ValueOf(17) returns the
            // radioactiveMaterial() instance.
            switch (_value)
            {
                case _EXPLOSIVES1:
                    return explosives1();
                case _EXPLOSIVES2:
                    return explosives2();
                case _EXPLOSIVES3:
                    return explosives3();
                case _EXPLOSIVES4:
                    return explosives4();
                case _EXPLOSIVES5:
                    return explosives5();
                case _EXPLOSIVES6:
                    return explosives6();
                case _FLAMMABLEGASES:
                    return flammableGases();
                case _NONFLAMMABLEGASES:
                    return nonFlammableGases();
                case _TOXICGASES:
                    return toxicGases();
                case _FLAMMABLELIQUIDS:
                    return flammableLiquids();
                case _FLAMMABLESOLIDS:
                    return flammableSolids();
                case _SUBSTANCESLIABLETOSPONTANEOUSCOMBUSTION:
                    return substancesLiableToSpontaneousCombustion();
                case _SUBSTANCESEMITTINGFLAMMABLEGASESUPONCONTACTWITHWATER:
                    return substancesEmittingFlammableGasesUponContactWithWater();
                case _OXIDIZINGSUBSTANCES:
                    return oxidizingSubstances();
                case _ORGANICPEROXIDES:
                    return organicPeroxides();
                case _TOXICSUBSTANCES:
                    return toxicSubstances();
                case _INFECTIOUSSUBSTANCES:
                    return infectiousSubstances();
                case _RADIOACTIVEMATERIAL:
                    return radioactiveMaterial();
                case _CORROSIVESUBSTANCES:
                    return corrosiveSubstances();
                case _MISCELLANEOUSDANGEROUSSUBSTANCES:
                    return miscellaneousDangerousSubstances();
                default:
                    // The exception carries the rejected number. On the XML path that number is
                    // -999 when the name was unknown, not the text of the name.
                    throw new Asn1InvalidEnumException(_value);
            }
        }

        public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
        {
            // Reads the packed index as a constrained whole number over 20 values. The result is
            // cast to int, and the switch accepts only 0 to 19.
            int indexInAllValues = (int)buffer.DecodeConsWholeNumber(20);
            int result;
            // Maps the index to a value. Index n gives value n in every case; for example, index
            // 12 gives 12, the constant for substances emitting flammable gases. If the constants
            // are renumbered, this table and the one in Encode must be updated together, or packed
            // data will decode into a different category.
            switch (indexInAllValues)
            {
                case 0:
                    result = 0;
                    break;
                case 1:
                    result = 1;
                    break;
                case 2:
                    result = 2;
                    break;
                case 3:
                    result = 3;
                    break;
                case 4:
                    result = 4;
                    break;
                case 5:
                    result = 5;
                    break;
                case 6:
                    result = 6;
                    break;
                case 7:
                    result = 7;
                    break;
                case 8:
                    result = 8;
                    break;
                case 9:
                    result = 9;
                    break;
                case 10:
                    result = 10;
                    break;
                case 11:
                    result = _SUBSTANCESLIABLETOSPONTANEOUSCOMBUSTION;
                    break;
                case 12:
                    result = _SUBSTANCESEMITTINGFLAMMABLEGASESUPONCONTACTWITHWATER;
                    break;
                case 13:
                    result = _OXIDIZINGSUBSTANCES;
                    break;
                case 14:
                    result = _ORGANICPEROXIDES;
                    break;
                case 15:
                    result = _TOXICSUBSTANCES;
                    break;
                case 16:
                    result = _INFECTIOUSSUBSTANCES;
                    break;
                case 17:
                    result = _RADIOACTIVEMATERIAL;
                    break;
                case 18:
                    result = _CORROSIVESUBSTANCES;
                    break;
                case 19:
                    result = _MISCELLANEOUSDANGEROUSSUBSTANCES;
                    break;
                default:
                    // An index outside 0 to 19 throws, and the exception holds the index rather
                    // than a value.
                    throw new Asn1InvalidEnumException(indexInAllValues);
            }
            ((Asn1MessageBufferBase)buffer).TypeCode = 10;
            // Returns a plain int. Decoder.Decode passes it to ValueOf to get the shared instance.
            return result;
        }

        /// <summary>
        /// Encodes this enumerated value by writing fields to the input stream.
        /// </summary>
        /// <param name="buffer">Encode buffer.
        /// </param>
        /// <exception cref="Asn1Exception">Thrown if error encountered while encoding value.</exception>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            int indexInAllValues;
            // Maps the value to its index, mirroring DecodeEnumValue. The cases from 11 on use
            // constant names instead of literals but give the same numbers; for example,
            // _TOXICGASES (8) gives index 8.
            switch (((int)this.mValue))
            {
                case _EXPLOSIVES1:
                    indexInAllValues = 0;
                    break;
                case _EXPLOSIVES2:
                    indexInAllValues = 1;
                    break;
                case _EXPLOSIVES3:
                    indexInAllValues = 2;
                    break;
                case _EXPLOSIVES4:
                    indexInAllValues = 3;
                    break;
                case _EXPLOSIVES5:
                    indexInAllValues = 4;
                    break;
                case _EXPLOSIVES6:
                    indexInAllValues = 5;
                    break;
                case _FLAMMABLEGASES:
                    indexInAllValues = 6;
                    break;
                case _NONFLAMMABLEGASES:
                    indexInAllValues = 7;
                    break;
                case _TOXICGASES:
                    indexInAllValues = 8;
                    break;
                case _FLAMMABLELIQUIDS:
                    indexInAllValues = 9;
                    break;
                case _FLAMMABLESOLIDS:
                    indexInAllValues = 10;
                    break;
                case _SUBSTANCESLIABLETOSPONTANEOUSCOMBUSTION:
                    indexInAllValues = _SUBSTANCESLIABLETOSPONTANEOUSCOMBUSTION;
                    break;
                case _SUBSTANCESEMITTINGFLAMMABLEGASESUPONCONTACTWITHWATER:
                    indexInAllValues = _SUBSTANCESEMITTINGFLAMMABLEGASESUPONCONTACTWITHWATER;
                    break;
                case _OXIDIZINGSUBSTANCES:
                    indexInAllValues = _OXIDIZINGSUBSTANCES;
                    break;
                case _ORGANICPEROXIDES:
                    indexInAllValues = _ORGANICPEROXIDES;
                    break;
                case _TOXICSUBSTANCES:
                    indexInAllValues = _TOXICSUBSTANCES;
                    break;
                case _INFECTIOUSSUBSTANCES:
                    indexInAllValues = _INFECTIOUSSUBSTANCES;
                    break;
                case _RADIOACTIVEMATERIAL:
                    indexInAllValues = _RADIOACTIVEMATERIAL;
                    break;
                case _CORROSIVESUBSTANCES:
                    indexInAllValues = _CORROSIVESUBSTANCES;
                    break;
                case _MISCELLANEOUSDANGEROUSSUBSTANCES:
                    indexInAllValues = _MISCELLANEOUSDANGEROUSSUBSTANCES;
                    break;
                default:
                    // A value outside the twenty constants throws here, before anything is written
                    // to the buffer.
                    throw new Asn1InvalidEnumException(((int)this.mValue));
            }
            // Writes the index with a range of 20, matching the DecodeConsWholeNumber(20) read on
            // the decode side. Both sides must use the same range, or the reader will misread the
            // field.
            buffer.EncodeConsWholeNumber(indexInAllValues, 20);
        }

        /// <summary>
        /// Encodes this enumerated value to the xml encoder with the given element name.
        /// </summary>
        /// <param name="buffer">Xml encoder.</param>
        /// <param name="elemName">Name of xml element identifying this value.</param>
        /// <exception cref="Asn1Exception">Thrown if error encountered while encoding value.</exception>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            // Checks the value against all twenty constants before anything is written. An invalid
            // value throws Asn1InvalidEnumException and adds nothing to the XML output.
            if (((this.Value != _EXPLOSIVES1) && (this.Value != _EXPLOSIVES2) && (this.Value != _EXPLOSIVES3) && (this.Value != _EXPLOSIVES4) && (this.Value != _EXPLOSIVES5) && (this.Value != _EXPLOSIVES6) && (this.Value != _FLAMMABLEGASES) && (this.Value != _NONFLAMMABLEGASES) && (this.Value != _TOXICGASES) && (this.Value != _FLAMMABLELIQUIDS) && (this.Value != _FLAMMABLESOLIDS) && (this.Value != _SUBSTANCESLIABLETOSPONTANEOUSCOMBUSTION) && (this.Value != _SUBSTANCESEMITTINGFLAMMABLEGASESUPONCONTACTWITHWATER) && (this.Value != _OXIDIZINGSUBSTANCES) && (this.Value != _ORGANICPEROXIDES) && (this.Value != _TOXICSUBSTANCES) && (this.Value != _INFECTIOUSSUBSTANCES) && (this.Value != _RADIOACTIVEMATERIAL) && (this.Value != _CORROSIVESUBSTANCES) && (this.Value != _MISCELLANEOUSDANGEROUSSUBSTANCES)))
            {
                throw new Asn1InvalidEnumException(((int)this.Value));
            }
            // A null element name falls back to the type name, the same text that AsnTypeName
            // returns.
            if ((elemName == null))
            {
                elemName = "DangerousGoodsBasic";
            }
            // Each branch writes the category name spelled exactly as ParseValue expects, and the
            // Decoder reads it back as an element's local name. For example, value 9 writes
            // "flammableLiquids", which parses back to 9. Matching is case sensitive on both
            // sides.
            if ((this.mValue == _EXPLOSIVES1))
            {
                buffer.EncodeNamedValue("explosives1", elemName);
                return;
            }
            if ((this.mValue == _EXPLOSIVES2))
            {
                buffer.EncodeNamedValue("explosives2", elemName);
                return;
            }
            if ((this.mValue == _EXPLOSIVES3))
            {
                buffer.EncodeNamedValue("explosives3", elemName);
                return;
            }
            if ((this.mValue == _EXPLOSIVES4))
            {
                buffer.EncodeNamedValue("explosives4", elemName);
                return;
            }
            if ((this.mValue == _EXPLOSIVES5))
            {
                buffer.EncodeNamedValue("explosives5", elemName);
                return;
            }
            if ((this.mValue == _EXPLOSIVES6))
            {
                buffer.EncodeNamedValue("explosives6", elemName);
                return;
            }
            if ((this.mValue == _FLAMMABLEGASES))
            {
                buffer.EncodeNamedValue("flammableGases", elemName);
                return;
            }
            if ((this.mValue == _NONFLAMMABLEGASES))
            {
                buffer.EncodeNamedValue("nonFlammableGases", elemName);
                return;
            }
            if ((this.mValue == _TOXICGASES))
            {
                buffer.EncodeNamedValue("toxicGases", elemName);
                return;
            }
            if ((this.mValue == _FLAMMABLELIQUIDS))
            {
                buffer.EncodeNamedValue("flammableLiquids", elemName);
                return;
            }
            if ((this.mValue == _FLAMMABLESOLIDS))
            {
                buffer.EncodeNamedValue("flammableSolids", elemName);
                return;
            }
            if ((this.mValue == _SUBSTANCESLIABLETOSPONTANEOUSCOMBUSTION))
            {
                buffer.EncodeNamedValue("substancesLiableToSpontaneousCombustion", elemName);
                return;
            }
            if ((this.mValue == _SUBSTANCESEMITTINGFLAMMABLEGASESUPONCONTACTWITHWATER))
            {
                buffer.EncodeNamedValue("substancesEmittingFlammableGasesUponContactWithWater", elemName);
                return;
            }
            if ((this.mValue == _OXIDIZINGSUBSTANCES))
            {
                buffer.EncodeNamedValue("oxidizingSubstances", elemName);
                return;
            }
            if ((this.mValue == _ORGANICPEROXIDES))
            {
                buffer.EncodeNamedValue("organicPeroxides", elemName);
                return;
            }
            if ((this.mValue == _TOXICSUBSTANCES))
            {
                buffer.EncodeNamedValue("toxicSubstances", elemName);
                return;
            }
            if ((this.mValue == _INFECTIOUSSUBSTANCES))
            {
                buffer.EncodeNamedValue("infectiousSubstances", elemName);
                return;
            }
            if ((this.mValue == _RADIOACTIVEMATERIAL))
            {
                buffer.EncodeNamedValue("radioactiveMaterial", elemName);
                return;
            }
            if ((this.mValue == _CORROSIVESUBSTANCES))
            {
                buffer.EncodeNamedValue("corrosiveSubstances", elemName);
                return;
            }
            if ((this.mValue == _MISCELLANEOUSDANGEROUSSUBSTANCES))
            {
                buffer.EncodeNamedValue("miscellaneousDangerousSubstances", elemName);
                return;
            }
            base.Encode(buffer, elemName);
        }

        public static int ParseValue(string value_)
        {
            // Matching uses string.Equals, which is ordinal and case sensitive, so "ToxicGases"
            // does not match "toxicGases". The checks run in declaration order and the first match
            // returns. A null argument throws NullReferenceException, because Equals is called on
            // it.
            if (value_.Equals("explosives1"))
            {
                return _EXPLOSIVES1;
            }
            if (value_.Equals("explosives2"))
            {
                return _EXPLOSIVES2;
            }
            if (value_.Equals("explosives3"))
            {
                return _EXPLOSIVES3;
            }
            if (value_.Equals("explosives4"))
            {
                return _EXPLOSIVES4;
            }
            if (value_.Equals("explosives5"))
            {
                return _EXPLOSIVES5;
            }
            if (value_.Equals("explosives6"))
            {
                return _EXPLOSIVES6;
            }
            if (value_.Equals("flammableGases"))
            {
                return _FLAMMABLEGASES;
            }
            if (value_.Equals("nonFlammableGases"))
            {
                return _NONFLAMMABLEGASES;
            }
            if (value_.Equals("toxicGases"))
            {
                return _TOXICGASES;
            }
            if (value_.Equals("flammableLiquids"))
            {
                return _FLAMMABLELIQUIDS;
            }
            if (value_.Equals("flammableSolids"))
            {
                return _FLAMMABLESOLIDS;
            }
            if (value_.Equals("substancesLiableToSpontaneousCombustion"))
            {
                return _SUBSTANCESLIABLETOSPONTANEOUSCOMBUSTION;
            }
            if (value_.Equals("substancesEmittingFlammableGasesUponContactWithWater"))
            {
                return _SUBSTANCESEMITTINGFLAMMABLEGASESUPONCONTACTWITHWATER;
            }
            if (value_.Equals("oxidizingSubstances"))
            {
                return _OXIDIZINGSUBSTANCES;
            }
            if (value_.Equals("organicPeroxides"))
            {
                return _ORGANICPEROXIDES;
            }
            if (value_.Equals("toxicSubstances"))
            {
                return _TOXICSUBSTANCES;
            }
            if (value_.Equals("infectiousSubstances"))
            {
                return _INFECTIOUSSUBSTANCES;
            }
            if (value_.Equals("radioactiveMaterial"))
            {
                return _RADIOACTIVEMATERIAL;
            }
            if (value_.Equals("corrosiveSubstances"))
            {
                return _CORROSIVESUBSTANCES;
            }
            if (value_.Equals("miscellaneousDangerousSubstances"))
            {
                return _MISCELLANEOUSDANGEROUSSUBSTANCES;
            }
            // An unknown name returns -999 instead of throwing. No constant has that value, so
            // ValueOf(-999) throws Asn1InvalidEnumException. Callers that use ParseValue directly
            // must test for -999 themselves.
            return -999;
        }

        /// <summary>
        /// Decoder for DangerousGoodsBasic.
        /// </summary>
        public class Decoder : Asn1PerDecoder, Asn1XerDecoder
        {
            public Decoder()
            {
            }

            /// <summary>
            /// Decodes this enumerated value by reading fields from the input stream.
            /// </summary>
            /// <param name="buffer">Encoding buffer.</param>
            /// <returns>Asn1Type object.</returns>
            /// <exception cref="Asn1Exception">Thrown if error encountered while encoding value.</exception>
            public Asn1Type Decode(Asn1PerDecodeBuffer buffer)
            {
                // On the packed path, DecodeEnumValue reads and checks the index, then ValueOf
                // turns the number into the shared instance. Either step throws on invalid input.
                return ValueOf(DecodeEnumValue(buffer));
            }

            /// <summary>
            /// Decodes this enumerated value from the xml encoder with the given element name.
            /// </summary>
            /// <param name="reader">Xml encoder.</param>
            /// <param name="asGroup">True if element is implicit in a sequence of elements.</param>
            /// <returns>Asn1Type object.</returns>
            /// <exception cref="Asn1Exception">Thrown if error encountered while encoding value.</exception>
            public Asn1Type Decode(System.Xml.XmlReader reader, bool asGroup)
            {
                // When asGroup is false, the reader is expected to sit on a wrapper element whose
                // only child is the named value. With asGroup true, the reader already sits on the
                // named-value element, and the wrapper checks are skipped.
                if (!(asGroup))
                {
                    // An empty wrapper such as <x/> has no child that could carry a value, so it
                    // is rejected before reading further.
                    if (reader.IsEmptyElement)
                    {
                        throw new Asn1Exception("unexpected empty element");
                    }
                    // MoveToContent skips whitespace, comments and processing instructions, so
                    // indentation between tags does not trip the checks below.
                    reader.Read();
                    reader.MoveToContent();
                    // Text where a tag should be raises XmlException. An immediate end tag means
                    // the wrapper has nothing inside, which raises a separate Asn1Exception.
                    if (((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement)))
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                    if ((reader.NodeType != System.Xml.XmlNodeType.Element))
                    {
                        throw new Asn1Exception("empty element content");
                    }
                }
                DangerousGoodsBasic val_ = null;
                // The element's local name is the category name, so any namespace prefix is
                // ignored. For example, with
                // <DangerousGoodsBasic><flammableLiquids/></DangerousGoodsBasic>, the first Read
                // moves onto <flammableLiquids/>, and elemName_ becomes "flammableLiquids".
                string elemName_ = reader.LocalName;
                // The named value may be written as <toxicGases/> or as <toxicGases></toxicGases>.
                // In the second form, the next node must be its own end tag.
                if (!(reader.IsEmptyElement))
                {
                    reader.Read();
                    reader.MoveToContent();
                    if (((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement)))
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                    // A nested element inside the named value is rejected here. Text inside it
                    // fails one check earlier, with XmlException.
                    if ((reader.NodeType != System.Xml.XmlNodeType.EndElement))
                    {
                        throw new Asn1Exception("non-empty element content");
                    }
                }
                // In the wrapper form, the node after the named value must be the wrapper's end
                // tag. A second child element is refused, so each wrapper holds only one value.
                if (!(asGroup))
                {
                    reader.Read();
                    reader.MoveToContent();
                    if (((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement)))
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                    if ((reader.NodeType != System.Xml.XmlNodeType.EndElement))
                    {
                        throw new Asn1Exception("end of element content expected");
                    }
                }
                // This Read moves past the last node consumed, which is the wrapper's end tag or,
                // in group form, the named-value element. The reader is left on whatever follows,
                // for the caller.
                reader.Read();
                // The name is converted to a number only after the structure has been checked. An
                // unknown name becomes -999 in ParseValue, and ValueOf then throws. Continuing the
                // example, "flammableLiquids" gives 9, and the shared flammableLiquids instance is
                // returned.
                val_ = ValueOf(ParseValue(elemName_));
                return val_;
            }
        }
    }
}
