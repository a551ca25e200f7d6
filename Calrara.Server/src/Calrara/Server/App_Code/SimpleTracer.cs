/*
 * Web API trace writer. It lets the framework fill a fresh TraceRecord through its callback, then
 * writes the record as operator;operation;message text. The text goes both to System.Diagnostics
 * trace under the record's category and to Logger at debug level.
 */
using Calrara.Server.Util;
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Web.Http.Tracing;
using TraceLevel = System.Web.Http.Tracing.TraceLevel;

namespace Calrara.Server.App_Code
{
    public class SimpleTracer : ITraceWriter
    {
        public void Trace(HttpRequestMessage request, string category,
            TraceLevel level, Action<TraceRecord> traceAction)
        {

            TraceRecord rec = new TraceRecord(request, category, level);
            traceAction(rec);
            WriteTrace(rec);

        }

        protected void WriteTrace(TraceRecord rec)
        {
            string message = String.Format("{0};{1};{2}", rec.Operator, rec.Operation, rec.Message);
            System.Diagnostics.Trace.WriteLine(message, rec.Category);
            Logger.Instance.Debug(message, null);
        }
    }
}
