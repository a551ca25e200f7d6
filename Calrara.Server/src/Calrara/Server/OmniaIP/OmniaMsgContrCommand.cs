/*
 * Defines a message carrying a list of controller commands issued by a user, and a separate
 * feedback message reporting a command's result. OmniaMsgContrCommand is stamped ContrCommand /
 * MAIN_CONTROLLER_COMMAND and renders a readable summary. OmniaMsgDataLakeFeedback writes the
 * header followed by two 4-byte integers.
 */
using Calrara.Communication.Interop.Data.Traffic;
using System;
using System.Collections.Generic;

namespace Calrara.Server.OmniaIP
{
	public class OmniaMsgContrCommand : OmniaMsgHeader
	{
		public List<ControllerCommand> CommandList;
		public int UserId = -1;

		public override void PrepareToSend()
		{
			bClass = eOmniaServerMsgType.ContrCommand;
			bType = (byte)(eOmniaServerMsgSubType.MAIN_CONTROLLER_COMMAND);
		}

		/// <summary>
		/// Needs CommandList and each command's CommandParameters to be set, or the loops throw.
		/// One command gives text like "user 5 to controller C1 command FLASH (A=1, ) - ", with a
		/// separator after every parameter and every command.
		/// </summary>
		public override string ToString()
		{
			string ret = "user " + UserId;
            foreach (var cmd in CommandList)
			{
				ret += " to controller " + cmd.ControllerCode + " command " + cmd.CommandName + " (";

				foreach(var param in cmd.CommandParameters)
					ret +=  param.Key + "=" + param.Value + ", ";

				ret += ") - ";
			}
			return ret;
		}
	}

	public class OmniaMsgDataLakeFeedback : OmniaMsgHeader
	{
		public int CommandId { get; set; }
		public ControllerCommandResultType Status { get; set; }

		public OmniaMsgDataLakeFeedback(int commandId, ControllerCommandResultType status)
		{
			CommandId = commandId;
			Status = status;
		}

		/// <summary>
		/// Only the class is set here; the subtype byte keeps whatever value it already had.
		/// </summary>
		public override void PrepareToSend()
		{
			bClass = eOmniaServerMsgType.ContrDataLake;
		}

		/// <summary>
		/// The payload is CommandId and then the numeric Status, each 4 bytes starting at
		/// iHeadSize, so the returned length is iHeadSize + 8.
		/// </summary>
		public override int ToByteArray(Byte[] vMsg)
		{
			base.ToByteArray(vMsg);

			int iPos = iHeadSize;

			IntToByteArray(vMsg, iPos, this.CommandId);
			iPos += 4;

			IntToByteArray(vMsg, iPos, (int)this.Status);
			iPos += 4;

			// Returns the end after the status, so the returned length matches the bytes written.
			return iPos;
		}
	}
}
