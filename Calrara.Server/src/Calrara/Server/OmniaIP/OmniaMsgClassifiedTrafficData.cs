/*
 * Carries classified traffic figures from a detection device. There is one CClassSensor per
 * sensor, each holding per-class CClassMeasure values plus sensor-wide gap, headway and vehicle
 * length. Every numeric field starts at -1 and keeps that value unless filled in. PrepareToSend
 * stamps the message TrafficDevice / CLASSIFIED_DETECTION.
 */
using System;
using Calrara.Communication.Interop.Data;


namespace Calrara.Server.OmniaIP
{
    public class CClassMeasure
    {
        public Int32 count = -1;
        public float avg_speed = -1;
        public float avg_length = -1;
        public float avg_weight = -1;
        public float accuracy = -1;        // [0.0f ... 1.0f]  0.0=n.v, 1.0f=assolutamente preciso
    }

    public class CClassSensor 
    {
        public CClassMeasure[] classes;
        public float gap = -1;
        public float headway = -1;
        public float vehicleLength = -1;  // average vehicle length
    }

    public class OmniaMsgClassifiedTrafficData : OmniaMsgHeader
    {
        public AdapterIdentity Adapter;
        /// <summary>
        /// nClasses and nSensors are separate bytes that do not follow the array lengths, so
        /// whoever fills the message must set them to match Sensors and each classes array.
        /// </summary>
        public Byte nClasses;
        public Byte nSensors;
        public CClassSensor[] Sensors;

        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.TrafficDevice;
            bType = (byte)(eOmniaServerMsgSubType.CLASSIFIED_DETECTION);
        }
    }
}
