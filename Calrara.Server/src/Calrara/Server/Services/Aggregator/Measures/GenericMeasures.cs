/*
 * Base for a list of measures that subclasses merge, through Aggregate, into one measure stamped
 * with a given time; CreateInstance picks the concrete list for a measure type, so callers can
 * collect measures without naming the subclass.
 */
using System;
using System.Collections.Generic;

namespace Calrara.Server.Services.Aggregator.Measures
{
    abstract class GenericMeasures : List<GenericMeasure>
    {
        public bool HasMeasures => Count > 0;

        /// <summary>
        /// Aggregates the measures.
        /// </summary>
        /// <param name="timestamp"></param>
        /// <returns>Aggregated measure</returns>
        public abstract GenericMeasure Aggregate(DateTime timestamp);

        /// <summary>
        /// Unknown, or any value outside the three handled types, yields null.
        /// </summary>
        public static GenericMeasures CreateInstance(GenericMeasure.Types measureType)
        {
            GenericMeasures result = null;

            switch (measureType)
            {
                case GenericMeasure.Types.Traffic:
                    result = new TrafficMeasures();
                    break;
                case GenericMeasure.Types.TrafficClassified:
                    result = new TrafficClassifiedMeasures();
                    break;
                case GenericMeasure.Types.TrafficAVC:
                    result = new TrafficAVCMeasures();
                    break;
            }

            return result;
        }
    }
}
