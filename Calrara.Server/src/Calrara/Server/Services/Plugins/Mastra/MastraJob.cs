namespace Calrara.Server.Services.Plugins.Mastra
{
    /// <summary>
    /// Daily Mastra report (stored procedure ReportMastra over the previous day), 5 minutes past
    /// midnight.
    /// </summary>
    public class MastraJob : PeriodicReportJob
    {
        public MastraJob()
        {
            offlineInterval = 86400000;
            offlineOffset = 300000;
        }

        protected override string StoredProcedure => "ReportMastra";
        protected override string Folder => "Mastra";
        protected override string RegistrySection => @"Omnia Reporting Service\Jobs\Mastra Reports";
    }
}
