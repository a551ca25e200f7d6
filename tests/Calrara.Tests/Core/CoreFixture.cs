using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Calrara.Server.Database;
using Calrara.Server.OmniaIP;
using Calrara.Server.Services;
using Calrara.Server.Util;

namespace Calrara.Tests.Core
{
    /// <summary>
    /// A core service under its own registry section, known to itself only (no alarms service), with
    /// log4net switched on in memory so that the tasks' events are recorded. The section goes at End
    /// or at the end of the run.
    /// </summary>
    public class TestCore : OmniaCoreService
    {
        static TestCore()
        {
            if (!log4net.LogManager.GetRepository().Configured)
                log4net.Config.BasicConfigurator.Configure(new log4net.Appender.MemoryAppender());
        }

        public TestCore()
        {
            ServiceName = Cleanup.NewSection("Core ");
            SetKnownServices(new OmniaService[] { this });
        }

        public void Begin() { StartService(); }

        public void End()
        {
            StopService();
            Cleanup.Delete(ServiceName);
        }

        public void Enable(string taskName, bool enabled)
        {
            OmniaRegistry.Instance.WriteKey(ServiceName + "\\" + taskName, "Enabled", enabled ? 1 : 0);
        }

        public static bool WaitFor(Func<bool> condition, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Thread.Sleep(20);
            }
            return true;
        }

        public static bool Logged(OmniaCoreTask task, string text)
        {
            return WaitFor(() => task.Events.Any(e => e.Description.Contains(text)));
        }

        /// <summary>A core of the plain type with the given known services, as another service finds it (by its exact type).</summary>
        public static OmniaCoreService Plain(params OmniaService[] others)
        {
            var core = new OmniaCoreService { ServiceName = Cleanup.NewSection("Core ") };
            core.SetKnownServices(new OmniaService[] { core }.Concat(others).ToArray());
            return core;
        }

        /// <summary>Starts or stops a service as the service host does (OnStart, OnStop).</summary>
        public static void Run(OmniaService service, bool start)
        {
            typeof(OmniaService).GetMethod(start ? "OnStart" : "OnStop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, start ? new object[] { null } : null);
        }

        /// <summary>
        /// Puts a controller in the database's controller cache (with no SQL Server it keeps what it
        /// holds); the returned action takes it out again.
        /// </summary>
        public static Action Seed(CController contr)
        {
            OmniaDatabase db = OmniaDatabase.Instance;
            db.ControllerList[contr.id] = contr;
            var byCode = (Dictionary<string, CController>)typeof(OmniaDatabase).GetField("controllersByCode", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(db);
            byCode[contr.strExtCode] = contr;
            return () => { db.ControllerList.Remove(contr.id); byCode.Remove(contr.strExtCode); };
        }
    }

    /// <summary>Stands in for the message broker task where a test reads what the core sends to it.</summary>
    public class ProbeBroker : TaskMessageBroker
    {
        public readonly List<OmniaMsgHeader> Received = new List<OmniaMsgHeader>();

        public ProbeBroker(OmniaCoreService core) : base(core) { }

        protected override void OnStart() { }

        protected override void OnStop() { }

        public override void Work()
        {
            OmniaMsgHeader m;
            while ((m = ReadInbox()) != null)
                lock (Received) Received.Add(m);
        }
    }

    /// <summary>Stands in for the communication task where a test reads what the core sends to it.</summary>
    public class ProbeCommunication : TaskCommunicationService
    {
        public readonly List<OmniaMsgHeader> Received = new List<OmniaMsgHeader>();

        public ProbeCommunication(OmniaCoreService core) : base(core) { }

        protected override void OnStart() { }

        public override void Work()
        {
            OmniaMsgHeader m;
            while ((m = ReadInbox()) != null)
                lock (Received) Received.Add(m);
        }
    }
}
