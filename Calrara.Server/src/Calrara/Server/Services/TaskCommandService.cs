/*
 * Keeps the bookkeeping of controller commands between the core and the links. Work first drains
 * the inbox, then drops pending commands older than m_timeout seconds, so expiry is checked only
 * when Work runs. m_pending maps each RequestId to its command and the time it was registered.
 * Results keeps every reply by RequestId, and EmergencyActions the latest action per controller;
 * each is locked while used. OnStart replaces the 60-second default timeout from the registry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Calrara.Server.Util;
using Calrara.Server.OmniaIP;
using Calrara.Communication.Interop.Data.Traffic;

namespace Calrara.Server.Services
{
    /// <summary>
    /// Command service (OmniaCoreService.taskCommandService): routes controller commands to the link
    /// that executes them and matches the replies. Plan commands (4.1) go to the Scae adapter,
    /// controller (4.2) and emergency (10.2) commands to the message broker; a reply (4.3) closes the
    /// pending command with its RequestId, a revoke (4.4) drops those it names, and a pending command
    /// with no reply after CommandTimeout seconds is dropped with a warning. Emergency notifications
    /// (10.4) are kept per controller.
    /// </summary>
    public class TaskCommandService : OmniaCoreTask
    {
        /// <summary>
        /// Keyed by RequestId: a second command with the same id replaces the first and restarts
        /// its clock.
        /// </summary>
        private readonly Dictionary<int, KeyValuePair<ControllerCommand, DateTime>> m_pending = new Dictionary<int, KeyValuePair<ControllerCommand, DateTime>>();
        /// <summary>
        /// Replies are stored here even for unknown or expired commands; a later reply with the
        /// same RequestId overwrites the earlier one, and nothing in this class removes entries.
        /// </summary>
        public readonly Dictionary<int, ControllerCommandResultData> Results = new Dictionary<int, ControllerCommandResultData>();
        public readonly Dictionary<int, int> EmergencyActions = new Dictionary<int, int>();
        private int m_timeout = 60;

        public TaskCommandService(OmniaCoreService ocs) : base(ocs, 0, 0, 0)
        {
        }

        public override string TaskName { get { return "Command Service"; } }

        public override string AdditionalInfo { get { lock (m_pending) return m_pending.Count + " commands pending"; } }

        protected override void OnStart()
        {
            // Read from the task's own registry section, ServiceName\Command Service, value
            // CommandTimeout; 60 seconds when absent.
            m_timeout = Convert.ToInt32(OmniaRegistry.Instance.GetKey(father.ServiceName + "\\" + TaskName, "CommandTimeout", 60));
        }

        public override void Work()
        {
            OmniaMsgHeader msg;
            while ((msg = ReadInbox()) != null)
            {
                // Tested before the type checks, so a plan command never reaches the pending
                // bookkeeping below, whatever its message type.
                if (msg.bClass == eOmniaServerMsgType.ContrCommand && msg.bType == (byte)eOmniaServerMsgSubType.PLAN_COMMAND)
                {
                    if (!AppendToInbox(father.taskScae, msg))
                        Warning("plan command for controller " + msg.idAddressee + " not delivered: Scae adapter not running");
                }
                else if (msg is OmniaMsgContrCommand cmd)
                {
                    // Commands are registered even if the forwarding below fails; such a command
                    // then leaves m_pending only through a reply, a revoke or the timeout. A null
                    // CommandList registers nothing.
                    lock (m_pending)
                        foreach (ControllerCommand c in cmd.CommandList ?? new List<ControllerCommand>())
                            m_pending[c.RequestId] = new KeyValuePair<ControllerCommand, DateTime>(c, DateTime.Now);
                    Info("command " + cmd);
                    if (!AppendToInbox(father.taskMessageBroker, msg))
                        Warning("command not delivered: message broker not running");
                }
                else if (msg is OmniaMsgEmgCmd)
                {
                    if (!AppendToInbox(father.taskMessageBroker, msg))
                        Warning("emergency command not delivered: message broker not running");
                }
                else if (msg is OmniaMsgContrReply reply)
                {
                    ControllerCommandResultData r = reply.Reply;
                    bool known;
                    lock (m_pending)
                    {
                        // Remove is false for a RequestId never registered or already answered,
                        // revoked or expired; the reply is still kept in Results.
                        known = m_pending.Remove(r.RequestId);
                        Results[r.RequestId] = r;
                    }
                    if (known)
                        Info("command " + r.RequestId + " result " + r.Result);
                    else
                        Warning("reply to unknown command " + r.RequestId + ": " + r.Result);
                }
                else if (msg is OmniaMsgContrCommandCancel revoke)
                {
                    // A revoke only forgets the commands here; nothing is forwarded to the links.
                    foreach (ControllerCommandCancel c in revoke.CommandList ?? new List<ControllerCommandCancel>())
                    {
                        bool known;
                        lock (m_pending)
                            known = m_pending.Remove(c.RequestId);
                        if (known)
                            Info("command " + c.RequestId + " revoked by user " + revoke.UserId);
                        else
                            Warning("revoke of unknown command " + c.RequestId + " by user " + revoke.UserId);
                    }
                }
                else if (msg is OmniaMsgEmgNotification emg)
                {
                    // A later notification for the same controller replaces the earlier action.
                    lock (EmergencyActions)
                        EmergencyActions[emg.idAddressee] = emg.Action;
                    Info("emergency action " + emg.Action + " on controller " + emg.idAddressee);
                }
                else
                    Warning("Unexpected msg type " + msg.bClass + "." + msg.bType);
            }

            lock (m_pending)
            {
                // The expired entries are copied with ToList before removal. With a 60 s timeout,
                // a command registered at 10:00:00 is dropped by the first Work after 10:01:00.
                foreach (var p in m_pending.Where(p => p.Value.Value.AddSeconds(m_timeout) < DateTime.Now).ToList())
                {
                    m_pending.Remove(p.Key);
                    Warning("no reply to command " + p.Key + " (" + p.Value.Key.CommandName + " to " + p.Value.Key.ControllerCode + ")");
                }
            }
        }
    }
}
