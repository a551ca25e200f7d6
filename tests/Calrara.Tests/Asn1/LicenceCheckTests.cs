/*
 * Checks that the ASN.1 runtime refuses BER, XER and PER work with a SystemException whose message
 * contains "licence", and that each refusal leaves its output empty. BuildCam fills a complete
 * CAM, which the PER test encodes twice with fresh buffers. The BER test encodes a licence
 * check-out request and then decodes a fixed byte input, and the XER test encodes a small
 * intersection reference. The tests share no state: each builds its own messages and buffers, so
 * they can run in any order.
 */
using System;
using CAM_PDU_Descriptions;
using Com.Garlabex.Asn1.Runtime;
using Xunit;

namespace Calrara.Tests.Asn1
{
    // The runtime's licence check stays in force: with no licence file, the PER and BER buffers' and
    // the XER encoder's checked entries refuse, every time.
    public class LicenceCheckTests
    {
        // Built as VehicleServiceController.GetCams builds its test message.
        private static CAM BuildCam(int i)
        {
            CAM camMsg = new CAM();
            camMsg.header = new ItsPduHeader();
            camMsg.header.protocolVersion = new ItsPduHeader_protocolVersion(1);
            camMsg.header.stationID = new StationID(100000);
            // The message ID is i + 1, so the two passes of the PER test encode messages with IDs
            // 1 and 2 that are otherwise alike.
            camMsg.header.messageID = new ItsPduHeader_messageID(i + 1);

            camMsg.cam = new CoopAwareness();
            camMsg.cam.generationDeltaTime = new GenerationDeltaTime(0);
            camMsg.cam.camParameters = new CamParameters();
            camMsg.cam.camParameters.basicContainer = new BasicContainer();
            camMsg.cam.camParameters.basicContainer.referencePosition = new ReferencePosition();
            // The degrees are scaled by 10^7, giving roughly 450321900. The cast to long truncates
            // rather than rounds, so a floating product just under a whole number would come out
            // one lower.
            camMsg.cam.camParameters.basicContainer.referencePosition.latitude = new Latitude((long)(45.03219 * Math.Pow(10, 7)));
            // Longitude reuses the latitude's value.
            camMsg.cam.camParameters.basicContainer.referencePosition.longitude = new Longitude((long)(45.03219 * Math.Pow(10, 7)));
            camMsg.cam.camParameters.basicContainer.referencePosition.altitude = new Altitude();
            camMsg.cam.camParameters.basicContainer.referencePosition.altitude.altitudeValue = new AltitudeValue(0);
            camMsg.cam.camParameters.basicContainer.referencePosition.altitude.altitudeConfidence = AltitudeConfidence.alt_000_01();
            camMsg.cam.camParameters.basicContainer.referencePosition.positionConfidenceEllipse = new PosConfidenceEllipse();
            camMsg.cam.camParameters.basicContainer.referencePosition.positionConfidenceEllipse.semiMinorConfidence = new SemiAxisLength(0);
            camMsg.cam.camParameters.basicContainer.referencePosition.positionConfidenceEllipse.semiMajorConfidence = new SemiAxisLength(0);
            camMsg.cam.camParameters.basicContainer.referencePosition.positionConfidenceEllipse.semiMajorOrientation = new HeadingValue(0);

            BasicVehicleContainerHighFrequency vehicleContainerHF = new BasicVehicleContainerHighFrequency();
            vehicleContainerHF.speed = new Speed();
            vehicleContainerHF.speed.speedValue = new SpeedValue(0);
            vehicleContainerHF.speed.speedConfidence = new SpeedConfidence(100);
            vehicleContainerHF.longitudinalAcceleration = new LongitudinalAcceleration();
            vehicleContainerHF.longitudinalAcceleration.longitudinalAccelerationValue = new LongitudinalAccelerationValue(161);
            vehicleContainerHF.longitudinalAcceleration.longitudinalAccelerationConfidence = new AccelerationConfidence(102);
            vehicleContainerHF.driveDirection = DriveDirection.unavailable();
            vehicleContainerHF.vehicleLength = new VehicleLength();
            vehicleContainerHF.vehicleLength.vehicleLengthValue = new VehicleLengthValue(1023);
            vehicleContainerHF.vehicleLength.vehicleLengthConfidenceIndication = VehicleLengthConfidenceIndication.unavailable();
            vehicleContainerHF.vehicleWidth = new VehicleWidth(62);
            vehicleContainerHF.curvature = new Curvature();
            vehicleContainerHF.curvature.curvatureValue = new CurvatureValue(30001);
            vehicleContainerHF.curvature.curvatureConfidence = CurvatureConfidence.unavailable();
            vehicleContainerHF.curvatureCalculationMode = CurvatureCalculationMode.unavailable();
            vehicleContainerHF.yawRate = new YawRate();
            vehicleContainerHF.yawRate.yawRateValue = new YawRateValue(32767);
            vehicleContainerHF.yawRate.yawRateConfidence = YawRateConfidence.unavailable();
            vehicleContainerHF.heading = new CAM_PDU_Descriptions.Heading();
            vehicleContainerHF.heading.headingConfidence = new HeadingConfidence(1);
            vehicleContainerHF.heading.headingValue = new HeadingValue(100);

            camMsg.cam.camParameters.highFrequencyContainer = new HighFrequencyContainer();
            // Both containers are filled through their Set_ methods rather than by assigning a
            // field, and each container is created first so that the setter has an object to act
            // on.
            camMsg.cam.camParameters.highFrequencyContainer.Set_basicVehicleContainerHighFrequency(vehicleContainerHF);
            camMsg.cam.camParameters.basicContainer.stationType = new StationType(6);

            BasicVehicleContainerLowFrequency vehicleContainerLF = new BasicVehicleContainerLowFrequency();
            camMsg.cam.camParameters.lowFrequencyContainer = new LowFrequencyContainer();
            vehicleContainerLF.vehicleRole = VehicleRole.publicTransport();
            // The exterior lights are eight bits, all false, and the path history is an empty
            // array rather than null.
            vehicleContainerLF.exteriorLights = new ExteriorLights(new bool[8]);
            vehicleContainerLF.pathHistory = new PathHistory(new PathPoint[] { });
            camMsg.cam.camParameters.lowFrequencyContainer.Set_basicVehicleContainerLowFrequency(vehicleContainerLF);
            return camMsg;
        }

