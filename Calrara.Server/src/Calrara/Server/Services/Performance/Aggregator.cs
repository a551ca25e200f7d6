/*
 * Base for a job over the time window from TimeLower to TimeUpper. Subclasses implement the
 * import, aggregate and commit steps, and Dispose runs their DisposeData hook.
 */
using Calrara.Server.Util;
using System;

namespace Calrara.Server.Services.Performance
{    
    internal abstract class Aggregator : IDisposable
    {
        public DateTime TimeLower { get; private set; }

        public DateTime TimeUpper { get; private set; }

        public Aggregator(DateTime timeLower, DateTime timeUpper)
        {
            TimeLower = timeLower;
            TimeUpper = timeUpper;
        }

        public void Dispose()
        {
            DisposeData();

            GC.SuppressFinalize(this);
        }

        public abstract void DisposeData();

        public abstract int ImportData();

        public abstract void AggregateData();

        public abstract bool CommitData();
    }
}
