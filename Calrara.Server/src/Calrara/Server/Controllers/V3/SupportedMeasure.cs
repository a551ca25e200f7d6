/*
 * Describes one supported measure by its type, unit and aggregation period, which defaults to
 * zero.
 */
namespace Calrara.Server.Controllers.V3
{
    public class SupportedMeasure : SCSObject
    {
        public string MeasureType { get; set; }
        public string UnitOfMeasure { get; set; }
        public int AggregationPeriod { get; set; }

        public SupportedMeasure()
        {

        }
    }
}
