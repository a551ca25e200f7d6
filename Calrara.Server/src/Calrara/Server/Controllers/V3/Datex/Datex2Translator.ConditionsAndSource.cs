/*
 * Fills in one situation record of a DATEX II v2.3 SituationPublication from event data: a list of
 * EventAttribute items, each keyed by a short code in datexAtt with a string payload in
 * attributeValue, or for the source name a SqlDataReader row. Every method writes only to
 * sp.situation[0].situationRecord[index], so the caller must already have created situation[0] and
 * the record at that index, or the method logs an exception and changes nothing. The condition and
 * infrastructure setters also act only when that record's runtime type is exactly the expected
 * DATEX class; the common-property setter applies to any record type. Each method runs its whole
 * loop inside one try/catch, so the first failing attribute ends processing of the rest of that
 * list. The error is logged and not rethrown, and the caller carries on with a partly filled
 * record.
 */
using System;
using System.Collections;
using Calrara.Server.Controllers.V3.DatexII.v2_3;
using System.Data.SqlClient;
using Calrara.Server.Util;

namespace Calrara.Server.Controllers.V3.Datex
{
    partial class Datex2Translator
    {
        /// <summary>
        /// Walks attributesArr in list order and writes each recognised weather code into the
        /// PoorEnvironmentConditions record at index, creating the needed sub-object
        /// (precipitationDetail, visibility, temperature or wind) on first use so that several
        /// codes can fill the same container. Each case builds a fresh value object, so when a code
        /// appears twice the later attribute in the list replaces the earlier value. Unlisted codes
        /// are ignored.
        /// </summary>
        public void SetPoorEnvironmentConditionsAttributes(ref SituationPublication sp, Int32 index, ArrayList attributesArr)
        {
            try
            {
                //Poor environment conditions
                for (Int32 j = 0; j < attributesArr.Count; j++)
                {
                    // The cast throws InvalidCastException if an element is not an EventAttribute;
                    // the catch below then ends the loop, so later attributes in the list are not
                    // applied.
                    EventAttribute attribute = ((EventAttribute)(attributesArr[j]));

                    // Matching is exact and case-sensitive on the code string; a null or unknown
                    // datexAtt matches no case and the attribute is skipped.
                    switch (attribute.datexAtt)
                    {
                        case "PDD":
                            // GetType().Equals demands the exact class, not a subclass; if the
                            // record at index is some other type, the attribute is silently
                            // ignored rather than cast and failing.
                            if (sp.situation[0].situationRecord[index] != null && sp.situation[0].situationRecord[index].GetType().Equals(typeof(PoorEnvironmentConditions)))
                            {
                                // The existing precipitationDetail is reused so that a PDD and a
                                // PIN attribute in the same list both end up on one detail object;
                                // always creating it here would drop whichever of the two was set
                                // first.
                                if (((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).precipitationDetail == null)
                                    ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).precipitationDetail = new PrecipitationDetail();
                                ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).precipitationDetail.depositionDepth = new FloatingPointMetreDistanceValue();
                                ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).precipitationDetail.depositionDepth.floatingPointMetreDistance = Convert.ToSingle(attribute.attributeValue);
                            }
                            break;
                        case "PIN":
                            if (sp.situation[0].situationRecord[index] != null && sp.situation[0].situationRecord[index].GetType().Equals(typeof(PoorEnvironmentConditions)))
                            {
                                // Shares the precipitationDetail container with the PDD case
                                // above; only the intensity value object is replaced.
                                if (((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).precipitationDetail == null)
                                    ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).precipitationDetail = new PrecipitationDetail();
                                ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).precipitationDetail.precipitationIntensity = new PrecipitationIntensityValue();
                                ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).precipitationDetail.precipitationIntensity.millimetresPerHourIntensity = Convert.ToSingle(attribute.attributeValue);
                            }
                            break;
                        case "VIS":
                            if (sp.situation[0].situationRecord[index] != null && sp.situation[0].situationRecord[index].GetType().Equals(typeof(PoorEnvironmentConditions)))
                            {
                                // The visibility container is created once and kept, so only
                                // minimumVisibilityDistance is rebuilt on each VIS attribute.
                                if (((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).visibility == null)
                                    ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).visibility = new Visibility();
                                ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).visibility.minimumVisibilityDistance = new IntegerMetreDistanceValue();
                                ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).visibility.minimumVisibilityDistance.integerMetreDistance = attribute.attributeValue;
                            }
                            break;
                        case "MIT":
                            if (sp.situation[0].situationRecord[index] != null && sp.situation[0].situationRecord[index].GetType().Equals(typeof(PoorEnvironmentConditions)))
                            {
                                // MIT, ATE and MTE all share this temperature container, so
                                // minimum, air and maximum temperatures from one list accumulate
                                // on the same object.
                                if (((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).temperature == null)
                                    ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).temperature = new Temperature();
                                ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).temperature.minimumTemperature = new TemperatureValue();
                                ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).temperature.minimumTemperature.temperature = Convert.ToSingle(attribute.attributeValue);
                            }
                            break;
                        case "ATE":
                            if (sp.situation[0].situationRecord[index] != null && sp.situation[0].situationRecord[index].GetType().Equals(typeof(PoorEnvironmentConditions)))
                            {
                                // The null check keeps any minimum or maximum temperature already
                                // set by an earlier MIT or MTE attribute.
                                if (((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).temperature == null)
                                    ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).temperature = new Temperature();
                                ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).temperature.airTemperature = new TemperatureValue();
                                ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).temperature.airTemperature.temperature = Convert.ToSingle(attribute.attributeValue);
                            }
                            break;
                        case "MTE":
                            if (sp.situation[0].situationRecord[index] != null && sp.situation[0].situationRecord[index].GetType().Equals(typeof(PoorEnvironmentConditions)))
                            {
                                if (((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).temperature == null)
                                    ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).temperature = new Temperature();
                                ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).temperature.maximumTemperature = new TemperatureValue();
                                ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).temperature.maximumTemperature.temperature = Convert.ToSingle(attribute.attributeValue);
                            }
                            break;
                        case "WDD":
                            if (sp.situation[0].situationRecord[index] != null && sp.situation[0].situationRecord[index].GetType().Equals(typeof(PoorEnvironmentConditions)))
                            {
                                // MWS, WDB, WDS and this case all share the wind container, so
                                // speeds and directions from one list are combined rather than
                                // overwritten.
                                if (((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind == null)
                                    ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind = new Wind();
                                // Maps the sixteen compass-point abbreviations to
                                // DirectionCompassEnum members, for example "WSW" gives
                                // westSouthWest. Matching is case-sensitive, so "wsw" falls
                                // through to default.
                                switch (attribute.attributeValue)
                                {
                                    case "NNE":
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass = new DirectionCompassValue();
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass.directionCompass = DirectionCompassEnum.northNorthEast;
                                        break;
                                    case "SSE":
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass = new DirectionCompassValue();
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass.directionCompass = DirectionCompassEnum.southSouthEast;
                                        break;
                                    case "NW":
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass = new DirectionCompassValue();
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass.directionCompass = DirectionCompassEnum.northWest;
                                        break;
                                    case "W":
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass = new DirectionCompassValue();
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass.directionCompass = DirectionCompassEnum.west;
                                        break;
                                    case "WSW":
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass = new DirectionCompassValue();
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass.directionCompass = DirectionCompassEnum.westSouthWest;
                                        break;
                                    case "SSW":
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass = new DirectionCompassValue();
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass.directionCompass = DirectionCompassEnum.southSouthWest;
                                        break;
                                    case "S":
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass = new DirectionCompassValue();
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass.directionCompass = DirectionCompassEnum.south;
                                        break;
                                    case "SE":
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass = new DirectionCompassValue();
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass.directionCompass = DirectionCompassEnum.southEast;
                                        break;
                                    case "ESE":
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass = new DirectionCompassValue();
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass.directionCompass = DirectionCompassEnum.eastSouthEast;
                                        break;
                                    case "E":
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass = new DirectionCompassValue();
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass.directionCompass = DirectionCompassEnum.east;
                                        break;
                                    case "SW":
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass = new DirectionCompassValue();
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass.directionCompass = DirectionCompassEnum.southWest;
                                        break;
                                    case "NE":
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass = new DirectionCompassValue();
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass.directionCompass = DirectionCompassEnum.northEast;
                                        break;
                                    case "NNW":
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass = new DirectionCompassValue();
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass.directionCompass = DirectionCompassEnum.northNorthWest;
                                        break;
                                    case "N":
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass = new DirectionCompassValue();
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass.directionCompass = DirectionCompassEnum.north;
                                        break;
                                    case "ENE":
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass = new DirectionCompassValue();
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass.directionCompass = DirectionCompassEnum.eastNorthEast;
                                        break;
                                    case "WNW":
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass = new DirectionCompassValue();
                                        ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionCompass.directionCompass = DirectionCompassEnum.westNorthWest;
                                        break;
                                    // An unrecognised direction leaves windDirectionCompass as it
                                    // was, but the wind object created above stays on the record,
                                    // possibly empty.
                                    default:
                                        break;
                                }
                            }
                            break;
                        case "MWS":
                            if (sp.situation[0].situationRecord[index] != null && sp.situation[0].situationRecord[index].GetType().Equals(typeof(PoorEnvironmentConditions)))
                            {
                                if (((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind == null)
                                    ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind = new Wind();
                                ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.maximumWindSpeed = new SpeedValue();
                                ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.maximumWindSpeed.speed = Convert.ToSingle(attribute.attributeValue);
                            }
                            break;
                        case "WDB":
                            if (sp.situation[0].situationRecord[index] != null && sp.situation[0].situationRecord[index].GetType().Equals(typeof(PoorEnvironmentConditions)))
                            {
                                if (((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind == null)
                                    ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind = new Wind();
                                ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionBearing = new DirectionBearingValue();
                                ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windDirectionBearing.directionBearing = attribute.attributeValue;
                            }
                            break;
                        case "WDS":
                            if (sp.situation[0].situationRecord[index] != null && sp.situation[0].situationRecord[index].GetType().Equals(typeof(PoorEnvironmentConditions)))
                            {
                                if (((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind == null)
                                    ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind = new Wind();
                                ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windSpeed = new SpeedValue();
                                ((PoorEnvironmentConditions)sp.situation[0].situationRecord[index]).wind.windSpeed.speed = Convert.ToSingle(attribute.attributeValue);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is written, to the console and to the debug log; the
                // stack trace is dropped. The method returns normally, so the caller cannot tell
                // that some attributes were not applied.
                Console.WriteLine("Exception in [Datex2Translator][SetPoorEnvironmentConditionsAttributes]: " + ex.Message);
                Logger.Instance.Debug("Exception in [Datex2Translator][SetPoorEnvironmentConditionsAttributes]: " + ex.Message, null);
            }
        }

        /// <summary>
        /// Sets the faulty equipment type on an EquipmentOrSystemFault record from the presence of
        /// a code alone; attributeValue is never read. If both NRC and STL are in the list, the one
        /// that comes later wins, because both write the same field.
        /// </summary>
        public void SetPoorRoadInfrastructureAttributes(ref SituationPublication sp, Int32 index, ArrayList attributesArr)
        {
            try
            {
                //Poor road infrastructure
                for (Int32 j = 0; j < attributesArr.Count; j++)
                {
                    // A non-EventAttribute element throws on this cast and ends the loop through
                    // the catch below.
                    EventAttribute attribute = ((EventAttribute)(attributesArr[j]));

                    switch (attribute.datexAtt)
                    {
                        case "NRC":
                            // The exact-type check means records of any other class, or a null
                            // slot, are left unchanged without an exception.
                            if (sp.situation[0].situationRecord[index] != null && sp.situation[0].situationRecord[index].GetType().Equals(typeof(EquipmentOrSystemFault)))
                                ((EquipmentOrSystemFault)sp.situation[0].situationRecord[index]).faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.rampControls;
                            break;
                        case "STL":
                            // Overwrites any type set by an earlier NRC attribute in the same
                            // list.
                            if (sp.situation[0].situationRecord[index] != null && sp.situation[0].situationRecord[index].GetType().Equals(typeof(EquipmentOrSystemFault)))
                                ((EquipmentOrSystemFault)sp.situation[0].situationRecord[index]).faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.trafficLightSets;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is logged and swallowed, as in the environment-conditions setter.
                Console.WriteLine("Exception in [Datex2Translator][SetPoorRoadInfrastructureAttributes]: " + ex.Message);
                Logger.Instance.Debug("Exception in [Datex2Translator][SetPoorRoadInfrastructureAttributes]: " + ex.Message, null);
            }
        }

        /// <summary>
        /// Applies codes common to every situation record, so there is no type check here. A null
        /// record at index throws NullReferenceException on the first matching code, which the
        /// catch below logs.
        /// </summary>
        public void SetSituationRecordProperties(ref SituationPublication sp, Int32 index, ArrayList attributesArr)
        {
            try
            {
                //Common attributes - SituationRecord properties
                for (Int32 j = 0; j < attributesArr.Count; j++)
                {
                    EventAttribute attribute = ((EventAttribute)(attributesArr[j]));

                    switch (attribute.datexAtt)
                    {
                        // Only the value "1" is mapped, to certain; any other PRB value leaves
                        // probabilityOfOccurrence as it was.
                        case "PRB"://Probability of Occurrence
                            switch (attribute.attributeValue)
                            {
                                case "1":
                                    sp.situation[0].situationRecord[index].probabilityOfOccurrence = ProbabilityOfOccurrenceEnum.certain;
                                    break;
                            }
                            break;
                        // PHQ writes the same probabilityOfOccurrence field as PRB, so whichever
                        // of the two appears later in the list decides the result; values other
                        // than "d" and "e" are ignored.
                        case "PHQ":
                            switch (attribute.attributeValue)
                            {
                                case "d":
                                    sp.situation[0].situationRecord[index].probabilityOfOccurrence = ProbabilityOfOccurrenceEnum.riskOf;
                                    break;
                                case "e":
                                    sp.situation[0].situationRecord[index].probabilityOfOccurrence = ProbabilityOfOccurrenceEnum.probable;
                                    break;
                            }
                            break;
                        // attributeValue must hold at least ten digits: positions 0-1 year, 2-3
                        // month, 4-5 day, 6-7 hour, 8-9 minute. Any characters after the tenth are
                        // ignored.
                        case "INP":
                            //YYMMDDhhmm - DATEX II format: yyyy-mm-ddThh:mm:ss
                            string situationRecordCreationTime = attribute.attributeValue;
                            // Prefixing "20" places every parsed year in the range 2000 to 2099; a
                            // two-digit value from a different century cannot be represented.
                            int year = Convert.ToInt32("20" + situationRecordCreationTime.Substring(0, 2));
                            // A value shorter than ten characters makes one of these Substring
                            // calls throw ArgumentOutOfRangeException, and non-digit characters
                            // make Convert.ToInt32 throw FormatException; both end the loop
                            // through the catch.
                            int month = Convert.ToInt32(situationRecordCreationTime.Substring(2, 2));
                            int day = Convert.ToInt32(situationRecordCreationTime.Substring(4, 2));
                            int hour = Convert.ToInt32(situationRecordCreationTime.Substring(6, 2));
                            int minute = Convert.ToInt32(situationRecordCreationTime.Substring(8, 2));
                            // Seconds are fixed at zero and the DateTime Kind is Unspecified, so
                            // no time zone is attached. An impossible month, day, hour or minute
                            // throws ArgumentOutOfRangeException from the constructor, and the
                            // creation time stays unset.
                            DateTime creationTime = new DateTime(year, month, day, hour, minute, 0);
                            sp.situation[0].situationRecord[index].situationRecordCreationTime = creationTime;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other setters, this handler logs only to the debug log and writes
                // nothing to the console.
                Logger.Instance.Debug("Exception in [Datex2Translator][SetSituationRecordProperties]: " + ex.Message, null);
            }
        }

        /// <summary>
        /// Replaces any existing source on the record at index with a new Source whose name holds a
        /// single MultilingualStringValue, taken from the reader's "source" column, with no
        /// language set. The reader must already be positioned on a row; otherwise the column read
        /// throws and only the log entry results.
        /// </summary>
        public void SetSourceInformation(ref SituationPublication sp, Int32 index, SqlDataReader eventInstanceReader)
        {
            try
            {
                // Because the Source is assigned before the column is read, a failed read still
                // leaves a new Source with no name on the record rather than the previous one.
                sp.situation[0].situationRecord[index].source = new Source();
                sp.situation[0].situationRecord[index].source.sourceName = new MultilingualString();
                // A missing "source" column throws IndexOutOfRangeException; the catch logs it and
                // the record keeps the partly built source.
                sp.situation[0].situationRecord[index].source.sourceName.values = new MultilingualStringValue[] {
                            new MultilingualStringValue() { Value = eventInstanceReader["source"].ToString() } };
            }
            catch (Exception ex)
            {
                // The failure is logged and swallowed, so callers continue publishing the record
                // without a source name.
                Logger.Instance.Debug("Exception in [Datex2Translator][SetSourceInformation]: " + ex.Message, null);
            }
        }

    }
}
