/*
 * Describes measure types, filled by the parking house SupportedMeasures endpoints; SupportedValue
 * fills SupportedCommandParameter value lists.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Calrara.Server.Controllers.V1
{
    public class SupportedMeasure : SCSObject
    {
        public string MeasureType { get; set; }

        public string UnitOfMeasure { get; set; }

        /// <summary>
        /// Filled from the device's TimeResolution, or fixed at 60 for the all-devices list.
        /// </summary>
        public int AggregationPeriod { get; set; }
    }

    [XmlRoot("SupportedMeasures")]
    public class SupportedMeasuresContainer: List<SupportedMeasure>
    {
    }

	public class SupportedValue
	{
        public string Value { get; set; }
		
		public string Detail { get; set; }
	}
}
