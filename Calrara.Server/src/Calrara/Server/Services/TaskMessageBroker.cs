/*
 * Bridges the server's internal message inbox and an external message broker (Kafka, MQTT or
 * RabbitMQ) chosen from registry settings. On start, LoadConfiguration fills the _cfg fields from
 * this task's registry section. StartMessageBroker then builds the client from those fields, hooks
 * its connection events, connects, and subscribes to the incoming topics if any are configured.
 * Work drains the inbox, turning emergency commands, controller commands and alarm pushes into
 * protobuf messages that SendMessageToBroker wraps and sends to every topic of the matching set.
 * Broker messages reaching MessageBroker_MessageReceived are unwrapped and appended as internal
 * messages to the command service's inbox, and two counters feed ConnectionsInfo.
 */
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using Calrara.Communication.Interop.Data.Traffic;
using Calrara.Server.Database;
using Calrara.Server.OmniaIP;
using Calrara.Server.Util;
using Swarco.Mizar.TC.Libs.Abstractions.Messaging;
using Swarco.Mizar.TC.Libs.DataModels.Protobuf;
using Swarco.Mizar.TC.Libs.Messaging.Abstractions;
using Swarco.Mizar.TC.Libs.Messaging.Kafka;
using Swarco.Mizar.TC.Libs.Messaging.Models;
using Swarco.Mizar.TC.Libs.Messaging.Mqtt;
using Swarco.Mizar.TC.Libs.Messaging.RabbitMq;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calrara.Server.Services
{
    /// <summary>
    /// Runs as a server core task: the base class drives OnStart, OnStop and Work, and the inbox
    /// and the logging helpers come from it.
    /// </summary>
    public class TaskMessageBroker : OmniaCoreTask
    {
        #region Private Members
        /// <summary>
        /// Message currently handled by Work; reset to null at the start of each call and
        /// reassigned on every loop pass, so the catch block in Work can log the class and subtype
        /// of the message that failed.
        /// </summary>
        private OmniaMsgHeader _messageHeader;
        private DateTime _dtNow;

        // Configuration fields
        private string _cfgServer;
        private string _cfgGroupId;
        private string _cfgUser;
        private string _cfgPassword;
        private string _cfgClientId;
        /// <summary>
        /// Topic sets are HashSets, so a name repeated in the comma-separated registry value is
        /// stored once; they are created once in the constructor and only ever added to.
        /// </summary>
        private readonly ISet<string> _cfgTopicsIncoming;
        private readonly ISet<string> _cfgTopicsOutgoingCommands;
        private readonly ISet<string> _cfgTopicsOutgoingFaultForEAMS;
        /// <summary>
        /// Holds the enum's default value until LoadConfiguration parses a registry value
        /// successfully.
        /// </summary>
        private MessageBrokerType _cfgMessageBrokerType;
        private bool _cfgUseAuthentication;
        /// <summary>
        /// Plain uint counters with no reset in the shown code; ConnectionsInfo reports them, and
        /// they wrap to 0 after uint.MaxValue.
        /// </summary>
        private uint _receivedMsgCounter;
        private uint _sentMsgCounter;

        /// <summary>
        /// Broker client; null before StartMessageBroker and again after StopMessageBroker, and
        /// created anew on every start.
        /// </summary>
        private IMessageClientWithTopic _messageBroker;

        #region Windows registry keys section 
        /// <summary>
        /// Value names read under WindowsRegistryMessageBrokerSection, one per configuration
        /// setting loaded in LoadConfiguration.
        /// </summary>
        private sealed class WindowsRegistryKeys
        {
            public static string MessageBrokerServer => "MESSAGE_BROKER_SERVER";
            public static string MessageBrokerType => "MESSAGE_BROKER_TYPE";
            public static string MessageBrokerUsername => "MESSAGE_BROKER_USERNAME";
            public static string MessageBrokerPassword => "MESSAGE_BROKER_PASSWORD";
            public static string MessageBrokerGroupId => "MESSAGE_BROKER_GROUP_ID";
            public static string MessageBrokerClientId => "MESSAGE_BROKER_CLIENT_ID";
            public static string MessageBrokerIncomingTopics => "MESSAGE_BROKER_INCOMING_TOPICS";
            public static string MessageBrokerOutgoingCommandTopics => "MESSAGE_BROKER_OUTGOING_COMMANDS_TOPICS";
            public static string MessageBrokerUseAuthentication => "MESSAGE_BROKER_USE_AUTHENTICATION";
            public static string MessageBrokerOutgoingFaultForEAMSTopics => "MESSAGE_BROKER_OUTGOING_FAULT_FOR_EAMS_TOPICS";
        }
        #endregion

        #endregion

        #region Public Members and Properties

        /// <summary>
        /// The topic sets are created here rather than in LoadConfiguration, so later starts fill
        /// the same instances.
        /// </summary>
        public TaskMessageBroker(OmniaCoreService ocs) : base(ocs, 0, 0, 0)
        {
            _cfgTopicsIncoming = new HashSet<string>();
            _cfgTopicsOutgoingCommands = new HashSet<string>();
            _cfgTopicsOutgoingFaultForEAMS = new HashSet<string>();
        }

        /// <summary>
        /// Registry section path, built from the owning service's name and this task's name joined
        /// by a backslash, for example "Svc\Message Broker Service" when the service name is "Svc".
        /// </summary>
        private string WindowsRegistryMessageBrokerSection => father.ServiceName + "\\" + TaskName;

        /// <summary>
        /// Example: 12 received and 5 sent gives "12 recv / 5 sent".
        /// </summary>
        public override string ConnectionsInfo => $"{_receivedMsgCounter} recv / {_sentMsgCounter} sent";

        public override string TaskName => "Message Broker Service";
        #endregion

        #region Override methods
        /// <summary>
        /// Drains the inbox until ReadInbox returns null. Each message is routed by its class and
        /// subtype pair, and only three pairs are handled. An exception from one message, including
        /// an InvalidCastException when the concrete type does not match its class and subtype, is
        /// logged and the loop moves on to the next message.
        /// </summary>
        public override void Work()
        {
            _messageHeader = null;
            _dtNow = DateTime.Now;
            while ((_messageHeader = ReadInbox()) != null)
            {
                try
                {
                    // Emergency command: converted to a protobuf EmergencyCommand and sent to the
                    // outgoing command topics.
                    if (_messageHeader.bClass == eOmniaServerMsgType.EmergencyVehicle && _messageHeader.bType == (byte)eOmniaServerMsgSubType.EMERGENCY_COMMAND)
                    {
                        ProcessEmergencyCommand((OmniaMsgEmgCmd)_messageHeader);
                    }
                    else if (_messageHeader.bClass == eOmniaServerMsgType.ContrCommand && _messageHeader.bType == (byte)eOmniaServerMsgSubType.MAIN_CONTROLLER_COMMAND)
                    {
                        ProcessTlcCommand((OmniaMsgContrCommand)_messageHeader);
                    }
                    else if (_messageHeader.bClass == OmniaMsgClasses.MSG_ALARMPUSH && _messageHeader.bType == OmniaAlarmPushMessageTypes.MSG_ALARM_SEND_STATE)
                    {
                        ProcessAlarmToPushAsServiceRequest((OmniaMsgAlarmToPushAsServiceRequest)_messageHeader);
                    }
                    else
                    {
                        Warning($"unexpected msg type: {_messageHeader.bClass}.{_messageHeader.bType}");
                    }
                }
                catch (Exception e)
                {
                    Warning($"unable to process message {_messageHeader.bClass}.{_messageHeader.bType}", e);
                }
            }
        }

        /// <summary>
        /// Order matters: StartMessageBroker builds the client from the _cfg fields, so the
        /// configuration must be loaded first.
        /// </summary>
        protected override void OnStart()
        {
            LoadConfiguration();
            StartMessageBroker();
        }

        protected override void OnStop()
        {
            StopMessageBroker();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Undoes StartMessageBroker's wiring. Unsubscribe and the removal of the MessageReceived
        /// handler happen under the same topic-count condition used when subscribing. The finally
        /// block clears the client reference even if Unsubscribe or a handler removal throws, so a
        /// later start always builds a fresh client.
        /// </summary>
        private void StopMessageBroker()
        {
            if (_messageBroker != null)
            {
                try
                {
                    if (_cfgTopicsIncoming.Count > 0)
                    {
                        _messageBroker.Unsubscribe();
                        _messageBroker.MessageReceived -= MessageBroker_MessageReceived;
                    }

                    _messageBroker.Connected -= MessageBroker_Connected;
                    _messageBroker.Disconnected -= MessageBroker_Disconnected;
                    
                }
                finally
                {
                    _messageBroker = null;
                }
            }
        }

        /// <summary>
        /// Each setting is read in its own try block, so a setting that fails to read or parse
        /// keeps its previous value (or the field default on the first start) while the other
        /// settings still load. Scalar settings are logged only when their value changes, and topic
        /// entries are logged when they are first added.
        /// </summary>
        private void LoadConfiguration()
        {
            try
            {
                string keyValue;
                #region MESSAGE_BROKER_TYPE
                try
                {
                    // GetKey is given a default that is used when the value is absent; ToString
                    // turns the returned object into the text that is then parsed.
                    keyValue = OmniaRegistry.Instance.GetKey(WindowsRegistryMessageBrokerSection,
                                                                        WindowsRegistryKeys.MessageBrokerType,
                                                                        "Kafka").ToString();
                    if (!string.IsNullOrEmpty(keyValue))
                    {
                        // Enum.Parse is case sensitive here and throws for names that are not
                        // members, such as "kafka" or "Redis"; the catch below then leaves the
                        // broker type unchanged.
                        var messageBroker = (MessageBrokerType)System.Enum.Parse(typeof(MessageBrokerType), keyValue);
                        if (_cfgMessageBrokerType != messageBroker)
                            Debug($"+ CONFIG {WindowsRegistryKeys.MessageBrokerType}" + " VALUE " + keyValue + " +");
                        _cfgMessageBrokerType = messageBroker;
                    }
                }
                catch (Exception e)
                {
                    Warning("unable to read MessageBrokerType setting", e);
                }
                #endregion
                #region MESSAGE_BROKER_USE_AUTHENTICATION
                try
                {
                    // The default is the integer 0, which becomes "0" after ToString.
                    keyValue = OmniaRegistry.Instance.GetKey(WindowsRegistryMessageBrokerSection,
                                                                        WindowsRegistryKeys.MessageBrokerUseAuthentication,
                                                                        0).ToString();
                    bool value = false;
                    // Only the exact text "1" enables authentication; "true", "yes" or any other
                    // value leaves it disabled.
                    if (keyValue.Equals("1"))
                    {
                        value = true;
                    }
                    Debug($"+ CONFIG {WindowsRegistryKeys.MessageBrokerUseAuthentication} VALUE " + value + " +");
                    _cfgUseAuthentication = value;
                }
                catch (Exception e)
                {
                    Warning("unable to read MessageBrokerUseAuthentication setting", e);
                }
                #endregion
                #region MESSAGE_BROKER_SERVER
                try
                {
                    keyValue = OmniaRegistry.Instance.GetKey(WindowsRegistryMessageBrokerSection,
                                                                        WindowsRegistryKeys.MessageBrokerServer,
                                                                        "localhost:9092").ToString();
                    if (!string.IsNullOrEmpty(keyValue))
                    {
                        if (_cfgServer != keyValue)
                            Debug($"+ CONFIG {WindowsRegistryKeys.MessageBrokerServer}" + " VALUE " + keyValue + " +");
                        // An empty registry value is skipped, so the field keeps its previous
                        // content.
                        _cfgServer = keyValue;
                    }
                }
                catch (Exception e)
                {
                    Warning("unable to read MessageBrokerServer setting", e);
                }
                #endregion
                #region MESSAGE_BROKER_CLIENT_ID
                try
                {
                    keyValue = OmniaRegistry.Instance.GetKey(WindowsRegistryMessageBrokerSection,
                                                                        WindowsRegistryKeys.MessageBrokerClientId,
                                                                        "omnia-server-001").ToString();
                    if (!string.IsNullOrEmpty(keyValue))
                    {
                        if (_cfgClientId != keyValue)
                            Debug($"+ CONFIG {WindowsRegistryKeys.MessageBrokerClientId}" + " VALUE " + keyValue + " +");
                        _cfgClientId = keyValue;
                    }
                }
                catch (Exception e)
                {
                    Warning("unable to read MessageBrokerClientId setting", e);
                }
                #endregion
                #region MESSAGE_BROKER_GROUP_ID
                try
                {
                    keyValue = OmniaRegistry.Instance.GetKey(WindowsRegistryMessageBrokerSection,
                                                                        WindowsRegistryKeys.MessageBrokerGroupId,
                                                                        "omnia-server-group-001").ToString();
                    if (!string.IsNullOrEmpty(keyValue))
                    {
                        if (_cfgGroupId != keyValue)
                            Debug($"+ CONFIG {WindowsRegistryKeys.MessageBrokerGroupId}" + " VALUE " + keyValue + " +");
                        // The group id is stored and logged here.
                        _cfgGroupId = keyValue;
                    }
                }
                catch (Exception e)
                {
                    Warning("unable to read MessageBrokerGroupId setting", e);
                }
                #endregion
                #region MESSAGE_BROKER_INCOMING_TOPICS
                try
                {
                    keyValue = OmniaRegistry.Instance.GetKey(WindowsRegistryMessageBrokerSection,
                                                                        WindowsRegistryKeys.MessageBrokerIncomingTopics,
                                                                        "scatsadapter.omniaserver.emergency,scatsadapter.omniaserver.command").ToString();
                    if (!string.IsNullOrEmpty(keyValue))
                    {
                        // Splits on commas and trims each piece, for example "a, b,a" yields the
                        // set {a, b}. A trailing comma, as in "a,", adds an empty topic name as
                        // well. Since the set is never cleared, topics loaded on an earlier start
                        // remain after the registry value changes.
                        var arr = keyValue.Split(',');
                        foreach (var arrItem in arr)
                        {
                            var item = arrItem.Trim();
                            if (!_cfgTopicsIncoming.Contains(item))
                            {
                                _cfgTopicsIncoming.Add(item);
                                Debug($"+ CONFIG {WindowsRegistryKeys.MessageBrokerIncomingTopics}" + " VALUE " + item + " +");
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Warning("unable to read MessageBrokerIncomingTopics setting", e);
                }
                #endregion
                #region MESSAGE_BROKER_OUTGOING_COMMANDS_TOPICS
                try
                {
                    keyValue = OmniaRegistry.Instance.GetKey(WindowsRegistryMessageBrokerSection,
                                                                        WindowsRegistryKeys.MessageBrokerOutgoingCommandTopics,
                                                                        "omniaserver.scatsadapter.command").ToString();
                    if (!string.IsNullOrEmpty(keyValue))
                    {
                        // Same comma-split, trim and de-duplicate handling as the incoming topics.
                        var arr = keyValue.Split(',');
                        foreach (var arrItem in arr)
                        {
                            var item = arrItem.Trim();
                            if (!_cfgTopicsOutgoingCommands.Contains(item))
                            {
                                _cfgTopicsOutgoingCommands.Add(item);
                                Debug($"+ CONFIG {WindowsRegistryKeys.MessageBrokerOutgoingCommandTopics}" + " VALUE " + item + " +");
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Warning("unable to read MessageBrokerOutgoingCommandTopics setting", e);
                }
                #endregion
                #region MESSAGE_BROKER_OUTGOING_FAULT_FOR_EAMS_TOPICS
                try
                {
                    keyValue = OmniaRegistry.Instance.GetKey(WindowsRegistryMessageBrokerSection,
                                                                        WindowsRegistryKeys.MessageBrokerOutgoingFaultForEAMSTopics,
                                                                        "omniaserver.servicerequestfaultadapter.alarms").ToString();
                    if (!string.IsNullOrEmpty(keyValue))
                    {
                        // Same comma-split, trim and de-duplicate handling as the other topic
                        // lists.
                        var arr = keyValue.Split(',');
                        foreach (var arrItem in arr)
                        {
                            var item = arrItem.Trim();
                            if (!_cfgTopicsOutgoingFaultForEAMS.Contains(item))
                            {
                                _cfgTopicsOutgoingFaultForEAMS.Add(item);
                                Debug($"+ CONFIG {WindowsRegistryKeys.MessageBrokerOutgoingFaultForEAMSTopics}" + " VALUE " + item + " +");
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Warning("unable to read MessageBrokerOutgoingFaultForEAMSTopics setting", e);
                }
                #endregion
                #region MESSAGE_BROKER_USERNAME
                try
                {
                    keyValue = OmniaRegistry.Instance.GetKey(WindowsRegistryMessageBrokerSection,
                                                                        WindowsRegistryKeys.MessageBrokerUsername,
                                                                        "username").ToString();
                    if (!string.IsNullOrEmpty(keyValue))
                    {
                        if (_cfgUser != keyValue)
                            Debug($"+ CONFIG {WindowsRegistryKeys.MessageBrokerUsername}" + " VALUE " + keyValue + " +");
                        _cfgUser = keyValue;
                    }
                }
                catch (Exception e)
                {
                    Warning("unable to read MessageBrokerUsername setting", e);
                }
                #endregion
                #region MESSAGE_BROKER_PASSWORD
                try
                {
                    // The registry stores the password encrypted, so the default is passed through
                    // Security.Crypt as well, letting Decrypt below treat stored and default
                    // values the same way.
                    keyValue = OmniaRegistry.Instance.GetKey(WindowsRegistryMessageBrokerSection,
                                                                        WindowsRegistryKeys.MessageBrokerPassword,
                                                                        // key in cryptate form
                                                                        Security.Crypt("password")).ToString();
                    if (!string.IsNullOrEmpty(keyValue))
                    {
                        // The comparison uses the decrypted value, and the log line masks the
                        // value instead of printing it.
                        if (_cfgPassword != Security.Decrypt(keyValue))
                            Debug($"+ CONFIG {WindowsRegistryKeys.MessageBrokerPassword} VALUE " + "*** ");
                        // key in plain text
                        _cfgPassword = Security.Decrypt(keyValue);
                    }
                }
                catch (Exception e)
                {
                    Warning("unable to read MessageBrokerPassword setting", e);
                }
                #endregion
            }
            catch
            {

            }
        }

        /// <summary>
        /// Builds the broker client for the configured type, then connects and subscribes. The
        /// client id is passed as both the consumer and the producer id. A broker type outside the
        /// three handled cases throws InvalidOperationException, which propagates out of OnStart.
        /// </summary>
        private void StartMessageBroker()
        {
            var messageBrokerConfiguration = new MessageBrokerConfiguration
            {
                BrokerType = _cfgMessageBrokerType,
                Server = _cfgServer,
                ConsumerID = _cfgClientId,
                CredentialUserName = _cfgUser,
                CredentialPassword = _cfgPassword,
                ProducerID = _cfgClientId,
                UseAuthentication = _cfgUseAuthentication
            };

            switch (_cfgMessageBrokerType)
            {
                case MessageBrokerType.Kafka:
                    _messageBroker = new KafkaClient(messageBrokerConfiguration);
                    break;
                case MessageBrokerType.Mqtt:
                    _messageBroker = new MqttClient(messageBrokerConfiguration);
                    break;
                case MessageBrokerType.Rabbit:
                    _messageBroker = new RabbitMqClient(messageBrokerConfiguration);
                    break;
                default:
                    throw new InvalidOperationException("Unsupported Broker Type.");
            }

            // Handlers are attached before Connect, so a Connected or Disconnected event raised
            // while connecting reaches them.
            _messageBroker.Connected += MessageBroker_Connected;
            _messageBroker.Disconnected += MessageBroker_Disconnected;
            _messageBroker.Connect();

            // Subscribes and hooks MessageReceived only when at least one incoming topic is
            // configured; StopMessageBroker checks the same condition before unsubscribing.
            if (_cfgTopicsIncoming.Any())
            {
                _messageBroker.MessageReceived += MessageBroker_MessageReceived;
                _messageBroker.Subscribe(_cfgTopicsIncoming);
            }
        }

        private void IncrementIncomingMessageCounter()
        {
            _receivedMsgCounter++;
        }

        private void IncrementOutgoingMessageCounter()
        {
            _sentMsgCounter++;
        }
        /// <summary>
        /// Decodes the envelope that SendMessageToBroker builds on the sending side. The body must
        /// be an Any holding an AnyObject, whose Type field is an assembly-qualified type name and
        /// whose Value holds the serialized inner message. Emergency notifications and controller
        /// command responses are turned into internal messages for the command service. Any other
        /// body or type is ignored without a log entry, and parse failures are logged as warnings.
        /// </summary>
        private void MessageBroker_MessageReceived(object sender, MessageArgsWithTopic e)
        {
            try
            {
                Debug($"Received {Calrara.Util.StringUtils.ByteArrayToHexString(e.Message)}");

                // Counted before parsing, so payloads that fail to parse or are ignored still add
                // to the received total.
                IncrementIncomingMessageCounter();

                Swarco.Mizar.TC.Libs.DataModels.Protobuf.Message message = Swarco.Mizar.TC.Libs.DataModels.Protobuf.Message.Parser.ParseFrom(e.Message);

                if (message.Body.Is(AnyObject.Descriptor))
                {
                    AnyObject anyObject = AnyObject.Parser.ParseFrom(message.Body.Value);

                    // Type.GetType returns null for a name it cannot resolve, and null matches
                    // neither branch below, so the message is dropped.
                    System.Type type = System.Type.GetType(anyObject.Type);

                    if (typeof(EmergencyNotification) == type)
                    {
                        EmergencyNotification emg = EmergencyNotification.Parser.ParseFrom(anyObject.Value);

                        // AssociatedAsset must be a GUID string; a malformed value makes the Guid
                        // constructor throw, which lands in the outer catch.
                        CController controller = OmniaDatabase.Instance.GetController(new Guid(emg.AssociatedAsset));

                        // An unknown controller GUID drops the notification without logging.
                        if (controller != null)
                        {
                            OmniaMsgEmgNotification msg = new OmniaMsgEmgNotification
                            {
                                Action = emg.Action,
                                bSenderType = 3,
                                idAddressee = controller.id
                            };
                            // PrepareToSend is called before the message is handed to the command
                            // service's inbox.
                            msg.PrepareToSend();
                            try
                            {
                                // A failure to append is swallowed, so the handler still returns
                                // normally.
                                father.taskCommandService.AppendToInbox(msg);
                            }
                            catch { }
                        }
                    }
                    else if (typeof(TrafficLightControllerCommandResponse) == type)
                    {
                        // Responses carry no controller lookup; the reply is matched to its
                        // request by RequestId.
                        TrafficLightControllerCommandResponse response = TrafficLightControllerCommandResponse.Parser.ParseFrom(anyObject.Value);

                        OmniaMsgContrReply msg = new OmniaMsgContrReply
                        {
                            Reply = new ControllerCommandResultData
                            {
                                RequestId = int.Parse(response.CommandUid),
                                Result = (ControllerCommandResultType)response.Response,
                            }
                        };
                        msg.PrepareToSend();
                        try
                        {
                            father.taskCommandService.AppendToInbox(msg);
                        }
                        catch { }
                    }
                }
            }
            catch (Exception ex)
            {
                Warning("unable to parse the broker message", ex);
            }
        }

        private void MessageBroker_Disconnected(object sender, MessageBrokerConnectionArgs e)
        {
            Warning("message broker disconnected. Reason: " + e.Reason);
        }

        private void MessageBroker_Connected(object sender, MessageBrokerConnectionArgs e)
        {
            Info("message broker connected");
        }

        /// <summary>
        /// Looks the controller up by its internal id and sends an EmergencyCommand tagged with the
        /// controller's GUID and subsystem. An unknown controller means nothing is sent and nothing
        /// is logged.
        /// </summary>
        private void ProcessEmergencyCommand(OmniaMsgEmgCmd message)
        {
            CController controller = OmniaDatabase.Instance.GetController(message.idAddressee);

            if (controller != null)
            {
                var emg = new Swarco.Mizar.TC.Libs.DataModels.Protobuf.EmergencyCommand
                {
                    UId = Guid.NewGuid().ToString(),
                    AssociatedAsset = controller.GUID.ToString(),
                    AssociatedSystem = controller.SubSystemGUID,
                    CommandTime = Timestamp.FromDateTime(message.timestamp.ToUniversalTime()),
                    Action = message.iAction,
                    Delay = (int)message.iDelay,
                    Duration = (int)message.iDuration
                };

                SendMessageToBroker(emg, _cfgTopicsOutgoingCommands);
            }
        }

        /// <summary>
        /// Converts every supported entry of the command list into a protobuf Command and sends
        /// them together as one CommandCollection, so a batch produces a single send per topic.
        /// Empty lists and unknown controllers are logged and nothing is sent.
        /// </summary>
        private void ProcessTlcCommand(OmniaMsgContrCommand message)
        {
            if(message.CommandList==null || message.CommandList.Count==0)
            {
                Info($"ProcessTlcCommand, empty command list, controller {message.idAddressee}");
                return;
            }
            CController controller = OmniaDatabase.Instance.GetController(message.idAddressee);
            if (controller == null)
            {
                Error($"ProcessTlcCommand, controller not found {message.idAddressee}");
                return;
            }
            CommandCollection commandCollection = new CommandCollection();
            foreach (var order in message.CommandList)
            {
                // Only the part before the first '$' names the command, for example "X$1" gives
                // "X"; a name without '$' is used whole.
                string commandName = order.CommandName.Split('$').First();
                // Enum.IsDefined compares names case-sensitively, so the text must match a
                // CommandType member exactly; entries that do not match are skipped.
                if (!System.Enum.IsDefined(typeof(CommandType), commandName))
                {
                    Warning("Command name not supported: " + commandName);
                    continue;
                }

                // The start time defaults to now in UTC unless a SCHEDULE_START parameter
                // overrides it.
                DateTime commandTimestamp = DateTime.UtcNow;

                Swarco.Mizar.TC.Libs.DataModels.Protobuf.Command tlcCommand = new Swarco.Mizar.TC.Libs.DataModels.Protobuf.Command
                {
                    UId = order.RequestId.ToString(),
                    AssociatedAsset = controller.GUID.ToString(),
                    AssociatedSystem = controller.SubSystemGUID,
                    Type = (CommandType)System.Enum.Parse(typeof(CommandType), commandName),
                };

                // SCHEDULE_START and SCHEDULE_STOP become the command's start and stop times and
                // are not forwarded as parameters; every other parameter is converted with ToAny.
                // A parameter that fails, for example a schedule value that is not a DateTime, is
                // logged and skipped while the command itself is still sent.
                foreach (var parameter in order.CommandParameters)
                {
                    try
                    {
                        if (parameter.Key.Equals("SCHEDULE_START"))
                        {
                            commandTimestamp = ((DateTime)order.CommandParameters["SCHEDULE_START"]).ToUniversalTime();
                        }
                        else if (parameter.Key.Equals("SCHEDULE_STOP"))
                        {
                            tlcCommand.StopTime = Timestamp.FromDateTime(((DateTime)order.CommandParameters["SCHEDULE_STOP"]).ToUniversalTime());
                        }
                        else
                        {
                            tlcCommand.Parameters.Add(new Swarco.Mizar.TC.Libs.DataModels.Protobuf.Parameter
                            {
                                Key = parameter.Key,
                                Value = parameter.Value.ToAny()
                            });
                        }
                    }
                    catch (Exception e)
                    {
                        Error($"ProcessTlcCommand parameter", e);
                    }
                }

                // Set after the parameter loop, so a SCHEDULE_START value found there is included.
                tlcCommand.StartTime = Timestamp.FromDateTime(commandTimestamp);
                commandCollection.Items.Add(tlcCommand);
                LogCommand(tlcCommand);
            }

            // The collection is empty only when every command name was unsupported.
            if (commandCollection.Items.Count > 0)
            {
                SendMessageToBroker(commandCollection, _cfgTopicsOutgoingCommands);
            }
            else
            {
                Warning("unable to process the TLC command, check the DB configuration.");
            }
        }

        /// <summary>
        /// Writes one info line per command: uid, asset, system, type and stop time, followed by
        /// each parameter's key and its unpacked value.
        /// </summary>
        private void LogCommand(Swarco.Mizar.TC.Libs.DataModels.Protobuf.Command c)
        {
            var logString = $"Tlc command: UId {c.UId}, Asset {c.AssociatedAsset}, System {c.AssociatedSystem}, Type {c.Type}, stop {c.StopTime}";
            foreach (var p in c.Parameters)
            {
                logString += $", {p.Key} {p.Value.ToObject()}";
            }
            Info(logString);
        }

        /// <summary>
        /// The alarm collection is forwarded unchanged to every fault topic.
        /// </summary>
        private void ProcessAlarmToPushAsServiceRequest(OmniaMsgAlarmToPushAsServiceRequest message)
        {
            SendMessageToBroker(message.AlarmCollectionData, _cfgTopicsOutgoingFaultForEAMS);
        }
        /// <summary>
        /// Wraps the payload in an envelope with header version 1 and subversion 0, serializes it
        /// once, and sends the same bytes to each topic in the set. A send failure on one topic is
        /// logged and the remaining topics are still tried. The sent counter grows per successful
        /// topic send, so one message sent to two topics adds 2. An empty set sends nothing.
        /// </summary>
        private void SendMessageToBroker(IMessage message, ISet<string> queueList)
        {
            Swarco.Mizar.TC.Libs.DataModels.Protobuf.Message msg = new Swarco.Mizar.TC.Libs.DataModels.Protobuf.Message
            {
                Head = new Swarco.Mizar.TC.Libs.DataModels.Protobuf.MessageHeader
                {
                    SubVersion = 0,
                    Version = 1
                },
                Body = ToAnyObject(message),
            };

            byte[] data = msg.ToByteArray();

            foreach (var item in queueList)
            {
                try
                {
                    _messageBroker.Send(item, data);
                    IncrementOutgoingMessageCounter();
                }
                catch (Exception e)
                {
                    Warning("Unable to send message to broker", e);
                }
            }
        }

        /// <summary>
        /// Double-wraps the payload. The inner AnyObject carries the payload's assembly-qualified
        /// type name and its serialized bytes, and Any.Pack adds the AnyObject type URL, which
        /// MessageBroker_MessageReceived checks with Is before resolving the name through
        /// Type.GetType.
        /// </summary>
        private Any ToAnyObject(IMessage value)
        {
            var obj = new AnyObject
            {
                Type = value.GetType().AssemblyQualifiedName,
                Value = ByteString.CopyFrom(value.ToByteArray())
            };

            return Any.Pack(obj);
        }
        #endregion
    }
}
