using System;
using System.Collections.Generic;
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.Traffic;
 
namespace Calrara.Server.OmniaIP
{
    /// <summary>
    /// Wire header, 18 bytes: sender id (offsets 0–3), addressee id (4–7), sender type (8),
    /// addressee type (9), class (10), type (11), timestamp (12–17). Integers are little-endian.
    /// </summary>
    public class OmniaMsgHeader
    {
        public int idSender;				// Sender ID
        public int idAddressee;			// Receiver ID
        public byte bSenderType;			// Sender object type
        public byte bAddresseeType;		// Addressee object type
        public byte bClass;				// Message Class
        public byte bType;					// Message Type
        public DateTime timestamp;	// Message timestamp

        public const byte eObjectTypeCentre = 0;
        public const byte eObjectTypeRS1 = 2;
        public const byte eObjectTypeContr = 3;
        public const byte eObjectTypeDet1 = 12;
        public const byte eObjectTypeParkHouse = 17;		

        /// <summary>Message classes of the traffic protocol (bClass).</summary>
        public enum OmniaClass : byte { TRAFFIC = eOmniaServerMsgType.TrafficOperation }
        /// <summary>Object types of sender and addressee (bSenderType, bAddresseeType).</summary>
        public enum SenderType : byte { TrafficController = eObjectTypeContr, SpecialAddress = 255 }
        public enum EMsgAddresseeType : byte { century = 3 }

        /// <summary>
        /// size of header
        /// </summary>
        public const int iHeadSize = 18;             

        /// <summary>
        /// Map an object type to it's friendly name
        /// </summary>
        public static string ObjectTypeName(byte objectType)
        {
            string sResult = string.Empty;
            switch (objectType)
            {
                case eObjectTypeCentre: sResult = "Centre"; break;
                case eObjectTypeRS1: sResult = "Roadside Unit"; break;
                case eObjectTypeContr: sResult = "Controller"; break;
                case eObjectTypeDet1: sResult = "Detection Unit"; break;
                case eObjectTypeParkHouse: sResult = "Parking House"; break;
                default: sResult = "Unknown Type"; break;
            }
            return sResult;
        }
        //reponsavel por traduzir o "timestamp" em array de bytes
        /// <summary>
        /// Put a timestamp in a 6 byte buffer
        /// </summary>
        public static void PutTimestamp(byte[] vBody, int iPos, DateTime t)
        {
            // Only two digits of the year are kept: 2024 is written as 24. Readers add 2000, so
            // any year outside 2000–2099 does not come back the same.
            vBody[iPos++] = (byte)(t.Year % 100);
            vBody[iPos++] = (byte)(t.Month);
            vBody[iPos++] = (byte)(t.Day);
            vBody[iPos++] = (byte)(t.Hour);
            vBody[iPos++] = (byte)(t.Minute);
            vBody[iPos++] = (byte)(t.Second);
        }
        //funcao que traduz os bits resultantes do timestamp em data
        /// <summary>
        /// get a timestamp from a 6 byte buffer
        /// </summary>
        public static DateTime GetTimestamp(byte[] vBody, int iPos)
        {
            // If the bytes do not form a valid date, the current local time is returned instead.
            // Callers cannot tell a bad timestamp from a real one.
            DateTime t = DateTime.Now;	//por omissão é colocado a data/hora actual
            try
            {
                t = new DateTime(
                    2000 + vBody[iPos],
                    vBody[iPos + 1],
                    vBody[iPos + 2],
                    vBody[iPos + 3],
                    vBody[iPos + 4],
                    vBody[iPos + 5]);
            }
            catch (Exception)
            {
            }
            return t;
        }
        //funcao associar os 4 octetos do IDs no Array de bytes
        public static void IntToByteArray(byte[] vBody, int iPos, int iValue)
        {
            // Little-endian: 0x04030201 is written as 01 02 03 04.
            vBody[iPos++] = (byte)iValue;
            vBody[iPos++] = (byte)(iValue >> 8);
            vBody[iPos++] = (byte)(iValue >> 16);
            vBody[iPos++] = (byte)(iValue >> 24);
        }
		//funcao que le os 4 octetos do IDs do Array de bytes
        public static int ByteArrayToInt(byte[] vBody, int iPos)
        {
            // Rebuilds a little-endian value: bytes 01 02 03 04 give 0x04030201. A high byte of
            // 0x80 or more produces a negative int.
            return vBody[iPos] +
                ((vBody[iPos + 1] + ((vBody[iPos + 2] + (vBody[iPos + 3] << 8)) << 8)) << 8);
        }
        //funcao associar os 2 octetos da versao no Array de bytes
        public static void ShortToByteArray(byte[] vBody, int iPos, short iValue)
        {
            vBody[iPos++] = (byte)iValue;
            vBody[iPos++] = (byte)(iValue >> 8);
        }
        public static short ByteArrayToShort(byte[] vBody, int iPos)
        {
            // Bytes FF FF give -1 here, while ByteArrayToUShort gives 65535 for the same bytes.
            return (short)(vBody[iPos] + (vBody[iPos + 1] << 8));
        }
        public static ushort ByteArrayToUShort(byte[] vBody, int iPos)
        {
            return (ushort)(vBody[iPos] + (vBody[iPos + 1] << 8));
        }
        #region IOmniaIP Members
        /// <summary>
        /// convert the full byte array into the object 
        /// </summary>
        public virtual int FromByteArray(byte[] vMsg, int iLen)
        {
            // Returns -1 if fewer than 18 bytes are declared, or if iLen is larger than the
            // buffer. Nothing is parsed in either case.
            if (iHeadSize > iLen || iLen > vMsg.Length)
                return (-1);	//Msg to short
            idSender = ByteArrayToInt(vMsg, 0);
            idAddressee = ByteArrayToInt(vMsg, 4);
            bSenderType = vMsg[8];
            bAddresseeType = vMsg[9];
            bClass = vMsg[10];
            bType = vMsg[11];

            try
            {	//traduzir os 6 bytes de TimeStamp em data (AAMMDDhhmmss)
                // Unlike GetTimestamp, an invalid date is reported as -2 rather than replaced with
                // the current time. The fields read before this point are already set.
                timestamp = new DateTime(
                    2000 + vMsg[12],
                    vMsg[13],
                    vMsg[14],
                    vMsg[15],
                    vMsg[16],
                    vMsg[17]);
            }
            catch (Exception)
            {
                return (-2);	//Can't make sense of timestamp
            }
            return 0;
        }
        //aqui depois traduzido do objecto para os bytes
        /// <summary>
        /// Generate the Message from the object data.Returns the Byte array with message. Returned array is empty if error occurs.
        /// </summary>
        public virtual int ToByteArray(byte[] vMsg)
        {
            // vMsg must hold at least 18 bytes, or an IndexOutOfRangeException is thrown. Only the
            // header is written, and the return value is its length.
            IntToByteArray(vMsg, 0, idSender);
            IntToByteArray(vMsg, 4, idAddressee);
            vMsg[8] = bSenderType;
            vMsg[9] = bAddresseeType;
            vMsg[10] = bClass;
            vMsg[11] = bType;
            // Written in the same two-digit year format that FromByteArray reads back.
            PutTimestamp(vMsg, 12, timestamp);
            return iHeadSize;
        }
        /// <summary>
        /// Prepare the object to be converted to transmitt format
        /// </summary>
        public virtual void PrepareToSend()
        { }
        #endregion
    }
    #region Message OmniaIPMsg
    public class OmniaMsg : OmniaMsgHeader
    {
        /// <summary>
        /// backup byteArray
        /// </summary>
        private byte[] _packet;
        public int iDataLen;
        

