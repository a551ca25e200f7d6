/*
 * Carries a plan command for a traffic controller: an expiry time, a local state, an operating
 * mode, a plan number and several control bytes, with an optional request id. FromByteArray and
 * ToByteArray share one layout after the header: 6 date bytes, 9 single bytes and a 4-byte request
 * id. ToMsg42 converts the decoded command into a named OmniaMsgContrCommand for the controller
 * found by idAddressee.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net.Sockets;
using Calrara.Communication.Interop.Data.Traffic;

namespace Calrara.Server.OmniaIP
{
	public class OmniaMsgPlanCommand : OmniaMsgHeader
	{
		public DateTime tExpiry;
		public byte bState;
		public byte bOpMode;
		public byte bPlan;
		public byte bCustomMode;
		public byte cSender;
		public byte bPrio;
		public byte bReplace;
		public byte bCommandId;
		public byte bParam1;
		public int RequestId;
		public const int iExpDataSize = 10;

		public override void PrepareToSend()
		{
			bClass = eOmniaServerMsgType.ContrCommand;
			bType = (byte)(eOmniaServerMsgSubType.PLAN_COMMAND);
		}

		/// <summary>
		/// Returns -1 if the header fails, -2 if fewer than 15 payload bytes are present, -3 if the
		/// date bytes do not form a valid date, and 0 otherwise.
		/// </summary>
		public override int FromByteArray(Byte[] vMsg, int iLen)
		{
			if (base.FromByteArray(vMsg, iLen) != 0)
				return -1;

			if (vMsg == null || iLen < iHeadSize + 15 || iLen > vMsg.Length)
				return -2;

			int iPos = iHeadSize;
			try
			{
				// The year byte is an offset from 2000, followed by month, day, hour, minute and
				// second. A month or day of zero, or any out-of-range part, makes DateTime throw,
				// which becomes -3.
				tExpiry = new DateTime(2000 + vMsg[iPos], vMsg[iPos + 1], vMsg[iPos + 2], vMsg[iPos + 3], vMsg[iPos + 4], vMsg[iPos + 5]);
			}
			catch (Exception)
			{
				return -3;
			}
			iPos += 6;

			bState = vMsg[iPos++];
			bOpMode = vMsg[iPos++];
			bPlan = vMsg[iPos++];
			bCustomMode = vMsg[iPos++];
			cSender = vMsg[iPos++];
			bPrio = vMsg[iPos++];
			bReplace = vMsg[iPos++];
			bCommandId = vMsg[iPos++];
			bParam1 = vMsg[iPos++];

			// The request id is optional: a message of exactly iHeadSize + 15 bytes leaves
			// RequestId at 0, and only 4 more available bytes are read as the id.
			if (iLen > iHeadSize + 15 && iLen >= iPos + 4)
			{
				RequestId = BitConverter.ToInt32(vMsg, iPos);
				iPos += 4;
			}
			else
				RequestId = 0;

			return 0;
		}

		#region ToByteArray
		public override int ToByteArray(Byte[] vMsg)
		{
			base.ToByteArray(vMsg);

			int iPos = iHeadSize;

			// The expiry takes 6 bytes, the same width as the six date bytes FromByteArray reads
			// back.
			OmniaMsgHeader.PutTimestamp(vMsg, iPos, tExpiry);
			iPos += 6;

			vMsg[iPos++] = bState;
			vMsg[iPos++] = bOpMode;
			vMsg[iPos++] = bPlan;
			vMsg[iPos++] = bCustomMode;
			vMsg[iPos++] = cSender;
			vMsg[iPos++] = bPrio;
			vMsg[iPos++] = bReplace;
			vMsg[iPos++] = bCommandId;
			vMsg[iPos++] = bParam1;

			byte[] reqIdBytes = BitConverter.GetBytes(RequestId);
			for (int i = 0; i < reqIdBytes.Length; i++)
				vMsg[iPos + i] = reqIdBytes[i];

			// The loop leaves iPos at the start of the request id, so this moves it past the 4
			// bytes and the returned length matches the data written.
			iPos += 4;
			return iPos;
		}

		#endregion ToByteArray

		/// <summary>
		/// Returns null for a command in centralised mode unless forceModeCentral is set, and
		/// throws if idAddressee names no known controller. The single command always carries
		/// SCHEDULE_STOP set to tExpiry and a RequestId of 0.
		/// </summary>
		public OmniaMsgContrCommand ToMsg42(bool forceModeCentral = false)
		{
			if(bOpMode == (byte)eManMode.CENTRALISE && !forceModeCentral)
				return null;

			var contr = Database.OmniaDatabase.Instance.GetController(idAddressee);
			if (contr == null)
			{
				throw new System.Exception("Controller command exception, controller not found: id " + idAddressee);
			}

			var msg42 = new OmniaMsgContrCommand();
			msg42.PrepareToSend();
			msg42.CommandList = new List<ControllerCommand>();
			var cmd = new ControllerCommand();
			msg42.CommandList.Add(cmd);
			cmd.ControllerCode = contr.strExtCode;
			cmd.RequestId = 0;
			cmd.CommandParameters.Add("SCHEDULE_STOP", tExpiry);

			// bState is checked first: NORMAL, YELOUT and FLASH map to NORMAL, DARK and FLASH
			// whatever the mode, and ALLRED maps to MODE_ALLRED. Only after that does bOpMode pick
			// CENTRALIZE, ISOLATED or, for any other mode, TIMEPLAN with PROGRAM set to bPlan, so
			// plan 3 gives PROGRAM=3.
			if (bState == (byte)eLocalMode.NORMAL)
			{
				cmd.CommandName = "NORMAL";
			}
			else if (bState == (byte)eLocalMode.YELOUT)
			{
				cmd.CommandName = "DARK";
			}
			else if (bState == (byte)eLocalMode.FLASH)
			{
				cmd.CommandName = "FLASH";
			}
			else
			{
				if (bState == (byte)eLocalMode.ALLRED)
				{
					//forza modo centralizzato e passa al piano globale all red
					cmd.CommandName = "MODE_ALLRED";
				}
				else if (bOpMode == (byte)eManMode.CENTRALISE)
				{
					// Reached only when forceModeCentral is true, because a centralised mode
					// otherwise returns null at the top of the method.
					cmd.CommandName = "CENTRALIZE";
				}
				else if(bOpMode == (byte)eManMode.ISOLATED)
				{
					cmd.CommandName = "ISOLATED";
				}
				else // EXPLICIT
				{
					cmd.CommandName = "TIMEPLAN";
					cmd.CommandParameters.Add("PROGRAM", (int)bPlan);
				}
			}

			return msg42;
		}
	}
}
