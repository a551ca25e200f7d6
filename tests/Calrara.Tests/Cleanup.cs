using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Calrara.Server.Util;
using Microsoft.Win32;

namespace Calrara.Tests
{
    /// <summary>
    /// Leaves the machine registry and the temp folder as the run found them. A section of a test's
    /// own (under Tests\) is deleted when its test is done, and again when the run ends, as a task
    /// that outlived its test may write its defaults back; so is a Tests section the run made. Keys a
    /// test writes in the server's own sections get their old values back, or go when they had none.
    /// Mono writes the registry a few seconds late, so each restore is flushed at once.
    /// </summary>
    public static class Cleanup
    {
        private static readonly List<Action> atEnd = new List<Action>();

        static Cleanup()
        {
            AtEnd(Keep("Tests"));
            // the server's sections whose defaults the code under test writes on first read
            foreach (string section in new[] { "Global Settings", "Omnia Web API Service", Calrara.Server.Services.OmniaCoreService.CoreServiceName + "\\Signal Feedback" })
                AtEnd(Keep(section));
            // Twice, each step on its own: a task that outlived its test may still be writing its
            // section while it is deleted.
            AppDomain.CurrentDomain.ProcessExit += (s, e) =>
            {
                lock (atEnd)
                    for (int pass = 0; pass < 2; pass++)
                        foreach (Action cleanUp in atEnd)
                            try { cleanUp(); } catch (Exception) { }
            };
        }

        /// <summary>Takes the registry's state before any test runs.</summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void BeforeAnyTest()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Cleanup).TypeHandle);
        }

        private static string Path(string section)
        {
            return "SOFTWARE\\" + OmniaRegistry.Instance.ServiceName + "\\" + section;
        }

        /// <summary>Runs a clean-up when the run ends, last registered first.</summary>
        public static void AtEnd(Action cleanUp)
        {
            lock (atEnd) atEnd.Insert(0, cleanUp);
        }

        /// <summary>A new section of a test's own, deleted by Delete or at the end of the run.</summary>
        public static string NewSection(string name)
        {
            string section = "Tests\\" + name + Guid.NewGuid().ToString("N");
            AtEnd(() => Delete(section));
            return section;
        }

        /// <summary>A new folder name in the temp folder (the folder is not made), deleted at the end of the run.</summary>
        public static string TempFolder(string prefix)
        {
            string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N"));
            AtEnd(() => { if (Directory.Exists(dir)) Directory.Delete(dir, true); });
            return dir;
        }

        public static void Delete(string section)
        {
            Registry.LocalMachine.DeleteSubKeyTree(Path(section), false);
        }

        /// <summary>
        /// The values a section has now (of the keys given, or all), put back by the action returned:
        /// values added since are deleted, and the section too when the run made it and left it empty.
        /// </summary>
        public static Action Keep(string section, params string[] keys)
        {
            var old = new Dictionary<string, object>();
            bool existed;
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Path(section)))
            {
                existed = key != null;
                if (existed)
                    foreach (string name in key.GetValueNames())
                        old[name] = key.GetValue(name);
            }
            Func<string, bool> kept = name => keys.Length == 0 || keys.Contains(name);
            return () =>
            {
                bool empty;
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Path(section), true))
                {
                    if (key == null)
                        return;
                    foreach (string name in key.GetValueNames().Where(kept))
                        if (!old.ContainsKey(name))
                            key.DeleteValue(name);
                    foreach (var value in old.Where(v => kept(v.Key) && !Equals(v.Value, key.GetValue(v.Key))))
                        key.SetValue(value.Key, value.Value);
                    key.Flush();
                    empty = key.ValueCount == 0 && key.SubKeyCount == 0;
                }
                if (!existed && empty)
                    Registry.LocalMachine.DeleteSubKey(Path(section), false);
            };
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>The compiler's module initializer attribute, absent from net48.</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute { }
}
