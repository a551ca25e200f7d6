/*
 * Plain data classes that describe one command parameter, its type text, and the values it
 * accepts, each with a detail string. The constructor starts that list empty, so callers can add
 * to it directly.
 */
using System.Collections.Generic;

namespace Calrara.Server.App_Code
{
    public class SupportedCommandParameter
    {
        public string Parameter { get; set; }
        public string ParameterType { get; set; }
        public List<SupportedValue> SupportedValues { get; set; }

        public SupportedCommandParameter()
        {
            SupportedValues = new List<SupportedValue>();
        }
    }

    public class SupportedValue
    {
        public string Value { get; set; }
        public string Detail { get; set; }
    }
}
