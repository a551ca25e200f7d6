using System;
using System.Collections.Generic;

using Calrara.Server.Util;

namespace Calrara.Server.Services
{
    /// <summary>
    /// The core: the hub every other part posts to. StartService creates its tasks and starts each one
    /// whose &lt;service&gt;\&lt;TaskName&gt;\Enabled key is 1 (written with the task's default when missing).
    /// A MasterHost key makes this server a slave of that master (ServiceBroker.SlaveConfiguration).
    /// </summary>
    public class OmniaCoreService : OmniaWatchableService
    {
        public TaskCommunicationService taskCommunicationService;
        public TaskTrafficDirectory taskTrafficDirectory;
        public TaskSignalFeedback taskSignal;
        public TaskScaeAdapter taskScae;
        public TaskUtopiaAdapter taskUtopia;
        public TaskPriorityService taskPriority;
        public TaskMessageBroker taskMessageBroker;
        public TaskTrafficCollector taskTrafColl;
        public TaskCollector taskCollector;
        public TaskMasterForwarder taskMasterForwarder;
        public TaskDiagnostic taskDiagno;
        public TaskCommandService taskCommandService;
        public TaskVehicleInformation taskVehicleInformation;
        public TaskClassCentre taskClassCentre;
        public TaskWatcher taskWatcher;

        /// <summary>The tasks in start order, each with its default for the Enabled key.</summary>
        private readonly List<KeyValuePair<OmniaCoreTask, bool>> m_tasks = new List<KeyValuePair<OmniaCoreTask, bool>>();

        public const string CoreServiceName = "Omnia Core Service";

        public OmniaCoreService() : base()
        {
            this.ServiceName = CoreServiceName;
        }

        public List<OmniaCoreTask> Tasks
        {
            get { return m_tasks.ConvertAll(t => t.Key); }
        }

        private T Add<T>(T task, bool enabledByDefault) where T : OmniaCoreTask
        {
            m_tasks.Add(new KeyValuePair<OmniaCoreTask, bool>(task, enabledByDefault));
            return task;
        }

        /// <summary>Creates the tasks; the tasks read their father's fields, so all exist before any starts.</summary>
        public void CreateTasks()
        {
            m_tasks.Clear();
            // the sinks first, so that nothing is posted to a task not yet running
            taskTrafColl = Add(new TaskTrafficCollector(this), true);
            taskCollector = Add(new TaskCollector(this), true);
            taskDiagno = Add(new TaskDiagnostic(this), true);
            taskVehicleInformation = Add(new TaskVehicleInformation(this), true);
            taskMasterForwarder = Add(new TaskMasterForwarder(this), true);
            taskTrafficDirectory = Add(new TaskTrafficDirectory(this), true);
            taskCommandService = Add(new TaskCommandService(this), true);
            // links to outside systems: off until configured
            taskSignal = Add(new TaskSignalFeedback(this), false);
            taskScae = Add(new TaskScaeAdapter(this), false);
            taskUtopia = Add(new TaskUtopiaAdapter(this), false);
            // subscribes to the Utopia adapter in its constructor
            taskPriority = Add(new TaskPriorityService(this), true);
            taskMessageBroker = Add(new TaskMessageBroker(this), false);
            taskClassCentre = Add(new TaskClassCentre(this), true);
            taskCommunicationService = Add(new TaskCommunicationService(this), true);
            taskWatcher = Add(new TaskWatcher(this), true);
        }

        protected override void StartService()
        {
            object master = OmniaRegistry.Instance.GetKey(ServiceName, "MasterHost", "");
            if (!string.IsNullOrEmpty(master as string))
            {
                OmniaSlaveConfiguration cfg = new OmniaSlaveConfiguration
                {
                    MasterHost = (string)master,
                    MasterPort = Convert.ToInt32(OmniaRegistry.Instance.GetKey(ServiceName, "MasterPort", 8088)),
                    SubSystemID = Convert.ToInt32(OmniaRegistry.Instance.GetKey(ServiceName, "SubSystemID", 0))
                };
                if (cfg.ValidateConfiguration())
                    ServiceBroker.Instance.SlaveConfiguration = cfg;
            }

            CreateTasks();
            foreach (KeyValuePair<OmniaCoreTask, bool> t in m_tasks)
            {
                if (t.Key.IsEnabled(t.Value))
                    t.Key.Start();
                else
                    Logger.Instance.Info(ServiceName + " - " + t.Key.TaskName + " disabled");
            }
        }

        protected override void StopService()
        {
            for (int i = m_tasks.Count - 1; i >= 0; i--)
                if (m_tasks[i].Key.IsRunning)
                    m_tasks[i].Key.Stop();
        }

        public override string GetServiceCard()
        {
            string card = base.GetServiceCard();
            foreach (KeyValuePair<OmniaCoreTask, bool> t in m_tasks)
                card += Environment.NewLine + t.Key.TaskName + ": " + t.Key.Status + ", mail " + t.Key.MailReceived + "/" + t.Key.MailUnread + " " + t.Key.AdditionalInfo;
            return card;
        }
    }
}