        public OmniaMsg() {}
		
		/// <summary>
        /// get and set the backup byteArray
        /// </summary>
        public byte[] PacketBytes
        {
            get
            {
                return _packet;
            }
            set
            {
                _packet = value;
            }
        }
    }
     #endregion

    public class OmniaMsgDataRequest : OmniaMsgHeader
    {
        // Message class 1: Control Measurement Messages
        public byte bReqItems;	// Request Items: see flag definitions
        public byte bReqClass;		// Request Message Class 
        public byte bReqType;		// Request Message Type
        public byte bReqPeriod;	// Request Report Period; 0 - at-event, else cyclic
        public bool enableSignals;	//Flag to enable Classes 2.1 and 1.2 reports
        public bool enableDetectors;  //Flag to enable Class 1.2 reports
        public bool enableInput;	//Flag to enable Class 1.2 reports for inputs
        public bool enableOutput;  //Flag to enable Class 1.2 reports for outputs
        public short[] vInputs;  //Number of inputs request masks
        public short[] vOutputs; //Number of outputs request masks
        /// <summary>
        /// Prepare the object to be converted to transmitt format
        /// </summary>
        public override void PrepareToSend()
        {
            // Class 1, type 3. Any bClass or bType already set is overwritten.
            bClass = 1;		//reports status
            bType = 3;
        }
    }
    #region MessageContrState
    public class OmniaMsgContrState : OmniaMsgHeader
    {
        // Message class 2.1
        public byte bState;	// operational state
        public byte bOpMode;	// Operarional mode
        public byte bCustom; // custom mode next to operational mode
        public byte bPlan;		// Plan in execution
        public uint iErrorMask;// operating status mask
        public byte bBPAlarm;	// Backup power alarm; 1=on, 2=off, 3=before restart to fill time and date
        public byte bNAlarms;  // quantidade de alarmes
        public byte[] vAlarmTerns; //Errors
        public List<ControllerAlarm> Alarms;
        public int iSourceId;  //if state was sent by master, then here is the source of the data
        public List<ControllerStatusParameter> parameters = new List<ControllerStatusParameter>();	
        /// <summary>
        /// constructor
        /// </summary>
        public OmniaMsgContrState() {}
        /// <summary>
        /// Prepare the object to be converted to transmitt format
        /// </summary>
        public override void PrepareToSend()
        {
            bClass = 2;		//reports status
            bType = 2;
            // Calling this always sets the backup power alarm to 3. Any earlier value is lost.
            bBPAlarm = 3; //power restart and all alarms issued
        }        
    }
    #endregion 
    #region Message SensorState
    public class OmniaMsgSensorState : OmniaMsgHeader
    {
        // Message class 2.2
        public byte bNSensors;	// Count of sensors
        public byte[] vState;  // Bit mask array for each sensor - see state mask table
        public DetectorStatusData state;
        public AdapterIdentity adapter;
        /// <summary>
        /// Prepare the object to be converted to transmitt format
        /// </summary>
        public override void PrepareToSend()
        {
            bClass = 2;		//reports status
            bType = 3;
        }
    }
    #endregion 
    #region Message SignalDectPicture
    public class OmniaMsgSignalDectPicture : OmniaMsgHeader
    {
        // Message class 2.1, type 4
        public int iIncrementalTag;    // a incremental number to serve as unique identification of backup file
        public byte bBaseCnt;			// Base plan counter
        public byte bWorkCnt;			// Current counter
        public byte bStage;			// Current stage
        public byte bGroups;			// Count of signal groups in status table
        public byte[] vGroupCol;		// Colors for Signal group 1..16
        public byte bSensors;			// Count of traffic sensors
        public byte[] vDectMask;		// Detector alarm status bits: byte0|bit0=DA1, byte0|bit1=DA2...;
        public byte bInputs;			// Count of binary inputs state bits
        public byte[] vInputMask;		// Binary inputs state signal bits [from 1/01/2008] =DO25.
        public byte bOutputs;			// Count of virtual output signals
        public byte[] vOutputMask;		// Virtual output signal bits [from 1/01/2008] =DO24.
        /// <summary>
        /// Prepare the object to be converted to transmitt format
        /// </summary>
        public override void PrepareToSend()
        {
            bClass = 2;
            bType = 4;
            // Zero sensors here means the detector state section is left out of the message.
            bSensors = 0;	//flag not to send detectors state
        }
    }
    #endregion
    public class  OmniaMsgEmgStatus : OmniaMsgHeader
    {
        public ControllerEmergencyStatusData state;
        /// <summary>
        /// Prepare the object to be converted to transmitt format
        /// </summary>
        public override void PrepareToSend()
        {
            bClass = 2;
            bType = 5;
        }
    }
    #region Message Measurements
    public class OmniaMsgMeasurements : OmniaMsgHeader
    {
        // Message class 3.1
        public byte bNSensors;			// Count of sensors
        public short[] vsCount;		// Count for the interval for each sensor
        public float[] vsSpeed;		// Speed for each sensor in km/h
        public float[] vsOccup;		// Occupancy for each sensor in %
        public float[] vsAccur; // vsSpeedAccuracy; 	// Speed control for each sensor as a ratio of Real/measured
        public float[] vsGap;			// Gap for each sensor
        public float[] vsHeadway;		// Headway for each sensor
        public float[] vsVehicleLength;// Length for each sensor
        /// <summary>
        /// Prepare the object to be converted to transmitt format
        /// </summary>
        public override void PrepareToSend()
        {
            bClass = 3;    //statistical measurements
            bType = 3;
        }
    }
    #endregion
    #region Message Classification
    #region Added Sub-Message Classification
    public class SClass202
    {
        // Information per vehicles class
        public short count;                    // number of vehicles in class
        public byte speed;                    // speed of the vehicles in class
    }
    public class SSensor202
    {
        // Information per sensor
        public short occup;                    // 100ms units - 1 100ms = 10%
        public byte accur;                    // in %
        public byte length;                    // (pavement type information header specific)
        public short headway;                    // in 100ms
        public SClass202[] classes;            // information per class

