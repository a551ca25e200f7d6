/*
 * Turns one event-instance row into a single DATEX II situation record at
 * sp.situation[0].situationRecord[index]. The event's type and subtype ids are looked up in
 * S_EVTDD_TYPEMAPPING, which gives a family code (datexDob) and a phrase code (datexPhr). The
 * family code picks one branch of a long if/else chain, and the phrase code picks, inside that
 * branch, the concrete record class and the enum values written into the slot. Several branches
 * then hand the same slot to a Set...Attributes helper of this partial class, fed by
 * GetEventAttributes for the event's eventInstanceId, so the record must be stored before that
 * call. Codes with no match mostly become a GeneralObstruction of type incident with a "Data lost"
 * debug line, and every exception is logged and swallowed.
 */
using System;
using System.Data.SqlClient;
using Calrara.Server.Util;
using Calrara.Server.Controllers.V3.DatexII.v2_3;

namespace Calrara.Server.Controllers.V3.Datex
{
    partial class Datex2Translator
    {
        /// <summary>
        /// Fills exactly one slot, sp.situation[0].situationRecord[index], and replaces whatever
        /// object was there; other slots and other situations are not touched. The caller must
        /// already have created situation[0] and a situationRecord array longer than index.
        /// eventInstanceReader must sit on a row that has eventTypeId, eventSubtypeId,
        /// eventInstanceId and eventCode columns, and it must stay open and on that row until the
        /// method returns, because it is read again deep inside the branches. Nothing is returned
        /// and exceptions raised inside are caught here, so the caller cannot tell a failed
        /// translation from a successful one.
        /// </summary>
        public void InitSituationRecord(ref SituationPublication sp, int index, SqlDataReader eventInstanceReader)
        {

            // Everything, including opening the connection, sits inside this try. A missing
            // database, an index past the end of situationRecord, a null situation array or a
            // failed cast therefore all end in the catch at the bottom rather than reaching the
            // caller. Work done before a failure stays in sp: a record already assigned to the
            // slot remains there even if a later helper call throws, so a half-filled record can
            // be published.
            try
            {
                // A new connection is requested on every call, so translating many event instances
                // performs one mapping lookup per instance. GetEventAttributes may add more
                // database work for each helper call made below. This connection and its reader
                // are closed at the end of the try.
                SqlConnection connection = Utility.OpenDB();
                SqlCommand command = connection.CreateCommand();
                // Parameters keep the id values out of the SQL text. The query may return several
                // rows for one pair, but only the first row is read below, so duplicate mappings
                // resolve to whichever row the server returns first.
                command.CommandText = "SELECT datexDob, datexPhr FROM S_EVTDD_TYPEMAPPING "
                     + "WHERE eventTypeId=@eventTypeId AND eventSubtypeId=@eventSubtypeId";
                // The values come straight from the caller's current row. AddWithValue infers the
                // parameter's SQL type from each runtime value, so the comparison uses whatever
                // type the ids have in eventInstanceReader.
                command.Parameters.AddWithValue("@eventTypeId", eventInstanceReader["eventTypeId"]);
                command.Parameters.AddWithValue("@eventSubtypeId", eventInstanceReader["eventSubtypeId"]);

                // The mapping reader only supplies datexDob and datexPhr. Every branch also reads
                // eventInstanceId or eventCode from eventInstanceReader, so both readers are in
                // use at the same time until the end of the try.
                SqlDataReader reader = command.ExecuteReader();
                // Read() moves to the first row only. With no row the whole chain of branches is
                // skipped and the slot keeps exactly what the caller put there, possibly null.
                // With two or more rows, every row after the first is ignored.
                if (reader.Read())
                {
                    // Each condition compares datexDob with ==, an ordinal, case-sensitive string
                    // match, so 'acc' or 'ACC ' with a trailing space would not enter this branch.
                    // Each code appears in only one condition, so the order of the else-if chain
                    // does not change the result. The column is read and converted again for every
                    // condition tested. The reader stays on the same row, so the value is the same
                    // each time.
                    if (reader["datexDob"].ToString() == "ACC")
                    {
                        // ACC family: the Accident is stored before the switch, so most cases only
                        // have to choose the accidentType value. The one exception is SHL, which
                        // swaps in a different record class.
                        sp.situation[0].situationRecord[index] = new Accident();
                        var accident = (Accident)sp.situation[0].situationRecord[index];
                        // A one-element array: every accident case writes a single value into
                        // index 0, so a record from this branch never carries more than one
                        // accident type.
                        accident.accidentType = new AccidentTypeEnum[1];
                        var datexPhr = reader["datexPhr"].ToString();

                        // Traced: a mapping row with ACC and ACB leaves an Accident with
                        // accidentType [accidentInvolvingBuses] in the slot, and
                        // SetAccidentAttributes then adds the event's attributes. A phrase missing
                        // from this list, for example ZZZ, reaches default and also becomes other.
                        // No Data lost line is written in this branch, even for unknown phrases.
                        switch (datexPhr)
                        {
                            case "ACI":
                                accident.accidentType[0] = AccidentTypeEnum.accident;
                                break;
                            case "ACB":
                                accident.accidentType[0] = AccidentTypeEnum.accidentInvolvingBuses;
                                break;
                            case "ACZ":
                                accident.accidentType[0] = AccidentTypeEnum.accidentInvolvingHazardousMaterials;
                                break;
                            case "ACH":
                                accident.accidentType[0] = AccidentTypeEnum.accidentInvolvingHeavyLorries;
                                break;
                            // AOL and AOV separate an overturned heavy lorry from an overturned
                            // vehicle in general; both keep the Accident record and differ only in
                            // the enum value.
                            case "AOL":
                                accident.accidentType[0] = AccidentTypeEnum.overturnedHeavyLorry;
                                break;
                            case "AOV":
                                accident.accidentType[0] = AccidentTypeEnum.overturnedVehicle;
                                break;
                            case "ACD":
                                accident.accidentType[0] = AccidentTypeEnum.secondaryAccident;
                                break;
                            case "ACS":
                                accident.accidentType[0] = AccidentTypeEnum.seriousAccident;
                                break;
                            case "ASP":
                                accident.accidentType[0] = AccidentTypeEnum.vehicleSpunAround;
                                break;
                            // ACF, AOI and ACE are the three spillage accidents (fuel, oil and
                            // chemical); each keeps its own accidentType value, so consumers can
                            // tell them apart.
                            case "ACF":
                                accident.accidentType[0] = AccidentTypeEnum.fuelSpillageAccident;
                                break;
                            // AJC, AJT and AJA each give a different jackknifed value (caravan,
                            // trailer, articulated lorry), so these three codes stay distinct in
                            // the output.
                            case "AJC":
                                accident.accidentType[0] = AccidentTypeEnum.jackknifedCaravan;
                                break;
                            case "AOI":
                                accident.accidentType[0] = AccidentTypeEnum.oilSpillageAccident;
                                break;
                            case "ACM":
                                accident.accidentType[0] = AccidentTypeEnum.multivehicleAccident;
                                break;
                            case "AJT":
                                accident.accidentType[0] = AccidentTypeEnum.jackknifedTrailer;
                                break;
                            case "ACE":
                                accident.accidentType[0] = AccidentTypeEnum.chemicalSpillageAccident;
                                break;
                            case "AJA":
                                accident.accidentType[0] = AccidentTypeEnum.jackknifedArticulatedLorry;
                                break;
                            case "ACA":
                                accident.accidentType[0] = AccidentTypeEnum.earlierAccident;
                                break;
                            // ACX, ALL, CAN, TDX and VSA all produce accidentType other, the same
                            // value that default produces. Removing any of these five labels would
                            // not change the output. CAN stays an Accident here, unlike most other
                            // families, where CAN becomes an OperatorAction.
                            case "ACX":
                                accident.accidentType[0] = AccidentTypeEnum.other;
                                break;
                            case "ALL":
                                accident.accidentType[0] = AccidentTypeEnum.other;
                                break;
                            case "CAN":
                                accident.accidentType[0] = AccidentTypeEnum.other;
                                break;
                            case "TDX":
                                accident.accidentType[0] = AccidentTypeEnum.other;
                                break;
                            case "VSA":
                                accident.accidentType[0] = AccidentTypeEnum.other;
                                break;
                            // SHL is the only ACC phrase that does not end as an Accident. The
                            // slot is replaced by a GeneralObstruction with obstructionType
                            // [shedLoad], and from here on the accident local no longer points at
                            // the stored record.
                            case "SHL":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var accidentg = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                accidentg.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.shedLoad };
                                // SetObstructionAttributes is applied here because the slot now
                                // holds an obstruction. Control then leaves the switch, and
                                // SetAccidentAttributes below is still called for the same index,
                                // so for SHL both helpers run on one record.
                                SetObstructionAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));
                                break;
                            default:
                                accident.accidentType[0] = AccidentTypeEnum.other;
                                break;
                        }

                        // Runs for every ACC outcome, after the switch has put the final record in
                        // the slot. The attribute lookup key is the eventInstanceId of the
                        // caller's row, turned into a string, not anything from the mapping row.
                        SetAccidentAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));

                    }
                    else if (reader["datexDob"].ToString() == "ACT")
                    {
                        // ACT family: a DisturbanceActivity is stored as the default. Phrases that
                        // map to a disturbance kind set disturbanceActivityType on it. Phrases for
                        // authority operations, public events and people on the road replace the
                        // slot with another class and leave the disturbanceActivity local unused.
                        sp.situation[0].situationRecord[index] = new DisturbanceActivity();
                        var disturbanceActivity = (DisturbanceActivity)sp.situation[0].situationRecord[index];

                        var datexPhr = reader["datexPhr"].ToString();
                        // Traced: ACT/EBA keeps the DisturbanceActivity with type bombAlert.
                        // ACT/SPC replaces it with an AuthorityOperation of type policeCheckPoint.
                        // ACT/FUN gives a PublicEvent of type funfair. In all three cases both
                        // helpers after the switch still run on the slot.
                        switch (datexPhr)
                        {
                            // SPC, ACW and SCI are the three phrases of this family mapped to
                            // AuthorityOperation. Each stores a new object, so nothing set on the
                            // earlier DisturbanceActivity is carried over.
                            case "SPC":
                                sp.situation[0].situationRecord[index] = new AuthorityOperation();
                                var authorityOperation = (AuthorityOperation)sp.situation[0].situationRecord[index];
                                authorityOperation.authorityOperationType = AuthorityOperationTypeEnum.policeCheckPoint;
                                break;
                            case "ACW":
                                sp.situation[0].situationRecord[index] = new AuthorityOperation();
                                var authorityOperation2 = (AuthorityOperation)sp.situation[0].situationRecord[index];
                                authorityOperation2.authorityOperationType = AuthorityOperationTypeEnum.accidentInvestigationWork;
                                break;
                            // ESS through EPD keep the DisturbanceActivity and only choose its
                            // type. They leave every other field to SetActivitiesAttributes after
                            // the switch.
                            case "ESS":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.sightseersObstructingAccess;
                                break;
                            case "AIR":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.airRaid;
                                break;
                            case "EBA":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.bombAlert;
                                break;
                            case "SCI":
                                sp.situation[0].situationRecord[index] = new AuthorityOperation();
                                var authorityOperation3 = (AuthorityOperation)sp.situation[0].situationRecord[index];
                                authorityOperation3.authorityOperationType = AuthorityOperationTypeEnum.civilEmergency;
                                break;
                            case "ECR":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.crowd;
                                break;
                            case "EVD":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.demonstration;
                                break;
                            case "GUN":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.gunfireOnRoadway;
                                break;
                            case "EMR":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.march;
                                break;
                            case "EST":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.strike;
                                break;
                            case "STI":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.terroristIncident;
                                break;
                            case "EVA":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.evacuation;
                                break;
                            case "ESI":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.securityIncident;
                                break;
                            case "ESA":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.securityAlert;
                                break;
                            case "EPD":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.publicDisturbance;
                                break;
                            // FUN through EVP, 32 phrases in all, each build a new PublicEvent and
                            // set only publicEventType. All switch sections of one C# switch share
                            // a single scope, so every case needs its own local name (publicEvent,
                            // publicEvent2, and so on). A new phrase must pick an unused name, or
                            // the file will not compile.
                            case "FUN":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent.publicEventType = PublicEventTypeEnum.funfair;
                                break;
                            case "EPR":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent2 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent2.publicEventType = PublicEventTypeEnum.procession;
                                break;
                            case "RRU":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent3 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent3.publicEventType = PublicEventTypeEnum.rugbyMatch;
                                break;
                            case "EWS":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent4 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent4.publicEventType = PublicEventTypeEnum.waterSportsMeeting;
                                break;
                            case "EFM":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent5 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent5.publicEventType = PublicEventTypeEnum.footballMatch;
                                break;
                            case "MKT":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent6 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent6.publicEventType = PublicEventTypeEnum.market;
                                break;
                            case "EFA":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent7 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent7.publicEventType = PublicEventTypeEnum.fair;
                                break;
                            case "TRA":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent8 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent8.publicEventType = PublicEventTypeEnum.tradeFair;
                                break;
                            case "EBF":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent9 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent9.publicEventType = PublicEventTypeEnum.bullFight;
                                break;
                            case "MAR":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent10 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent10.publicEventType = PublicEventTypeEnum.marathon;
                                break;
                            case "EWT":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent11 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent11.publicEventType = PublicEventTypeEnum.winterSportsMeeting;
                                break;
                            case "EGT":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent12 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent12.publicEventType = PublicEventTypeEnum.golfTournament;
                                break;
                            case "ESJ":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent13 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent13.publicEventType = PublicEventTypeEnum.showJumping;
                                break;
                            case "ERA":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent14 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent14.publicEventType = PublicEventTypeEnum.horseRaceMeeting;
                                break;
                            case "ESO":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent15 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent15.publicEventType = PublicEventTypeEnum.stateOccasion;
                                break;
                            case "EMT":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent16 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent16.publicEventType = PublicEventTypeEnum.match;
                                break;
                            case "ESH":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent17 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent17.publicEventType = PublicEventTypeEnum.show;
                                break;
                            case "ECY":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent18 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent18.publicEventType = PublicEventTypeEnum.bicycleRace;
                                break;
                            case "ECM":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent19 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent19.publicEventType = PublicEventTypeEnum.cricketMatch;
                                break;
                            case "EBT":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent20 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent20.publicEventType = PublicEventTypeEnum.boxingTournament;
                                break;
                            case "EBG":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent21 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent21.publicEventType = PublicEventTypeEnum.ballGame;
                                break;
                            case "EAM":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent22 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent22.publicEventType = PublicEventTypeEnum.athleticsMeeting;
                                break;
                            // EVM and ESM separate one major event from several major events; both
                            // end as a PublicEvent, with different enum values.
                            case "EVM":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent23 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent23.publicEventType = PublicEventTypeEnum.majorEvent;
                                break;
                            case "EIS":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent24 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent24.publicEventType = PublicEventTypeEnum.internationalSportsMeeting;
                                break;
                            case "ESM":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent25 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent25.publicEventType = PublicEventTypeEnum.severalMajorEvents;
                                break;
                            case "ESP":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent26 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent26.publicEventType = PublicEventTypeEnum.sportsMeeting;
                                break;
                            case "EVX":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent27 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent27.publicEventType = PublicEventTypeEnum.exhibition;
                                break;
                            case "ETO":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent28 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent28.publicEventType = PublicEventTypeEnum.tournament;
                                break;
                            case "EVF":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent29 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent29.publicEventType = PublicEventTypeEnum.festival;
                                break;
                            case "EVC":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent30 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent30.publicEventType = PublicEventTypeEnum.ceremonialEvent;
                                break;
                            case "ETT":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent31 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent31.publicEventType = PublicEventTypeEnum.tennisTournament;
                                break;
                            case "EVP":
                                sp.situation[0].situationRecord[index] = new PublicEvent();
                                var publicEvent32 = (PublicEvent)sp.situation[0].situationRecord[index];
                                publicEvent32.publicEventType = PublicEventTypeEnum.parade;
                                break;
                            // PEO, CHI and CYC turn the record into a GeneralObstruction with a
                            // single obstruction type. Both SetActivitiesAttributes and
                            // SetObstructionAttributes still run on it after the switch.
                            case "PEO":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstructionPEO = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstructionPEO.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.peopleOnRoadway };
                                break;
                            case "CHI":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstructionCHI = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstructionCHI.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.childrenOnRoadway };
                                break;
                            case "CYC":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstructionCYC = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstructionCYC.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.cyclistsOnRoadway };
                                break;
                            // These six phrases keep the DisturbanceActivity and set its type to
                            // other. They are recognised without a log line, whereas unknown
                            // phrases reach default and are logged.
                            case "CAN":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.other;
                                break;
                            case "DCL":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.other;
                                break;
                            case "ESX":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.other;
                                break;
                            case "ESY":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.other;
                                break;
                            case "ETN":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.other;
                                break;
                            case "SEX":
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.other;
                                break;
                            // Unknown ACT phrases become a GeneralObstruction of type incident,
                            // and a debug line records eventCode, eventInstanceId and both codes
                            // so the missing mapping can be found. For phrase XYZ the text reads:
                            // Data lost: In eventCode=[...] eventInstanceId=[...] the Phrase=XYZ
                            // of DOB=ACT could not be mapped.
                            default:
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction2 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction2.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                                Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");
                                break;
                        }

                        // Both helpers run for every ACT outcome, whatever record class the switch
                        // left in the slot. GetEventAttributes is called once for each helper, so
                        // the same event's attributes are fetched twice.
                        SetActivitiesAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));
                        SetObstructionAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));

                    }
                    else if (reader["datexDob"].ToString() == "APL") // OperatorAction
                    {
                        // APL family: only CAN and IAV are recognised. Each keeps the
                        // OperatorAction and stores a fixed text in actionPlanIdentifier. No
                        // attribute helper is called for this family.
                        sp.situation[0].situationRecord[index] = new OperatorAction();
                        var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];

                        var datexPhr = reader["datexPhr"].ToString();
                        switch (datexPhr)
                        {
                            case "CAN":
                                // This text starts with a capital M, while most other families
                                // write 'message cancelled' in lower case. Anything that compares
                                // this field must accept both spellings.
                                operatorAction.actionPlanIdentifier = "Message cancelled";
                                break;
                            case "IAV":
                                operatorAction.actionPlanIdentifier = "Information available";
                                break;
                            // Any other APL phrase replaces the OperatorAction with a
                            // GeneralObstruction of type incident and logs Data lost. The
                            // OperatorAction stored above is discarded.
                            default:
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction3 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                
                                generalObstruction3.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                                Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");
                                break;
                        }
                    }
                    else if (reader["datexDob"].ToString() == "AVS")
                    {
                        // AVS has no default record before the switch, so only the two known
                        // phrases write the slot. An unknown phrase logs Data lost but leaves the
                        // slot exactly as the caller passed it. Most families instead store an
                        // incident in that situation.
                        switch (reader["datexPhr"].ToString())
                        {
                            // AVS/AVS gives a GeneralObstruction of type incident, the same record
                            // most defaults produce, but here it counts as a known mapping and
                            // writes no log line.
                            case "AVS":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var genericObstruction = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                genericObstruction.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                                break;
                            case "CAN":
                                // CAN gives an OperatorAction with the capitalised 'Message
                                // cancelled' text, the same spelling used by APL.
                                sp.situation[0].situationRecord[index] = new OperatorAction();
                                var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                                operatorAction.actionPlanIdentifier = "Message cancelled";
                                break;
                            default:
                                Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");
                                break;
                        }

                    }
                    else if (reader["datexDob"].ToString() == "CTT")
                    {
                        // CTT has the same shape as AVS: CTT gives an incident obstruction, CAN
                        // gives an OperatorAction, and any other phrase only logs, leaving the
                        // slot unchanged.
                        switch (reader["datexPhr"].ToString())
                        {
                            case "CTT":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var genericObstruction = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                genericObstruction.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                                break;
                            case "CAN":
                                sp.situation[0].situationRecord[index] = new OperatorAction();
                                var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                                operatorAction.actionPlanIdentifier = "Message cancelled";
                                break;
                            default:
                                Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");
                                break;
                        }

                    }
                    else if (reader["datexDob"].ToString() == "EQU")
                    {

                        // EQU family: an EquipmentOrSystemFault is stored first, and most phrases
                        // set two fields on it, the fault kind and the kind of equipment. Phrases
                        // that cannot be expressed that way replace the record and set dataLost.
                        sp.situation[0].situationRecord[index] = new EquipmentOrSystemFault();
                        var eof = (EquipmentOrSystemFault)sp.situation[0].situationRecord[index];

                        var datexPhr = reader["datexPhr"].ToString();
                        // dataLost marks the cases that must log after the switch, so the Data
                        // lost line is written in one place rather than repeated in each case.
                        var dataLost = false;
                        switch (datexPhr)
                        {
                            // Most equipment codes come in pairs that name the same equipment and
                            // differ only in workingIncorrectly versus notWorking. TSC/TCC cover
                            // trafficSignals, VWI/VNW variableMessageSigns, TWI/TNW
                            // temporaryTrafficLights, TLI/TLO trafficLightSets, SWI/SNW
                            // laneControlSigns and RCI/RNW rampControls.
                            case "TSC":
                                eof.equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.workingIncorrectly;
                                eof.faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.trafficSignals;
                                break;
                            // TVX, COO, NOO and LCF have no partner code. COO and NOO give
                            // identical output, notWorking emergencyRoadsideTelephones, so the two
                            // codes cannot be told apart downstream.
                            case "TVX":
                                eof.equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking;
                                eof.faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.tunnelVentilation;
                                break;
                            case "TWI":
                                eof.equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.workingIncorrectly;
                                eof.faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.temporaryTrafficLights;
                                break;
                            case "VNW":
                                eof.equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking;
                                eof.faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.variableMessageSigns;
                                break;
                            case "VWI":
                                eof.equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.workingIncorrectly;
                                eof.faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.variableMessageSigns;
                                break;
                            case "COO":
                                eof.equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking;
                                eof.faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.emergencyRoadsideTelephones;
                                break;
                            case "LCF":
                                eof.equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.workingIncorrectly;
                                eof.faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.levelCrossing;
                                break;
                            case "NOO":
                                eof.equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking;
                                eof.faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.emergencyRoadsideTelephones;
                                break;
                            case "TNW":
                                eof.equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking;
                                eof.faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.temporaryTrafficLights;
                                break;
                            case "TLI":
                                eof.equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.workingIncorrectly;
                                eof.faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.trafficLightSets;
                                break;
                            case "TCC":
                                eof.equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking;
                                eof.faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.trafficSignals;
                                break;
                            case "SWI":
                                eof.equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.workingIncorrectly;
                                eof.faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.laneControlSigns;
                                break;
                            case "SNW":
                                eof.equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking;
                                eof.faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.laneControlSigns;
                                break;
                            case "RCI":
                                eof.equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.workingIncorrectly;
                                eof.faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.rampControls;
                                break;
                            case "RNW":
                                eof.equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking;
                                eof.faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.rampControls;
                                break;
                            case "TLO":
                                eof.equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking;
                                eof.faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.trafficLightSets;
                                break;

                            // From here on every case replaces the slot and sets dataLost. CAN,
                            // IAV, MSR and TSR therefore log Data lost even though each maps to a
                            // concrete record (an OperatorAction or a MaintenanceWorks).
                            case "CAN":
                                sp.situation[0].situationRecord[index] = new OperatorAction();
                                var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                                operatorAction.actionPlanIdentifier = "message cancelled";
                                dataLost = true;
                                break;
                            case "IAV":
                                sp.situation[0].situationRecord[index] = new OperatorAction();
                                var operatorAction2 = (OperatorAction)sp.situation[0].situationRecord[index];
                                operatorAction2.actionPlanIdentifier = "Information available";
                                dataLost = true;
                                break;
                            // MSR and TSR produce identical MaintenanceWorks records with
                            // roadMaintenanceType [repairWork]; nothing in the output
                            // distinguishes the two codes.
                            case "MSR":
                                sp.situation[0].situationRecord[index] = new MaintenanceWorks();
                                var maintenanceWork = (MaintenanceWorks)sp.situation[0].situationRecord[index];

                                maintenanceWork.roadMaintenanceType = new RoadMaintenanceTypeEnum[1] { RoadMaintenanceTypeEnum.repairWork };
                                dataLost = true;
                                break;
                            case "TSR":
                                sp.situation[0].situationRecord[index] = new MaintenanceWorks();
                                var maintenanceWork2 = (MaintenanceWorks)sp.situation[0].situationRecord[index];

                                maintenanceWork2.roadMaintenanceType = new RoadMaintenanceTypeEnum[1] { RoadMaintenanceTypeEnum.repairWork };
                                dataLost = true;
                                break;
                            // Unknown EQU phrases become an incident obstruction. Their log line
                            // comes from the dataLost block after the switch, not from this case.
                            default:
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction2 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction2.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                                dataLost = true;
                                break;
                        }

                        // Runs only for the five cases that set dataLost: CAN, IAV, MSR, TSR and
                        // default. The two assignments go through eof, the local from the top of
                        // this branch, and are followed by the Data lost line.
                        if (dataLost)
                        {
                            eof.equipmentOrSystemFaultType = EquipmentOrSystemFaultTypeEnum.notWorking;
                            eof.faultyEquipmentOrSystemType = EquipmentOrSystemTypeEnum.other;
                            Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");
                        }


                    }
                    else if (reader["datexDob"].ToString() == "EXH"
                     || reader["datexDob"].ToString() == "FOS"
                     || reader["datexDob"].ToString() == "PRE"
                     || reader["datexDob"].ToString() == "WDA"
                     || reader["datexDob"].ToString() == "WIN")
                    {
                        // Five family codes share this branch and this PoorEnvironmentConditions
                        // default, so the phrase alone decides the value. EXH/FOD and WIN/FOD, for
                        // instance, give the same denseFog record.
                        sp.situation[0].situationRecord[index] = new PoorEnvironmentConditions();
                        var poorEnvironmentEvent = (PoorEnvironmentConditions)sp.situation[0].situationRecord[index];

                        var datexPhr = reader["datexPhr"].ToString();
                        // Each weather phrase keeps the PoorEnvironmentConditions and stores a
                        // one-element poorEnvironmentType array. Traced: WIN/BLI gives [blizzard]
                        // and FOS/FOP gives [patchyFog], each then completed by
                        // SetPoorEnvironmentConditionsAttributes.
                        switch (datexPhr)
                        {
                            case "FOD":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.denseFog };
                                break;
                            case "GAL":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.gales };
                                break;
                            case "HUR":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.hurricaneForceWinds };
                                break;
                            // GAL, HUR, STM, WIS, WIG and WIC each give a different wind value,
                            // from gales through crosswinds, so this group keeps every distinction
                            // the codes make.
                            case "STM":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.stormForceWinds };
                                break;
                            case "TOR":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.tornadoes };
                                break;
                            case "SAN":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.sandStorms };
                                break;
                            case "BLI":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.blizzard };
                                break;
                            case "VIR":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.visibilityReduced };
                                break;
                            // HAD and HAI stay distinct (damagingHail versus hail), as do RAI/RAH
                            // (rain versus heavyRain) and FRO/FRH (frost versus heavyFrost).
                            case "HAD":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.damagingHail };
                                break;
                            case "HAI":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.hail };
                                break;
                            case "PRA":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.precipitationInTheArea };
                                break;
                            case "RAI":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.rain };
                                break;
                            case "RAH":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.heavyRain };
                                break;
                            case "SFH":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.heavySnowfall };
                                break;
                            case "WIG":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.gustyWinds };
                                break;
                            // SMO, SMG, SSM and EXS cover smoke, smog and exhaust pollution; SMC
                            // further down maps to smogAlert as well.
                            case "SMO":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.smokeHazard };
                                break;
                            case "SMG":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.smogAlert };
                                break;
                            case "EXS":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.severeExhaustPollution };
                                break;
                            case "FOF":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.freezingFog };
                                break;
                            case "SWA":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.swarmsOfInsects };
                                break;
                            // FOD, FOG, FOF and FOP give four separate fog values: denseFog, fog,
                            // freezingFog and patchyFog.
                            case "FOG":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.fog };
                                break;
                            case "WIS":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.strongWinds };
                                break;
                            case "BLO":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.blowingDust };
                                break;
                            case "SSM":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.severeSmog };
                                break;
                            case "BLS":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.blowingSnow };
                                break;
                            case "WHI":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.whiteOut };
                                break;
                            case "SPY":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.sprayHazard };
                                break;
                            case "LSG":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.lowSunGlare };
                                break;
                            case "FOP":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.patchyFog };
                                break;
                            case "TXC":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.extremeCold };
                                break;
                            case "WIC":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.crosswinds };
                                break;
                            case "SLT":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.sleet };
                                break;
                            case "SWS":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.showers };
                                break;
                            case "THU":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.thunderstorms };
                                break;
                            case "WST":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.winterStorm };
                                break;
                            case "FRO":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.frost };
                                break;
                            case "FRH":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.heavyFrost };
                                break;
                            // TEX, TXC and TFA give extremeHeat, extremeCold and
                            // temperatureFalling.
                            case "TEX":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.extremeHeat };
                                break;
                            case "TFA":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.temperatureFalling };
                                break;
                            case "SFL":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.snowfall };
                                break;
                            // COW leaves the weather classes: the slot becomes a
                            // GeneralNetworkManagement of type convoyService, and
                            // SetNetworkManagementAttributes runs here.
                            // SetPoorEnvironmentConditionsAttributes after the switch also runs on
                            // the same slot, so this phrase passes through two helpers.
                            case "COW":
                                sp.situation[0].situationRecord[index] = new GeneralNetworkManagement();
                                var generalNetworkManagement = (GeneralNetworkManagement)sp.situation[0].situationRecord[index];
                                
                                generalNetworkManagement.generalNetworkManagementType= GeneralNetworkManagementTypeEnum.convoyService;
                                SetNetworkManagementAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));
                                break;
                            // CAN gives an OperatorAction with lowercase 'message cancelled'. The
                            // helper call after the switch still applies to it.
                            case "CAN":

                                sp.situation[0].situationRecord[index] = new OperatorAction();
                                var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                                operatorAction.actionPlanIdentifier = "message cancelled";
                                break;
                            // IAV gives a TransitInformation whose only set field is
                            // journeyReference, carrying a fixed text rather than a reference
                            // taken from the event.
                            case "IAV":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation = (TransitInformation)sp.situation[0].situationRecord[index];
                                
                                transitInformation.journeyReference = "information available";
                                break;

                            // SMC yields smogAlert, the same value as SMG, so the two codes cannot
                            // be told apart in the output.
                            case "SMC":
                                poorEnvironmentEvent.poorEnvironmentType = new PoorEnvironmentTypeEnum[1] { PoorEnvironmentTypeEnum.smogAlert };
                                break;
                            // Unknown phrases of these five families become an incident
                            // obstruction and log Data lost.
                            // SetPoorEnvironmentConditionsAttributes still runs on that
                            // obstruction afterwards.
                            default:
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction2 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction2.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                                Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");

                                break;
                        }

                        // Runs for every outcome of the weather families, including CAN, IAV, COW
                        // and the incident fallback, once the final record is in the slot.
                        SetPoorEnvironmentConditionsAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));
                    }
                    else if(reader["datexDob"].ToString() == "FER" || reader["datexDob"].ToString() == "DEC")
                    {
                        // FER and DEC share one mapping, and no record is placed before the
                        // switch. Every case, including default, assigns the slot itself, so the
                        // caller's previous value is always replaced once this branch is reached.
                        var datexPhr = reader["datexPhr"].ToString();
                        switch (datexPhr)
                        {
                            // Service-status phrases build a TransitInformation with only
                            // transitServiceInformation set. Traced: FER/DPN gives
                            // serviceSuspended and DEC/SSF gives freeShuttleServiceOperating.
                            case "CAC":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation.transitServiceInformation = TransitServiceInformationEnum.cancellations;
                                break;
                            case "SNS":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation2 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation2.transitServiceInformation = TransitServiceInformationEnum.serviceNotOperatingSubstituteServiceAvailable;
                                break;
                            // SCN maps to serviceWithdrawn and DPN to serviceSuspended, two
                            // separate values, while the group of codes listed at FSN collapses to
                            // one value.
                            case "SCN":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation3 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation3.transitServiceInformation = TransitServiceInformationEnum.serviceWithdrawn;
                                break;
                            case "DPN":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation4 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation4.transitServiceInformation = TransitServiceInformationEnum.serviceSuspended;
                                break;
                            case "SSF":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation5 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation5.transitServiceInformation = TransitServiceInformationEnum.freeShuttleServiceOperating;
                                break;
                            case "DEU":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation6 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation6.transitServiceInformation = TransitServiceInformationEnum.delayedUntilFurtherNotice;
                                break;
                            case "SSO":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation7 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation7.transitServiceInformation = TransitServiceInformationEnum.shuttleServiceOperating;
                                break;
                            case "SFB":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation8 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation8.transitServiceInformation = TransitServiceInformationEnum.serviceFullyBooked;
                                break;
                            // FSN, BUN, PRS, PTN, RIS, RSN and USN all produce
                            // serviceNotOperating. Seven codes collapse into one value, so
                            // downstream consumers cannot tell which one was used.
                            case "FSN":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation9 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation9.transitServiceInformation = TransitServiceInformationEnum.serviceNotOperating;
                                break;
                            // Delay phrases (DUD, DLL, DLY, DVL, BSI and RSI) describe the impact
                            // rather than the service status. impact and impact.delays are created
                            // when missing, then delaysType is set and delaysTypeSpecified marks
                            // it as present. Traced: DEC/DVL ends with impact.delays.delaysType =
                            // veryLongDelays.
                            case "DUD":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation10 = (TransitInformation)sp.situation[0].situationRecord[index];
                                // The null checks make this step work whether or not the record's
                                // constructor already creates the nested impact and delays
                                // objects.
                                if (transitInformation10.impact == null)
                                {
                                    transitInformation10.impact = new Impact();
                                }
                                if (transitInformation10.impact.delays == null)
                                {
                                    transitInformation10.impact.delays = new Delays();
                                }
                                transitInformation10.impact.delays.delaysType = DelaysTypeEnum.delaysOfUncertainDuration;
                                transitInformation10.impact.delays.delaysTypeSpecified = true;
                                break;
                            case "DLL":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation11 = (TransitInformation)sp.situation[0].situationRecord[index];
                                if (transitInformation11.impact == null)
                                {
                                    transitInformation11.impact = new Impact();
                                }
                                if (transitInformation11.impact.delays == null)
                                {
                                    transitInformation11.impact.delays = new Delays();
                                }
                                transitInformation11.impact.delays.delaysType = DelaysTypeEnum.longDelays;
                                transitInformation11.impact.delays.delaysTypeSpecified = true;
                                break;
                            // DLY, BSI and RSI all end with delaysType delays, so these three
                            // codes give the same record shape.
                            case "DLY":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation12 = (TransitInformation)sp.situation[0].situationRecord[index];
                                if (transitInformation12.impact == null)
                                {
                                    transitInformation12.impact = new Impact();
                                }
                                if (transitInformation12.impact.delays == null)
                                {
                                    transitInformation12.impact.delays = new Delays();
                                }
                                transitInformation12.impact.delays.delaysType = DelaysTypeEnum.delays;
                                transitInformation12.impact.delays.delaysTypeSpecified = true;
                                break;
                            case "DVL":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation13 = (TransitInformation)sp.situation[0].situationRecord[index];
                                if (transitInformation13.impact == null)
                                {
                                    transitInformation13.impact = new Impact();
                                }
                                if (transitInformation13.impact.delays == null)
                                {
                                    transitInformation13.impact.delays = new Delays();
                                }
                                transitInformation13.impact.delays.delaysType = DelaysTypeEnum.veryLongDelays;
                                transitInformation13.impact.delays.delaysTypeSpecified = true;
                                break;
                            // PRN and PRO switch to a CarParks record with a park-and-ride status
                            // and call SetCarParksAttributes here. SetTransitInformationAttributes
                            // after the switch still runs on the same CarParks record.
                            case "PRN":
                                
                                sp.situation[0].situationRecord[index] = new CarParks();
                                var carPark1 = (CarParks)sp.situation[0].situationRecord[index];
                                carPark1.carParkStatus = CarParkStatusEnum.parkAndRideServiceNotOperating;
                                carPark1.carParkStatusSpecified = true;
                                SetCarParksAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));
                                break;
                            case "PRO":

                                sp.situation[0].situationRecord[index] = new CarParks();
                                var carPark2 = (CarParks)sp.situation[0].situationRecord[index];
                                carPark2.carParkStatus = CarParkStatusEnum.parkAndRideServiceOperating;
                                carPark2.carParkStatusSpecified = true;
                                SetCarParksAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));
                                break;
                            // BSI ends like DLY, with delaysType delays. transitInformation15 is a
                            // second cast of the same slot, so it refers to the same object as
                            // transitInformation14.
                            case "BSI":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation14 = (TransitInformation)sp.situation[0].situationRecord[index];
                                if (transitInformation14.impact == null)
                                {
                                    transitInformation14.impact = new Impact();
                                }
                                if (transitInformation14.impact.delays == null)
                                {
                                    transitInformation14.impact.delays = new Delays();
                                }

                                var transitInformation15 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation15.impact.delays.delaysType = DelaysTypeEnum.delays;
                                transitInformation15.impact.delays.delaysTypeSpecified = true;
                                break;
                            case "BUN":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation16 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation16.transitServiceInformation = TransitServiceInformationEnum.serviceNotOperating;
                                break;
                            // In this family CAN stays a TransitInformation with
                            // transitServiceInformation other. It does not become an
                            // OperatorAction as it does in most other families.
                            case "CAN":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation17 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation17.transitServiceInformation = TransitServiceInformationEnum.other;
                                break;
                            // IAV sets only journeyReference, with the lowercase 'information
                            // available' text shared by the weather and INF branches.
                            case "IAV":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation18 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation18.journeyReference = "information available";
                                break;
                            case "PRS":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation19 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation19.transitServiceInformation = TransitServiceInformationEnum.serviceNotOperating;
                                break;
                            case "PTN":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation20 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation20.transitServiceInformation = TransitServiceInformationEnum.serviceNotOperating;
                                break;
                            // PTS is the only phrase here that yields a DisturbanceActivity, of
                            // type strike; SetTransitInformationAttributes still runs on it
                            // afterwards.
                            case "PTS":
                                sp.situation[0].situationRecord[index] = new DisturbanceActivity();
                                var disturbanceActivity = (DisturbanceActivity)sp.situation[0].situationRecord[index];
                                disturbanceActivity.disturbanceActivityType = DisturbanceActivityTypeEnum.strike;
                                break;
                            case "RIS":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation21 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation21.transitServiceInformation = TransitServiceInformationEnum.serviceNotOperating;
                                break;
                            // RSI follows the same steps as BSI: create impact and delays if
                            // absent, then set delaysType delays through a second cast of the
                            // slot.
                            case "RSI":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation22 = (TransitInformation)sp.situation[0].situationRecord[index];

                                if (transitInformation22.impact == null)
                                {
                                    transitInformation22.impact = new Impact();
                                }
                                if (transitInformation22.impact.delays == null)
                                {
                                    transitInformation22.impact.delays = new Delays();
                                }
                                var transitInformation23 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation23.impact.delays.delaysType = DelaysTypeEnum.delays;
                                transitInformation23.impact.delays.delaysTypeSpecified = true;

                                break;
                            case "RSN":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation24 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation24.transitServiceInformation = TransitServiceInformationEnum.serviceNotOperating;
                                break;
                            // USI gives irregularServiceDelays as a service status, unlike the
                            // delay phrases above, which write to impact.delays instead.
                            case "USI":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation25 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation25.transitServiceInformation = TransitServiceInformationEnum.irregularServiceDelays;
                                break;
                            case "USN":
                                sp.situation[0].situationRecord[index] = new TransitInformation();

                                var transitInformation26 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation26.transitServiceInformation = TransitServiceInformationEnum.serviceNotOperating;
                                break;
                            // Unknown FER/DEC phrases become an incident obstruction and log Data
                            // lost before the helper below runs on it.
                            default:
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction2 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction2.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                                Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");
                                break;
                        }
                        // Runs for every FER/DEC outcome, including the CarParks,
                        // DisturbanceActivity and incident records.
                        SetTransitInformationAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));
                    }
                    else if (reader["datexDob"].ToString() == "FLO")
                    {
                        // FLO: an OperatorAction is stored first. Only CAN keeps it; every other
                        // phrase replaces it with an incident obstruction and logs Data lost. No
                        // attribute helper is called.
                        sp.situation[0].situationRecord[index] = new OperatorAction();
                        var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                        var datexPhr = reader["datexPhr"].ToString();
                        if (datexPhr == "CAN")
                        {
                            operatorAction.actionPlanIdentifier = "message cancelled";
                        }
                        else
                        {
                            sp.situation[0].situationRecord[index] = new GeneralObstruction();
                            var generalObstruction = (GeneralObstruction)sp.situation[0].situationRecord[index];
                            generalObstruction.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                            Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");

                        }
                    }
                    else if (reader["datexDob"].ToString() == "INF")
                    {
                        // INF has no default record. CAN becomes an OperatorAction; IAV, NIA, TXN,
                        // TXP and TXV become a TransitInformation carrying a fixed
                        // journeyReference text; PRX becomes a CarParks record. Unknown phrases
                        // become an incident and are logged.
                        var datexPhr = reader["datexPhr"].ToString();
                        switch (datexPhr)
                        {

                            case "CAN":
                                sp.situation[0].situationRecord[index] = new OperatorAction();
                                var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                                operatorAction.actionPlanIdentifier = "message cancelled";
                                break;
                            case "IAV":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation1 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation1.journeyReference = "information available";
                                break;
                            case "NIA":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation2 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation2.journeyReference = "no information available";
                                break;
                            // PRX sets the same carParkStatus as PAR/PRX, but no
                            // SetCarParksAttributes call follows here, unlike in the PAR branch.
                            case "PRX":
                                sp.situation[0].situationRecord[index] = new CarParks();
                                var carPark = (CarParks)sp.situation[0].situationRecord[index];
                                carPark.carParkStatus = CarParkStatusEnum.noParkAndRideInformation;
                                carPark.carParkStatusSpecified = true;
                                break;
                            // TXN, TXP and TXV differ only in the fixed journeyReference text; no
                            // enum value is set on these TransitInformation records.
                            case "TXN":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation3 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation3.journeyReference = "no new traffic information available";
                                break;
                            case "TXP":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation4 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation4.journeyReference = "no public transport information available";
                                break;
                            case "TXV":
                                sp.situation[0].situationRecord[index] = new TransitInformation();
                                var transitInformation5 = (TransitInformation)sp.situation[0].situationRecord[index];
                                transitInformation5.journeyReference = "information is no longer valid";
                                break;

                            default:
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                                Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");
                                break;
                        }
                    }
                    else if (reader["datexDob"].ToString() == "IVD")
                    {
                        // IVD has the same CAN-or-incident shape as FLO. Reading the phrase before
                        // the cast has no effect on the result.
                        sp.situation[0].situationRecord[index] = new OperatorAction();

                        var datexPhr = reader["datexPhr"].ToString();
                        var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                        if (datexPhr == "CAN")
                        {
                            operatorAction.actionPlanIdentifier = "message cancelled";
                        }
                        else
                        {
                            sp.situation[0].situationRecord[index] = new GeneralObstruction();
                            var generalObstruction = (GeneralObstruction)sp.situation[0].situationRecord[index];
                            generalObstruction.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                            Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");
                        }
                    }
                    else if (reader["datexDob"].ToString() == "LOS")
                    {
                        // LOS family: one AbnormalTraffic is stored first, and each recognised
                        // phrase sets exactly one of three fields together with its Specified
                        // flag. LS0 to LS4 set abnormalTrafficType, LTH, LTM and TLN set
                        // relativeTrafficFlow, and TBU and TEA set trafficTrendType. The other two
                        // fields stay unset.
                        sp.situation[0].situationRecord[index] = new AbnormalTraffic();
                        var abnormalTraffic = (AbnormalTraffic)sp.situation[0].situationRecord[index];
                     

                        var datexPhr = reader["datexPhr"].ToString();
                        switch (datexPhr)
                        {
                            // Traced: LOS/LS1 yields stationaryTraffic, LS2 queuingTraffic, LS3
                            // slowTraffic, LS4 heavyTraffic and LS0 unspecifiedAbnormalTraffic.
                            // The order of the cases has no effect on which one matches.
                            case "LS2":
                                
                                abnormalTraffic.abnormalTrafficType = AbnormalTrafficTypeEnum.queuingTraffic;
                                abnormalTraffic.abnormalTrafficTypeSpecified = true;
                                break;
                            case "LS3":
                                
                                abnormalTraffic.abnormalTrafficType = AbnormalTrafficTypeEnum.slowTraffic;
                                abnormalTraffic.abnormalTrafficTypeSpecified = true;
                                break;
                            case "LS1":
                                
                                abnormalTraffic.abnormalTrafficType = AbnormalTrafficTypeEnum.stationaryTraffic;
                                abnormalTraffic.abnormalTrafficTypeSpecified = true;
                                break;
                            case "LS0":
                                
                                abnormalTraffic.abnormalTrafficType = AbnormalTrafficTypeEnum.unspecifiedAbnormalTraffic;
                                abnormalTraffic.abnormalTrafficTypeSpecified = true;
                                break;
                            case "LS4":
                                
                                abnormalTraffic.abnormalTrafficType = AbnormalTrafficTypeEnum.heavyTraffic;
                                abnormalTraffic.abnormalTrafficTypeSpecified = true;
                                break;
                            // LTH and LTM give two levels of heavier than normal flow, and TLN
                            // gives lighter than normal flow. In each case the Specified flag
                            // marks the value as present.
                            case "LTH":
                                abnormalTraffic.relativeTrafficFlow = RelativeTrafficFlowEnum.trafficHeavierThanNormal;
                                abnormalTraffic.relativeTrafficFlowSpecified = true;
                                break;
                            case "LTM":
                                abnormalTraffic.relativeTrafficFlow = RelativeTrafficFlowEnum.trafficVeryMuchHeavierThanNormal;
                                abnormalTraffic.relativeTrafficFlowSpecified = true;
                                break;
                            case "TLN":
                                
                                abnormalTraffic.relativeTrafficFlow = RelativeTrafficFlowEnum.trafficLighterThanNormal;
                                abnormalTraffic.relativeTrafficFlowSpecified = true;
                                break;
                            // TBU and TEA describe the traffic trend rather than its level, so
                            // they fill trafficTrendType and leave abnormalTrafficType unset.
                            case "TBU":
                                
                                abnormalTraffic.trafficTrendType = TrafficTrendTypeEnum.trafficBuildingUp;
                                abnormalTraffic.trafficTrendTypeSpecified = true;
                                break;
                            case "TEA":
                                
                                abnormalTraffic.trafficTrendType = TrafficTrendTypeEnum.trafficEasing;
                                abnormalTraffic.trafficTrendTypeSpecified = true;
                                break;
                            // CAN replaces the AbnormalTraffic with an OperatorAction;
                            // SetAbnormalTrafficAttributes below still runs on the replacement.
                            case "CAN":
                                sp.situation[0].situationRecord[index] = new OperatorAction();
                                var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                                operatorAction.actionPlanIdentifier = "message cancelled";
                                break;
                            // Unknown LOS phrases become an incident obstruction and are logged.
                            default:
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                                Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");
                                break;
                        }

                        // Runs for every LOS outcome, so the OperatorAction from CAN and the
                        // incident fallback also go through SetAbnormalTrafficAttributes.
                        SetAbnormalTrafficAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString())); 
                    }
                    else if (reader["datexDob"].ToString() == "OHZ"
                        || reader["datexDob"].ToString() == "MHZ"
                        || reader["datexDob"].ToString() == "INC")
                    {
                        // OHZ, MHZ and INC share one mapping and have no default record. The
                        // phrase alone chooses among animal, environmental, infrastructure,
                        // general and vehicle obstructions. A few phrases produce other classes:
                        // CAN gives an OperatorAction, TDX and VSA an Accident, and RCL a
                        // lane-management record.
                        var datexPhr = reader["datexPhr"].ToString();
                        switch (datexPhr)
                        {
                            // ANM, ANL and ANH build an AnimalPresenceObstruction. Traced: INC/ANH
                            // gives animalPresenceType herdOfAnimalsOnTheRoad.
                            case "ANM":
                                sp.situation[0].situationRecord[index] = new AnimalPresenceObstruction();
                                var animalPresence1 = (AnimalPresenceObstruction)sp.situation[0].situationRecord[index];
                                animalPresence1.animalPresenceType = AnimalPresenceTypeEnum.animalsOnTheRoad;
                                break;
                            case "ANL":
                                sp.situation[0].situationRecord[index] = new AnimalPresenceObstruction();
                                var animalPresence2 = (AnimalPresenceObstruction)sp.situation[0].situationRecord[index];
                                animalPresence2.animalPresenceType = AnimalPresenceTypeEnum.largeAnimalsOnTheRoad;
                                break;
                            case "ANH":
                                sp.situation[0].situationRecord[index] = new AnimalPresenceObstruction();
                                var animalPresence3 = (AnimalPresenceObstruction)sp.situation[0].situationRecord[index];
                                animalPresence3.animalPresenceType = AnimalPresenceTypeEnum.herdOfAnimalsOnTheRoad;
                                break;
                            // FLD through FLF build an EnvironmentalObstruction with one
                            // environmentalObstructionType. Traced: MHZ/ROC gives rockfalls, and
                            // OHZ/FLF gives flashFloods.
                            case "FLD":
                                sp.situation[0].situationRecord[index] = new EnvironmentalObstruction();
                                var environmentalObstruction1 = (EnvironmentalObstruction)sp.situation[0].situationRecord[index];
                                environmentalObstruction1.environmentalObstructionType = EnvironmentalObstructionTypeEnum.flooding;
                                break;
                            case "MUD":
                                sp.situation[0].situationRecord[index] = new EnvironmentalObstruction();
                                var environmentalObstruction2 = (EnvironmentalObstruction)sp.situation[0].situationRecord[index];
                                environmentalObstruction2.environmentalObstructionType = EnvironmentalObstructionTypeEnum.mudSlide;
                                break;
                            case "AVL":
                                sp.situation[0].situationRecord[index] = new EnvironmentalObstruction();
                                var environmentalObstruction3 = (EnvironmentalObstruction)sp.situation[0].situationRecord[index];
                                environmentalObstruction3.environmentalObstructionType = EnvironmentalObstructionTypeEnum.avalanches;
                                break;
                            case "FIG":
                                sp.situation[0].situationRecord[index] = new EnvironmentalObstruction();
                                var environmentalObstruction4 = (EnvironmentalObstruction)sp.situation[0].situationRecord[index];
                                environmentalObstruction4.environmentalObstructionType = EnvironmentalObstructionTypeEnum.grassFire;
                                break;
                            case "EQD":
                                sp.situation[0].situationRecord[index] = new EnvironmentalObstruction();
                                var environmentalObstruction5 = (EnvironmentalObstruction)sp.situation[0].situationRecord[index];
                                environmentalObstruction5.environmentalObstructionType = EnvironmentalObstructionTypeEnum.earthquakeDamage;
                                break;
                            case "FIR":
                                sp.situation[0].situationRecord[index] = new EnvironmentalObstruction();
                                var environmentalObstruction6 = (EnvironmentalObstruction)sp.situation[0].situationRecord[index];
                                environmentalObstruction6.environmentalObstructionType = EnvironmentalObstructionTypeEnum.seriousFire;

                                break;
                            case "LSL":
                                sp.situation[0].situationRecord[index] = new EnvironmentalObstruction();
                                var environmentalObstruction7 = (EnvironmentalObstruction)sp.situation[0].situationRecord[index];
                                environmentalObstruction7.environmentalObstructionType = EnvironmentalObstructionTypeEnum.landslips;
                                break;
                            case "ROC":
                                sp.situation[0].situationRecord[index] = new EnvironmentalObstruction();
                                var environmentalObstruction8 = (EnvironmentalObstruction)sp.situation[0].situationRecord[index];
                                environmentalObstruction8.environmentalObstructionType = EnvironmentalObstructionTypeEnum.rockfalls;
                                break;
                            case "SEW":
                                sp.situation[0].situationRecord[index] = new EnvironmentalObstruction();
                                var environmentalObstruction9 = (EnvironmentalObstruction)sp.situation[0].situationRecord[index];
                                environmentalObstruction9.environmentalObstructionType = EnvironmentalObstructionTypeEnum.sewerOverflow;
                                break;
                            case "STD":
                                sp.situation[0].situationRecord[index] = new EnvironmentalObstruction();
                                var environmentalObstruction10 = (EnvironmentalObstruction)sp.situation[0].situationRecord[index];
                                environmentalObstruction10.environmentalObstructionType = EnvironmentalObstructionTypeEnum.stormDamage;
                                break;
                            case "FLT":
                                sp.situation[0].situationRecord[index] = new EnvironmentalObstruction();
                                var environmentalObstruction11 = (EnvironmentalObstruction)sp.situation[0].situationRecord[index];
                                environmentalObstruction11.environmentalObstructionType = EnvironmentalObstructionTypeEnum.fallenTrees;
                                break;
                            case "SUB":
                                sp.situation[0].situationRecord[index] = new EnvironmentalObstruction();
                                var environmentalObstruction12 = (EnvironmentalObstruction)sp.situation[0].situationRecord[index];
                                environmentalObstruction12.environmentalObstructionType = EnvironmentalObstructionTypeEnum.subsidence;
                                break;
                            case "FLF":
                                sp.situation[0].situationRecord[index] = new EnvironmentalObstruction();
                                var environmentalObstruction13 = (EnvironmentalObstruction)sp.situation[0].situationRecord[index];
                                environmentalObstruction13.environmentalObstructionType = EnvironmentalObstructionTypeEnum.flashFloods;
                                break;
                            // GAS, SWC, BRP, FPC and BWM build an InfrastructureDamageObstruction;
                            // each sets only infrastructureDamageType.
                            case "GAS":
                                sp.situation[0].situationRecord[index] = new InfrastructureDamageObstruction();
                                var infrastructureDamageObstruction1 = (InfrastructureDamageObstruction)sp.situation[0].situationRecord[index];
                                infrastructureDamageObstruction1.infrastructureDamageType = InfrastructureDamageTypeEnum.gasLeak;
                                break;
                            case "SWC":
                                sp.situation[0].situationRecord[index] = new InfrastructureDamageObstruction();
                                var infrastructureDamageObstruction2 = (InfrastructureDamageObstruction)sp.situation[0].situationRecord[index];
                                infrastructureDamageObstruction2.infrastructureDamageType = InfrastructureDamageTypeEnum.collapsedSewer;
                                break;
                            case "BRP":
                                sp.situation[0].situationRecord[index] = new InfrastructureDamageObstruction();
                                var infrastructureDamageObstruction3 = (InfrastructureDamageObstruction)sp.situation[0].situationRecord[index];
                                infrastructureDamageObstruction3.infrastructureDamageType = InfrastructureDamageTypeEnum.burstPipe;
                                break;
                            case "FPC":
                                sp.situation[0].situationRecord[index] = new InfrastructureDamageObstruction();
                                var infrastructureDamageObstruction4 = (InfrastructureDamageObstruction)sp.situation[0].situationRecord[index];
                                infrastructureDamageObstruction4.infrastructureDamageType = InfrastructureDamageTypeEnum.fallenPowerCables;

                                break;
                            case "BWM":
                                sp.situation[0].situationRecord[index] = new InfrastructureDamageObstruction();
                                var infrastructureDamageObstruction5 = (InfrastructureDamageObstruction)sp.situation[0].situationRecord[index];
                                infrastructureDamageObstruction5.infrastructureDamageType = InfrastructureDamageTypeEnum.burstWaterMain;
                                break;
                            // AIC gets a one-element obstructionType array whose element is never
                            // assigned, so it holds default(ObstructionTypeEnum), the value 0,
                            // whichever member that is.
                            case "AIC":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction1 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction1.obstructionType = new ObstructionTypeEnum[1];
                                break;
                            // INS through REW build a GeneralObstruction with a one-element
                            // obstructionType array. INS gives incident, the same value the
                            // unknown-phrase fallback uses, but without the log line.
                            case "INS":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction2 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction2.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                                break;
                            case "CYC":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction3 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction3.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.cyclistsOnRoadway };
                                break;
                            case "HSC":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction4 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction4.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.highSpeedChase };
                                break;
                            case "MHR":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction5 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction5.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.hazardsOnTheRoad };
                                break;
                            case "OMV":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction6 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction6.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.objectsFallingFromMovingVehicle };
                                break;
                            case "OHX":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction7 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction7.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.obstructionOnTheRoad };
                                break;
                            case "SMV":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction8 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction8.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.spillageOccurringFromMovingVehicle };
                                break;
                            case "RDW":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction9 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction9.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.recklessDriver };
                                break;
                            // SHL gives the same shedLoad obstruction as ACC/SHL. In this branch
                            // SetObstructionAttributes runs only once, after the switch.
                            case "SHL":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction10 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction10.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.shedLoad };
                                break;
                            case "CLW":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction11 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction11.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.clearanceWork };
                                break;
                            case "CHI":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction12 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction12.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.childrenOnRoadway };
                                break;
                            case "SPL":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction13 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction13.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.spillageOnTheRoad };
                                break;
                            case "OBR":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction14 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction14.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.objectOnTheRoad };
                                break;
                            case "RAC":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction15 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction15.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.railCrash };
                                break;
                            case "REW":
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction16 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction16.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.rescueAndRecoveryWork };
                                break;
                            // HBD through RMV, together with GP, build a VehicleObstruction with
                            // one vehicleObstructionType. Traced: OHZ/HBD gives
                            // brokenDownHeavyLorry and INC/BKD gives brokenDownVehicle.
                            case "HBD":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction1 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction1.vehicleObstructionType = VehicleObstructionTypeEnum.brokenDownHeavyLorry;
                                break;
                            case "BDB":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction2 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction2.vehicleObstructionType = VehicleObstructionTypeEnum.brokenDownBus;
                                break;
                            case "BKD":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction3 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction3.vehicleObstructionType = VehicleObstructionTypeEnum.brokenDownVehicle;
                                break;
                            case "OHV":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction4 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction4.vehicleObstructionType = VehicleObstructionTypeEnum.overheightVehicle;
                                break;
                            case "VFR":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction5 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction5.vehicleObstructionType = VehicleObstructionTypeEnum.vehicleOnFire;
                                break;
                            case "TLV":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction6 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction6.vehicleObstructionType = VehicleObstructionTypeEnum.trackLayingVehicle;
                                break;
                            case "SVH":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction7 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction7.vehicleObstructionType = VehicleObstructionTypeEnum.slowVehicle;
                                break;
                            case "PRV":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction8 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction8.vehicleObstructionType = VehicleObstructionTypeEnum.prohibitedVehicleOnTheRoadway;
                                break;
                            case "MIL":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction9 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction9.vehicleObstructionType = VehicleObstructionTypeEnum.militaryConvoy;
                                break;
                            case "LLD":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction10 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction10.vehicleObstructionType = VehicleObstructionTypeEnum.longLoad;
                                break;
                            case "VWC":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction11 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction11.vehicleObstructionType = VehicleObstructionTypeEnum.vehicleOnWrongCarriageway;
                                break;
                            case "VSM":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction12 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction12.vehicleObstructionType = VehicleObstructionTypeEnum.dangerousSlowMovingVehicle;
                                break;
                            case "VOD":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction13 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction13.vehicleObstructionType = VehicleObstructionTypeEnum.vehicleWithOverheightLoad;
                                break;
                            case "HAZ":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction14 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction14.vehicleObstructionType = VehicleObstructionTypeEnum.vehicleCarryingHazardousMaterials;
                                break;
                            case "EMV":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction15 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction15.vehicleObstructionType = VehicleObstructionTypeEnum.emergencyVehicle;
                                break;
                            // WLD and VOD separate an overwide load from an overheight load; OHV,
                            // by contrast, marks the vehicle itself as overheight.
                            case "WLD":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction16 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction16.vehicleObstructionType = VehicleObstructionTypeEnum.vehicleWithOverwideLoad;
                                break;
                            case "ABL":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction17 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction17.vehicleObstructionType = VehicleObstructionTypeEnum.abnormalLoad;
                                break;
                            case "CVY":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction18 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction18.vehicleObstructionType = VehicleObstructionTypeEnum.convoy;
                                break;
                            case "EMH":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction19 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction19.vehicleObstructionType = VehicleObstructionTypeEnum.highSpeedEmergencyVehicle;
                                break;

                            // RMV gives slowMovingMaintenanceVehicle, the same result as the RMV
                            // case of the OPA/RMT family.
                            case "RMV":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction20 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction20.vehicleObstructionType = VehicleObstructionTypeEnum.slowMovingMaintenanceVehicle;
                                break;
                            // CAN becomes an OperatorAction with lowercase 'message cancelled'.
                            // SetObstructionAttributes still runs on it after the switch.
                            case "CAN":
                                sp.situation[0].situationRecord[index] = new OperatorAction();
                                var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                                operatorAction.actionPlanIdentifier = "message cancelled";
                                break;
                            // TDX and VSA build an Accident with accidentType [other], the same
                            // result these two codes give in the ACC family, so the output does
                            // not depend on which family the mapping row names.
                            case "TDX":
                                sp.situation[0].situationRecord[index] = new Accident();
                                var accident1 = (Accident)sp.situation[0].situationRecord[index];
                                accident1.accidentType = new AccidentTypeEnum[1];
                                accident1.accidentType[0] = AccidentTypeEnum.other;
                                break;
                            case "VSA":
                                sp.situation[0].situationRecord[index] = new Accident();
                                var accident2 = (Accident)sp.situation[0].situationRecord[index];
                                accident2.accidentType = new AccidentTypeEnum[1];
                                accident2.accidentType[0] = AccidentTypeEnum.other;
                                break;
                            // GP is one of the few two-letter phrases. Because matching is exact,
                            // it only matches a stored value of exactly 'GP'.
                            case "GP":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction21 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction21.vehicleObstructionType = VehicleObstructionTypeEnum.saltingOrGrittingVehicleInUse;
                                break;
                            // RCL leaves the obstruction classes and gives roadCleared, the same
                            // value RES/RCT produces.
                            case "RCL":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.roadCleared;
                                break;
                            // Unknown phrases of these three families become an incident
                            // obstruction and log Data lost.
                            default:
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                                Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");
                                break;
                        }

                        // Runs for every outcome of this branch, so the Accident, OperatorAction
                        // and RoadOrCarriagewayOrLaneManagement results also pass through
                        // SetObstructionAttributes.
                        SetObstructionAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));
                    
                    }
                    else if (reader["datexDob"].ToString() == "OCC")
                    {
                        // OCC has the same CAN-or-incident shape as FLO and IVD: only CAN keeps
                        // the OperatorAction, and everything else is logged as Data lost.
                        sp.situation[0].situationRecord[index] = new OperatorAction();
                        var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                        var datexPhr = reader["datexPhr"].ToString();

                        if (datexPhr == "CAN")
                        {
                            operatorAction.actionPlanIdentifier = "message cancelled";
                        } else
                        {
                            sp.situation[0].situationRecord[index] = new GeneralObstruction();
                            var generalObstruction = (GeneralObstruction)sp.situation[0].situationRecord[index];
                            generalObstruction.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                            Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");

                        }
                    }
                    else if (reader["datexDob"].ToString() == "ODM")
                    {
                        // ODM repeats the OCC pattern: CAN keeps the OperatorAction, and every
                        // other phrase becomes a logged incident obstruction.
                        sp.situation[0].situationRecord[index] = new OperatorAction();
                        var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                        var datexPhr = reader["datexPhr"].ToString();
                        if (datexPhr == "CAN")
                        {
                            operatorAction.actionPlanIdentifier = "message cancelled";
                        }
                        else
                        {
                            sp.situation[0].situationRecord[index] = new GeneralObstruction();
                            var generalObstruction = (GeneralObstruction)sp.situation[0].situationRecord[index];
                            generalObstruction.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                            Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");

                        }
                    }
                    else if (reader["datexDob"].ToString() == "OPA" || reader["datexDob"].ToString() == "RMT")
                    {
                        // OPA and RMT share one mapping for works and maintenance. No helper runs
                        // after this switch; RMV is the only case that calls one.
                        var datexPhr = reader["datexPhr"].ToString();
                        switch (datexPhr)
                        {
                            // CLE stores a one-element roadMaintenanceType array whose element is
                            // never assigned, so it holds default(RoadMaintenanceTypeEnum), the
                            // value 0.
                            case "CLE":
                                sp.situation[0].situationRecord[index] = new MaintenanceWorks();
                                var maintenanceWork1 = (MaintenanceWorks)sp.situation[0].situationRecord[index];
                                maintenanceWork1.roadMaintenanceType = new RoadMaintenanceTypeEnum[1];
                                
                                break;
                            // SAL and SN are maintenance types for salting and snowploughs. GP
                            // further down is a VehicleObstruction for a salting or gritting
                            // vehicle instead.
                            case "SAL":
                                sp.situation[0].situationRecord[index] = new MaintenanceWorks();
                                var maintenanceWork2 = (MaintenanceWorks)sp.situation[0].situationRecord[index];
                                maintenanceWork2.roadMaintenanceType = new RoadMaintenanceTypeEnum[1] { RoadMaintenanceTypeEnum.saltingInProgress };
                                break;
                            case "SN":
                                sp.situation[0].situationRecord[index] = new MaintenanceWorks();
                                var maintenanceWork3 = (MaintenanceWorks)sp.situation[0].situationRecord[index];
                                maintenanceWork3.roadMaintenanceType = new RoadMaintenanceTypeEnum[1] { RoadMaintenanceTypeEnum.snowploughsInUse };
                                break;
                            case "RMW":
                                sp.situation[0].situationRecord[index] = new MaintenanceWorks();
                                var maintenanceWork4 = (MaintenanceWorks)sp.situation[0].situationRecord[index];
                                maintenanceWork4.roadMaintenanceType = new RoadMaintenanceTypeEnum[1] { RoadMaintenanceTypeEnum.roadMarkingWork };
                                break;
                            case "RCW":
                                sp.situation[0].situationRecord[index] = new MaintenanceWorks();
                                var maintenanceWork5 = (MaintenanceWorks)sp.situation[0].situationRecord[index];
                                maintenanceWork5.roadMaintenanceType = new RoadMaintenanceTypeEnum[1] { RoadMaintenanceTypeEnum.installationWork };
                                break;
                            // RWK and RMK give plain roadworks. RWL adds roadworksDuration
                            // longTerm and RWM adds roadworksScale major to the same roadworks
                            // type.
                            case "RWK":
                                sp.situation[0].situationRecord[index] = new MaintenanceWorks();
                                var maintenanceWork6 = (MaintenanceWorks)sp.situation[0].situationRecord[index];
                                maintenanceWork6.roadMaintenanceType = new RoadMaintenanceTypeEnum[1] { RoadMaintenanceTypeEnum.roadworks };
                                break;
                            case "RWL":
                                sp.situation[0].situationRecord[index] = new MaintenanceWorks();
                                var maintenanceWork7 = (MaintenanceWorks)sp.situation[0].situationRecord[index];
                                maintenanceWork7.roadMaintenanceType = new RoadMaintenanceTypeEnum[1] { RoadMaintenanceTypeEnum.roadworks };
                                maintenanceWork7.roadworksDuration = RoadworksDurationEnum.longTerm;
                                break;
                            case "RWM":
                                sp.situation[0].situationRecord[index] = new MaintenanceWorks();
                                var maintenanceWork8 = (MaintenanceWorks)sp.situation[0].situationRecord[index];
                                maintenanceWork8.roadMaintenanceType = new RoadMaintenanceTypeEnum[1] { RoadMaintenanceTypeEnum.roadworks };
                                maintenanceWork8.roadworksScale = RoadworksScaleEnum.major;
                                break;
                            case "RMK":
                                sp.situation[0].situationRecord[index] = new MaintenanceWorks();
                                var maintenanceWork9 = (MaintenanceWorks)sp.situation[0].situationRecord[index];
                                maintenanceWork9.roadMaintenanceType = new RoadMaintenanceTypeEnum[1] { RoadMaintenanceTypeEnum.roadworks };
                                break;
                            case "RWR":
                                sp.situation[0].situationRecord[index] = new MaintenanceWorks();
                                var maintenanceWork10 = (MaintenanceWorks)sp.situation[0].situationRecord[index];
                                maintenanceWork10.roadMaintenanceType = new RoadMaintenanceTypeEnum[1] { RoadMaintenanceTypeEnum.resurfacingWork };
                                break;
                            case "RWX":
                                sp.situation[0].situationRecord[index] = new MaintenanceWorks();
                                var maintenanceWork11 = (MaintenanceWorks)sp.situation[0].situationRecord[index];
                                maintenanceWork11.roadMaintenanceType = new RoadMaintenanceTypeEnum[1] { RoadMaintenanceTypeEnum.roadworksClearance };
                                break;
                            // TLT, RLU and OSI all give maintenanceWork with nothing else set, so
                            // these three codes collapse to one output. RMM adds vehicle actions
                            // on top of the same type.
                            case "TLT":
                                sp.situation[0].situationRecord[index] = new MaintenanceWorks();
                                var maintenanceWork12 = (MaintenanceWorks)sp.situation[0].situationRecord[index];
                                maintenanceWork12.roadMaintenanceType = new RoadMaintenanceTypeEnum[1] { RoadMaintenanceTypeEnum.maintenanceWork };
                                break;
                            case "RLU":
                                sp.situation[0].situationRecord[index] = new MaintenanceWorks();
                                var maintenanceWork13 = (MaintenanceWorks)sp.situation[0].situationRecord[index];
                                maintenanceWork13.roadMaintenanceType = new RoadMaintenanceTypeEnum[1] { RoadMaintenanceTypeEnum.maintenanceWork };
                                break;
                            // RNL, RRW and RBD give a ConstructionWorks of type constructionWork
                            // with its Specified flag set; RBL uses blastingWork instead.
                            case "RNL":
                                sp.situation[0].situationRecord[index] = new ConstructionWorks();
                                var constructionWorks1 = (ConstructionWorks)sp.situation[0].situationRecord[index];
                                constructionWorks1.constructionWorkType = ConstructionWorkTypeEnum.constructionWork;
                                constructionWorks1.constructionWorkTypeSpecified = true;
                                break;
                            case "OSI":
                                sp.situation[0].situationRecord[index] = new MaintenanceWorks();
                                var maintenanceWork14 = (MaintenanceWorks)sp.situation[0].situationRecord[index];
                                maintenanceWork14.roadMaintenanceType = new RoadMaintenanceTypeEnum[1] { RoadMaintenanceTypeEnum.maintenanceWork };
                                break;
                            // SAT gives singleAlternateLineTraffic as a lane-management record
                            // rather than as a works record.
                            case "SAT":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadCarriagewayManagement1 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                
                                roadCarriagewayManagement1.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.singleAlternateLineTraffic;
                                break;
                            // GMW and RBM set constructionWorkType and a subjects block that names
                            // what is being worked on; subjects is created only when absent. WBC,
                            // WBS and WMW follow the same steps and also set
                            // constructionWorkTypeSpecified.
                            case "GMW":
                                sp.situation[0].situationRecord[index] = new ConstructionWorks();
                                var constructionWorks2 = (ConstructionWorks)sp.situation[0].situationRecord[index];
                                constructionWorks2.constructionWorkType = ConstructionWorkTypeEnum.constructionWork;
                                if (constructionWorks2.subjects == null)
                                {
                                    constructionWorks2.subjects = new Subjects();
                                }
                                constructionWorks2.subjects.subjectTypeOfWorks = SubjectTypeOfWorksEnum.gasMainWork;
                                break;
                            case "RBM":
                                sp.situation[0].situationRecord[index] = new ConstructionWorks();
                                var constructionWorks3 = (ConstructionWorks)sp.situation[0].situationRecord[index];
                                constructionWorks3.constructionWorkType = ConstructionWorkTypeEnum.constructionWork;
                                if (constructionWorks3.subjects == null)
                                {
                                    constructionWorks3.subjects = new Subjects();
                                }
                                constructionWorks3.subjects.subjectTypeOfWorks = SubjectTypeOfWorksEnum.bridge;
                                break;
                            case "RRW":
                                sp.situation[0].situationRecord[index] = new ConstructionWorks();
                                var constructionWorks4 = (ConstructionWorks)sp.situation[0].situationRecord[index];
                                constructionWorks4.constructionWorkType = ConstructionWorkTypeEnum.constructionWork;
                                constructionWorks4.constructionWorkTypeSpecified = true;
                                break;
                            case "WBC":
                                sp.situation[0].situationRecord[index] = new ConstructionWorks();
                                var constructionWorks5 = (ConstructionWorks)sp.situation[0].situationRecord[index];
                                constructionWorks5.constructionWorkType = ConstructionWorkTypeEnum.constructionWork;
                                constructionWorks5.constructionWorkTypeSpecified = true;
                                if (constructionWorks5.subjects == null)
                                {
                                    constructionWorks5.subjects = new Subjects();
                                }
                                constructionWorks5.subjects.subjectTypeOfWorks = SubjectTypeOfWorksEnum.buriedCables;
                                break;
                            case "WBS":
                                sp.situation[0].situationRecord[index] = new ConstructionWorks();
                                var constructionWorks6 = (ConstructionWorks)sp.situation[0].situationRecord[index];
                                constructionWorks6.constructionWorkType = ConstructionWorkTypeEnum.constructionWork;
                                constructionWorks6.constructionWorkTypeSpecified = true;
                                if (constructionWorks6.subjects == null)
                                {
                                    constructionWorks6.subjects = new Subjects();
                                }
                                constructionWorks6.subjects.subjectTypeOfWorks = SubjectTypeOfWorksEnum.buriedServices;
                                break;
                            case "WMW":
                                sp.situation[0].situationRecord[index] = new ConstructionWorks();
                                var constructionWorks7 = (ConstructionWorks)sp.situation[0].situationRecord[index];
                                constructionWorks7.constructionWorkType = ConstructionWorkTypeEnum.constructionWork;
                                constructionWorks7.constructionWorkTypeSpecified = true;
                                if (constructionWorks7.subjects == null)
                                {
                                    constructionWorks7.subjects = new Subjects();
                                }
                                constructionWorks7.subjects.subjectTypeOfWorks = SubjectTypeOfWorksEnum.waterMain;
                                break;
                            // RMM keeps maintenanceWork and adds a maintenance-vehicle action. The
                            // MaintenanceVehicles object and a one-element actions array are
                            // created only when missing, and then element 0 is written.
                            case "RMM":
                                sp.situation[0].situationRecord[index] = new MaintenanceWorks();
                                var maintenanceWork15 = (MaintenanceWorks)sp.situation[0].situationRecord[index];
                                maintenanceWork15.roadMaintenanceType = new RoadMaintenanceTypeEnum[1] { RoadMaintenanceTypeEnum.maintenanceWork };
                                if (maintenanceWork15.maintenanceVehicles == null)
                                {
                                    maintenanceWork15.maintenanceVehicles = new MaintenanceVehicles();
                                }
                                if (maintenanceWork15.maintenanceVehicles.maintenanceVehicleActions == null)
                                {
                                    maintenanceWork15.maintenanceVehicles.maintenanceVehicleActions = new MaintenanceVehicleActionsEnum[1];
                                }
                                maintenanceWork15.maintenanceVehicles.maintenanceVehicleActions[0] = MaintenanceVehicleActionsEnum.maintenanceVehiclesMergingIntoTrafficFlow;
                                break;
                            // RMV gives the same VehicleObstruction as OHZ/RMV and is the only
                            // phrase of this family that calls an attribute helper.
                            case "RMV":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction.vehicleObstructionType = VehicleObstructionTypeEnum.slowMovingMaintenanceVehicle;
                                SetObstructionAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));
                                break;
                            case "CAN":
                                sp.situation[0].situationRecord[index] = new OperatorAction();
                                var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                                operatorAction.actionPlanIdentifier = "message cancelled";
                                break;
                            // GP gives the same salting or gritting VehicleObstruction as the GP
                            // case of the obstruction families, without any helper call here.
                            case "GP":
                                sp.situation[0].situationRecord[index] = new VehicleObstruction();
                                var vehicleObstruction1 = (VehicleObstruction)sp.situation[0].situationRecord[index];
                                vehicleObstruction1.vehicleObstructionType = VehicleObstructionTypeEnum.saltingOrGrittingVehicleInUse;
                                break;
                            // NRL gives newRoadworksLayout as a lane-management record.
                            case "NRL":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement1 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement1.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.newRoadworksLayout;
                                break;
                            case "RBD":
                                sp.situation[0].situationRecord[index] = new ConstructionWorks();
                                var constructionWorks8 = (ConstructionWorks)sp.situation[0].situationRecord[index];
                                constructionWorks8.constructionWorkType = ConstructionWorkTypeEnum.constructionWork;
                                constructionWorks8.constructionWorkTypeSpecified = true;
                                break;
                            case "RBL":
                                sp.situation[0].situationRecord[index] = new ConstructionWorks();
                                var constructionWorks9 = (ConstructionWorks)sp.situation[0].situationRecord[index];
                                constructionWorks9.constructionWorkType = ConstructionWorkTypeEnum.blastingWork;
                                constructionWorks9.constructionWorkTypeSpecified = true;
                                break;
                            // Unknown OPA/RMT phrases become an incident obstruction and log Data
                            // lost; no helper call follows.
                            default:
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction1 = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction1.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                                Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");
                                break;
                        }
                    }
                    else if (reader["datexDob"].ToString() == "PAR")
                    {
                        // PAR family: a CarParks record is stored first, and most phrases set
                        // carParkStatus together with its Specified flag on it. CAN, IAV and
                        // unknown phrases replace the record.
                        sp.situation[0].situationRecord[index] = new CarParks();

                        var datexPhr = reader["datexPhr"].ToString();
                        var carPark = (CarParks)sp.situation[0].situationRecord[index];
                        switch (datexPhr)
                        {
                            // Traced: PAR/PKO gives carParkStatus carParkFull, and PAR/APF gives
                            // allCarParksFull. SetCarParksAttributes then completes either record.
                            case "PSR":
                                
                                carPark.carParkStatus = CarParkStatusEnum.specialParkingRestrictionsInForce;
                                carPark.carParkStatusSpecified = true;
                                break;
                            // PRO and PRN give the same park-and-ride statuses as FER/PRO and
                            // FER/PRN. Here the record comes from the CarParks stored before the
                            // switch.
                            case "PRO":
                                
                                carPark.carParkStatus = CarParkStatusEnum.parkAndRideServiceOperating;
                                carPark.carParkStatusSpecified = true;
                                break;
                            case "PRN":
                                
                                carPark.carParkStatus = CarParkStatusEnum.parkAndRideServiceNotOperating;
                                carPark.carParkStatusSpecified = true;
                                break;
                            case "PFS":
                                
                                carPark.carParkStatus = CarParkStatusEnum.onlyAFewSpacesAvailable;
                                carPark.carParkStatusSpecified = true;
                                break;
                            case "PRL":
                                
                                carPark.carParkStatus = CarParkStatusEnum.normalParkingRestrictionsLifted;
                                carPark.carParkStatusSpecified = true;
                                break;
                            // PIX reports that no parking information is available, while PRX and
                            // PRC report that no park-and-ride information is available.
                            case "PIX":
                                
                                carPark.carParkStatus = CarParkStatusEnum.noParkingInformationAvailable;
                                carPark.carParkStatusSpecified = true;
                                break;
                            case "PRX":
                                
                                carPark.carParkStatus = CarParkStatusEnum.noParkAndRideInformation;
                                carPark.carParkStatusSpecified = true;
                                break;
                            case "PMN":
                                
                                carPark.carParkStatus = CarParkStatusEnum.noMoreParkingSpacesAvailable;
                                carPark.carParkStatusSpecified = true;
                                break;
                            case "PMS":
                                
                                carPark.carParkStatus = CarParkStatusEnum.multiStoryCarParksFull;
                                carPark.carParkStatusSpecified = true;
                                break;
                            case "PSA":
                                
                                carPark.carParkStatus = CarParkStatusEnum.enoughSpacesAvailable;
                                carPark.carParkStatusSpecified = true;
                                break;
                            case "PKO":
                                
                                carPark.carParkStatus = CarParkStatusEnum.carParkFull;
                                carPark.carParkStatusSpecified = true;
                                break;
                            case "APF":
                                
                                carPark.carParkStatus = CarParkStatusEnum.allCarParksFull;
                                carPark.carParkStatusSpecified = true;
                                break;
                            case "PFN":
                                
                                carPark.carParkStatus = CarParkStatusEnum.noParkingAllowed;
                                carPark.carParkStatusSpecified = true;
                                break;
                            // CAN and IAV replace the CarParks with an OperatorAction; the carPark
                            // local then refers to a record that is no longer in the slot.
                            case "CAN":
                                sp.situation[0].situationRecord[index] = new OperatorAction();
                                var operatorAction1 = (OperatorAction)sp.situation[0].situationRecord[index];
                                operatorAction1.actionPlanIdentifier = "message cancelled";
                                break;
                            case "IAV":
                                sp.situation[0].situationRecord[index] = new OperatorAction();
                                var operatorAction2 = (OperatorAction)sp.situation[0].situationRecord[index];
                                operatorAction2.actionPlanIdentifier = "Information available";
                                break;
                            // PRC yields noParkAndRideInformation, the same value as PRX.
                            case "PRC":
                                
                                carPark.carParkStatus = CarParkStatusEnum.noParkAndRideInformation;
                                carPark.carParkStatusSpecified = true;
                                break;
                            // Unknown PAR phrases become an incident obstruction and log Data
                            // lost.
                            default:
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                                Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");
                                break;
                        }
                        // Runs for every PAR outcome, including the OperatorAction and incident
                        // replacements.
                        SetCarParksAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));
                    }
                    else if (reader["datexDob"].ToString() == "RCO")
                    {
                        // RCO has no record stored up front: CAN creates an OperatorAction, and
                        // every other phrase creates an incident obstruction and logs Data lost.
                        var datexPhr = reader["datexPhr"].ToString();

                        if (datexPhr == "CAN")
                        {
                            sp.situation[0].situationRecord[index] = new OperatorAction();
                            var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                            operatorAction.actionPlanIdentifier = "message cancelled";
                        } else
                        {
                            sp.situation[0].situationRecord[index] = new GeneralObstruction();
                            var generalObstruction = (GeneralObstruction)sp.situation[0].situationRecord[index];
                            generalObstruction.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                            Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");
                        }
                    }
                    else if (reader["datexDob"].ToString() == "RES")
                    {
                        // RES family: an OperatorAction is stored first and bound to
                        // operatorAction, which the CAN case reuses later. Every phrase except RCB
                        // replaces it.
                        sp.situation[0].situationRecord[index] = new OperatorAction();
                        var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];

                        var datexPhr = reader["datexPhr"].ToString();
                        switch (datexPhr)
                        {
                            // LCS gives carriagewayClosures and sets no impact, unlike the
                            // lane-closure phrases that follow.
                            case "LCS":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement1 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement1.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.carriagewayClosures;
                                break;
                            // Fourteen phrases (LCA, LCB, LCD, LCE, LCH, LCC, LCL, LCR, LCP, LCT,
                            // LCV, LC1, LC2 and LC3) produce identical output: laneClosures plus
                            // impact.trafficConstrictionType lanesBlocked. Traced: RES/LC2 and
                            // RES/LCA end as records with the same shape.
                            case "LCA":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement2 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement2.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures;
                                // impact is reached through the slot rather than through the typed
                                // local. Both refer to the same new object, and impact is created
                                // first when the record has none.
                                if (sp.situation[0].situationRecord[index].impact == null)
                                {
                                    sp.situation[0].situationRecord[index].impact = new Impact();
                                }
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked;
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionTypeSpecified = true;
                                break;
                            case "LCB":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement3 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement3.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures;
                                if (sp.situation[0].situationRecord[index].impact == null)
                                {
                                    sp.situation[0].situationRecord[index].impact = new Impact();
                                }
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked;
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionTypeSpecified = true;
                                break;
                            case "LCD":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement4 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement4.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures;
                                if (sp.situation[0].situationRecord[index].impact == null)
                                {
                                    sp.situation[0].situationRecord[index].impact = new Impact();
                                }
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked;
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionTypeSpecified = true;
                                break;
                            case "LCE":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement5 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement5.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures;
                                if (sp.situation[0].situationRecord[index].impact == null)
                                {
                                    sp.situation[0].situationRecord[index].impact = new Impact();
                                }
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked;
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionTypeSpecified = true;
                                break;
                            case "LCH":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement6 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement6.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures;
                                if (sp.situation[0].situationRecord[index].impact == null)
                                {
                                    sp.situation[0].situationRecord[index].impact = new Impact();
                                }
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked;
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionTypeSpecified = true;
                                break;
                            case "LCC":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement7 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement7.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures;
                                if (sp.situation[0].situationRecord[index].impact == null)
                                {
                                    sp.situation[0].situationRecord[index].impact = new Impact();
                                }
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked;
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionTypeSpecified = true;
                                break;
                            case "LCL":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement8 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement8.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures;
                                if (sp.situation[0].situationRecord[index].impact == null)
                                {
                                    sp.situation[0].situationRecord[index].impact = new Impact();
                                }
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked;
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionTypeSpecified = true;
                                break;
                            case "LCR":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement9 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement9.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures;
                                if (sp.situation[0].situationRecord[index].impact == null)
                                {
                                    sp.situation[0].situationRecord[index].impact = new Impact();
                                }
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked;
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionTypeSpecified = true;
                                break;
                            case "LCP":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement10 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement10.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures;
                                if (sp.situation[0].situationRecord[index].impact == null)
                                {
                                    sp.situation[0].situationRecord[index].impact = new Impact();
                                }
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked;
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionTypeSpecified = true;
                                break;
                            case "LCT":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement11 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement11.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures;
                                if (sp.situation[0].situationRecord[index].impact == null)
                                {
                                    sp.situation[0].situationRecord[index].impact = new Impact();
                                }
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked;
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionTypeSpecified = true;
                                break;
                            case "LCV":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement12 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement12.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures;
                                if (sp.situation[0].situationRecord[index].impact == null)
                                {
                                    sp.situation[0].situationRecord[index].impact = new Impact();
                                }
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked;
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionTypeSpecified = true;
                                break;
                            case "LC1":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement13 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement13.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures;
                                if (sp.situation[0].situationRecord[index].impact == null)
                                {
                                    sp.situation[0].situationRecord[index].impact = new Impact();
                                }
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked;
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionTypeSpecified = true;
                                break;
                            case "LC2":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement14 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement14.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures;
                                if (sp.situation[0].situationRecord[index].impact == null)
                                {
                                    sp.situation[0].situationRecord[index].impact = new Impact();
                                }
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked;
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionTypeSpecified = true;
                                break;
                            case "LC3":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement15 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement15.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures;
                                if (sp.situation[0].situationRecord[index].impact == null)
                                {
                                    sp.situation[0].situationRecord[index].impact = new Impact();
                                }
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionType = TrafficConstrictionTypeEnum.lanesBlocked;
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionTypeSpecified = true;
                                break;
                            // RCA also gives laneClosures but sets no impact, so it differs from
                            // the lane-closure group above.
                            case "RCA":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement16 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement16.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.laneClosures;
                                break;
                            // RCD gives roadClosed as the lane-management type.
                            case "RCD":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement17 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement17.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.roadClosed;
                                break;
                            // NLS, RET and RIN give narrowLanes, weightRestrictionInOperation and
                            // intermittentShortTermClosures.
                            case "NLS":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement18 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement18.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.narrowLanes;
                                break;
                            case "RET":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement19 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement19.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.weightRestrictionInOperation;
                                break;
                            case "RIN":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement20 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement20.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.intermittentShortTermClosures;
                                break;
                            // COW gives the same convoyService record as in the weather family.
                            // Here its helper is the SetNetworkManagementAttributes call after the
                            // switch.
                            case "COW":
                                sp.situation[0].situationRecord[index] = new GeneralNetworkManagement();
                                var generalNetworkManagement = (GeneralNetworkManagement)sp.situation[0].situationRecord[index];
                                generalNetworkManagement.generalNetworkManagementType = GeneralNetworkManagementTypeEnum.convoyService;
                                break;
                            // CON and CPW give overnightClosures and
                            // closedPermanentlyForTheWinter, two separate closure kinds.
                            case "CON":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement21 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement21.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.overnightClosures;
                                break;
                            case "CPW":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement22 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement22.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.closedPermanentlyForTheWinter;
                                break;
                            // RCT gives roadCleared, the same value that the obstruction families
                            // give for RCL.
                            case "RCT":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement23 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement23.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.roadCleared;
                                break;
                            case "CTR":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement24 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement24.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.contraflow;
                                break;
                            // CAA gives carPoolLaneInOperation.
                            case "CAA":
                                sp.situation[0].situationRecord[index] = new RoadOrCarriagewayOrLaneManagement();
                                var roadManagement25 = (RoadOrCarriagewayOrLaneManagement)sp.situation[0].situationRecord[index];
                                roadManagement25.roadOrCarriagewayOrLaneManagementType = RoadOrCarriagewayOrLaneManagementTypeEnum.carPoolLaneInOperation;
                                break;
                            // SAB, SAO, SFC and SRC build a RoadsideServiceDisruption with a
                            // one-element roadsideServiceDisruptionType array.
                            case "SAB":
                                sp.situation[0].situationRecord[index] = new RoadsideServiceDisruption();
                                var roadsideService1 = (RoadsideServiceDisruption)sp.situation[0].situationRecord[index];
                                roadsideService1.roadsideServiceDisruptionType = new RoadsideServiceDisruptionTypeEnum[1] { RoadsideServiceDisruptionTypeEnum.serviceAreaBusy };
                                break;
                            case "SAO":
                                sp.situation[0].situationRecord[index] = new RoadsideServiceDisruption();
                                var roadsideService2 = (RoadsideServiceDisruption)sp.situation[0].situationRecord[index];
                                roadsideService2.roadsideServiceDisruptionType = new RoadsideServiceDisruptionTypeEnum[1] { RoadsideServiceDisruptionTypeEnum.serviceAreaOvercrowdedDriveToAnotherServiceArea };
                                break;
                            case "SFC":
                                sp.situation[0].situationRecord[index] = new RoadsideServiceDisruption();
                                var roadsideService3 = (RoadsideServiceDisruption)sp.situation[0].situationRecord[index];
                                roadsideService3.roadsideServiceDisruptionType = new RoadsideServiceDisruptionTypeEnum[1] { RoadsideServiceDisruptionTypeEnum.serviceAreaFuelStationClosed };
                                break;
                            case "SRC":
                                sp.situation[0].situationRecord[index] = new RoadsideServiceDisruption();
                                var roadsideService4 = (RoadsideServiceDisruption)sp.situation[0].situationRecord[index];
                                roadsideService4.roadsideServiceDisruptionType = new RoadsideServiceDisruptionTypeEnum[1] { RoadsideServiceDisruptionTypeEnum.serviceAreaRestaurantClosed };
                                break;
                            // RCB does not create a record. It adds trafficConstrictionType
                            // roadBlocked to the impact of whatever the slot holds at this point,
                            // which is the OperatorAction stored at the top of this branch.
                            case "RCB":
                                if (sp.situation[0].situationRecord[index].impact == null)
                                {
                                    sp.situation[0].situationRecord[index].impact = new Impact();
                                }
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionType = TrafficConstrictionTypeEnum.roadBlocked;
                                sp.situation[0].situationRecord[index].impact.trafficConstrictionTypeSpecified = true;
                                break;
                            // CAN stores a new OperatorAction in the existing operatorAction
                            // variable instead of declaring a new one; the object stored at the
                            // top of the branch is dropped.
                            case "CAN":
                                sp.situation[0].situationRecord[index] = new OperatorAction();
                                operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                                operatorAction.actionPlanIdentifier = "message cancelled";
                                break;
                            // Unknown RES phrases become an incident obstruction without a Data
                            // lost line. No other switch default in this method turns an unknown
                            // phrase into an incident without logging.
                            default:
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                                break;
                        }

                        // Runs for every RES outcome, including the RoadsideServiceDisruption,
                        // OperatorAction and incident records.
                        SetNetworkManagementAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));

                    }
                    else if (reader["datexDob"].ToString() == "ROU")
                    {
                        // ROU recognises only CAN and IAV, both as OperatorActions. Every other
                        // phrase becomes a logged incident, and no helper runs.
                        var datexPhr = reader["datexPhr"].ToString();
                        switch (datexPhr)
                        {
                            case "CAN":
                                sp.situation[0].situationRecord[index] = new OperatorAction();
                                var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                                operatorAction.actionPlanIdentifier = "message cancelled";
                                break;
                            case "IAV":
                                sp.situation[0].situationRecord[index] = new OperatorAction();
                                var operatorAction1 = (OperatorAction)sp.situation[0].situationRecord[index];
                                operatorAction1.actionPlanIdentifier = "Information available";
                                break;
                            default:
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                                Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");
                                break;
                        }
                    }
                    else if (reader["datexDob"].ToString() == "SHZ" || reader["datexDob"].ToString() == "SNO")
                    {
                        // SHZ and SNO share one mapping with no default record. The phrase chooses
                        // among WeatherRelatedRoadConditions, Conditions and
                        // NonWeatherRelatedRoadConditions, and each assigns the slot itself.
                        var datexPhr = reader["datexPhr"].ToString();
                        switch (datexPhr)
                        {
                            // Traced: SNO/SND gives weatherRelatedRoadConditionType [deepSnow],
                            // and SHZ/RWI gives [wetAndIcyRoad].
                            // SetWeatherRelatedRoadConditionsAttributes then completes either
                            // record.
                            case "RWI":
                                sp.situation[0].situationRecord[index] = new WeatherRelatedRoadConditions();
                                var weatherRelated1 = (WeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                weatherRelated1.weatherRelatedRoadConditionType = new WeatherRelatedRoadConditionTypeEnum[1] { WeatherRelatedRoadConditionTypeEnum.wetAndIcyRoad };
                                break;
                            // SNR, SND, SNF, SNP and SRO give five distinct snow values:
                            // snowDrifts, deepSnow, freshSnow, packedSnow and snowOnTheRoad.
                            case "SNR":
                                sp.situation[0].situationRecord[index] = new WeatherRelatedRoadConditions();
                                var weatherRelated2 = (WeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                weatherRelated2.weatherRelatedRoadConditionType = new WeatherRelatedRoadConditionTypeEnum[1] { WeatherRelatedRoadConditionTypeEnum.snowDrifts };
                                break;
                            case "SND":
                                sp.situation[0].situationRecord[index] = new WeatherRelatedRoadConditions();
                                var weatherRelated3 = (WeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                weatherRelated3.weatherRelatedRoadConditionType = new WeatherRelatedRoadConditionTypeEnum[1] { WeatherRelatedRoadConditionTypeEnum.deepSnow };
                                break;
                            case "IBU":
                                sp.situation[0].situationRecord[index] = new WeatherRelatedRoadConditions();
                                var weatherRelated4 = (WeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                weatherRelated4.weatherRelatedRoadConditionType = new WeatherRelatedRoadConditionTypeEnum[1] { WeatherRelatedRoadConditionTypeEnum.iceBuildUp };
                                break;
                            case "SLU":
                                sp.situation[0].situationRecord[index] = new WeatherRelatedRoadConditions();
                                var weatherRelated5 = (WeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                weatherRelated5.weatherRelatedRoadConditionType = new WeatherRelatedRoadConditionTypeEnum[1] { WeatherRelatedRoadConditionTypeEnum.slushOnRoad };
                                break;
                            case "SNF":
                                sp.situation[0].situationRecord[index] = new WeatherRelatedRoadConditions();
                                var weatherRelated6 = (WeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                weatherRelated6.weatherRelatedRoadConditionType = new WeatherRelatedRoadConditionTypeEnum[1] { WeatherRelatedRoadConditionTypeEnum.freshSnow };
                                break;
                            case "SNP":
                                sp.situation[0].situationRecord[index] = new WeatherRelatedRoadConditions();
                                var weatherRelated7 = (WeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                weatherRelated7.weatherRelatedRoadConditionType = new WeatherRelatedRoadConditionTypeEnum[1] { WeatherRelatedRoadConditionTypeEnum.packedSnow };
                                break;
                            case "SRO":
                                sp.situation[0].situationRecord[index] = new WeatherRelatedRoadConditions();
                                var weatherRelated8 = (WeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                weatherRelated8.weatherRelatedRoadConditionType = new WeatherRelatedRoadConditionTypeEnum[1] { WeatherRelatedRoadConditionTypeEnum.snowOnTheRoad };
                                break;
                            // ICP, RIC and IBU separate icy patches, ice and ice build-up.
                            case "ICP":
                                sp.situation[0].situationRecord[index] = new WeatherRelatedRoadConditions();
                                var weatherRelated9 = (WeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                weatherRelated9.weatherRelatedRoadConditionType = new WeatherRelatedRoadConditionTypeEnum[1] { WeatherRelatedRoadConditionTypeEnum.icyPatches };
                                break;
                            // RBI stores a one-element array whose element is never assigned, so
                            // it holds default(WeatherRelatedRoadConditionTypeEnum), the value 0.
                            case "RBI":
                                sp.situation[0].situationRecord[index] = new WeatherRelatedRoadConditions();
                                var weatherRelated10 = (WeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                weatherRelated10.weatherRelatedRoadConditionType = new WeatherRelatedRoadConditionTypeEnum[1];
                                break;
                            case "RIC":
                                sp.situation[0].situationRecord[index] = new WeatherRelatedRoadConditions();
                                var weatherRelated11 = (WeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                weatherRelated11.weatherRelatedRoadConditionType = new WeatherRelatedRoadConditionTypeEnum[1] { WeatherRelatedRoadConditionTypeEnum.ice };
                                break;
                            case "RAF":
                                sp.situation[0].situationRecord[index] = new WeatherRelatedRoadConditions();
                                var weatherRelated12 = (WeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                weatherRelated12.weatherRelatedRoadConditionType = new WeatherRelatedRoadConditionTypeEnum[1] { WeatherRelatedRoadConditionTypeEnum.freezingRain };
                                break;
                            // SWH and AQD give surfaceWater and slipperyRoad.
                            case "SWH":
                                sp.situation[0].situationRecord[index] = new WeatherRelatedRoadConditions();
                                var weatherRelated13 = (WeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                weatherRelated13.weatherRelatedRoadConditionType = new WeatherRelatedRoadConditionTypeEnum[1] { WeatherRelatedRoadConditionTypeEnum.surfaceWater };

                                break;
                            case "AQD":
                                sp.situation[0].situationRecord[index] = new WeatherRelatedRoadConditions();
                                var weatherRelated14 = (WeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                weatherRelated14.weatherRelatedRoadConditionType = new WeatherRelatedRoadConditionTypeEnum[1] { WeatherRelatedRoadConditionTypeEnum.slipperyRoad };
                                break;
                            // DCE, DCZ, PAC and RSL build a Conditions record with
                            // drivingConditionType and its Specified flag. RSL maps to other.
                            case "DCE":
                                sp.situation[0].situationRecord[index] = new Conditions();
                                var weatherRelated15 = (Conditions)sp.situation[0].situationRecord[index];
                                weatherRelated15.drivingConditionType = DrivingConditionTypeEnum.veryHazardous;
                                weatherRelated15.drivingConditionTypeSpecified = true;
                                break;
                            case "DCZ":
                                sp.situation[0].situationRecord[index] = new Conditions();
                                var weatherRelated16 = (Conditions)sp.situation[0].situationRecord[index];
                                weatherRelated16.drivingConditionType = DrivingConditionTypeEnum.hazardous;
                                weatherRelated16.drivingConditionTypeSpecified = true;
                                break;
                            case "PAC":
                                sp.situation[0].situationRecord[index] = new Conditions();
                                var weatherRelated17 = (Conditions)sp.situation[0].situationRecord[index];
                                weatherRelated17.drivingConditionType = DrivingConditionTypeEnum.passableWithCare;
                                weatherRelated17.drivingConditionTypeSpecified = true;
                                break;
                            case "RSL":
                                sp.situation[0].situationRecord[index] = new Conditions();
                                var weatherRelated18 = (Conditions)sp.situation[0].situationRecord[index];
                                weatherRelated18.drivingConditionType = DrivingConditionTypeEnum.other;
                                weatherRelated18.drivingConditionTypeSpecified = true;
                                break;
                            // RMD through LCI build a NonWeatherRelatedRoadConditions with a
                            // one-element type array. FUE gives oilOnRoad and OIL gives
                            // petrolOnRoad.
                            case "RMD":
                                sp.situation[0].situationRecord[index] = new NonWeatherRelatedRoadConditions();
                                var nonWeatherRelated1 = (NonWeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                nonWeatherRelated1.nonWeatherRelatedRoadConditionType = new NonWeatherRelatedRoadConditionTypeEnum[1] { NonWeatherRelatedRoadConditionTypeEnum.mudOnRoad };
                                break;
                            case "LSR":
                                sp.situation[0].situationRecord[index] = new NonWeatherRelatedRoadConditions();
                                var nonWeatherRelated2 = (NonWeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                nonWeatherRelated2.nonWeatherRelatedRoadConditionType = new NonWeatherRelatedRoadConditionTypeEnum[1] { NonWeatherRelatedRoadConditionTypeEnum.looseSandOnRoad };
                                break;
                            case "FUE":
                                sp.situation[0].situationRecord[index] = new NonWeatherRelatedRoadConditions();
                                var nonWeatherRelated3 = (NonWeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                nonWeatherRelated3.nonWeatherRelatedRoadConditionType = new NonWeatherRelatedRoadConditionTypeEnum[1] { NonWeatherRelatedRoadConditionTypeEnum.oilOnRoad };
                                break;
                            case "OIL":
                                sp.situation[0].situationRecord[index] = new NonWeatherRelatedRoadConditions();
                                var nonWeatherRelated4 = (NonWeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                nonWeatherRelated4.nonWeatherRelatedRoadConditionType = new NonWeatherRelatedRoadConditionTypeEnum[1] { NonWeatherRelatedRoadConditionTypeEnum.petrolOnRoad };
                                break;
                            case "RPC":
                                sp.situation[0].situationRecord[index] = new NonWeatherRelatedRoadConditions();
                                var nonWeatherRelated5 = (NonWeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                nonWeatherRelated5.nonWeatherRelatedRoadConditionType = new NonWeatherRelatedRoadConditionTypeEnum[1] { NonWeatherRelatedRoadConditionTypeEnum.roadSurfaceInPoorCondition };
                                break;
                            case "RLS":
                                sp.situation[0].situationRecord[index] = new NonWeatherRelatedRoadConditions();
                                var nonWeatherRelated6 = (NonWeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                nonWeatherRelated6.nonWeatherRelatedRoadConditionType = new NonWeatherRelatedRoadConditionTypeEnum[1] { NonWeatherRelatedRoadConditionTypeEnum.leavesOnRoad };
                                break;
                            case "LCI":
                                sp.situation[0].situationRecord[index] = new NonWeatherRelatedRoadConditions();
                                var nonWeatherRelated7 = (NonWeatherRelatedRoadConditions)sp.situation[0].situationRecord[index];
                                nonWeatherRelated7.nonWeatherRelatedRoadConditionType = new NonWeatherRelatedRoadConditionTypeEnum[1] { NonWeatherRelatedRoadConditionTypeEnum.looseChippings };
                                break;
                            // CAN becomes an OperatorAction, and the weather helper below still
                            // runs on it.
                            case "CAN":
                                sp.situation[0].situationRecord[index] = new OperatorAction();
                                var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                                operatorAction.actionPlanIdentifier = "message cancelled";
                                break;
                            // Unknown SHZ/SNO phrases become an incident obstruction and log Data
                            // lost.
                            default:
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                                Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");
                                break;
                        }

                        // Runs for every SHZ/SNO outcome, including Conditions,
                        // NonWeatherRelatedRoadConditions, OperatorAction and incident records.
                        SetWeatherRelatedRoadConditionsAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));
                    }
                    else if (reader["datexDob"].ToString() == "SIG")
                    {
                        // SIG has the CAN-or-incident shape again: CAN creates an OperatorAction,
                        // and any other phrase creates an incident and logs Data lost.
                        var datexPhr = reader["datexPhr"].ToString();
                        if (datexPhr == "CAN")
                        {
                            sp.situation[0].situationRecord[index] = new OperatorAction();
                            var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                            operatorAction.actionPlanIdentifier = "message cancelled";
                        }
                        else
                        {
                            sp.situation[0].situationRecord[index] = new GeneralObstruction();
                            var generalObstruction = (GeneralObstruction)sp.situation[0].situationRecord[index];
                            generalObstruction.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                            Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");
                        }
                    }
                    else if (reader["datexDob"].ToString() == "SNE")
                    {
                        // SNE family: dataLost marks the cases that log after the switch. No
                        // helper runs after the switch, so each recognised case calls
                        // SetNetworkManagementAttributes itself.
                        var datexPhr = reader["datexPhr"].ToString();
                        var dataLost = false;
                        switch (datexPhr)
                        {
                            // WRM and WR both give winterEquipmentOnBoardRequired, SM and SR both
                            // give useSnowChains, and TM and TR both give useSnowTyres. Only TR
                            // adds anything beyond the management type.
                            case "WRM":
                                sp.situation[0].situationRecord[index] = new WinterDrivingManagement();
                                var winterDriving1 = (WinterDrivingManagement)sp.situation[0].situationRecord[index];
                                winterDriving1.winterEquipmentManagementType = WinterEquipmentManagementTypeEnum.winterEquipmentOnBoardRequired;
                                SetNetworkManagementAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));
                                break;
                            case "SM":
                                sp.situation[0].situationRecord[index] = new WinterDrivingManagement();
                                var winterDriving2 = (WinterDrivingManagement)sp.situation[0].situationRecord[index];
                                winterDriving2.winterEquipmentManagementType = WinterEquipmentManagementTypeEnum.useSnowChains;
                                SetNetworkManagementAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));
                                break;
                            case "TM":
                                sp.situation[0].situationRecord[index] = new WinterDrivingManagement();
                                var winterDriving3 = (WinterDrivingManagement)sp.situation[0].situationRecord[index];
                                winterDriving3.winterEquipmentManagementType = WinterEquipmentManagementTypeEnum.useSnowTyres;
                                SetNetworkManagementAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));
                                break;
                            // STF keeps the enum member exactly as it is spelled,
                            // doNoUseStudTyres.
                            case "STF":
                                sp.situation[0].situationRecord[index] = new WinterDrivingManagement();
                                var winterDriving4 = (WinterDrivingManagement)sp.situation[0].situationRecord[index];
                                winterDriving4.winterEquipmentManagementType = WinterEquipmentManagementTypeEnum.doNoUseStudTyres;
                                SetNetworkManagementAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));
                                break;
                            // TR adds a vehicle-equipment requirement after the helper has run, so
                            // whatever SetNetworkManagementAttributes puts into
                            // forVehiclesWithCharacteristicsOf is seen and extended rather than
                            // overwritten wholesale.
                            case "TR":
                                sp.situation[0].situationRecord[index] = new WinterDrivingManagement();
                                var winterDriving5 = (WinterDrivingManagement)sp.situation[0].situationRecord[index];
                                winterDriving5.winterEquipmentManagementType = WinterEquipmentManagementTypeEnum.useSnowTyres;
                                SetNetworkManagementAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));
                                // The cast reads the same slot as a NetworkManagement. It succeeds
                                // only when WinterDrivingManagement derives from
                                // NetworkManagement; otherwise the InvalidCastException ends in
                                // the catch block with the record already stored.
                                var networkManagement = (NetworkManagement)sp.situation[0].situationRecord[index];
                                // The one-element array is created only when the helper has not
                                // already set one. Element 0, either the helper's entry or a new
                                // one, then receives snowTyresInUse and its Specified flag.
                                if (networkManagement.forVehiclesWithCharacteristicsOf == null)
                                {
                                    networkManagement.forVehiclesWithCharacteristicsOf = new VehicleCharacteristics[1] { new VehicleCharacteristics() };
                                }
                                networkManagement.forVehiclesWithCharacteristicsOf[0].vehicleEquipment = VehicleEquipmentEnum.snowTyresInUse;
                                networkManagement.forVehiclesWithCharacteristicsOf[0].vehicleEquipmentSpecified = true;
                                break;
                            case "WR":
                                sp.situation[0].situationRecord[index] = new WinterDrivingManagement();
                                var winterDriving6 = (WinterDrivingManagement)sp.situation[0].situationRecord[index];
                                winterDriving6.winterEquipmentManagementType = WinterEquipmentManagementTypeEnum.winterEquipmentOnBoardRequired;
                                SetNetworkManagementAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));
                                break;
                            case "SR":
                                sp.situation[0].situationRecord[index] = new WinterDrivingManagement();
                                var winterDriving7 = (WinterDrivingManagement)sp.situation[0].situationRecord[index];
                                winterDriving7.winterEquipmentManagementType = WinterEquipmentManagementTypeEnum.useSnowChains;
                                SetNetworkManagementAttributes(ref sp, index, GetEventAttributes(eventInstanceReader["eventInstanceId"].ToString()));
                                break;
                            // CAN sets dataLost, so a cancelled SNE message still produces a Data
                            // lost line, unlike the CAN case of most other families.
                            case "CAN":
                                sp.situation[0].situationRecord[index] = new OperatorAction();
                                var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                                operatorAction.actionPlanIdentifier = "message cancelled";
                                dataLost = true;
                                break;
                            // Unknown SNE phrases become an incident obstruction; the log line
                            // comes from the dataLost block below.
                            default:
                                sp.situation[0].situationRecord[index] = new GeneralObstruction();
                                var generalObstruction = (GeneralObstruction)sp.situation[0].situationRecord[index];
                                generalObstruction.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                                dataLost = true;
                                break;

                        }
                        // Writes the Data lost line for the two cases that set dataLost, CAN and
                        // default, once the switch has finished.
                        if (dataLost)
                        {
                            Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");
                        }
                    }
                    else if (reader["datexDob"].ToString() == "TTM")
                    {
                        // TTM has the CAN-or-incident shape: only CAN gives an OperatorAction, and
                        // every other phrase is logged as Data lost.
                        var datexPhr = reader["datexPhr"].ToString();
                        if (datexPhr == "CAN")
                        {
                            sp.situation[0].situationRecord[index] = new OperatorAction();
                            var operatorAction = (OperatorAction)sp.situation[0].situationRecord[index];
                            operatorAction.actionPlanIdentifier = "message cancelled";
                        }
                        else
                        {
                            sp.situation[0].situationRecord[index] = new GeneralObstruction();
                            var generalObstruction = (GeneralObstruction)sp.situation[0].situationRecord[index];
                            generalObstruction.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                            Logger.Instance.Debug("Data lost: In eventCode=[" + eventInstanceReader["eventCode"] + "] eventInstanceId=[" + eventInstanceReader["eventInstanceId"] + "] the Phrase=" + reader["datexPhr"] + " of DOB=" + reader["datexDob"] + " could not be mapped");
                        }
                    }
                    else
                    {
                        // Any datexDob not handled above becomes an incident obstruction with no
                        // log line. Unknown families are therefore silent, while unknown phrases
                        // inside known families are mostly logged.
                        sp.situation[0].situationRecord[index] = new GeneralObstruction();
                        var generalObstruction = (GeneralObstruction)sp.situation[0].situationRecord[index];
                        generalObstruction.obstructionType = new ObstructionTypeEnum[1] { ObstructionTypeEnum.incident };
                    }
                  

                }
                // The mapping reader is closed before its connection. eventInstanceReader belongs
                // to the caller and is left open.
                reader.Close();
                connection.Close();
              
            }
            catch (Exception e)
            {
                // Only the exception message reaches the console and the logger; the stack trace
                // is not kept. The method then returns normally, so the slot may hold a record
                // that a helper did not finish filling, or the caller's old value if the failure
                // came before any assignment.
                Console.WriteLine("Exception in [Datex2Translator][InitSituationRecord]: " + e.Message);
                Logger.Instance.Debug("Exception in [Datex2Translator][InitSituationRecord]: " + e.Message, null);
            }
        }
    }
}
