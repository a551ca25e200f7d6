/*
 * Asks for earlier controller requests to be cancelled, each entry giving a RequestId and a
 * RelatedRequests flag. The message is sent under the ContrCommand class with the
 * MAIN_CONTROLLER_CANCEL subtype.
 */
using Calrara.Communication.Interop.Data.Traffic;
using System.Collections.Generic;

namespace Calrara.Server.OmniaIP
{
	public class OmniaMsgContrCommandCancel : OmniaMsgHeader
	{
		public List<ControllerCommandCancel> CommandList;
		public int UserId = -1;

		public override void PrepareToSend()
		{
			bClass = eOmniaServerMsgType.ContrCommand;
			bType = (byte)(eOmniaServerMsgSubType.MAIN_CONTROLLER_CANCEL);
		}
	}

	public class ControllerCommandCancel
	{
		public int RequestId;
		public bool RelatedRequests;
	}
}
