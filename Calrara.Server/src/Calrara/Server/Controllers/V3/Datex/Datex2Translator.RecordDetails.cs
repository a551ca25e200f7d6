/*
 * Fills in parts of a DATEX II situation publication from a list of event attributes, each pairing
 * a three-letter code (datexAtt) with a value. Each method takes the publication by reference, an
 * index into the record array of situation[0], and an ArrayList of EventAttribute objects. It
 * walks the list and writes only the codes it handles onto that one record, skipping all others.
 * Only situation[0] is touched, so the caller must already have created that situation and, for
 * most methods, the record at the given index. Each method catches any exception, logs its message
 * and returns, so a bad value ends that method's pass without reaching the caller.
 */
using System;
using System.Collections;
using System.Web;
using Calrara.Server.Controllers.V3.DatexII.v2_3;
using Calrara.Server.Controllers.IOMS;
using Calrara.Server.Util;
using System.Xml.Serialization;
using Calrara.Server.Controllers.V2.Datex;

namespace Calrara.Server.Controllers.V3.Datex {
    internal partial class Datex2Translator {
                /// <summary>
                /// Handles only "MBY", and only when the record's exact runtime type is
                /// PublicEvent; GetType().Equals rejects subclasses as well as other record types.
                /// Value "M" gives mobile and "S" gives stationary.
                /// </summary>
                public void SetActivitiesAttributes(ref SituationPublication sp, int index, ArrayList attributesArr) {
            try {
                for (int eventAttributeIndex = 0; eventAttributeIndex < attributesArr.Count; eventAttributeIndex++) {
                    EventAttribute attrb = (EventAttribute)attributesArr[eventAttributeIndex];

                    if (attrb.datexAtt == "MBY") {
                        if (sp.situation[0].situationRecord[index] != null &&
                            sp.situation[0].situationRecord[index].GetType().Equals(typeof(PublicEvent))) {
                            // The Mobility object is created once and reused, so repeated MBY
                            // attributes overwrite mobilityType on it and the last one wins. Any
                            // value other than "M" or "S" still leaves an empty Mobility in place,
                            // with mobilityType not set by this method.
                            if (((PublicEvent)sp.situation[0].situationRecord[index]).mobilityOfActivity == null)
                                ((PublicEvent)sp.situation[0].situationRecord[index]).mobilityOfActivity =
                                    new Mobility();

                            if (attrb.attributeValue == "M")
                                ((PublicEvent)sp.situation[0].situationRecord[index]).mobilityOfActivity.mobilityType = MobilityEnum.mobile;
                            else if (attrb.attributeValue == "S")
                                ((PublicEvent)sp.situation[0].situationRecord[index]).mobilityOfActivity.mobilityType = MobilityEnum.stationary;
                        }
                    }
                }
            }
            catch (Exception e) {
                Console.WriteLine("Exception in [Datex2Translator][SetActivitiesAttributes]: " +
                                  e.Message);
                Logger.Instance.Debug("Exception in [Datex2Translator][SetActivitiesAttributes]: " + e.Message);
            }
        }

        /// <summary>
        /// Applies "NPS" and "POC" only to a record whose exact runtime type is CarParks. NPS is
        /// copied over unchanged, while POC is parsed as a number.
        /// </summary>
        public void SetCarParksAttributes(ref SituationPublication sp, int index, ArrayList attributesArr) {
            try {
                for (int eventAttributeIndex = 0; eventAttributeIndex < attributesArr.Count; eventAttributeIndex++) {
                    EventAttribute attrb = (EventAttribute)attributesArr[eventAttributeIndex];

                    if (attrb.datexAtt == "NPS") {
                        if (sp.situation[0].situationRecord[index] != null &&
                            sp.situation[0].situationRecord[index].GetType().Equals(typeof(CarParks))) {

                            ((CarParks)sp.situation[0].situationRecord[index]).numberOfVacantParkingSpaces =
                                    attrb.attributeValue;
                        }
                    } else if (attrb.datexAtt == "POC") {
                        // Convert.ToSingle parses with the current culture, so "85.5" becomes
                        // 85.5f where the decimal mark is a dot. A non-numeric value throws
                        // FormatException, which the catch below logs, and any attributes after it
                        // are not applied.
                        if (sp.situation[0].situationRecord[index] != null &&
                            sp.situation[0].situationRecord[index].GetType().Equals(typeof(CarParks))) {
                            ((CarParks)sp.situation[0].situationRecord[index]).carParkOccupancy =
                                Convert.ToSingle(attrb.attributeValue);
                        }
                    }
                }
            }
            catch (Exception e) {
                Console.WriteLine("Exception in [Datex2Translator][SetCarParksAttributes]: " +
                                  e.Message);
                Logger.Instance.Debug("Exception in [Datex2Translator][SetCarParksAttributes]: " + e.Message);
            }
        }