        /// <summary>
        /// The BER half uses RunTimeLicCheckOutReq, encoded with the values 5, 0 and 300, and the
        /// XER half uses a DSRC intersection reference. xUnit's Assert.Throws demands exactly
        /// SystemException, so an exception of a derived type would fail these asserts.
        /// </summary>
        [Fact]
        public void BerAndXerStopAtTheLicenceCheck()
        {
            // BER as the licence code writes its check-out request, here outside its ignoreChecks.
            RunTimeLicCheckOutReq req = new RunTimeLicCheckOutReq(5, 0, new Asn1BigInteger(new BigInteger(300)));
            Asn1BerEncodeBuffer berOut = new Asn1BerEncodeBuffer();
            Assert.Contains("licence", Assert.Throws<SystemException>(() => req.Encode(berOut, true)).Message);
            // An empty MsgCopy shows that the refusal came before any byte reached the buffer.
            Assert.Empty(berOut.MsgCopy);
            byte[] tlv = { 0x30, 0x0A, 0x80, 0x01, 0x05, 0x81, 0x01, 0x00, 0x82, 0x02, 0x01, 0x2C };
            // Decoding into a freshly constructed request refuses as well, so the check guards
            // both directions of BER.
            Assert.Contains("licence", Assert.Throws<SystemException>(() => new RunTimeLicCheckOutReq().Decode(new Asn1BerDecodeBuffer(tlv))).Message);

            DSRC.IntersectionReferenceID id = new DSRC.IntersectionReferenceID();
            id.region = new DSRC.RoadRegulatorID(5);
            id.id = new DSRC.IntersectionID(12);
            Asn1XmlXerEncoder xer = new Asn1XmlXerEncoder();
            Assert.Contains("licence", Assert.Throws<SystemException>(() => id.Encode(xer, null)).Message);
            // The encoder's text stays empty, so nothing was written before the refusal.
            Assert.Equal("", xer.ToString());
        }

        [Fact]
        public void CamEncodingReachesThePerBufferAndStopsAtTheLicenceCheck()
        {
            // Two passes, each with a new buffer and a new message, show that the refusal repeats
            // instead of happening only on the first call.
            for (int i = 0; i < 2; i++)
            {
                // Passing false picks unaligned PER, as the decode buffer in the next test does.
                Asn1PerEncodeBuffer encBuf = new Asn1PerEncodeBuffer(false);
                // BuildCam runs inside the lambda, so a SystemException thrown while building
                // would also satisfy Throws. The message check below ties the exception to the
                // licence refusal.
                SystemException e = Assert.Throws<SystemException>(() => BuildCam(i).Encode(encBuf));
                Assert.Contains("licence", e.Message);
                // A bit count of 0 shows that the encoder wrote nothing before throwing.
                Assert.Equal(0, encBuf.MsgBitCnt);
            }
        }

        [Fact]
        public void CamDecodingStopsAtTheLicenceCheck()
        {
            // PostCams: a payload is decoded through an unaligned PER decode buffer.
            Asn1PerDecodeBuffer decBuf = new Asn1PerDecodeBuffer(new byte[] { 0x01, 0x02, 0x00, 0x01, 0x86, 0xA0 }, false);
            // A fresh CAM is the decode target. The test passes as long as decoding throws a
            // SystemException naming the licence, whatever the six input bytes hold.
            SystemException e = Assert.Throws<SystemException>(() => new CAM().Decode(decBuf));
            Assert.Contains("licence", e.Message);
        }
    }
}
