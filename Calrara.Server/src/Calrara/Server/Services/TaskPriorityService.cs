/*
 * Decodes priority-related packets from a task inbox and writes each one to the database. Work
 * drains the inbox and sends each message, by its subtype byte, to one of two decoders: one for
 * bus passage requests and one for aggregate priority evaluations. Each decoder reads
 * little-endian fields at fixed offsets after an 18-byte prefix and turns reserved maximum values
 * (32767, 65535 or 255) into null. It returns a model whose ToSqlQuery text runs through a new
 * database link. Short or undecodable packets are logged and not inserted.
 */
using Calrara.Server.OmniaIP;
using Calrara.Server.Models;
using System.Data.SqlClient;
using System.Data;
using System;

namespace Calrara.Server.Services
{

    public class TaskPriorityService : OmniaCoreTask {

        public TaskPriorityService(OmniaCoreService ocs) : base(ocs, 0, 0, 0)
        {
            ocs.taskUtopia.MessageComing += this.adapter_MessageComing;

        }

        public override void Work()
        {
            OmniaMsg priorityMsg = null;

            // Loops until ReadInbox returns null, so one Work call handles every queued message.
            // The cast throws if the inbox holds anything other than an OmniaMsg.
            while ((priorityMsg = (OmniaMsg)ReadInbox()) != null)
            {
                OmniaMsgBusPassage busPassageMsg = null;
                // Subtypes other than the two below fall through the switch and are dropped
                // without logging.
                switch (priorityMsg.bType)
                {
                    case (byte)eOmniaServerMsgSubType.PRIORITY_REQUEST:
                        busPassageMsg = getBusPassageMsg(priorityMsg);
                        // The decoder sets Skip only when the packet is too short or its timestamp
                        // bytes don't form a valid date, and it has already logged both cases.
                        if(!busPassageMsg.Skip)
                        {
                            if(!DoInsertBusPassageMsg(busPassageMsg))
                                Error("Failed DB insertion on Bus Passage Msg Type");
                            else
                                Info("Inserted Bus Passage Msg for Controller " + busPassageMsg.ControllerId );
                        }
                        break;
                    case (byte)eOmniaServerMsgSubType.PRIORITY_EVALUATION:
                        OmniaMsgPriorityEvaluation evaluationMsg = getPriorityEvaluationMsg(priorityMsg);
                        // Null means the packet was shorter than 38 bytes; the decoder has already
                        // logged it.
                        if(evaluationMsg == null)
                            break;
                        if(!DoInsertPriorityEvalMsg(evaluationMsg))
                            Error("Failed DB insertion on Aggregate Priority Eval Msg Type");
                        else
                            Info("Inserted Aggregate Priority Eval Msg for Controller " + evaluationMsg.ControllerId );
                        break;

                }
            }
        }

        public override string TaskName {
            get {
                return "Priority Report";
            }
        }

