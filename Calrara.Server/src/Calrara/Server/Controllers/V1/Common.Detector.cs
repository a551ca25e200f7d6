/*
 * Validates a posted measurement batch for one piece of equipment and then routes it according to
 * the object name. Detection units, controllers and parking houses are turned into traffic or
 * parking messages for the core service's task inboxes. Detectors are written straight to the
 * database, environment sensors are queued as raw key/value data, and KPI posts are handed to
 * PostKpiMeasurements. Every measure in the batch is checked before any message is queued or any
 * row is saved, so one bad measure rejects the whole request. Input problems return 400 with an
 * Error body, an unknown GUID returns 404, and an unhandled exception returns 500.
 */
using Newtonsoft.Json;
using Calrara.Server.Database;
using Calrara.Server.Models;
using Calrara.Server.Services;

using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;

namespace Calrara.Server.Controllers.V1
{
    public static partial class Common
    {
        /// <summary>
        /// Handles one measurement post. The objectName selects both the validation rules and the
        /// route, and it is compared case-sensitively. The response comes from the Request that is
        /// passed in, except for the bare 200 and 500 responses, which are built directly.
        /// </summary>
        public static HttpResponseMessage PostMeasurement(Measurement meas, Guid guid, string objectName, HttpRequestMessage Request, OmniaWebAPIService service)
        {
            // Maps the alternative name to "controller", so every later check treats a traffic
            // light controller exactly like a controller.
            if ("trafficlightcontroller".Equals(objectName))
            {
                objectName = "controller";
            }
            // Rejected before the try block, so a null body always gets a 400 with an Error and
            // never a 500.
            if (null == meas)
            {
                Error errorData1 = new Error("Check posted data");
                return Request.CreateResponse(HttpStatusCode.BadRequest, errorData1);
            }
            try
            {
                DateTime dT;
                // The value -1 is the "not found" sentinel. An empty GUID skips the cache lookup
                // and therefore always ends in 404.
                int equipmentID = -1;
                if ((Guid.Empty != guid))
                {
                    // m_cache is shared static state for the class. The equipment ID it returns is
                    // stamped on every outgoing message and database row below.
                    equipmentID = m_cache.GetEquipmentID(guid, objectName);
                }
                if ((-1 == equipmentID))
                {
                    Error errorData2 = new Error("GUID not found");
                    return Request.CreateResponse(HttpStatusCode.NotFound, errorData2);
                }
                // A batch must hold at least one measure. A null list and an empty list get the
                // same 400.
                if (((null == meas.Measures)
                            || (0 == meas.Measures.Count)))
                {
                    Error errorData3 = new Error("Empty Measurement List");
                    return Request.CreateResponse(HttpStatusCode.BadRequest, errorData3);
                }
                // This pass only validates. Nothing is queued or saved until every measure has
                // passed, so an error in the last measure still leaves all inboxes and the
                // database untouched.
                foreach (Measure measItem in meas.Measures)
                {
                    // Missing and empty timestamps are reported separately from timestamps that
                    // fail to parse.
                    if (string.IsNullOrEmpty(measItem.MeasureTimeUTC))
                    {
                        Error errorData4 = new Error("Missing MeasureTimeUTC value");
                        return Request.CreateResponse(HttpStatusCode.BadRequest, errorData4);
                    }
                    // ValidateTime decides whether the string is acceptable. The parsed dT is not
                    // used afterwards; later code parses MeasureTimeUTC again with DateTime.Parse.
                    if ((false == ValidateTime(measItem.MeasureTimeUTC, out dT)))
                    {
                        Error errorData5 = new Error("Invalid MeasureTimeUTC value");
                        return Request.CreateResponse(HttpStatusCode.BadRequest, errorData5);
                    }
                    // Only detection units and controllers must carry sensors. Parking house and
                    // detector posts skip this check, so their sensor lists are first touched in
                    // the routing code below.
                    if ((objectName.Equals("detectionunit") || objectName.Equals("controller")))
                    {
                        if (((null == measItem.Sensors)
                                    || (0 == measItem.Sensors.Count)))
                        {
                            Error errorData6 = new Error("Empty Sensors List");
                            return Request.CreateResponse(HttpStatusCode.BadRequest, errorData6);
                        }
                        foreach (Sensor snrItem in measItem.Sensors)
                        {
                            // Each sensor must be non-null and hold at least one datum. A sensor
                            // whose Data list is null throws here, and the outer catch turns that
                            // into a 500.
                            if (((null == snrItem)
                                        || (0 == snrItem.Data.Count)))
                            {
                                Error errorData7 = new Error("Empty Measure in Sensors");
                                return Request.CreateResponse(HttpStatusCode.BadRequest, errorData7);
                            }
                        }
                    }
                    // Environment sensors carry their values in the measure's own Data list rather
                    // than in sensors, so only that list is required.
                    if (objectName.Equals("environmentsensor"))
                    {
                        if (((null == measItem.Data)
                                    || (0 == measItem.Data.Count)))
                        {
                            Error errorData8 = new Error("Empty Data List");
                            return Request.CreateResponse(HttpStatusCode.BadRequest, errorData8);
                        }
                    }
                }
                // On a slave node, controller batches are also forwarded whole to the master
                // forwarder. This does not replace the local processing that follows. If the core
                // service is missing or stopped, the forward is skipped without any error.
                if ((ServiceBroker.Instance.Slave && objectName.Equals("controller")))
                {
                    OmniaCoreService corService = (service.FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService);
                    if (((null != corService)
                                && ((null != corService.taskMasterForwarder)
                                && (System.ServiceProcess.ServiceControllerStatus.Running == corService.Status))))
                    {
                        if (corService.taskMasterForwarder.IsRunning)
                        {
                            // Each outgoing message gets PrepareToSend before its fields are
                            // filled; the same order is used for every message type in this
                            // method.
                            OmniaIP.OmniaMsgMFControllerMeasure msg = new OmniaIP.OmniaMsgMFControllerMeasure();
                            msg.PrepareToSend();
                            // The forwarded message carries the original GUID and the untouched
                            // Measurement object, not the resolved equipment ID.
                            msg.ID = guid;
                            msg.Measure = meas;
                            corService.taskMasterForwarder.AppendToInbox(msg);
                        }
                    }
                }
                // Traffic-type objects go to the core service. If that service cannot be found,
                // nothing is queued and the request still ends with 200.
                if ((objectName.Equals("detectionunit") || objectName.Equals("controller") || objectName.Equals("parkinghouse")))
                {
                    OmniaCoreService coreService = (service.FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService);
                    if ((null != coreService))
                    {
                        // Any exception while building messages becomes a 400. Messages already
                        // appended to an inbox for earlier measures stay queued.
                        try
                        {
                            foreach (Measure measItem in meas.Measures)
                            {
                                // A measure counts as unclassified when no datum in any of its
                                // sensors has a Group. For example, data with Group null and ""
                                // counts as unclassified, while a single datum with Group "car"
                                // sends the whole measure down the classified branch. A parking
                                // house measure without a Sensors list makes All throw, which the
                                // catch turns into 400.
                                bool unclassified = measItem.Sensors.All((x) => { return x.Data.All((d) => { return string.IsNullOrEmpty(d.Group); }); });
                                if (unclassified)
                                {
                                    if (((null != coreService.taskTrafColl)
                                                && ((null != coreService.taskTrafColl)
                                                && ((System.ServiceProcess.ServiceControllerStatus.Running == coreService.Status)
                                                && coreService.taskTrafColl.IsRunning))))
                                    {
                                        // Builds one flat traffic message per measure. Each vs
                                        // array holds one slot per sensor, and slots at the same
                                        // index belong to the same sensor.
                                        OmniaIP.OmniaMsgMeasurements sensorMsg = new OmniaIP.OmniaMsgMeasurements();
                                        sensorMsg.PrepareToSend();
                                        if (objectName.Equals("controller"))
                                        {
                                            // The sender type follows the object name; anything
                                            // that is neither controller nor detection unit is
                                            // stamped as a parking house.
                                            sensorMsg.bSenderType = OmniaIP.OmniaMsgHeader.eObjectTypeContr;
                                        }
                                        else if (objectName.Equals("detectionunit"))
                                        {
                                            sensorMsg.bSenderType = OmniaIP.OmniaMsgHeader.eObjectTypeDet1;
                                        }
                                        else
                                        {
                                            sensorMsg.bSenderType = OmniaIP.OmniaMsgHeader.eObjectTypeParkHouse;
                                        }
                                        sensorMsg.idSender = equipmentID;
                                        // The timestamp is parsed with the invariant culture; no
                                        // UTC conversion is requested.
                                        sensorMsg.timestamp = DateTime.Parse(measItem.MeasureTimeUTC, CultureInfo.InvariantCulture, DateTimeStyles.None);
                                        // The sensor count is stored as a byte and also sizes the
                                        // seven parallel arrays, which start at zero for every
                                        // slot.
                                        sensorMsg.bNSensors = ((byte)(measItem.Sensors.Count));
                                        sensorMsg.vsAccur = new float[measItem.Sensors.Count];
                                        sensorMsg.vsCount = new short[measItem.Sensors.Count];
                                        sensorMsg.vsOccup = new float[measItem.Sensors.Count];
                                        sensorMsg.vsSpeed = new float[measItem.Sensors.Count];
                                        sensorMsg.vsGap = new float[measItem.Sensors.Count];
                                        sensorMsg.vsHeadway = new float[measItem.Sensors.Count];
                                        sensorMsg.vsVehicleLength = new float[measItem.Sensors.Count];
                                        for (int snrIDX = 0; (snrIDX < measItem.Sensors.Count); snrIDX++)
                                        {
                                            Sensor snrItem = measItem.Sensors[snrIDX];
                                            // Keys match case-insensitively through
                                            // ToUpperInvariant, and the first matching datum wins.
                                            // A datum with a null Key throws and leads to 400.
                                            Datum volume = snrItem.Data.Where(d => { return d.Key.ToUpperInvariant().Equals("VOLUME"); }).FirstOrDefault();
                                            Datum speed = snrItem.Data.Where(d => { return d.Key.ToUpperInvariant().Equals("SPEED"); }).FirstOrDefault();
                                            Datum occupancy = snrItem.Data.Where(d => { return d.Key.ToUpperInvariant().Equals("OCCUPANCY"); }).FirstOrDefault();
                                            Datum accuracy = snrItem.Data.Where(d => { return d.Key.ToUpperInvariant().Equals("ACCURACY"); }).FirstOrDefault();
                                            Datum gap = snrItem.Data.Where(d => { return d.Key.ToUpperInvariant().Equals("GAP"); }).FirstOrDefault();
                                            Datum headway = snrItem.Data.Where(d => { return d.Key.ToUpperInvariant().Equals("HEADWAY"); }).FirstOrDefault();
                                            Datum length = snrItem.Data.Where(d => { return d.Key.ToUpperInvariant().Equals("LENGTH"); }).FirstOrDefault();
                                            // A missing VOLUME leaves the count at 0 and is
                                            // accepted. A present but unparseable VOLUME, such as
                                            // "abc" or "40000" (above short's range), is set to
                                            // -1. NumberStyles.Any lets "1,200" parse as 1200.
                                            if (((null != volume)
                                                        && (false == short.TryParse(volume.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out sensorMsg.vsCount[snrIDX]))))
                                            {
                                                sensorMsg.vsCount[snrIDX] = -1;
                                            }
                                            // Rejects the whole request when the count is -1. This
                                            // covers a parse failure and also an explicit "-1"
                                            // value.
                                            if ((-1 == sensorMsg.vsCount[snrIDX]))
                                            {
                                                Error errorData9 = new Error("Unable to read 'VOLUME' data");
                                                return Request.CreateResponse(HttpStatusCode.BadRequest, errorData9);
                                            }
                                            // Speed is optional. A failed parse leaves 0, because
                                            // TryParse writes 0 on failure, so bad speed text is
                                            // not reported.
                                            if ((null != speed))
                                            {
                                                _ = float.TryParse(speed.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out sensorMsg.vsSpeed[snrIDX]);
                                            }
                                            // Occupancy uses -1 for both "missing" and
                                            // "unparseable", so the receiver cannot tell the two
                                            // apart.
                                            if ((null != occupancy))
                                            {
                                                if ((false == float.TryParse(occupancy.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out sensorMsg.vsOccup[snrIDX])))
                                                {
                                                    sensorMsg.vsOccup[snrIDX] = -1f;
                                                }
                                            }
                                            else
                                            {
                                                sensorMsg.vsOccup[snrIDX] = -1f;
                                            }
                                            // Accuracy is first marked -1 when missing or
                                            // unparseable; the check at the end of the loop body
                                            // then replaces that -1.
                                            if ((null != accuracy))
                                            {
                                                if ((false == float.TryParse(accuracy.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out sensorMsg.vsAccur[snrIDX])))
                                                {
                                                    sensorMsg.vsAccur[snrIDX] = -1f;
                                                }
                                            }
                                            else
                                            {
                                                sensorMsg.vsAccur[snrIDX] = -1f;
                                            }
                                            // Gap, headway and vehicle length are optional and
                                            // stay 0 when missing or unparseable.
                                            if ((null != gap))
                                            {
                                                _ = float.TryParse(gap.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out sensorMsg.vsGap[snrIDX]);
                                            }
                                            if ((null != headway))
                                            {
                                                _ = float.TryParse(headway.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out sensorMsg.vsHeadway[snrIDX]);
                                            }
                                            if ((null != length))
                                            {
                                                _ = float.TryParse(length.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out sensorMsg.vsVehicleLength[snrIDX]);
                                            }
                                            // Turns the -1 marker into 100. For example, an absent
                                            // ACCURACY or one posted as "-1" is sent as 100.
                                            if ((-1f == sensorMsg.vsAccur[snrIDX]))
                                            {
                                                sensorMsg.vsAccur[snrIDX] = 100;
                                            }
                                        }
                                        // For controllers and detection units the validation pass
                                        // already guarantees at least one sensor, so this check
                                        // only matters for a parking house posting an empty sensor
                                        // list.
                                        if ((0 < measItem.Sensors.Count))
                                        {
                                            coreService.taskTrafColl.AppendToInbox(sensorMsg);
                                        }
                                    }
                                    // Parking houses additionally send their free-space value to
                                    // the collector task. Because this runs after the traffic
                                    // message, one parking house measure can produce both
                                    // messages.
                                    if (((objectName.Equals("parkinghouse"))
                                                && ((null != coreService.taskCollector)
                                                && ((System.ServiceProcess.ServiceControllerStatus.Running == coreService.Status)
                                                && coreService.taskCollector.IsRunning))))
                                    {
                                        // This value is read from the measure's own Data list, not
                                        // from its sensors. A null Data list throws here and leads
                                        // to 400.
                                        Datum notReserved = measItem.Data.Where(d => { return d.Key.ToUpperInvariant().Equals("PARKING_LOT_NOT_RESERVED"); }).FirstOrDefault();
                                        int value = 0;
                                        // The parking message is only built when the value exists
                                        // and parses as an int. Otherwise it is skipped silently.
                                        if ((null != notReserved)
                                                    && int.TryParse(notReserved.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out value))
                                        {
                                            Calrara.Communication.Interop.Data.ParkingHouse.ParkingHouseMeasurementData parkMeasurement = new Calrara.Communication.Interop.Data.ParkingHouse.ParkingHouseMeasurementData();
                                            parkMeasurement.GUID = guid;
                                            parkMeasurement.TimeStamp = DateTime.Parse(measItem.MeasureTimeUTC, CultureInfo.InvariantCulture, DateTimeStyles.None);
                                            // Only this single key is copied into the parking
                                            // measurement; any other measure-level data is
                                            // ignored.
                                            parkMeasurement.AddMeasurement("PARKING_LOT_NOT_RESERVED", value);
                                            OmniaIP.OmniaMsgParkHouseMeasure message = new OmniaIP.OmniaMsgParkHouseMeasure();
                                            message.PrepareToSend();
                                            message.measure = parkMeasurement;
                                            message.timestamp = parkMeasurement.TimeStamp;
                                            coreService.taskCollector.AppendToInbox(message);
                                        }
                                    }
                                }
                                else
                                {
                                    // Classified measures become one message whose sensors each
                                    // carry a list of per-group class measures.
                                    if (((null != coreService.taskTrafColl)
                                                && ((null != coreService.taskTrafColl)
                                                && ((System.ServiceProcess.ServiceControllerStatus.Running == coreService.Status)
                                                && coreService.taskTrafColl.IsRunning))))
                                    {
                                        OmniaIP.OmniaMsgClassifiedTrafficData clsMsg = new OmniaIP.OmniaMsgClassifiedTrafficData();
                                        clsMsg.PrepareToSend();
                                        // Only detection units get their own sender type here. Any
                                        // other name, parking house included, is stamped as a
                                        // controller.
                                        clsMsg.bSenderType = (objectName.Equals("detectionunit") ? OmniaIP.OmniaMsgHeader.eObjectTypeDet1 : OmniaIP.OmniaMsgHeader.eObjectTypeContr);
                                        clsMsg.idSender = equipmentID;
                                        clsMsg.timestamp = DateTime.Parse(measItem.MeasureTimeUTC, CultureInfo.InvariantCulture, DateTimeStyles.None);
                                        clsMsg.nSensors = ((byte)(measItem.Sensors.Count));
                                        // The Sensors array is sized from the byte count and
                                        // filled index by index in the loop below.
                                        clsMsg.Sensors = new OmniaIP.CClassSensor[clsMsg.nSensors];
                                        for (int snrIDX = 0; (snrIDX < measItem.Sensors.Count); snrIDX++)
                                        {
                                            Sensor snrItem = measItem.Sensors[snrIDX];
                                            OmniaIP.CClassSensor snr = new OmniaIP.CClassSensor();
                                            // Sensor-level gap, headway and length are taken only
                                            // from data without a Group, so grouped values with
                                            // the same key never replace them.
                                            Datum gap = snrItem.Data.Where(d => { return (d.Key.ToUpperInvariant().Equals("GAP") && string.IsNullOrEmpty(d.Group)); }).FirstOrDefault();
                                            Datum headway = snrItem.Data.Where(d => { return (d.Key.ToUpperInvariant().Equals("HEADWAY") && string.IsNullOrEmpty(d.Group)); }).FirstOrDefault();
                                            Datum length = snrItem.Data.Where(d => { return (d.Key.ToUpperInvariant().Equals("LENGTH") && string.IsNullOrEmpty(d.Group)); }).FirstOrDefault();
                                            // A parse failure writes 0 into the field through the
                                            // out argument.
                                            if ((null != gap))
                                            {
                                                _ = float.TryParse(gap.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out snr.gap);
                                            }
                                            if ((null != headway))
                                            {
                                                _ = float.TryParse(headway.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out snr.headway);
                                            }
                                            if ((null != length))
                                            {
                                                _ = float.TryParse(length.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out snr.vehicleLength);
                                            }
                                            // Groups the grouped data by Group name, in order of
                                            // first appearance. For example, groups "A", "B", "A"
                                            // give two classes, A then B. The query is deferred,
                                            // so each Count() call runs it again.
                                            IEnumerable<IGrouping<string, Datum>> classes = snrItem.Data.Where(d => { return (false == string.IsNullOrEmpty(d.Group)); }).GroupBy(d => d.Group).Select(gr => gr);
                                            // A sensor with no grouped data keeps the classes
                                            // value that the CClassSensor constructor sets.
                                            if (((null != classes)
                                                        && (classes.Count() > 0)))
                                            {
                                                snr.classes = new OmniaIP.CClassMeasure[classes.Count()];
                                            }
                                            // nClasses keeps the largest class count seen across
                                            // sensors. For example, sensors with 2 and 3 groups
                                            // leave it at 3, so the receiver can size for the
                                            // widest sensor.
                                            clsMsg.nClasses = (((byte)classes.Count() > clsMsg.nClasses) ? (byte)classes.Count() : clsMsg.nClasses);
                                            int grpIDX = 0;
                                            foreach (IGrouping<string, Datum> group in classes)
                                            {
                                                // grpIDX stays within the array allocated from the
                                                // same count.
                                                if ((grpIDX < classes.Count()))
                                                {
                                                    OmniaIP.CClassMeasure clsItem = new OmniaIP.CClassMeasure();
                                                    // Within one group, the first datum for each key is
                                                    // used. VOLUME fills the class count and LENGTH
                                                    // fills the average length of that class.
                                                    Datum volume = group.Where(d => { return d.Key.ToUpperInvariant().Equals("VOLUME"); }).FirstOrDefault();
                                                    Datum speed = group.Where(d => { return d.Key.ToUpperInvariant().Equals("SPEED"); }).FirstOrDefault();
                                                    Datum length_ = group.Where(d => { return d.Key.ToUpperInvariant().Equals("LENGTH"); }).FirstOrDefault();
                                                    Datum accuracy = group.Where(d => { return d.Key.ToUpperInvariant().Equals("ACCURACY"); }).FirstOrDefault();
                                                    if ((null != volume))
                                                    {
                                                        _ = int.TryParse(volume.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out clsItem.count);
                                                    }
                                                    if ((null != speed))
                                                    {
                                                        _ = float.TryParse(speed.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out clsItem.avg_speed);
                                                    }
                                                    if ((null != length_))
                                                    {
                                                        _ = float.TryParse(length_.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out clsItem.avg_length);
                                                    }
                                                    if ((null != accuracy))
                                                    {
                                                        _ = float.TryParse(accuracy.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out clsItem.accuracy);
                                                    }
                                                    // A class accuracy of -1, for example one posted as
                                                    // "-1", becomes 100 unless the count is -1. A failed
                                                    // accuracy parse writes 0, not -1, so that case is
                                                    // left as 0.
                                                    if (((-1 != clsItem.count)
                                                                && (-1f == clsItem.accuracy)))
                                                    {
                                                        clsItem.accuracy = 100;
                                                    }
                                                    // Classes are stored in group order, so index i
                                                    // matches the i-th distinct Group name of that
                                                    // sensor.
                                                    snr.classes[grpIDX] = clsItem;
                                                }
                                                grpIDX++;
                                            }
                                            clsMsg.Sensors[snrIDX] = snr;
                                        }
                                        // One classified message per measure, appended after all
                                        // of its sensors are filled.
                                        coreService.taskTrafColl.AppendToInbox(clsMsg);
                                    }
                                }
                            }
                        }
                        catch (Exception exception)
                        {
                            // The exception detail is dropped, and every parse or shape failure in
                            // this block reports the same message.
                            _ = exception;
                            Error errorData17 = new Error("Unable to read Measurement data");
                            return Request.CreateResponse(HttpStatusCode.BadRequest, errorData17);
                        }
                    }
                }
                else
                {
                    // Detectors bypass the task inboxes and save each sensor reading to the
                    // database synchronously.
                    if (objectName.Equals("detector"))
                    {
                        try
                        {
                            foreach (Measure measItem in meas.Measures)
                            {
                                // The timestamp is parsed once per measure and shared by every row
                                // saved for that measure.
                                DateTime measTime = DateTime.Parse(measItem.MeasureTimeUTC, CultureInfo.InvariantCulture, DateTimeStyles.None);
                                for (int snrIDX = 0; (snrIDX < measItem.Sensors.Count); snrIDX++)
                                {
                                    // The class IDs default to -1, which fails the "> 0" test
                                    // below, so a sensor without them is saved as a plain measure.
                                    int paraID = -1;
                                    int progID = -1;
                                    short vol = 0;
                                    float spd = 0;
                                    float occ = 0;
                                    float acc = 0;
                                    float gap = 0;
                                    float head = 0;
                                    float len = 0;
                                    Sensor snrItem = measItem.Sensors[snrIDX];
                                    // Detectors use COUNT for the vehicle count, unlike the VOLUME
                                    // key of the traffic path, and may carry two class ID keys.
                                    Datum paraKey = snrItem.Data.Where(d => { return d.Key.ToUpperInvariant().Equals("PARAMETERCLASSID"); }).FirstOrDefault();
                                    Datum progKey = snrItem.Data.Where(d => { return d.Key.ToUpperInvariant().Equals("PROGRESSCLASSID"); }).FirstOrDefault();
                                    Datum volume = snrItem.Data.Where(d => { return d.Key.ToUpperInvariant().Equals("COUNT"); }).FirstOrDefault();
                                    Datum speed = snrItem.Data.Where(d => { return d.Key.ToUpperInvariant().Equals("SPEED"); }).FirstOrDefault();
                                    Datum occupancy = snrItem.Data.Where(d => { return d.Key.ToUpperInvariant().Equals("OCCUPANCY"); }).FirstOrDefault();
                                    Datum accuracy = snrItem.Data.Where(d => { return d.Key.ToUpperInvariant().Equals("ACCURACY"); }).FirstOrDefault();
                                    Datum gapVal = snrItem.Data.Where(d => { return d.Key.ToUpperInvariant().Equals("GAP"); }).FirstOrDefault();
                                    Datum headwayVal = snrItem.Data.Where(d => { return d.Key.ToUpperInvariant().Equals("HEADWAY"); }).FirstOrDefault();
                                    Datum lengthVal = snrItem.Data.Where(d => { return d.Key.ToUpperInvariant().Equals("LENGTH"); }).FirstOrDefault();
                                    if (null != paraKey)
                                    {
                                        // An unparseable class ID becomes 0 through TryParse,
                                        // which also fails the "> 0" test below.
                                        _ = int.TryParse(paraKey.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out paraID);
                                    }
                                    else
                                    {
                                        paraID = -1;
                                    }
                                    if (null != progKey)
                                    {
                                        _ = int.TryParse(progKey.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out progID);
                                    }
                                    else
                                    {
                                        progID = -1;
                                    }
                                    // An unparseable COUNT stops the request with 400, while rows
                                    // already saved for earlier sensors and measures stay in the
                                    // database. Unlike the VOLUME path, an explicit "-1" is
                                    // accepted here.
                                    if (((null != volume)
                                                && (false == short.TryParse(volume.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out vol))))
                                    {
                                        vol = -1;
                                        Error errorData18 = new Error("Unable to read 'COUNT' data");
                                        return Request.CreateResponse(HttpStatusCode.BadRequest, errorData18);
                                    }
                                    if ((null != speed))
                                    {
                                        _ = float.TryParse(speed.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out spd);
                                    }
                                    // Occupancy becomes -1 when missing or unparseable, as in the
                                    // traffic message path.
                                    if ((null != occupancy))
                                    {
                                        if ((false == float.TryParse(occupancy.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out occ)))
                                        {
                                            occ = -1f;
                                        }
                                    }
                                    else
                                    {
                                        occ = -1f;
                                    }
                                    // Accuracy is marked -1 when missing or unparseable and is
                                    // defaulted further down.
                                    if ((null != accuracy))
                                    {
                                        if ((false == float.TryParse(accuracy.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out acc)))
                                        {
                                            acc = -1f;
                                        }
                                    }
                                    else
                                    {
                                        acc = -1f;
                                    }
                                    // Gap, headway and length start at 0 and stay 0 when missing
                                    // or unparseable.
                                    if ((null != gapVal))
                                    {
                                        _ = float.TryParse(gapVal.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out gap);
                                    }
                                    if ((null != headwayVal))
                                    {
                                        _ = float.TryParse(headwayVal.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out head);
                                    }
                                    if ((null != lengthVal))
                                    {
                                        _ = float.TryParse(lengthVal.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out len);
                                    }
                                    // A missing or invalid accuracy, or an explicit "-1", is
                                    // stored as 100.
                                    if ((-1f == acc))
                                    {
                                        acc = 100;
                                    }
                                    // Both class IDs must be positive for a class measure. For
                                    // example, 3 and 7 are saved per class, while 3 and -1 fall
                                    // back to a plain measure.
                                    if (((paraID > 0)
                                                && (progID > 0)))
                                    {
                                        // The pair of IDs is resolved to one class ID. The class
                                        // row stores only count and speed, with speed truncated
                                        // toward zero, so 47.9 is saved as 47.
                                        int classID = OmniaDatabase.Instance.GetClassID(paraID, progID);
                                        _ = OmniaDatabase.Instance.SaveClassMeasure(equipmentID, measTime, classID, vol, ((int)(spd)));
                                    }
                                    else
                                    {
                                        // The plain row keeps every value. A missing gap, headway
                                        // or length is passed as 0.
                                        _ = OmniaDatabase.Instance.SaveMeasure(equipmentID, measTime, vol, occ, spd, acc, ((null == gapVal) ? 0 : gap), ((null == headwayVal) ? 0 : head), ((null == lengthVal) ? 0 : len));
                                    }
                                }
                            }
                        }
                        catch (Exception exe)
                        {
                            _ = exe;
                            Error errorData16 = new Error("Unable to read Measurement data");
                            return Request.CreateResponse(HttpStatusCode.BadRequest, errorData16);
                        }
                    }
                    else if (objectName.Equals("environmentsensor"))
                    {
                        try
                        {
                            // Environment sensor data is queued only when the collector task is
                            // running. Otherwise nothing is sent, yet the request still returns
                            // 200.
                            OmniaCoreService coreService = (service.FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService);
                            if ((null != coreService)
                                        && ((null != coreService.taskCollector)
                                        && ((System.ServiceProcess.ServiceControllerStatus.Running == coreService.Status)
                                        && coreService.taskCollector.IsRunning)))
                            {
                                foreach (Measure measItem in meas.Measures)
                                {
                                    OmniaIP.OmniaMsgEnvSensorMeasure message = new OmniaIP.OmniaMsgEnvSensorMeasure();
                                    message.PrepareToSend();
                                    message.measure = new Communication.Interop.Data.EnvironmentSensor.EnvironmentSensorMeasurementData();
                                    message.measure.GUID = guid;
                                    message.measure.TimeStamp = DateTime.Parse(measItem.MeasureTimeUTC, CultureInfo.InvariantCulture, DateTimeStyles.None);
                                    // Every datum is copied as its raw key and string value,
                                    // without filtering or numeric parsing.
                                    foreach (Datum datumItem in measItem.Data)
                                    {
                                        message.measure.AddMeasurement(datumItem.Key, datumItem.Value);
                                    }
                                    coreService.taskCollector.AppendToInbox(message);
                                }
                            }
                        }
                        catch (Exception exee)
                        {
                            _ = exee;
                            Error errorData19 = new Error("Unable to read Measurement data");
                            return Request.CreateResponse(HttpStatusCode.BadRequest, errorData19);
                        }
                    }
                    else if (objectName.Equals("kpi"))
                    {
                        // KPI posts are fully handled by PostKpiMeasurements, whose response is
                        // returned as is.
                        return PostKpiMeasurements(equipmentID, meas, Request);
                    }
                }

                // Reached after successful routing, and also for an object name that none of the
                // branches handles, in which case the batch was only validated.
                return new HttpResponseMessage(HttpStatusCode.OK);
            }
            catch
            {
                // Anything not caught by the inner handlers, such as a failing equipment lookup or
                // a null sensor Data list during validation, ends here as a 500 without an Error
                // body.
                return new HttpResponseMessage(HttpStatusCode.InternalServerError);
            }
        }

        /// <summary>
        /// Returns true when the timestamp is outside the accepted window: more than 31536000
        /// seconds (365 days) before the local time now, or more than 10 minutes after it.
        /// </summary>
        private static bool TimeCheck(DateTime timestamp)
        {
            DateTime currentDT = DateTime.Now;
            // The comparison uses DateTime.Now, the local time, so the window is measured against
            // the server clock.
            return ((timestamp < currentDT.AddSeconds(-31536000)) || (timestamp > currentDT.AddMinutes(10)));
        }
    }
}
