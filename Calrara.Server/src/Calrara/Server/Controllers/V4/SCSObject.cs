/*
 * Defines XML-serializable data shapes: an empty base type, a supported measure with type, unit
 * and aggregation period, and a list serialized under a SupportedMeasures root.
 */
using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V4
{
    public class SCSObject
    {

    }

    public class SupportedMeasure : SCSObject
    {
        public string MeasureType { get; set; }

        public string UnitOfMeasure { get; set; }

        public int AggregationPeriod { get; set; }
    }

    [XmlRoot("SupportedMeasures")]
    public class SupportedMeasuresContainer : List<SupportedMeasure>
    {

    }
}
