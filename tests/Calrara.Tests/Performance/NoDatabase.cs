using System;
using Calrara.Server.Util;
using Xunit;

namespace Calrara.Tests.Performance
{
    /// <summary>
    /// Jobs whose computations sit behind a database read get a server name (a named pipe on this
    /// machine) that fails at once where no SQL Server runs, instead of the 15 s connect timeout of
    /// an empty name. The key is restored afterwards (deleted when it was not there).
    /// </summary>
    public class NoDatabase : IDisposable
    {
        private readonly Action restore = Cleanup.Keep("Global Settings", "DATABASE_SERVER");

        public NoDatabase()
        {
            if (string.IsNullOrEmpty(OmniaRegistry.Instance.GetKey("Global Settings", "DATABASE_SERVER") as string))
                OmniaRegistry.Instance.WriteKey("Global Settings", "DATABASE_SERVER", "np:127.0.0.1");
        }

        public void Dispose()
        {
            restore();
        }
    }

    [CollectionDefinition("NoDatabase")]
    public class NoDatabaseCollection : ICollectionFixture<NoDatabase>
    {
    }
}
