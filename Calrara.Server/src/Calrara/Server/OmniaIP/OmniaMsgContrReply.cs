/*
 * Carries a controller's answer to a command: a result code, a request id and optional ASCII text.
 * FromByteArray and ToByteArray share one layout after the header. That layout is one result byte
 * stored as the enum value minus one, then a 4-byte request id in machine byte order, then the
 * text, then one trailing byte.
 */
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.Traffic;
using System;
using System.Text;

namespace Calrara.Server.OmniaIP
{
	public class OmniaMsgContrReply : OmniaMsgHeader
	{
		public ControllerCommandResultData Reply;
        public AdapterIdentity ClientAdapter;

        public override void PrepareToSend()
		{
			bClass = eOmniaServerMsgType.ContrCommand;
			bType = (byte)(eOmniaServerMsgSubType.MAIN_CONTROLLER_REPLY);
		}

		#region FromByteArray Membro di IByteSerializable

		/// <returns>0 se riuscito</returns>    
		public override int FromByteArray(Byte[] vMsg, int iLen)
		{
			if (base.FromByteArray(vMsg, iLen) != 0)
				return -1;

			// Five bytes past the header is the minimum, one result byte and four request id
			// bytes; the text may be empty.
			if (vMsg == null || iLen < iHeadSize + 5 || iLen > vMsg.Length)
				return -2;

			int iPos = iHeadSize;

			Reply = new Calrara.Communication.Interop.Data.Traffic.ControllerCommandResultData();

			Reply.Result = (ControllerCommandResultType)(vMsg[iPos++] + 1);

			Reply.RequestId = BitConverter.ToInt32(vMsg, iPos);
			iPos += 4;

			// The last byte of the message is left out of the text. For iLen = iHeadSize + 12 the
			// text spans 12 - 5 - 1 = 6 bytes. With exactly iHeadSize + 5 the length is -1, so the
			// text is empty.
			int iInfoLen = iLen - iPos - 1;
			Reply.AdditionalInformation = iInfoLen > 0 ? Encoding.ASCII.GetString(vMsg, iPos, iInfoLen) : string.Empty;

			return 0;
		}

		#endregion // FromByteArray Membro di IByteSerializable

		#region ToByteArray

		public override Int32 ToByteArray(Byte[] vMsg)
		{
			base.ToByteArray(vMsg);

			int iPos = iHeadSize;

			// Written as the enum value minus one, matching the +1 applied when reading. A
			// trailing byte follows the text.
			vMsg[iPos++] = (Byte)((int)Reply.Result - 1);

			var reqIdBytes = BitConverter.GetBytes(Reply.RequestId);
			for (int i = 0; i < reqIdBytes.Length; i++)
				vMsg[iPos++] = reqIdBytes[i];

			// AdditionalInformation must be non-null here, and any non-ASCII character is written
			// as '?'.
			var add = Encoding.ASCII.GetBytes(Reply.AdditionalInformation);
			for (int i = 0; i < add.Length; i++)
				vMsg[iPos++] = add[i];
			vMsg[iPos++] = 0;

			return iPos;
		}

		#endregion ToByteArray
	}
}