        void adapter_MessageComing(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the SQL text from the message itself and runs it on a new link for each insert.
        /// The returned flag is whatever ExecuteNonQuery reports, and Work uses it to choose
        /// between Error and Info logging.
        /// </summary>
        private bool DoInsertBusPassageMsg(OmniaMsgBusPassage message)
        {
            bool result = false;

            string query = message.ToSqlQuery();

            OmniaDatabaseLink odbLink = new OmniaDatabaseLink();
            odbLink.CommandType = CommandType.Text;

            result = odbLink.ExecuteNonQuery(query, true);
            
            return result;
        }

        /// <summary>
        /// Follows the same steps as the bus passage insert, but for evaluation messages.
        /// </summary>
        private bool DoInsertPriorityEvalMsg(OmniaMsgPriorityEvaluation message)
        {
            bool result = false;

            string query = message.ToSqlQuery();

            OmniaDatabaseLink odbLink = new OmniaDatabaseLink();
            odbLink.CommandType = CommandType.Text;

            result = odbLink.ExecuteNonQuery(query, true);
            
            return result;
        }

        private OmniaMsgBusPassage getBusPassageMsg(OmniaMsg message)
        {
            OmniaMsgBusPassage busPassageMsg = new OmniaMsgBusPassage();
            byte[] buffer = message.PacketBytes;
            // The payload starts after an 18-byte prefix, and every offset below is relative to
            // pos, so the packet must hold at least 70 bytes.
            int pos = 18;
            int ControllerId;
            int? MovementId;
            short? SignalGroupId;
            int RouteId;
            ushort TripId, VehicleId, VehicleWeight;
            short? FirstArrPred, FirstArrGap, FirstGreen, FirstGreenGap, CrossGreenStart, CrossGreenEnd,  CrossingTime, CrossingConfirm;
            ushort? ArrPredWaitingTime;
            ushort ArrPredNumber;
            short? ArrivalTimeAdjustment;
            ushort? PollingPeriod;
            byte? JumpAhead;
            byte? JumpBack;

            DateTime timestamp;

            // The length check must come before any indexing, so that a short packet is flagged
            // with Skip instead of throwing IndexOutOfRangeException.
            if (buffer == null || buffer.Length < pos + 52)
            {
                Error("Bus Passage Msg packet too short: " + (buffer == null ? 0 : buffer.Length) + " bytes");
                busPassageMsg.Skip = true;
                return busPassageMsg;
            }

            try
            {
                // Payload bytes 28 to 33 hold the timestamp as a year offset from 2000, then
                // month, day, hour, minute and second. An out-of-range byte, such as month 0,
                // makes the DateTime constructor throw, and the catch below handles it.
                int year =  buffer[pos + 28] + 2000;
                int month = buffer[pos + 29];
                int day =   buffer[pos + 30];
                int hours =     buffer[pos +  31];
                int minutes =   buffer[pos + 32];
                int seconds =   buffer[pos + 33];
                timestamp = new DateTime(year, month, day, hours, minutes, seconds);
                busPassageMsg.timestamp = timestamp;
            }
            catch (Exception e0) {
                Error("Exception on decode arrival time: " + e0.Message);
                busPassageMsg.Skip = true;
                return busPassageMsg;
            }

            // Multi-byte fields are little-endian: bytes 01 02 00 00 give 1 + 2*256 = 513. Payload
            // bytes 28 to 33 are not read here because they hold the timestamp decoded above.
            ControllerId       = buffer[pos +  0] + 256 * (buffer[pos +  1] + 256 * (buffer[pos +  2] + 256 * buffer[pos +  3]));
            MovementId         = buffer[pos +  4] + 256 * (buffer[pos +  5] + 256 * (buffer[pos +  6] + 256 * buffer[pos +  7]));
            // Two-byte signed fields wrap through the short cast. Bytes FF FF give 65535, which
            // becomes -1. Bytes FF 7F give 32767, the value later stored as null.
            SignalGroupId      = (short)(buffer[pos +  8] + 256 *  buffer[pos +  9]);
            RouteId            = buffer[pos + 10] + 256 * (buffer[pos + 11] + 256 * (buffer[pos + 12] + 256 * buffer[pos + 13]));
            TripId             = (ushort)(buffer[pos + 14] + 256 *  buffer[pos + 15]);
            VehicleId          = (ushort)(buffer[pos + 16] + 256 *  buffer[pos + 17]);
            VehicleWeight      = (ushort)(buffer[pos + 18] + 256 *  buffer[pos + 19]);
            FirstArrPred       = (short)(buffer[pos + 20] + 256 *  buffer[pos + 21]);
            FirstArrGap        = (short)(buffer[pos + 22] + 256 *  buffer[pos + 23]);
            FirstGreen         = (short)(buffer[pos + 24] + 256 *  buffer[pos + 25]);
            FirstGreenGap        = (short)(buffer[pos + 26] + 256 *  buffer[pos + 27]);
            CrossGreenStart    = (short)(buffer[pos + 34] + 256 *  buffer[pos + 35]);
            CrossGreenEnd      = (short)(buffer[pos + 36] + 256 *  buffer[pos + 37]);
            CrossingTime    = (short)(buffer[pos + 38] + 256 *  buffer[pos + 39]);
            CrossingConfirm    = (short)(buffer[pos + 40] + 256 *  buffer[pos + 41]);
            ArrPredWaitingTime = (ushort)(buffer[pos + 42] + 256 *  buffer[pos + 43]);
            ArrPredNumber      = (ushort)(buffer[pos + 44] + 256 *  buffer[pos + 45]);
            ArrivalTimeAdjustment = (short)(buffer[pos + 46] + 256 * buffer[pos + 47]);
            PollingPeriod      = (ushort)(buffer[pos + 48] + 256 *  buffer[pos + 49]);
            JumpAhead = buffer[pos + 50];
            JumpBack = buffer[pos + 51];
            

            // Fields are copied only when the controller id is positive. Otherwise the message
            // keeps its default values and Skip stays false.
            if(ControllerId > 0)
            {
                busPassageMsg.ControllerId = ControllerId;
                // Zero movement and signal group ids are stored as null. Route, trip, vehicle and
                // weight are kept exactly as read.
                busPassageMsg.MovementId = (MovementId == 0)? (int?) null : MovementId;
                busPassageMsg.SignalGroupId = (SignalGroupId == 0) ? (short?)null : SignalGroupId;
                busPassageMsg.RouteId = RouteId;
                busPassageMsg.Trip = TripId;
                busPassageMsg.Vehicle = VehicleId;
                busPassageMsg.Weight = VehicleWeight;
                // The signed timing fields use 32767 as their null marker, the unsigned ones 65535
                // and the single bytes 255. PredictionsNumber has no marker and is always stored.
                busPassageMsg.FirstArrivalPrediction = (FirstArrPred == 32767) ? (short?) null : FirstArrPred;
                busPassageMsg.FirstPredictionAt = (FirstArrGap == 32767) ? (short?)null : FirstArrGap;
                busPassageMsg.FirstGreenStart = (FirstGreen == 32767) ? (short?) null : FirstGreen;
                busPassageMsg.FirstGreenEnd = (FirstGreenGap == 32767) ? (short?)null : FirstGreenGap;
                busPassageMsg.CrossingGreenStart = (CrossGreenStart ==  32767) ? (short?) null : CrossGreenStart;
                busPassageMsg.CrossingGreenEnd = (CrossGreenEnd == 32767) ? (short?) null : CrossGreenEnd;
                busPassageMsg.CrossingTime = (CrossingTime == 32767) ?(short?)null : CrossingTime;
                busPassageMsg.CrossingConfirmation = (CrossingConfirm == 32767)? (short?)null :CrossingConfirm;
                busPassageMsg.WaitingTime = (ArrPredWaitingTime == 65535)? (ushort?)null : ArrPredWaitingTime;
                busPassageMsg.PredictionsNumber = ArrPredNumber;
                busPassageMsg.ArrivalTimeAdjustment = (ArrivalTimeAdjustment == 32767)? (short?) null : ArrivalTimeAdjustment;
                busPassageMsg.PollingPeriod = (PollingPeriod == 65535) ? (ushort?) null : PollingPeriod;
                busPassageMsg.JumpAhead = (JumpAhead == 255) ? (byte?) null : JumpAhead;
                busPassageMsg.JumpBack = (JumpBack == 255) ? (byte?) null : JumpBack;
            }
            return busPassageMsg;

        }

        /// <summary>
        /// Unlike the bus passage decoder, this copies the incoming timestamp and raw bytes onto
        /// the result instead of decoding a timestamp from the payload. It reports a short packet
        /// by returning null rather than by setting a Skip flag.
        /// </summary>
        private OmniaMsgPriorityEvaluation getPriorityEvaluationMsg(OmniaMsg message)
        {
            OmniaMsgPriorityEvaluation evaluationMsg = new OmniaMsgPriorityEvaluation();
            evaluationMsg.timestamp = message.timestamp;
            evaluationMsg.PacketBytes = message.PacketBytes;


            byte[] buffer = evaluationMsg.PacketBytes;

            #region Decoding

            int pos = 18;
            // Needs 20 payload bytes after the 18-byte prefix, so the packet must be at least 38
            // bytes long.
            if (buffer == null || buffer.Length < pos + 20)
            {
                Error("Aggregate Priority Eval Msg packet too short: " + (buffer == null ? 0 : buffer.Length) + " bytes");
                return null;
            }
            int ControllerId       = buffer[pos +  0] + 256 * (buffer[pos +  1] + 256 * (buffer[pos +  2] + 256 * buffer[pos +  3]));
            int RouteId            = buffer[pos +  4] + 256 * (buffer[pos +  5] + 256 * (buffer[pos +  6] + 256 * buffer[pos +  7]));
            ushort Runs          = (ushort)(buffer[pos +  8] + 256 *  buffer[pos +  9]);
            // AvgWaitTime, ArrTimeAdj and Polling are read as unsigned, so their null marker is
            // 65535. The four single-byte fields at payload bytes 12 to 15 use 255.
            ushort? AvgWaitTime    = (ushort)(buffer[pos + 10] + 256 *  buffer[pos + 11]);
            byte? NoWait        = buffer[pos + 12];
            byte? ShortWait     = buffer[pos + 13];
            byte? GreenSplit     = buffer[pos + 14];
            byte? AvgRanWaitTime = buffer[pos + 15];
            ushort? ArrTimeAdj   = (ushort)(buffer[pos + 16] + 256 * buffer[pos + 17]);
            ushort? Polling      = (ushort)(buffer[pos + 18] + 256 * buffer[pos + 19]);

            // With a zero or negative controller id, only timestamp and PacketBytes are set, and
            // the message is still returned to Work for insertion.
            if(ControllerId > 0)
            {
                evaluationMsg.ControllerId = ControllerId;
                evaluationMsg.RouteId = RouteId;
                evaluationMsg.Runs = Runs;
                evaluationMsg.AverageWaitingTime = (AvgWaitTime == 65535) ? (ushort?) null : AvgWaitTime;
                evaluationMsg.NoWait = (NoWait == 255)? (byte?)null : NoWait;
                evaluationMsg.ShortWait = (ShortWait == 255)? (byte?)null : ShortWait;
                evaluationMsg.GreenSplit = (GreenSplit == 255)? (byte?)null : GreenSplit;
                evaluationMsg.AverageRandomWaitingTime= (AvgRanWaitTime == 255)? (byte?)null : AvgRanWaitTime;
                evaluationMsg.ArrivalTimeAdjustment = (ArrTimeAdj == 65535)? (ushort?)null : ArrTimeAdj;
                evaluationMsg.Polling = (Polling == 65535)? (ushort?)null : Polling;
            }

            #endregion

            return evaluationMsg;
        }
    }
}
