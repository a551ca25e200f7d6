// Stand-in for the Windows Service Control Manager (SCM), which these machines lack.
// Mono's mono-service starts only the first service of an exe; this host starts them all:
// it loads the server exe in an application domain that reads the exe's own .config, sets
// Mono's ServiceBase run hook (the private static field RunService, the one mono-service
// uses), invokes the exe's Main, and calls OnStart on every service that Main hands to
// ServiceBase.Run. On Ctrl+C or SIGTERM it calls OnStop on each, in reverse order.
using System;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using Mono.Unix;
using Mono.Unix.Native;

namespace ScmHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: mono ScmHost.exe <server.exe> [service args]");
                return 2;
            }
            string exe = Path.GetFullPath(args[0]);
            var setup = new AppDomainSetup
            {
                ApplicationBase = Path.GetDirectoryName(exe),
                ConfigurationFile = exe + ".config"
            };
            AppDomain domain = AppDomain.CreateDomain("ScmHost:" + Path.GetFileName(exe), null, setup);
            var runner = (Runner)domain.CreateInstanceFromAndUnwrap(typeof(Runner).Assembly.Location, typeof(Runner).FullName);
            string[] serviceArgs = new string[args.Length - 1];
            Array.Copy(args, 1, serviceArgs, 0, serviceArgs.Length);
            return runner.Run(exe, serviceArgs);
        }
    }

    /// <summary>Runs inside the server's application domain.</summary>
    public class Runner : MarshalByRefObject
    {
        private string[] serviceArgs;
        private int started;

        public int Run(string exe, string[] args)
        {
            serviceArgs = args;
            Environment.CurrentDirectory = Path.GetDirectoryName(exe);
            FieldInfo hook = typeof(ServiceBase).GetField("RunService", BindingFlags.Static | BindingFlags.NonPublic);
            if (hook == null)
            {
                Console.Error.WriteLine("ScmHost: this ServiceBase has no RunService hook (Mono only)");
                return 1;
            }
            hook.SetValue(null, Delegate.CreateDelegate(hook.FieldType, this, typeof(Runner).GetMethod("RunServices", BindingFlags.Instance | BindingFlags.NonPublic)));

            // ExecuteAssembly (not a reflection call of Main) makes the exe this domain's entry
            // assembly, as when the SCM starts it: the server finds its folder through it.
            AppDomain.CurrentDomain.ExecuteAssembly(exe, args);
            // Main returns when ServiceBase.Run returns; no service ran if it never reached it.
            return started > 0 ? 0 : 1;
        }

        private void RunServices(ServiceBase[] services)
        {
            MethodInfo onStart = typeof(ServiceBase).GetMethod("OnStart", BindingFlags.Instance | BindingFlags.NonPublic);
            MethodInfo onStop = typeof(ServiceBase).GetMethod("OnStop", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (ServiceBase service in services)
            {
                try
                {
                    onStart.Invoke(service, new object[] { serviceArgs });
                    started++;
                    Console.WriteLine("ScmHost: started " + service.ServiceName);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("ScmHost: " + service.ServiceName + " failed to start: " + (ex.InnerException ?? ex).Message);
                }
            }
            Console.WriteLine("ScmHost: " + started + " of " + services.Length + " services started; Ctrl+C or SIGTERM stops them");

            UnixSignal[] signals = { new UnixSignal(Signum.SIGINT), new UnixSignal(Signum.SIGTERM) };
            UnixSignal.WaitAny(signals);

            for (int i = services.Length - 1; i >= 0; i--)
            {
                try
                {
                    onStop.Invoke(services[i], null);
                    Console.WriteLine("ScmHost: stopped " + services[i].ServiceName);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("ScmHost: " + services[i].ServiceName + " failed to stop: " + (ex.InnerException ?? ex).Message);
                }
            }
        }
    }
}
