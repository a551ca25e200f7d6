/*
 * Exposes HTTP endpoints for vehicle and traffic-signal data. Each endpoint looks up the shared
 * OmniaCoreService through ServiceBroker and hands its work to that service's
 * taskVehicleInformation object. The POST actions store raw car data, parse signal-phase XML into
 * per-intersection predictions, decode PER-encoded CAM messages into priority requests and vehicle
 * traces, and decode DENM messages into traffic events. The GET actions return stored predictions,
 * either as an object list or as a packed big-endian binary frame, plus sample CAMs and stored
 * traffic events re-encoded as DENMs and filtered by distance from the caller. Helper methods put
 * integers and times into network byte order, convert between DateTime and millisecond counts, and
 * compute great-circle distance.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Web.Http;

using System.Web.Http.Description;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

using Calrara.Server.Controllers;
using Calrara.Server.Services;
using Calrara.Server.Util;
using System.Xml;
using System.Collections;
using CAM_PDU_Descriptions;
using Com.Garlabex.Asn1.Runtime;
using System.Net.Http.Headers;

namespace Calrara.Server.Controllers
{
    /// <summary>
    /// Actions are chosen by ActionName, so several public methods share a name such as "spats" or
    /// "denms" and are told apart by their HTTP verb and the query parameters they take.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public class VehicleServiceController : ApiController
    {

        // POST api/VehicleService/cardata
        [HttpPost]
        [ActionName("cardata")]
        public HttpResponseMessage PostCarData(HttpRequestMessage request)
        {
            // Any failure is logged and answered with 500, including a core service that cannot be
            // found, where the as-cast yields null and the property access throws.
            try
            {
                // Blocks on the asynchronous read to get the whole body as a string, which is
                // handed on as it is without parsing.
                string strContent = request.Content.ReadAsStringAsync().Result;
                OmniaCoreService service = ServiceBroker.Instance.FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService;
                TaskVehicleInformation taskinfo = service.taskVehicleInformation;
                taskinfo.AddCarData(strContent);
                return new HttpResponseMessage(HttpStatusCode.OK);

            }
            catch (Exception er)
            {
                Calrara.Server.Util.Logger.Instance.Error(er.Message + er.StackTrace);
                return new HttpResponseMessage(HttpStatusCode.InternalServerError);
            }

        }

        // POST api/VehicleService/spats
        [HttpPost]
        [ActionName("spats")]
        public HttpResponseMessage PostSpats(HttpRequestMessage request)
        {
            // Only the conversion step inside the loop has its own catch. Malformed XML or a
            // missing child element ends the whole request here with 500, so intersections after
            // the bad one are not stored.
            try
            {
                string strContent = request.Content.ReadAsStringAsync().Result;
                OmniaCoreService service = ServiceBroker.Instance.FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService;
                TaskVehicleInformation taskinfo = service.taskVehicleInformation;

                XmlDocument m_xmld = new XmlDocument();
                m_xmld.LoadXml(strContent);

                // GetElementsByTagName searches the whole document at any depth, so every
                // intersection element is processed wherever it sits.
                XmlNodeList Nodes = m_xmld.GetElementsByTagName("intersection");
                XmlNodeList xmlLocationCode = m_xmld.GetElementsByTagName("loCode");
                // Stays empty when the body has no loCode element; predictions are then stored
                // with an empty location code and no SPAT log is written.
                string logLocationCode = "";
                if (xmlLocationCode != null && xmlLocationCode.Count > 0)
                {
                    XmlNode NodeLocationCode = xmlLocationCode[0];
                    logLocationCode = NodeLocationCode.InnerText;

                    // Normalises the code so it matches the lower-cased codes used by the GET
                    // actions, e.g. " North Gate " becomes "north_gate".
                    logLocationCode = logLocationCode.Trim();
                    logLocationCode = logLocationCode.Replace(" ", "_");
                    logLocationCode = logLocationCode.ToLower();


                    // Only the first loCode element counts, and the whole raw body is logged under
                    // it.
                    taskinfo.LogSPAT(logLocationCode, strContent);
                }
                if (Nodes != null)
                {

                    foreach (XmlNode Node in Nodes)
                    {

                        // The indexer returns null for a missing child, so an intersection without
                        // an intersectionId element throws and ends the request with 500.
                        string intersectionId = Node["intersectionId"].InnerText;

                        string strPredictionData = Node["predictionData"].InnerXml;
                        // predictionData is split at the first "<prediction" tag. The text before
                        // it must be a single timestampPredictionCreated element and the text from
                        // it on the prediction element, because each part is loaded as its own XML
                        // document and so needs exactly one root.
                        int nPredictionPos = strPredictionData.IndexOf("<prediction");
                        // An intersection with no prediction tag is skipped silently.
                        if (nPredictionPos < 0)
                            continue;
                        string strTimeStamp = strPredictionData.Substring(0, nPredictionPos);
                        string strPrediction = strPredictionData.Substring(nPredictionPos);

                        XmlDocument docPrediction = new XmlDocument();
                        docPrediction.LoadXml(strPrediction);
                        XmlNodeList elemList = docPrediction.GetElementsByTagName("prediction");
                        // Only the text of the first prediction element is used.
                        string Prediction = elemList[0].InnerText;

                        XmlDocument docTimeStamp = new XmlDocument();
                        docTimeStamp.LoadXml(strTimeStamp);
                        XmlNodeList elemList2 = docTimeStamp.GetElementsByTagName("timestampPredictionCreated");
                        string strTimestampPredictionCreated = elemList2[0].InnerText;

                        // A non-numeric or out-of-range timestamp or intersection id, or a failing
                        // AddPrediction, is logged here and the loop goes on with the next
                        // intersection.
                        try
                        {
                            long timestampPredictionCreated = Convert.ToInt64(strTimestampPredictionCreated);
                            taskinfo.AddPrediction(Convert.ToInt32(intersectionId), timestampPredictionCreated, Prediction.ToString(), logLocationCode);

                        }
                        catch (System.Exception exc)
                        {
                            Calrara.Server.Util.Logger.Instance.Error(exc.Message + exc.StackTrace);
                        }
                    }

                }
                return new HttpResponseMessage(HttpStatusCode.OK);

            }
            catch (Exception er)
            {
                Calrara.Server.Util.Logger.Instance.Error(er.Message + er.StackTrace);
                return new HttpResponseMessage(HttpStatusCode.InternalServerError);
            }

        }

        /// <summary>
        /// Reports whether the string is a usable Int32 intersection id, logging the value when
        /// parsing fails.
        /// </summary>
        private bool checkValidIntersectionId(string intersectionId)
        {
            bool valid = false;
            try
            {
                // A whitespace-only id returns false without a log entry. A null id throws on
                // Trim, and that is caught and logged like a parse failure.
                if (intersectionId.Trim() != String.Empty)
                {
                    // Convert.ToInt32 accepts surrounding whitespace and a sign, so " 42 " and
                    // "-3" pass. "4a" or a value outside the Int32 range throws and lands in the
                    // catch.
                    int intValue = Convert.ToInt32(intersectionId);
                    return true;
                }

            }
            catch (System.Exception e)
            {
                valid = false;
                Logger.Instance.Error("Vehicle Service Controller - checkValidIntersectionId: Invalid IntersectionId:" + intersectionId);
            }
            return valid;
        }
        /// <summary>
        /// Returns the four bytes most significant first whatever the machine order, e.g. 258
        /// becomes 00 00 01 02.
        /// </summary>
        public byte[] convertToByteArray(int intValue)
        {
            // Regardless of the endianness of this system, most network protocols are big-endian,
            // so we need to fix the byte order if need be.
            byte[] intBytes = BitConverter.GetBytes(intValue);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(intBytes);
            return intBytes;
        }
        /// <summary>
        /// Eight bytes most significant first, e.g. 1 becomes seven zero bytes followed by 01.
        /// </summary>
        public byte[] convertToByteArray(long intValue)
        {
            // Regardless of the endianness of this system, most network protocols are big-endian,
            // so we need to fix the byte order if need be.
            byte[] intBytes = BitConverter.GetBytes(intValue);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(intBytes);
            return intBytes;
        }
        /// <summary>
        /// The time is written as eight big-endian bytes holding milliseconds since the Unix epoch,
        /// as computed by DateTimeToUnix.
        /// </summary>
        public byte[] convertToByteArray(DateTime dValue)
        {
            // Regardless of the endianness of this system, most network protocols are big-endian,
            // so we need to fix the byte order if need be.
            long time = DateTimeToUnix(dValue);
            byte[] dateInBytes = BitConverter.GetBytes(time);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(dateInBytes);
            return dateInBytes;
        }
        /// <summary>
        /// Unlike the other overloads this one decodes Base64 text rather than encoding a number;
        /// input that is not valid Base64 throws FormatException.
        /// </summary>
        public byte[] convertToByteArray(string str)
        {
            return System.Convert.FromBase64String(str);
        }

        /// <summary>
        /// Milliseconds since the Unix epoch, with the fraction cut off by the cast.
        /// ToUniversalTime converts Local and Unspecified values to UTC first and leaves Utc values
        /// as they are.
        /// </summary>
        public long DateTimeToUnix(DateTime t)
        {
            TimeSpan ts = t.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return (long)ts.TotalMilliseconds;
        }
        /// <summary>
        /// Same count as DateTimeToUnix but taken from the epoch built on the next line, which is
        /// the base of the ITS timestamps below; an instant half a second after that epoch yields
        /// 500.
        /// </summary>
        public long DateTimeToUnix2004(DateTime t)
        {
            TimeSpan ts = t.ToUniversalTime() - new DateTime(2004, 1, 1, 0, 0, 0, 0);
            return (long)ts.TotalMilliseconds;
        }
        /// <summary>
        /// Reverses DateTimeToUnix2004. The epoch value has unspecified kind, which ToLocalTime
        /// treats as UTC, so the result is in server local time; ut = 1500 gives the epoch plus 1.5
        /// seconds, shifted to local time.
        /// </summary>
        public static DateTime UnixToDateTime2004(long ut)
        {
            System.DateTime dt = new System.DateTime(2004, 1, 1, 0, 0, 0, 0);
            dt = dt.AddMilliseconds(ut);
            return dt.ToLocalTime();
        }

        [ActionName("mspats")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public HttpResponseMessage GetMSpats(string token, string intersectionid)
        {
            // Without a locationcode the default code is read from the registry and the
            // three-argument overload does the work.
            return GetMSpats(token, intersectionid, OmniaRegistry.Instance.GetKey("Omnia Web API Service", "DefaultLocationCode").ToString());
        }

        [ActionName("mspats")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public HttpResponseMessage GetMSpats(string token, string intersectionid, string locationcode)
        {
            // Every path that does not return the binary frame falls through to the 404 JSON
            // response below. That covers an invalid id, a missing or incomplete prediction, and
            // any caught exception.
            try
            {
                // Lower-cased to match the form in which PostSpats stores location codes.
                locationcode = locationcode.ToLower();
                OmniaCoreService service = ServiceBroker.Instance.FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService;
                TaskVehicleInformation taskinfo = service.taskVehicleInformation;


                if (checkValidIntersectionId(intersectionid))
                {
                    int intersection = Convert.ToInt32(intersectionid);
                    MobilePrediction msg = taskinfo.GetEncoded(intersection, locationcode);
                    
                    // A frame is built only when the prediction and both of its parts are present.
                    if ((msg != null) && (msg.Head != null) && (msg.Body != null))
                    {
                        // Header layout, all big-endian: bytes 0-3 version, 4-11 intersection id,
                        // 12-15 state, 16-23 server time, 24-27 body size.
                        int MOBILE_ITS_SPAT_FIX_HEADER_SIZE = 28;
                        byte[] MobileSpatHead = new byte[MOBILE_ITS_SPAT_FIX_HEADER_SIZE];

                        // Only the first four bytes of the converted version are copied, which is
                        // the whole value when Version is an int.
                        byte[] ver = convertToByteArray(msg.Head.Version);
                        for (int i = 0; i < 4; i++)
                            MobileSpatHead[i] = ver[i];

                        // Eight bytes are copied here, so IntersectionId must convert to at least
                        // eight bytes; a shorter array throws IndexOutOfRangeException and ends in
                        // the 404.
                        byte[] interId = convertToByteArray(msg.Head.IntersectionId);
                        int interPos = 4;
                        for (int i = interPos; i < interPos + 8; i++)
                            MobileSpatHead[i] = interId[i - interPos];

                        byte[] state = convertToByteArray(msg.Head.State);
                        int statePos = 12;
                        for (int i = statePos; i < statePos + 4; i++)
                            MobileSpatHead[i] = state[i - statePos];

                        byte[] srvTime = convertToByteArray(msg.Head.ServerTime);
                        int srvTimePos = 16;
                        for (int i = srvTimePos; i < srvTimePos + 8; i++)
                            MobileSpatHead[i] = srvTime[i - srvTimePos];

                        // The body is the eight-byte marker time followed by the encoded SPAT and
                        // is sized from Payload. Payload must be at least the SPAT length or the
                        // copy below overruns, and any surplus bytes stay zero.
                        byte[] MobileSpatBody = new byte[8 + msg.Head.Payload];

                        byte[] markerTime = convertToByteArray(msg.Body.MarkerTime);
                        for (int i = 0; i < 8; i++)
                            MobileSpatBody[i] = markerTime[i];

                        // EncodedSpat goes through the convertToByteArray overload that matches
                        // its type; as a string it is Base64-decoded.
                        byte[] spatBody = convertToByteArray(msg.Body.EncodedSpat);
                        int spatBodyPos = 8;
                        for (int i = spatBodyPos; i < spatBody.Length + spatBodyPos; i++)
                            MobileSpatBody[i] = spatBody[i - spatBodyPos];

                        // The size field counts the marker time plus the SPAT bytes, e.g. a
                        // 120-byte SPAT gives 128. It is filled only now because the SPAT length
                        // is known only after decoding.
                        byte[] m_msgSize = convertToByteArray(spatBody.Length+8);
                        for (int i = 24; i < 28; i++)
                            MobileSpatHead[i] = m_msgSize[i - 24];

                        // Joins header and body; when Payload equals the SPAT length a 120-byte
                        // SPAT yields a 156-byte frame.
                        byte[] spat = new byte[MobileSpatHead.Length + MobileSpatBody.Length];

                        int index = 0;

                        foreach (byte b in MobileSpatHead)
                        {
                            spat[index] = b;
                            index++;
                        }

                        foreach (byte b in MobileSpatBody)
                        {
                            spat[index] = b;
                            index++;
                        }

                        var responseMsg = new HttpResponseMessage(HttpStatusCode.OK);
                        responseMsg.Content = new ByteArrayContent(spat);
                        responseMsg.Content.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                        return responseMsg;
                    }


                }
            }
            catch (System.Exception exc)
            {
                Calrara.Server.Util.Logger.Instance.Error("Mobile Spat request: " + exc.Message);
            }
            HttpResponseMessage result = new HttpResponseMessage(HttpStatusCode.NotFound);
            // The JSON error repeats the requested id and the location code in upper case.
            result.Content = new StringContent("{\"message\":\"Error 404: Unable to find any prediction on intersection " + intersectionid + " [LOCATIONCODE=" + locationcode.ToUpper() + "].\"}");
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            return result;

        }


        [ActionName("spats")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public PredictionList GetSpats(string token, string intersectionid)
        {
            // Without a locationcode the registry default is used and the three-argument overload
            // does the work.
            return GetSpats(token, intersectionid, OmniaRegistry.Instance.GetKey("Omnia Web API Service", "DefaultLocationCode").ToString());


        }

        [ActionName("spats")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public PredictionList GetSpats(string token, string intersectionid, string locationcode)
        {
            // Any exception is logged and an empty PredictionList is returned instead of an error
            // status.
            try
            {
                locationcode = locationcode.ToLower();
                OmniaCoreService service = ServiceBroker.Instance.FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService;
                TaskVehicleInformation taskinfo = service.taskVehicleInformation;
                // Holds the parsed ids as boxed ints for taskinfo.Get; it may end up empty.
                ArrayList refIds = new ArrayList();

                // A list such as "12;x;15" yields 12 and 15. Each invalid entry is logged with the
                // caller's address and skipped, so the valid ones are still served, and an empty
                // entry from a trailing ";" counts as invalid.
                if (intersectionid.Contains(";"))
                {
                    string[] intersections = intersectionid.Split(';');
                    foreach (var intersection in intersections)
                    {
                        if (checkValidIntersectionId(intersection))
                        {
                            int intValue = Convert.ToInt32(intersection);
                            refIds.Add(intValue);
                        }
                        else
                        {
                            Logger.Instance.Error("Vehicle Service Controller - GetSpats: Invalid parameter from: " + GetClientIp(Request) + ", IntersectionId:" + intersectionid + "..." + intersection + ", locationCode:" + locationcode);
                        }
                    }
                }
                else
                {
                    // An invalid single id is logged and Get is still called, with an empty list.
                    if ( checkValidIntersectionId(intersectionid))
                    {
                        int intValue = Convert.ToInt32(intersectionid);
                        refIds.Add(intValue);
                    }
                    else
                    {
                        Logger.Instance.Error("Vehicle Service Controller - GetSpats: Invalid parameter from: " + GetClientIp(Request) + ", IntersectionId:" + intersectionid + ", locationCode:" + locationcode);
                    }
                }
                return taskinfo.Get(refIds,locationcode);
            }
            catch (System.Exception exc1)
            {
                Calrara.Server.Util.Logger.Instance.Error(exc1.Message + exc1.StackTrace);
                return new PredictionList();
            }
        }

        // GET api/VehicleService/cams
        [ActionName("cams")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public ItsPduMessageList GetCams(string token)
        {
            // Builds ten sample CAMs that differ only in messageID (1 to 10), PER-encodes each one
            // and returns the encoded bytes.
            ItsPduMessageList container = new ItsPduMessageList();

            for (int i = 0; i < 10; i++)
            {
                ItsPduMessage msg = new ItsPduMessage();
                //***** Prepare Test Message

                CAM camMsg = new CAM();


                //Header
                camMsg.header = new ItsPduHeader();
                camMsg.header.protocolVersion = new ItsPduHeader_protocolVersion(1);
                camMsg.header.stationID = new StationID(100000);
                camMsg.header.messageID = new ItsPduHeader_messageID(i + 1);



                //CAM
                camMsg.cam = new CoopAwareness();
                camMsg.cam.generationDeltaTime = new GenerationDeltaTime(0);

                camMsg.cam.camParameters = new CamParameters();
                camMsg.cam.camParameters.basicContainer = new BasicContainer();
                camMsg.cam.camParameters.basicContainer.referencePosition = new ReferencePosition();
                // Coordinates are scaled by 10^7 into integers, e.g. 45.03219 becomes 450321900,
                // the same scale PostCams and PostDenmsForApplication divide out.
                camMsg.cam.camParameters.basicContainer.referencePosition.latitude = new Latitude((long)(45.03219 * Math.Pow(10, 7)));
                camMsg.cam.camParameters.basicContainer.referencePosition.longitude = new Longitude((long)(45.03219 * Math.Pow(10, 7)));
                camMsg.cam.camParameters.basicContainer.referencePosition.altitude = new Altitude();
                camMsg.cam.camParameters.basicContainer.referencePosition.altitude.altitudeValue = new AltitudeValue(0);
                camMsg.cam.camParameters.basicContainer.referencePosition.altitude.altitudeConfidence = AltitudeConfidence.alt_000_01();
                camMsg.cam.camParameters.basicContainer.referencePosition.positionConfidenceEllipse = new PosConfidenceEllipse();
                camMsg.cam.camParameters.basicContainer.referencePosition.positionConfidenceEllipse.semiMinorConfidence = new SemiAxisLength(0);
                camMsg.cam.camParameters.basicContainer.referencePosition.positionConfidenceEllipse.semiMajorConfidence = new SemiAxisLength(0);
                camMsg.cam.camParameters.basicContainer.referencePosition.positionConfidenceEllipse.semiMajorOrientation = new HeadingValue(0);

                // create highFrequency element
                BasicVehicleContainerHighFrequency vehicleContainerHF = new BasicVehicleContainerHighFrequency();
                vehicleContainerHF.speed = new Speed();
                vehicleContainerHF.speed.speedValue = new SpeedValue(0);
                vehicleContainerHF.speed.speedConfidence = new SpeedConfidence(100);
                vehicleContainerHF.longitudinalAcceleration = new LongitudinalAcceleration();
                vehicleContainerHF.longitudinalAcceleration.longitudinalAccelerationValue = new LongitudinalAccelerationValue(161);
                vehicleContainerHF.longitudinalAcceleration.longitudinalAccelerationConfidence = new AccelerationConfidence(102);
                vehicleContainerHF.driveDirection = DriveDirection.unavailable();       //driveDirection
                vehicleContainerHF.vehicleLength = new VehicleLength();
                vehicleContainerHF.vehicleLength.vehicleLengthValue = new VehicleLengthValue(1023);
                vehicleContainerHF.vehicleLength.vehicleLengthConfidenceIndication = VehicleLengthConfidenceIndication.unavailable();     //unavailable
                vehicleContainerHF.vehicleWidth = new VehicleWidth(62);                         //vehicleWidth
                vehicleContainerHF.curvature = new Curvature();
                vehicleContainerHF.curvature.curvatureValue = new CurvatureValue(30001);                //unavailable
                vehicleContainerHF.curvature.curvatureConfidence = CurvatureConfidence.unavailable();    //unavailable
                vehicleContainerHF.curvatureCalculationMode = CurvatureCalculationMode.unavailable();      //CurvatureCalculationMode
                vehicleContainerHF.yawRate = new YawRate();
                vehicleContainerHF.yawRate.yawRateValue = new YawRateValue(32767);          //YawRateUnavailable
                vehicleContainerHF.yawRate.yawRateConfidence = YawRateConfidence.unavailable();         //YawRateConfidence
                vehicleContainerHF.heading = new CAM_PDU_Descriptions.Heading();
                vehicleContainerHF.heading.headingConfidence = new HeadingConfidence(1);
                int rnd = 10;
                // The heading value is 100 here; PostCams divides by 10, so a round trip gives
                // 10.0.
                vehicleContainerHF.heading.headingValue = new HeadingValue(rnd * 10);

                camMsg.cam.camParameters.highFrequencyContainer = new HighFrequencyContainer();
                camMsg.cam.camParameters.highFrequencyContainer.Set_basicVehicleContainerHighFrequency(vehicleContainerHF);
                // set station type
                camMsg.cam.camParameters.basicContainer.stationType = new StationType(6);

                // create lowFrequency element
                BasicVehicleContainerLowFrequency vehicleContainerLF = new BasicVehicleContainerLowFrequency();
                camMsg.cam.camParameters.lowFrequencyContainer = new LowFrequencyContainer();

                // publicTransport is one of the two roles for which PostCams asks for priority.
                vehicleContainerLF.vehicleRole = VehicleRole.publicTransport();

                // All eight exterior light flags are false, and the path history below is empty.
                bool[] bools8 = new bool[8];
                vehicleContainerLF.exteriorLights = new ExteriorLights(bools8);

                PathPoint[] Ppoints1 = new PathPoint[] { };
                vehicleContainerLF.pathHistory = new PathHistory(Ppoints1);

                camMsg.cam.camParameters.lowFrequencyContainer.Set_basicVehicleContainerLowFrequency(vehicleContainerLF);

                // ** encode the data **
                Asn1PerEncodeBuffer encBuf = new Asn1PerEncodeBuffer(false);
                // Encoding fills encBuf, whose byte count MsgByteCnt tells how much of its Buffer
                // is message.
                camMsg.Encode(encBuf);

                ItsPduMessage pduMsg = new ItsPduMessage();
                // The payload is only the first MsgByteCnt bytes of the encode buffer.
                pduMsg.ItsPduPayload = new byte[encBuf.MsgByteCnt];
                for (int j = 0; j < encBuf.MsgByteCnt; j++)
                    pduMsg.ItsPduPayload[j] = encBuf.Buffer[j];

                container.Add(pduMsg);
            }

            return container;
        }

        /// <summary>
        /// Maps ETSI station type 6 to BUS and 11 to TRAMWAY; every other value gives UNKNOWN.
        /// </summary>
        private EVehicleTypes VehicleTypeFromETSI(StationType stationType)
        {
            EVehicleTypes vehicle;
            switch (stationType.mValue)
            {
                case 6:
                    vehicle = EVehicleTypes.BUS;
                    break;
                case 11:
                    vehicle = EVehicleTypes.TRAMWAY;
                    break;
                default:
                    vehicle = EVehicleTypes.UNKNOWN;
                    break;
            }
            return vehicle;

        }
        // POST api/VehicleService/cams
        [ActionName("cams")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpPost]
        public HttpResponseMessage PostCams(string token, ItsPduMessageList container)
        {
            // A missing list is logged and answered with 400. Decode failures inside the loop are
            // not caught here and propagate out of the action.
            if (container != null)
            {
                for (int n = 0; n < container.Count; n++)
                {
                    ItsPduMessage pduMsg = container[n];
                    Asn1PerDecodeBuffer decBuf = new Asn1PerDecodeBuffer(pduMsg.ItsPduPayload, false);
                    CAM cam = new CAM();
                    cam.Decode(decBuf);
                    // Builds a readable dump of the decoded fields for the debug log; it is
                    // extended below for whichever containers are present.
                    string msg = String.Format(
                        "\r\ncam.header.messageID = {0}\r\ncam.header.stationID = {1}" +
                        "\r\ncam.cam.camParameters.basicContainer.stationType = {2}" +
                        "\r\ncam.cam.camParameters.basicContainer.referencePosition.latitude = {3}" +
                        "\r\ncam.cam.camParameters.basicContainer.referencePosition.longitude = {4}" +
                        "\r\ncam.cam.camParameters.lowFrequencyContainer.ChoiceID = {5}" +
                        "\r\ncam.cam.camParameters.highFrequencyContainer.ChoiceID = {6}",
                         cam.header.messageID, cam.header.stationID, cam.cam.camParameters.basicContainer.stationType,
                         cam.cam.camParameters.basicContainer.referencePosition.latitude,
                         cam.cam.camParameters.basicContainer.referencePosition.longitude,
                         cam.cam.camParameters.lowFrequencyContainer.ChoiceID, cam.cam.camParameters.highFrequencyContainer.ChoiceID);

                    // speed and heading keep the sentinel -1 unless a basic high-frequency
                    // container is found.
                    uint vehicleID = (uint)cam.header.stationID.mValue;
                    int latitude = (int)cam.cam.camParameters.basicContainer.referencePosition.latitude.mValue;
                    int longitude = (int)cam.cam.camParameters.basicContainer.referencePosition.longitude.mValue;
                    int speed = -1;
                    int heading = -1;
                    StationType stationType = cam.cam.camParameters.basicContainer.stationType;

                    if (cam.cam.camParameters.lowFrequencyContainer != null)
                    {
                        // The choice is checked by element name before casting, so other
                        // low-frequency choices are skipped.
                        if (cam.cam.camParameters.lowFrequencyContainer.ElemName == "basicVehicleContainerLowFrequency")
                        {
                            VehicleRole vr1 = ((BasicVehicleContainerLowFrequency)cam.cam.camParameters.lowFrequencyContainer.GetElement()).vehicleRole;
                            msg += String.Format("\r\ncam.cam.camParameters.lowFrequencyContainer.BasicVehicleContainerLowFrequency.vehicleRole = {0}\r\n\t\t\t\t\t\t",
                            vr1.mValue);
                        }
                    }

                    if (cam.cam.camParameters.highFrequencyContainer != null)
                    {
                        if (cam.cam.camParameters.highFrequencyContainer.ElemName == "basicVehicleContainerHighFrequency")
                        {
                            // The same name check guards this cast; only this choice supplies
                            // speed and heading.
                            BasicVehicleContainerHighFrequency vf1 = (BasicVehicleContainerHighFrequency)cam.cam.camParameters.highFrequencyContainer.GetElement();

                            msg += String.Format("\r\ncam.cam.camParameters.lowFrequencyContainer.BasicVehicleContainerHighFrequency.speed.speedValue = {0}" +
                                                "\r\ncam.cam.camParameters.lowFrequencyContainer.BasicVehicleContainerHighFrequency.heading.headingValue = {1}\r\n\t\t\t\t\t\t",
                            vf1.speed.speedValue, vf1.heading.headingValue);

                            heading = (int)vf1.heading.headingValue.mValue;
                            speed = (int)vf1.speed.speedValue.mValue;
                        }
                    }
                    Calrara.Server.Util.Logger.Instance.Debug("Vehicle Service Controller: Received CAM message" + Environment.NewLine + msg);

                    OmniaCoreService service = ServiceBroker.Instance.FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService;
                    TaskVehicleInformation taskinfo = service.taskVehicleInformation;
                    // With no task object the CAM is still decoded and logged but nothing is
                    // stored.
                    if (taskinfo != null)

                    {

                        // Add EMV Priorities Requests
                        if (cam.cam.camParameters.lowFrequencyContainer != null)
                        {
                            if (cam.cam.camParameters.lowFrequencyContainer.ElemName == "basicVehicleContainerLowFrequency")
                            {
                                VehicleRole vehRole = ((BasicVehicleContainerLowFrequency)cam.cam.camParameters.lowFrequencyContainer.GetElement()).vehicleRole;
                                // Roles are compared by object identity, so a request is raised
                                // only when the decoded role is the very instance returned by
                                // emergency() or publicTransport().
                                if (((object)vehRole == (object)VehicleRole.emergency()) || ((object)vehRole == (object)VehicleRole.publicTransport()))
                                {
                                    // heading is passed as -1 when the CAM had no basic
                                    // high-frequency container.
                                    taskinfo.AskBusPrio(vehicleID, latitude, longitude, heading);
                                }
                            }
                        }

                        // Add Vehichle Traces
                        VehicleLocation vehTrace = new VehicleLocation();
                        vehTrace.deviceId = vehicleID.ToString();
                        vehTrace.VehicleTypeID = VehicleTypeFromETSI(stationType);
                        // Undoes the 10^7 scaling, e.g. 450321900 becomes about 45.03219 degrees
                        // within float precision.
                        vehTrace.latitude = (float)latitude * 0.0000001f;
                        vehTrace.longitude = (float)longitude * 0.0000001f;
                        // Tenths become units, e.g. 900 becomes 90.0; a missing heading leaves the
                        // sentinel as -0.1.
                        vehTrace.heading = (float)heading / 10.0f;
                        // A speed of -1 leaves the trace speed unset; otherwise 1000 becomes 36
                        // km/h.
                        if (speed >= 0)
                            vehTrace.speed = (float)speed * 0.036f;    //m/s to km/h
                        taskinfo.AddVehicleTrace(vehTrace);
                    }
                }

                return new HttpResponseMessage(HttpStatusCode.OK);
            }

            Logger.Instance.Error("Vehicle Service Controller: Invalid ItsPduMessageList PostDenms.");
            return new HttpResponseMessage(HttpStatusCode.BadRequest);
        }

        // GET api/VehicleService/denms
        [ActionName("denms")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public ItsPduMessageList GetDenmsForApplication(string applicationkey, double latitude, double longitude)
        {
            // Passes -1 for altitude, heading and speed. Because -1 is nonzero, the caller's trace
            // is always recorded and its speed stays unset.
            return GetDenmsForApplication(applicationkey, latitude, longitude, -1, -1, -1);
        }

        // POST api/VehicleService/denms
        [ActionName("denms")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpPost]
        public HttpResponseMessage PostDenmsForApplication(string applicationkey, ItsPduMessageList container)
        {
            // The batch is all-or-nothing: events are stored only after every message decodes.
            if (container != null)
            {

                OmniaCoreService service = ServiceBroker.Instance.FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService;
                TaskVehicleInformation taskinfo = service.taskVehicleInformation;

                List<TrafficEvent> te = new List<TrafficEvent>();

                foreach (ItsPduMessage pduMsg in container)
                {
                    try
                    {
                        Asn1PerDecodeBuffer decBuf = new Asn1PerDecodeBuffer(pduMsg.ItsPduPayload, false);
                        DENM_PDU_Descriptions.DENM denm = new DENM_PDU_Descriptions.DENM();
                        denm.Decode(decBuf);
                        TrafficEvent event1 = new TrafficEvent();
                        // ITS timestamps are milliseconds since the 2004-based epoch, turned into
                        // local DateTime values.
                        event1.DetectionTime = UnixToDateTime2004(denm.denm.management.detectionTime.mValue);
                        event1.ReferenceTime = UnixToDateTime2004(denm.denm.management.referenceTime.mValue);
                        event1.StationType = (int)denm.denm.management.stationType.mValue;
                        event1.StationID = (int)denm.denm.management.actionID.originatingStationID.mValue;
                        event1.SequenceNumber = (int)denm.denm.management.actionID.sequenceNumber.mValue;
                        // Divides out the 10^7 scaling, e.g. 450321900 becomes 45.03219.
                        event1.Latitude = denm.denm.management.eventPosition.latitude.mValue / Math.Pow(10, 7);
                        event1.Longitude = denm.denm.management.eventPosition.longitude.mValue / Math.Pow(10, 7);
                        event1.CauseCode = (int)denm.denm.situation.eventType.causeCode.mValue;
                        event1.SubCauseCode = (int)denm.denm.situation.eventType.subCauseCode.mValue;
                        // termination is optional in the DENM; when absent, the event's
                        // Termination keeps its default.
                        if (denm.denm.management.termination != null)
                            event1.Termination = denm.denm.management.termination.mValue;
                        // Expiration is detection time plus the validity duration in seconds, e.g.
                        // 600 puts it ten minutes later.
                        event1.ExpirationTime = event1.DetectionTime.AddSeconds(denm.denm.management.validityDuration.mValue);
                        te.Add(event1);

                    }
                    catch (Exception ex)
                    {
                        Logger.Instance.Error("Vehicle Service Controller: Invalid ItsPduMessage on PostDenmsForApplication." + ex.StackTrace);
                        // Returning inside the loop rejects the whole batch, and events decoded
                        // before the bad message are dropped because AddTrafficEvents has not run
                        // yet.
                        return new HttpResponseMessage(HttpStatusCode.BadRequest);
                    }
                }
                taskinfo.AddTrafficEvents(te);


            }
            else
            {
                Logger.Instance.Error("Vehicle Service Controller: Invalid ItsPduMessageList on PostDenmsForApplication.");
                return new HttpResponseMessage(HttpStatusCode.BadRequest);
            }

            return new HttpResponseMessage(HttpStatusCode.OK);
        }

        /// <summary>
        /// Great-circle distance by the spherical law of cosines: the central angle in degrees
        /// times 60 times 1.1515 gives statute miles, then K converts to kilometres, N to nautical
        /// miles, and any other unit stays in miles.
        /// </summary>
        private double DistanceBetweenPoints(double lat1, double lon1, double lat2, double lon2, char unit)
        {
            double theta = lon1 - lon2;
            double dist = Math.Sin(Deg2Rad(lat1)) * Math.Sin(Deg2Rad(lat2)) + Math.Cos(Deg2Rad(lat1)) * Math.Cos(Deg2Rad(lat2)) * Math.Cos(Deg2Rad(theta));
            dist = Math.Acos(dist);
            dist = Rad2Deg(dist);
            // E.g. points one degree of latitude apart give 69.09 miles, which unit K turns into
            // about 111.19 km.
            dist = dist * 60 * 1.1515;
            if (unit == 'K')
            {
                dist = dist * 1.609344;
            }
            else if (unit == 'N')
            {
                dist = dist * 0.8684;
            }

            return (dist);
        }


        private double Deg2Rad(double deg)
        {
            return (deg * Math.PI / 180.0);
        }


        private double Rad2Deg(double rad)
        {
            return (rad / Math.PI * 180.0);
        }



        // GET api/VehicleService/denms
        [ActionName("denms")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public ItsPduMessageList GetDenmsForApplication(string applicationkey, double latitude, double longitude, double altitude, double heading, double speed)
        {
            // The default search range is 3.0, in the kilometres DistanceBetweenPoints returns for
            // unit 'K'.
            return GetDenmsForApplication(applicationkey, latitude, longitude, altitude, heading, speed, 3.0);
        }
        [ActionName("denms")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public ItsPduMessageList GetDenmsForApplication(string applicationkey, double latitude, double longitude, double altitude, double heading, double speed, double range)
        {

            // A trace is recorded only when at least one of the five values is nonzero, so an
            // all-zero call just fetches events.
            bool logdata = false;
            if ((latitude != 0) || (longitude != 0) || (altitude != 0) || (heading != 0) || (speed != 0))
                logdata = true;

            OmniaCoreService service = ServiceBroker.Instance.FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService;
            TaskVehicleInformation taskinfo = service.taskVehicleInformation;

            ItsPduMessageList container = new ItsPduMessageList();

            // One DENM object is reused for every event. Its header fields are overwritten and
            // denm.denm is rebuilt per event, so a termination set for one event does not carry
            // into the next.
            DENM_PDU_Descriptions.DENM denm = new DENM_PDU_Descriptions.DENM();
            denm.header = new ITS_Container.ItsPduHeader();
            denm.header.protocolVersion = new ITS_Container.ItsPduHeader_protocolVersion(1);

            List<TrafficEvent> events = taskinfo.GetTrafficEvents();

            foreach (TrafficEvent te in events)
            {
                bool addEvent = true;


                // Distance filtering applies only when both coordinates are nonzero; otherwise
                // every stored event is returned. An event exactly at range is excluded, e.g. 3.0
                // km with the default range.
                if (latitude != 0 && longitude != 0)
                {
                    double distance = DistanceBetweenPoints(latitude, longitude, te.Latitude, te.Longitude, 'K');
                    if (distance >= range)
                        addEvent = false;

                }


                if (addEvent)
                {

                    denm.header.stationID = new ITS_Container.StationID();
                    // The event's originating station id becomes both the header station id and,
                    // below, part of the action id.
                    denm.header.stationID.mValue = new Asn1Integer(te.StationID).mValue;
                    denm.header.messageID = new ITS_Container.ItsPduHeader_messageID();
                    denm.header.messageID.mValue = 1;

                    denm.denm = new DENM_PDU_Descriptions.DecentralizedEnvironmentalNotificationMessage();
                    denm.denm.management = new DENM_PDU_Descriptions.ManagementContainer();
                    denm.denm.management.actionID = new ITS_Container.ActionID(denm.header.stationID, new ITS_Container.SequenceNumber(te.SequenceNumber));
                    denm.denm.management.detectionTime = new ITS_Container.TimestampIts(DateTimeToUnix2004(te.DetectionTime));
                    denm.denm.management.referenceTime = new ITS_Container.TimestampIts(DateTimeToUnix2004(te.ReferenceTime));
                    ITS_Container.ReferencePosition rp = new ITS_Container.ReferencePosition();
                    rp.latitude = new ITS_Container.Latitude((long)(te.Latitude * Math.Pow(10, 7)));
                    rp.longitude = new ITS_Container.Longitude((long)(te.Longitude * Math.Pow(10, 7)));
                    rp.altitude = new ITS_Container.Altitude(0, ITS_Container.AltitudeConfidence.alt_100_00());
                    rp.positionConfidenceEllipse = new ITS_Container.PosConfidenceEllipse(0, 0, 0);

                    denm.denm.management.eventPosition = rp;
                    // Validity defaults to 600 seconds and otherwise comes from the event's
                    // lifetime, e.g. expiring two hours after detection gives 7200.
                    int validityDuration = 600;
                    if (te.ExpirationTime != null)
                        validityDuration = (int)(te.ExpirationTime - te.DetectionTime).Value.TotalSeconds;
                    // Capped at 86400 seconds, so a 30-hour lifetime is sent as 86400.
                    if (validityDuration > 86400)
                        validityDuration = 86400;
                    denm.denm.management.validityDuration = new ITS_Container.ValidityDuration(validityDuration);
                    denm.denm.management.stationType = new ITS_Container.StationType(te.StationType);
                    denm.denm.situation = new DENM_PDU_Descriptions.SituationContainer();
                    denm.denm.situation.informationQuality = new ITS_Container.InformationQuality(0);
                    ITS_Container.CauseCode causeCode = new ITS_Container.CauseCode();
                    causeCode.causeCode = new ITS_Container.CauseCodeType(te.CauseCode);
                    causeCode.subCauseCode = new ITS_Container.SubCauseCodeType(te.SubCauseCode);
                    denm.denm.situation.eventType = causeCode;

                    // Termination 0 is sent as cancellation and 1 as negation; any other value
                    // leaves termination unset.
                    if (te.Termination != null)
                    {
                        if (te.Termination == 0)
                            denm.denm.management.termination = DENM_PDU_Descriptions.Termination.isCancellation();
                        if (te.Termination == 1)
                            denm.denm.management.termination = DENM_PDU_Descriptions.Termination.isNegation();
                    }

                    Asn1PerEncodeBuffer encBuf = new Asn1PerEncodeBuffer(false);
                    denm.Encode(encBuf);

                    ItsPduMessage pduMsg = new ItsPduMessage();
                    pduMsg.ActionID = new Calrara.Server.Services.ActionID();
                    pduMsg.ActionID.StationID = te.StationID;
                    pduMsg.ActionID.SequenceNumber = te.SequenceNumber;
                    // The action id and both times are also given as plain fields next to the
                    // encoded payload, the times in 2004-epoch milliseconds.
                    pduMsg.DetectionTime = DateTimeToUnix2004(te.DetectionTime);
                    pduMsg.ReferenceTime = DateTimeToUnix2004(te.ReferenceTime);
                    // Only the first MsgByteCnt bytes of the encode buffer form the payload.
                    pduMsg.ItsPduPayload = new byte[encBuf.MsgByteCnt];
                    for (int i = 0; i < encBuf.MsgByteCnt; i++)
                        pduMsg.ItsPduPayload[i] = encBuf.Buffer[i];
                    container.Add(pduMsg);

                }
            }

            // The caller's reported position is kept as a vehicle trace keyed by the application
            // key and tagged with the client address.
            VehicleLocation vt = new VehicleLocation();
            vt.deviceId = applicationkey;
            vt.clientIpAddress = GetClientIp(Request);
            vt.latitude = (float)latitude;
            vt.longitude = (float)longitude;
            vt.altitude = (float)altitude;
            vt.heading = (float)heading;
            // Speed is taken as m/s and stored in km/h, e.g. 10 becomes 36; a negative speed such
            // as the -1 default leaves it unset.
            if (speed >= 0)
                vt.speed = (float)speed * 3.6f;

            if (logdata)
                taskinfo.AddVehicleTrace(vt);

            return container;
        }

        /// <summary>
        /// Tries three sources in order: the ASP.NET context stored on the request, the WCF remote
        /// endpoint property, then the current HttpContext. Returns null when none is available.
        /// </summary>
        private string GetClientIp(HttpRequestMessage request = null)
        {
            // Falls back to the controller's own Request when no request is passed.
            request = request ?? Request;

            // This property is present when the request carries an ASP.NET HttpContext, as under
            // IIS hosting.
            if (request.Properties.ContainsKey("MS_HttpContext"))
            {
                return ((System.Web.HttpContextWrapper)request.Properties["MS_HttpContext"]).Request.UserHostAddress;
            }
            else if (request.Properties.ContainsKey(System.ServiceModel.Channels.RemoteEndpointMessageProperty.Name))
            {
                // The remote endpoint property carries the caller's address when the request
                // arrives over a WCF channel, as in Web API self-hosting.
                System.ServiceModel.Channels.RemoteEndpointMessageProperty prop = (System.ServiceModel.Channels.RemoteEndpointMessageProperty)Request.Properties[System.ServiceModel.Channels.RemoteEndpointMessageProperty.Name];

                return prop.Address;
            }
            else if (System.Web.HttpContext.Current != null)
            {
                return System.Web.HttpContext.Current.Request.UserHostAddress;
            }
            else
                return null;
        }
    }
}
