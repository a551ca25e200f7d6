using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Calrara.Server.Controllers.V1;

namespace Calrara.Server.Controllers.V3
{
    public static class PropertiesHelper
    {
        /// <summary>
        /// Map action DataTable row into Measures. Column of the passed results DataTable must match with
        /// the supported measures names.
        /// </summary>
        /// <param name="results">DataTable Rows match to Measure | Columns match to measure/SupportedMeasure names</param>
        /// <param name="supportedMeasures">Supported measure names to be mapped.</param>
        public static Measurement MapPropertiesToMeasures(this DataTable results, List<String> supportedMeasures)
        {
            var response = new Measurement();

            if (results != null)
            {
                response.Measures = results.AsEnumerable()
                                    .Select(row => new Measure
                                    {
                                        Data = supportedMeasures.Select(name => new Datum { Key = name, Value = row.IsNull(name) ? "-1" : row[name]?.ToString() ?? "-1" }).ToList()
                                    })
                                    .ToList();
            }

            if (response.Measures?.Any() != true)
            {
                response.Measures = new List<Measure>
                {
                    new Measure
                    {
                        Data = supportedMeasures.Select(name => new Datum { Key = name, Value = "-1" }).ToList()
                    }
                };
            }
                        
            return response;
        }
    }
}