        /// <summary>
        /// Each "PHC" attribute replaces the record's cause with a new ManagedCause whose reference
        /// carries the value as targetClass, so with duplicates only the last survives.
        /// </summary>
        public void SetCause(ref SituationPublication sp, int index, ArrayList attributesArr) {
            try {
                for (int eventAttributeIndex = 0; eventAttributeIndex < attributesArr.Count; eventAttributeIndex++) {
                    EventAttribute attrb = (EventAttribute)attributesArr[eventAttributeIndex];

                    if (attrb.datexAtt == "PHC") {
                        // Unlike the other setters there is no null check on the record here. A
                        // null record throws NullReferenceException, which is caught and logged
                        // like any other failure.
                        sp.situation[0].situationRecord[index].cause = new ManagedCause();
                        ((ManagedCause)sp.situation[0].situationRecord[index].cause).managedCause =
                            new _SituationRecordVersionedReference();

                        ((ManagedCause)sp.situation[0].situationRecord[index].cause).managedCause.targetClass =
                            attrb.attributeValue;
                    }
                }
            }
            catch (Exception e) {
                Console.WriteLine("Exception in [Datex2Translator][SetCause]: " +
                                  e.Message);
                Logger.Instance.Debug("Exception in [Datex2Translator][SetCause]: " + e.Message);
            }
        }

        /// <summary>
        /// For each "SUR" attribute, builds a fresh one-element comment array holding a single
        /// multilingual value with only Value set. This replaces any earlier comment, so only the
        /// last SUR reaches the output.
        /// </summary>
        public void SetComment(ref SituationPublication sp, int index, ArrayList attributesArr) {
            try {
                for (int eventAttrIndex = 0; eventAttrIndex < attributesArr.Count; eventAttrIndex++) {
                    EventAttribute attrb = (EventAttribute)attributesArr[eventAttrIndex];

                    if (attrb.datexAtt == "SUR") {
                        sp.situation[0].situationRecord[index].generalPublicComment = new Comment[1];
                        sp.situation[0].situationRecord[index].generalPublicComment[0] = new Comment();
                        sp.situation[0].situationRecord[index].generalPublicComment[0].comment =
                            new MultilingualString();
                        sp.situation[0].situationRecord[index].generalPublicComment[0].comment.values =
                            new MultilingualStringValue[1];
                        sp.situation[0].situationRecord[index].generalPublicComment[0].comment.values[0] =
                                new MultilingualStringValue {
                                    Value = attrb.attributeValue
                                };
                    }
                }
            }
            catch (Exception e) {
                Console.WriteLine("Exception in [Datex2Translator][SetComment]: " +
                                  e.Message);
                Logger.Instance.Debug("Exception in [Datex2Translator][SetComment]: " + e.Message);
            }
        }

        /// <summary>
        /// Ignores index and attributesArr and always gives situation[0] a new header that marks
        /// the data as real and without confidentiality restriction, replacing any header already
        /// there.
        /// </summary>
        public void SetHeaderInformation(ref SituationPublication sp, int index, ArrayList attributesArr) {
            try {
                HeaderInformation tempHeaderInformation = new HeaderInformation();
                tempHeaderInformation.confidentiality = ConfidentialityValueEnum.noRestriction;
                tempHeaderInformation.informationStatus = InformationStatusEnum.real;
                sp.situation[0].headerInformation = tempHeaderInformation;
            }
            catch (Exception e) {
                // Unlike the other methods, this catch writes only to the logger and not to the
                // console.
                Logger.Instance.Debug("Exception in [Datex2Translator][SetHeaderInformation]: " + e.Message);
            }
        }

