/*
 * Base for disposable lock scopes: it stores a given ReaderWriterLockSlim, and each subclass's
 * Dispose decides how the lock is released.
 */
using System;

namespace Calrara.Server.Services
{
    public abstract class BaseLock : IDisposable
    {
        protected System.Threading.ReaderWriterLockSlim _Locks;
        public abstract void Dispose();

        public BaseLock(System.Threading.ReaderWriterLockSlim locks)
        {
            _Locks = locks;
        }
    }
}
