namespace Calrara.Server.Services.Plugins.RTD
{
    /// <summary>
    /// Real-time data report (stored procedure ReportRtd over the last interval).
    /// </summary>
    public class RtdJob : PeriodicReportJob
    {
        protected override string StoredProcedure => "ReportRtd";
        protected override string Folder => "RTD";
        protected override string RegistrySection => @"Omnia Reporting Service\Jobs\RTD Reports";
    }
}