        /// <summary>
        /// Creates the record's Impact only when it is missing, so several codes in one list all
        /// write onto the same Impact object, and an Impact set before the call is kept and
        /// extended rather than replaced.
        /// </summary>
        public void SetImpact(ref SituationPublication sp, int index, ArrayList attributesArr) {
            try {
                for (int eventAttrIndex = 0; eventAttrIndex < attributesArr.Count; eventAttrIndex++) {
                    EventAttribute attrb = (EventAttribute)attributesArr[eventAttrIndex];
                    switch (attrb.datexAtt) {
                        // MOT only makes sure an Impact exists. It sets none of its fields.
                        case ("MOT"):
                            if (sp.situation[0].situationRecord[index].impact == null) {
                                sp.situation[0].situationRecord[index].impact = new Impact();
                            }
                            break;
                        case ("CYR"): //CapacityRemaining
                            if (sp.situation[0].situationRecord[index].impact == null) {
                                sp.situation[0].situationRecord[index].impact = new Impact();
                            }
                            sp.situation[0].situationRecord[index].impact.capacityRemaining =
                                Convert.ToSingle(attrb.attributeValue);
                            // XmlSerializer writes a value-type member such as capacityRemaining
                            // only when its matching Specified flag is true. Without this line the
                            // parsed value would be left out of the serialized output.
                            sp.situation[0].situationRecord[index].impact.capacityRemainingSpecified = true;
                            break;
                        case ("ONL"): //OriginalNumberOfLanes
                            if (sp.situation[0].situationRecord[index].impact == null) {
                                sp.situation[0].situationRecord[index].impact = new Impact();
                            }
                            // The original lane count is copied over as given, with no parsing.
                            sp.situation[0].situationRecord[index].impact.originalNumberOfLanes =
                                attrb.attributeValue;
                            break;
                        case ("DLC"): //Delays DelayBand
                            if (sp.situation[0].situationRecord[index].impact == null) {
                                sp.situation[0].situationRecord[index].impact = new Impact();
                            }
                            // Delays is shared by DLC and DLT, so a band and a delay time from the
                            // same list land on one Delays object.
                            if (sp.situation[0].situationRecord[index].impact.delays == null) {
                                sp.situation[0].situationRecord[index].impact.delays = new Delays();
                            }
                            // Codes "1" to "5" run from the longest band down to negligible. For
                            // example, "3" selects betweenThirtyMinutesAndOneHour and "5" selects
                            // negligible. Any other value matches no case, which leaves delayBand
                            // and its flag unset but keeps the Delays object just created.
                            switch (attrb.attributeValue) {
                                case "1":
                                    sp.situation[0].situationRecord[index].impact.delays.delayBand =
                                        DelayBandEnum.betweenThreeHoursAndSixHours;
                                    sp.situation[0].situationRecord[index].impact.delays.delayBandSpecified = true;
                                    break;
                                case "2":
                                    sp.situation[0].situationRecord[index].impact.delays.delayBand =
                                        DelayBandEnum.betweenOneHourAndThreeHours;
                                    sp.situation[0].situationRecord[index].impact.delays.delayBandSpecified = true;
                                    break;
                                case "3":
                                    sp.situation[0].situationRecord[index].impact.delays.delayBand =
                                        DelayBandEnum.betweenThirtyMinutesAndOneHour;
                                    sp.situation[0].situationRecord[index].impact.delays.delayBandSpecified = true;
                                    break;
                                case "4":
                                    sp.situation[0].situationRecord[index].impact.delays.delayBand =
                                        DelayBandEnum.upToTenMinutes;
                                    sp.situation[0].situationRecord[index].impact.delays.delayBandSpecified = true;
                                    break;
                                case "5":
                                    sp.situation[0].situationRecord[index].impact.delays.delayBand =
                                        DelayBandEnum.negligible;
                                    sp.situation[0].situationRecord[index].impact.delays.delayBandSpecified = true;
                                    break;
                            }

                            break;
                        case ("DLT"): //Delays Time
                            if (sp.situation[0].situationRecord[index].impact == null) {
                                sp.situation[0].situationRecord[index].impact = new Impact();
                            }
                            if (sp.situation[0].situationRecord[index].impact.delays == null) {
                                sp.situation[0].situationRecord[index].impact.delays = new Delays();
                            }

                            // The value is parsed as a float, so "45" becomes 45.0f. As with CYR,
                            // a non-numeric value throws, and the Impact and Delays objects
                            // already created stay on the record.
                            sp.situation[0].situationRecord[index].impact.delays.delayTimeValue =
                                Convert.ToSingle(attrb.attributeValue);
                            // Without this flag the delay time would not be serialized; see the
                            // capacityRemaining note above.
                            sp.situation[0].situationRecord[index].impact.delays.delayTimeValueSpecified = true;
                            break;
                    }
                }
            }
            catch (Exception e) {
                // Fields written for attributes earlier in the list stay set when a later one
                // fails, so the record can be left partly filled.
                Console.WriteLine("Exception in [Datex2Translator][SetImpact]: " +
                                  e.Message);
                Logger.Instance.Debug("Exception in [Datex2Translator][SetImpact]: " + e.Message);
            }
        }
    
}
}
