/*
 * Fills the location, lane, validity, accident and attribute parts of one DATEX II v2.3 situation
 * record. The record is picked by index within the first situation of a SituationPublication. Data
 * comes from the current row of an event-instance SqlDataReader, plus extra lookups through
 * Utility.OpenDB. SetLocations builds a single Point or Linear location. SetCompleteLocations
 * instead builds an ItineraryByIndexedLocations with a point in slot 0, an optional linear in slot
 * 1 and an optional slot 2 for lanes. Both end by calling SetLaneLocation with a flag that tells
 * it which of the two shapes to expect. Every method except SetLaneLocation catches and logs
 * exceptions at debug level, so a failure leaves the record partly filled instead of reaching the
 * caller. The reader must be positioned on a row and the record at the index must already exist.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using Calrara.Server.Util;
using System.Globalization;

namespace Calrara.Server.Controllers.V3.Datex
{
    partial class Datex2Translator
    {

        /// <summary>
        /// Holds one event attribute: its numeric id, the DATEX attribute code, its raw string
        /// value and a unit id. SetTransitInformationAttributes and
        /// SetWeatherRelatedRoadConditionsAttributes match on the code. The constructor sets all
        /// four public fields, so the -1 and null initializers matter only if the fields are later
        /// reassigned.
        /// </summary>
        internal class EventAttribute
        {
            public int attributeId = -1;
            public string attributeValue = null;
            public string datexAtt = null;
            public string unitId = null;

            public EventAttribute(int attributeId, string datexAtt, string attributeValue, string unitId)
            {
                this.attributeId = attributeId;
                this.datexAtt = datexAtt;
                this.attributeValue = attributeValue;
                this.unitId = unitId;
            }
        }

        /// <summary>
        /// Replaces the record's groupOfLocations with a Point or a Linear chosen from locationType
        /// and arcId, then adds lane details. The row must provide locationType, arcId, x, y,
        /// bearing, onBothDir, eventTypeId and eventSubtypeId.
        /// </summary>
        public void SetLocations(ref DatexII.v2_3.SituationPublication sp, int index, SqlDataReader eventInstanceReader)
        {
            try
            {
                DatexII.v2_3.SituationRecord sr = sp.situation[0].situationRecord[index];
                int locationType = Convert.ToInt32(eventInstanceReader["locationType"]);
                // A DBNull arcId becomes -1, which the checks below treat as "no arc".
                int arcId = (eventInstanceReader["arcId"] != DBNull.Value) ? (Convert.ToInt32(eventInstanceReader["arcId"])) : -1;
                // The presence of an arc overrides the stored type: POINT with an arc becomes
                // LINEAR, and LINEAR without one becomes POINT. For example, POINT with arcId 42
                // takes the Linear branch. Any other type value passes through unchanged, so
                // neither branch runs and groupOfLocations keeps whatever it held before
                // SetLaneLocation.
                if (locationType == (int)LocationType.POINT && arcId != -1)
                    locationType = (int)LocationType.LINEAR;
                else if (locationType == (int)LocationType.LINEAR && arcId == -1)
                    locationType = (int)LocationType.POINT;
                if (locationType == (int)LocationType.POINT)
                {
                    sr.groupOfLocations = new DatexII.v2_3.Point();
                    DatexII.v2_3.PointByCoordinates pointByCoordinates = new DatexII.v2_3.PointByCoordinates();
                    DatexII.v2_3.PointCoordinates pc = new DatexII.v2_3.PointCoordinates();
                    // y goes to latitude and x to longitude. Both are converted to float, so
                    // precision beyond single precision is dropped.
                    pc.latitude = Convert.ToSingle(eventInstanceReader["y"]);
                    pc.longitude = Convert.ToSingle(eventInstanceReader["x"]);
                    pointByCoordinates.pointCoordinates = pc;
                    // bearing is copied as its string form, and only when the column is not null.
                    if (eventInstanceReader["bearing"] != DBNull.Value)
                    {
                        pointByCoordinates.bearing = eventInstanceReader["bearing"].ToString();
                    }
                    ((DatexII.v2_3.Point)sr.groupOfLocations).pointByCoordinates = pointByCoordinates;
                }
                else if (locationType == (int)LocationType.LINEAR)
                {
                    sr.groupOfLocations = new DatexII.v2_3.Linear();

                    String roadNumber;
                    using (SqlConnection conn = Utility.OpenDB())
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        // Reads the arc's vendor id, which becomes the road number. ExecuteScalar
                        // returns null when no row matches, so the ToString call throws and the
                        // catch below logs it, leaving an empty Linear on the record.
                        cmd.CommandText = "SELECT id_arc_vendor from S_ARC WHERE ID_ARC = " + arcId;
                        roadNumber = cmd.ExecuteScalar().ToString();
                    }
                    DatexII.v2_3.LinearElement le = new DatexII.v2_3.LinearElement();
                    le.roadNumber = roadNumber;
                    DatexII.v2_3.LinearWithinLinearElement lwle = new DatexII.v2_3.LinearWithinLinearElement();
                    lwle.linearElement = le;

                    bool bisOnBothDir = (eventInstanceReader["onBothDir"] != DBNull.Value) ? Convert.ToBoolean(eventInstanceReader["onBothDir"]) : false;

                    // The Specified flag makes the XML serializer emit the direction. The unknown
                    // default is always overwritten by one of the three branches below.
                    lwle.directionRelativeOnLinearSection = DatexII.v2_3.LinearReferencingDirectionEnum.unknown;
                    lwle.directionRelativeOnLinearSectionSpecified = true;
                    // onBothDir true gives both. Otherwise arc ids at or above 500000000 give
                    // opposite and smaller ids give aligned. For example, arcId 500000123 with a
                    // null onBothDir gives opposite.
                    if (bisOnBothDir)
                    {
                        lwle.directionRelativeOnLinearSection = DatexII.v2_3.LinearReferencingDirectionEnum.both;
                    }
                    else if (arcId >= 500000000)
                    {
                        lwle.directionRelativeOnLinearSection = DatexII.v2_3.LinearReferencingDirectionEnum.opposite;
                    }
                    else
                    {
                        lwle.directionRelativeOnLinearSection = DatexII.v2_3.LinearReferencingDirectionEnum.aligned;
                    }
                    ((DatexII.v2_3.Linear)sr.groupOfLocations).linearWithinLinearElement = lwle;
                }
                // With isComplete false, SetLaneLocation expects groupOfLocations to be a Point or
                // a Linear, as built above.
                SetLaneLocation(ref sr, index, eventInstanceReader, false);
            }
            catch (Exception e)
            {
                Logger.Instance.Debug("Exception in [Datex2Translator][SetLocations]: " + e.Message);
            }
        }

        /// <summary>
        /// Looks up the type mapping for the row's eventTypeId and eventSubtypeId, and attaches
        /// lanes only when the first mapping row has datexDob "RES". It has no try/catch, so its
        /// exceptions surface in the calling method's handler.
        /// </summary>
        public void SetLaneLocation(ref DatexII.v2_3.SituationRecord record, int index, SqlDataReader eventInstanceReader, bool isComplete)
        {
            string datexPhr = null;
            using (SqlConnection conn = Utility.OpenDB())
            {
                SqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT datexDob, datexPhr FROM S_EVTDD_TYPEMAPPING WHERE eventTypeId=@eventTypeId AND eventSubtypeId=@eventSubtypeId";
                cmd.Parameters.AddWithValue("@eventTypeId", eventInstanceReader["eventTypeId"]);
                cmd.Parameters.AddWithValue("@eventSubtypeId", eventInstanceReader["eventSubtypeId"]);
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    // Only the first returned row is considered. No row, or a different datexDob,
                    // leaves datexPhr null and the method does nothing more.
                    if (rdr.Read() && rdr["datexDob"].ToString() == "RES")
                        datexPhr = rdr["datexPhr"].ToString();
                }
            }
            if (datexPhr != null)
            {
                // A datexPhr that matches no case leaves lanes null, and an
                // AffectedCarriagewayAndLanes is still created below with that null lane array.
                DatexII.v2_3.LaneEnum[] lanes = null;
                // Each recognized code maps to a one-element lane array holding the enum value
                // shown in its case.
                switch (datexPhr)
                {
                    case "LCA":
                        {
                            lanes = new DatexII.v2_3.LaneEnum[] { DatexII.v2_3.LaneEnum.crawlerLane };
                            break;
                        }
                    case "LCB":
                        {
                            lanes = new DatexII.v2_3.LaneEnum[] { DatexII.v2_3.LaneEnum.busLane };
                            break;
                        }
                    case "LCD":
                        {
                            lanes = new DatexII.v2_3.LaneEnum[] { DatexII.v2_3.LaneEnum.slowVehicleLane };
                            break;
                        }
                    case "LCE":
                        {
                            lanes = new DatexII.v2_3.LaneEnum[] { DatexII.v2_3.LaneEnum.emergencyLane };
                            break;
                        }
                    case "LCH":
                        {
                            lanes = new DatexII.v2_3.LaneEnum[] { DatexII.v2_3.LaneEnum.hardShoulder };
                            break;
                        }
                    case "LCC":
                        {
                            lanes = new DatexII.v2_3.LaneEnum[] { DatexII.v2_3.LaneEnum.middleLane };
                            break;
                        }
                    case "LCL":
                        {
                            lanes = new DatexII.v2_3.LaneEnum[] { DatexII.v2_3.LaneEnum.leftLane };
                            break;
                        }
                    case "LCR":
                        {
                            lanes = new DatexII.v2_3.LaneEnum[] { DatexII.v2_3.LaneEnum.rightLane };
                            break;
                        }
                    case "LCP":
                        {
                            lanes = new DatexII.v2_3.LaneEnum[] { DatexII.v2_3.LaneEnum.overtakingLane };
                            break;
                        }
                    case "LCT":
                        {
                            lanes = new DatexII.v2_3.LaneEnum[] { DatexII.v2_3.LaneEnum.turningLane };
                            break;
                        }
                    case "LCV":
                        {
                            lanes = new DatexII.v2_3.LaneEnum[] { DatexII.v2_3.LaneEnum.heavyVehicleLane };
                            break;
                        }
                    case "LC1":
                        {
                            lanes = new DatexII.v2_3.LaneEnum[] { DatexII.v2_3.LaneEnum.lane1 };
                            break;
                        }
                    case "LC2":
                        {
                            lanes = new DatexII.v2_3.LaneEnum[] { DatexII.v2_3.LaneEnum.lane2 };
                            break;
                        }
                    case "LC3":
                        {
                            lanes = new DatexII.v2_3.LaneEnum[] { DatexII.v2_3.LaneEnum.lane3 };
                            break;
                        }
                }
                // The complete layout is the itinerary from SetCompleteLocations. There the lanes
                // go into slot 2 as a new Point that carries only the supplementary positional
                // description.
                if (isComplete)
                {
                    // Slot 2 exists only when SetCompleteLocations sized the array to 3 because
                    // the reader's own datexDob was RES. That test uses a different source than
                    // the mapping lookup above, so if only the mapping says RES, no lanes are
                    // added.
                    if (((DatexII.v2_3.ItineraryByIndexedLocations)record.groupOfLocations).locationContainedInItinerary.Length > 2)
                    {
                        ((DatexII.v2_3.ItineraryByIndexedLocations)record.groupOfLocations).locationContainedInItinerary[2] = new DatexII.v2_3._LocationContainedInItinerary();
                        ((DatexII.v2_3.ItineraryByIndexedLocations)record.groupOfLocations).locationContainedInItinerary[2].location = new DatexII.v2_3.Point();
                        ((DatexII.v2_3.NetworkLocation)((DatexII.v2_3.ItineraryByIndexedLocations)record.groupOfLocations).locationContainedInItinerary[2].location).supplementaryPositionalDescription = new DatexII.v2_3.SupplementaryPositionalDescription();
                        ((DatexII.v2_3.NetworkLocation)((DatexII.v2_3.ItineraryByIndexedLocations)record.groupOfLocations).locationContainedInItinerary[2].location).supplementaryPositionalDescription.affectedCarriagewayAndLanes = new DatexII.v2_3.AffectedCarriagewayAndLanes[1];
                        ((DatexII.v2_3.NetworkLocation)((DatexII.v2_3.ItineraryByIndexedLocations)record.groupOfLocations).locationContainedInItinerary[2].location).supplementaryPositionalDescription.affectedCarriagewayAndLanes[0] = new DatexII.v2_3.AffectedCarriagewayAndLanes { lane = lanes };
                    }
                }

                else
                {
                    // In the simple layout, anything that is not a Linear is cast to Point. A
                    // groupOfLocations left null then throws on member access, and SetLocations
                    // logs it.
                    if (record.groupOfLocations is DatexII.v2_3.Linear)
                    {
                        ((DatexII.v2_3.Linear)record.groupOfLocations).supplementaryPositionalDescription = new DatexII.v2_3.SupplementaryPositionalDescription();
                        ((DatexII.v2_3.Linear)record.groupOfLocations).supplementaryPositionalDescription.affectedCarriagewayAndLanes = new DatexII.v2_3.AffectedCarriagewayAndLanes[1];

                        ((DatexII.v2_3.Linear)record.groupOfLocations).supplementaryPositionalDescription.affectedCarriagewayAndLanes[0] = new DatexII.v2_3.AffectedCarriagewayAndLanes { lane = lanes };
                    }
                    else
                    {
                        ((DatexII.v2_3.Point)record.groupOfLocations).supplementaryPositionalDescription = new DatexII.v2_3.SupplementaryPositionalDescription();
                        ((DatexII.v2_3.Point)record.groupOfLocations).supplementaryPositionalDescription.affectedCarriagewayAndLanes = new DatexII.v2_3.AffectedCarriagewayAndLanes[1];
                        ((DatexII.v2_3.Point)record.groupOfLocations).supplementaryPositionalDescription.affectedCarriagewayAndLanes[0] = new DatexII.v2_3.AffectedCarriagewayAndLanes { lane = lanes };
                    }
                }
            }
        }

        /// <summary>
        /// Always installs a new ItineraryByIndexedLocations. Slot 0 always gets the coordinate
        /// point. Slot 1 gets a Linear only for a LINEAR type with a matching arc row. Slot 2, when
        /// allocated, is filled by SetLaneLocation.
        /// </summary>
        public void SetCompleteLocations(ref DatexII.v2_3.SituationPublication sp, int index, SqlDataReader eventInstanceReader)
        {
            try
            {
                DatexII.v2_3.SituationRecord sr = sp.situation[0].situationRecord[index];
                int locationType = Convert.ToInt32(eventInstanceReader["locationType"]);
                int arcId = (eventInstanceReader["arcId"] != DBNull.Value) ? (Convert.ToInt32(eventInstanceReader["arcId"])) : -1;
                // Uses the same arc-based type normalization as SetLocations.
                if (locationType == (int)LocationType.POINT && arcId != -1)
                    locationType = (int)LocationType.LINEAR;
                else if (locationType == (int)LocationType.LINEAR && arcId == -1)
                    locationType = (int)LocationType.POINT;
                sr.groupOfLocations = new DatexII.v2_3.ItineraryByIndexedLocations();

                if (((DatexII.v2_3.ItineraryByIndexedLocations)sr.groupOfLocations).locationContainedInItinerary == null)
                {
                    // The array is sized to 2, or 3 when the row's datexDob is RES, so a RES row
                    // with datexDob "RES" gives n = 3.
                    int n = 2;
                    // datexDob is read from the event-instance row itself, so the caller's query
                    // must select that column. SetLaneLocation separately reads it from the
                    // mapping table.
                    if (eventInstanceReader["datexDob"].ToString() == "RES")
                    {
                        n++;
                    }
                    ((DatexII.v2_3.ItineraryByIndexedLocations)sr.groupOfLocations).locationContainedInItinerary = new DatexII.v2_3._LocationContainedInItinerary[n];
                }

                DatexII.v2_3.PointByCoordinates pointByCoordinates = new DatexII.v2_3.PointByCoordinates();
                DatexII.v2_3.PointCoordinates pc = new DatexII.v2_3.PointCoordinates();
                pc.latitude = Convert.ToSingle(eventInstanceReader["y"]);
                pc.longitude = Convert.ToSingle(eventInstanceReader["x"]);
                pointByCoordinates.pointCoordinates = pc;
                if (eventInstanceReader["bearing"] != DBNull.Value)
                {
                    pointByCoordinates.bearing = eventInstanceReader["bearing"].ToString();
                }
                ((DatexII.v2_3.ItineraryByIndexedLocations)sr.groupOfLocations).locationContainedInItinerary[0] = new DatexII.v2_3._LocationContainedInItinerary();
                ((DatexII.v2_3.ItineraryByIndexedLocations)sr.groupOfLocations).locationContainedInItinerary[0].location = new DatexII.v2_3.Point();
                ((DatexII.v2_3.Point)((DatexII.v2_3.ItineraryByIndexedLocations)sr.groupOfLocations).locationContainedInItinerary[0].location).pointByCoordinates = pointByCoordinates;

                // A POINT type stops here with only slot 0 filled, and slot 1 stays null.
                if (locationType == (int)LocationType.LINEAR)
                {
                    String roadNumber = null;
                    String roadName = null;
                    using (SqlConnection conn = Utility.OpenDB())
                    {
                        SqlCommand cmd = conn.CreateCommand();
                        // The LEFT JOIN keeps arcs that have no name row. road_name is then
                        // DBNull, which Convert.ToString turns into an empty string. When several
                        // name rows exist, only the first one read is used.
                        cmd.CommandText = "select id_arc_vendor, road_name from s_arc a LEFT JOIN S_TOPONOM_AUX_ARC_NAMES N ON(N.id_arc = A.id_arc) WHERE a.ID_ARC = " + arcId;
                        using (SqlDataReader arcReader = cmd.ExecuteReader())
                        {
                            if (arcReader.Read())
                            {
                                roadNumber = Convert.ToString(arcReader["id_arc_vendor"]);
                                roadName = Convert.ToString(arcReader["road_name"]);
                            }
                        }
                    }
                    // roadNumber stays null only when no arc row matched. A DBNull vendor id
                    // becomes an empty string, not null, so it still builds the Linear.
                    if (roadNumber != null)
                    {
                        DatexII.v2_3.LinearElement le = new DatexII.v2_3.LinearElement();
                        le.roadNumber = roadNumber;
                        le.roadName = new DatexII.v2_3.MultilingualString();
                        le.roadName.values = new DatexII.v2_3.MultilingualStringValue[1];
                        DatexII.v2_3.MultilingualStringValue msv = new DatexII.v2_3.MultilingualStringValue();
                        msv.Value = roadName;
                        // The language tag is the current UI culture's name, such as "en-US". The
                        // invariant culture yields an empty string.
                        CultureInfo ci = CultureInfo.CurrentUICulture;
                        msv.lang = ci.Name;
                        le.roadName.values[0] = msv;

                        DatexII.v2_3.LinearWithinLinearElement lwle = new DatexII.v2_3.LinearWithinLinearElement();
                        lwle.linearElement = le;

                        bool bisOnBothDir = (eventInstanceReader["onBothDir"] != DBNull.Value) ? Convert.ToBoolean(eventInstanceReader["onBothDir"]) : false;

                        lwle.directionRelativeOnLinearSection = DatexII.v2_3.LinearReferencingDirectionEnum.unknown;
                        lwle.directionRelativeOnLinearSectionSpecified = true;
                        // Same direction rule as SetLocations: both, then opposite for arc ids at
                        // or above 500000000, else aligned.
                        if (bisOnBothDir)
                        {
                            lwle.directionRelativeOnLinearSection = DatexII.v2_3.LinearReferencingDirectionEnum.both;
                        }
                        else if (arcId >= 500000000)
                        {
                            lwle.directionRelativeOnLinearSection = DatexII.v2_3.LinearReferencingDirectionEnum.opposite;
                        }
                        else
                        {
                            lwle.directionRelativeOnLinearSection = DatexII.v2_3.LinearReferencingDirectionEnum.aligned;
                        }

                        ((DatexII.v2_3.ItineraryByIndexedLocations)sr.groupOfLocations).locationContainedInItinerary[1] = new DatexII.v2_3._LocationContainedInItinerary();
                        ((DatexII.v2_3.ItineraryByIndexedLocations)sr.groupOfLocations).locationContainedInItinerary[1].location = new DatexII.v2_3.Linear();
                        ((DatexII.v2_3.Linear)((DatexII.v2_3.ItineraryByIndexedLocations)sr.groupOfLocations).locationContainedInItinerary[1].location).linearWithinLinearElement = lwle;
                    }
                }
                // isComplete true makes SetLaneLocation write into itinerary slot 2 instead of a
                // Point or Linear.
                SetLaneLocation(ref sr, index, eventInstanceReader, true);
            }
            catch (Exception e)
            {
                Logger.Instance.Debug("Exception in [Datex2Translator][SetLocations]: " + e.Message);
            }
        }

        /// <summary>
        /// Sets journeyReference from every attribute coded "JRN", so with several such attributes
        /// the last one wins. GetType().Equals requires the record's exact type to be
        /// TransitInformation, so subclasses are skipped. A list element that is not an
        /// EventAttribute throws on the cast and ends the loop through the catch.
        /// </summary>
        public void SetTransitInformationAttributes(ref DatexII.v2_3.SituationPublication sp, int index, ArrayList attributesArr)
        {
            try
            {
                for (int i = 0; i < attributesArr.Count; i++)
                {
                    EventAttribute att = (EventAttribute)attributesArr[i];
                    if (att.datexAtt == "JRN" && sp.situation[0].situationRecord[index] != null && sp.situation[0].situationRecord[index].GetType().Equals(typeof(DatexII.v2_3.TransitInformation)))
                        ((DatexII.v2_3.TransitInformation)sp.situation[0].situationRecord[index]).journeyReference = att.attributeValue;
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Debug("Exception in [Datex2Translator][SetTransitInformationAttributes]: " + e.Message);
            }
        }

        /// <summary>
        /// Replaces the record's validity with a time-spec period that starts at validFrom. A
        /// DBNull validFrom makes Convert.ToDateTime throw, leaving the status set but no start
        /// time.
        /// </summary>
        public void SetValidity(ref DatexII.v2_3.SituationPublication sp, int index, SqlDataReader eventInstanceReader)
        {
            try
            {
                sp.situation[0].situationRecord[index].validity = new DatexII.v2_3.Validity();
                sp.situation[0].situationRecord[index].validity.validityStatus = DatexII.v2_3.ValidityStatusEnum.definedByValidityTimeSpec;
                sp.situation[0].situationRecord[index].validity.validityTimeSpecification = new DatexII.v2_3.OverallPeriod();
                DateTime startDate = Convert.ToDateTime(eventInstanceReader["validFrom"]);
                sp.situation[0].situationRecord[index].validity.validityTimeSpecification.overallStartTime = Convert.ToDateTime(eventInstanceReader["validFrom"]);

                // An end time is written only when validTo is present and differs from validFrom.
                // An equal value leaves the end unset.
                if (eventInstanceReader["validTo"] != DBNull.Value)
                {
                    DateTime endDate = Convert.ToDateTime(eventInstanceReader["validTo"]);
                    if (startDate != endDate)
                    {
                        sp.situation[0].situationRecord[index].validity.validityTimeSpecification.overallEndTime = Convert.ToDateTime(eventInstanceReader["validTo"]);
                        sp.situation[0].situationRecord[index].validity.validityTimeSpecification.overallEndTimeSpecified = true;
                    }
                }

                else if (eventInstanceReader["status"].ToString() != "A")
                {
                    // When validTo is null and status is anything but "A", the end becomes local
                    // midnight of the current day. For example, a call at 15:30 sets 00:00 of the
                    // same day.
                    sp.situation[0].situationRecord[index].validity.validityTimeSpecification.overallEndTime = DateTime.Now.Date;
                    sp.situation[0].situationRecord[index].validity.validityTimeSpecification.overallEndTimeSpecified = true;
                }

            }
            catch (Exception e)
            {
                Logger.Instance.Debug("Exception in [Datex2Translator][SetValidity]: " + e.Message);
            }
        }

        /// <summary>
        /// Runs only when the first type-mapping row for the event has datexDob "ACC". The record
        /// at the index is then cast to Accident, and any other record type throws into the catch.
        /// </summary>
        public void SetAccidentParameters(ref DatexII.v2_3.SituationPublication sp, int index, SqlDataReader eventInstanceReader)
        {
            try
            {
                bool isAcc;
                using (SqlConnection conn = Utility.OpenDB())
                {
                    SqlCommand cmd = conn.CreateCommand();
                    cmd.CommandText = "SELECT datexDob, datexPhr FROM S_EVTDD_TYPEMAPPING WHERE eventTypeId=@eventTypeId AND eventSubtypeId=@eventSubtypeId";
                    cmd.Parameters.AddWithValue("@eventTypeId", eventInstanceReader["eventTypeId"]);
                    cmd.Parameters.AddWithValue("@eventSubtypeId", eventInstanceReader["eventSubtypeId"]);
                    using (SqlDataReader rdr = cmd.ExecuteReader())
                    {
                        isAcc = rdr.Read() && rdr["datexDob"].ToString() == "ACC";
                    }
                }
                if (isAcc)
                {
                    DatexII.v2_3.Accident acc = (DatexII.v2_3.Accident)sp.situation[0].situationRecord[index];
                    // Slot 0 is reserved for light vehicles and slot 1 for heavy vehicles. A count
                    // that is null or -1 leaves its slot null.
                    acc.groupOfVehiclesInvolved = new DatexII.v2_3.GroupOfVehiclesInvolved[2];
                    // isOrMore is set when either count equals 5. In that case the total gets
                    // the "or more..." suffix.
                    int totalCount = 0;
                    bool isOrMore = false;
                    if (eventInstanceReader["lightVehicles"] != DBNull.Value && Convert.ToInt32(eventInstanceReader["lightVehicles"]) != -1)
                    {
                        DatexII.v2_3.GroupOfVehiclesInvolved gVInvolved = new DatexII.v2_3.GroupOfVehiclesInvolved();
                        // A count whose string form is "5" is written as "5 or more...", and any
                        // other count is written as its plain number.
                        gVInvolved.numberOfVehicles = eventInstanceReader["lightVehicles"].ToString() == "5" ? eventInstanceReader["lightVehicles"].ToString() + " or more..." : eventInstanceReader["lightVehicles"].ToString();
                        gVInvolved.vehicleStatus = DatexII.v2_3.VehicleStatusEnum.damaged;
                        gVInvolved.vehicleStatusSpecified = true;
                        gVInvolved.vehicleCharacteristics = new DatexII.v2_3.VehicleCharacteristics();
                        gVInvolved.vehicleCharacteristics.vehicleType = new DatexII.v2_3.VehicleTypeEnum[] { DatexII.v2_3.VehicleTypeEnum.carOrLightVehicle };
                        // Only counts that passed the null and -1 check are summed. For example,
                        // light 2 and heavy 5 give groups "2" and "5 or more..." and a total of "7
                        // or more...".
                        totalCount += Convert.ToInt32(eventInstanceReader["lightVehicles"]);
                        isOrMore = eventInstanceReader["lightVehicles"].ToString() == "5";
                        acc.groupOfVehiclesInvolved[0] = gVInvolved;
                    }

                    if (eventInstanceReader["heavyVehicles"] != DBNull.Value && Convert.ToInt32(eventInstanceReader["heavyVehicles"]) != -1)
                    {
                        DatexII.v2_3.GroupOfVehiclesInvolved gVInvolved = new DatexII.v2_3.GroupOfVehiclesInvolved();
                        gVInvolved.numberOfVehicles = eventInstanceReader["heavyVehicles"].ToString() == "5" ? eventInstanceReader["heavyVehicles"].ToString() + " or more..." : eventInstanceReader["heavyVehicles"].ToString();
                        gVInvolved.vehicleStatus = DatexII.v2_3.VehicleStatusEnum.damaged;
                        gVInvolved.vehicleStatusSpecified = true;
                        gVInvolved.vehicleCharacteristics = new DatexII.v2_3.VehicleCharacteristics();
                        // Heavy vehicles are tagged with the anyVehicle type, while light ones use
                        // carOrLightVehicle.
                        gVInvolved.vehicleCharacteristics.vehicleType = new DatexII.v2_3.VehicleTypeEnum[] { DatexII.v2_3.VehicleTypeEnum.anyVehicle };
                        totalCount += Convert.ToInt32(eventInstanceReader["heavyVehicles"]);
                        isOrMore = isOrMore || eventInstanceReader["heavyVehicles"].ToString() == "5";
                        acc.groupOfVehiclesInvolved[1] = gVInvolved;
                    }
                    // With both counts missing, the total is "0" and both group slots stay null.
                    acc.totalNumberOfVehiclesInvolved = totalCount.ToString() + (isOrMore ? " or more..." : String.Empty);
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Debug("Exception in [Datex2Translator][SetAccidentParameters]: " + e.Message);
            }
        }

        /// <summary>
        /// Handles attributes coded "RTE" when the record's exact type is
        /// WeatherRelatedRoadConditions. Each match builds fresh measurements, so the last RTE
        /// attribute wins. Convert.ToSingle parses the value with the current culture, so the
        /// decimal separator must match it. A non-numeric value throws and ends the loop through
        /// the catch.
        /// </summary>
        public void SetWeatherRelatedRoadConditionsAttributes(ref DatexII.v2_3.SituationPublication sp, int index, ArrayList attributesArr)
        {
            try
            {
                for (int i = 0; i < attributesArr.Count; i++)
                {
                    EventAttribute att = (EventAttribute)attributesArr[i];
                    if (att.datexAtt == "RTE" && sp.situation[0].situationRecord[index] != null && sp.situation[0].situationRecord[index].GetType().Equals(typeof(DatexII.v2_3.WeatherRelatedRoadConditions)))
                    {
                        ((DatexII.v2_3.WeatherRelatedRoadConditions)sp.situation[0].situationRecord[index]).roadSurfaceConditionMeasurements = new DatexII.v2_3.RoadSurfaceConditionMeasurements();
                        ((DatexII.v2_3.WeatherRelatedRoadConditions)sp.situation[0].situationRecord[index]).roadSurfaceConditionMeasurements.roadSurfaceTemperature = new DatexII.v2_3.TemperatureValue();
                        ((DatexII.v2_3.WeatherRelatedRoadConditions)sp.situation[0].situationRecord[index]).roadSurfaceConditionMeasurements.roadSurfaceTemperature.temperature = Convert.ToSingle(att.attributeValue);
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Debug("Exception in [Datex2Translator][SetWeatherRelatedRoadConditionsAttributes]: " + e.Message);
            }
        }
    }
}