        /// <summary>
        /// constructor
        /// </summary>
        public SSensor202()
        {
            // Always 15 entries, the largest value allowed for nclasses. Which entries are in use
            // depends on nclasses, not on the array length.
            classes = new SClass202[15];
            for (int i = 0; i < 15; i++)
                classes[i] = new SClass202();
        }
    }
    #endregion

    public class OmniaMsgClassification : OmniaMsgHeader
    {
        // Message class 3.4
        public byte nclasses;     // How many classes (0..15)
        public byte nsensors;     // How many sensors (0..20)
        /// <summary>
        /// Always 20 entries, matching the 0..20 range of nsensors. Every entry is filled in the
        /// constructor, so none is null.
        /// </summary>
        public SSensor202[] sensors = new SSensor202[20];

        /// <summary>
        /// constructor
        /// </summary>
        public OmniaMsgClassification()
        {
            for (int i = 0; i < 20; i++)
                sensors[i] = new SSensor202();
        }

        /// <summary>
        /// Prepare the object to be converted to transmitt format
        /// </summary>
        public override void PrepareToSend()
        {
            // Class 3, type 4, the same class as OmniaMsgMeasurements but a different type.
            bClass = 3;            //statistical measurements
            bType = 4;            //message type for vehicles classification messages
        }
    }
      #endregion
}
