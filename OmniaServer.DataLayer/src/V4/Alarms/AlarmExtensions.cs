/*
 * Looks up alarm parameters by name, ignoring case with the invariant culture, and compares a
 * found value with an expected one. GetParameter and TryGetParameter both return the first match,
 * but only TryGetParameter tells a missing parameter apart from one whose value is null.
 * TryFindParameterValue builds on TryGetParameter.
 */
using System;
using System.Linq;
namespace OmniaServer.DataLayer.V4.Alarms
{
    public static class AlarmExtensions
    {
        public static object GetParameter(this Alarm source, string key)
        {
            var parameters = source.AlarmParameters;
            if (parameters == null)
                return null;

            var parameter = parameters.FirstOrDefault(p => string.Equals(p.Parameter, key, StringComparison.InvariantCultureIgnoreCase));
            return parameter?.Value;
        }

        public static bool TryGetParameter(this Alarm source, string key, out object value)
        {
            var parameter = source.AlarmParameters?.FirstOrDefault(p => string.Equals(p.Parameter, key, StringComparison.InvariantCultureIgnoreCase));
            value = parameter?.Value;
            return parameter != null;
        }

        /// <exception cref="ArgumentNullException"/>
        public static bool TryFindParameterValue(this Alarm source, string key, object value, bool ignoreType = false)
        {
            if (!TryGetParameter(source, key, out var p))
                return false;

            // Both values null counts as a match; exactly one null never matches.
            if (value != null || p != null)
            {
                if (value != null && p != null)
                {
                    // Values of different runtime types match only with ignoreType set, by
                    // comparing ToString forms without case; for example, an expected int 5
                    // matches a stored "5".
                    if (!value.GetType().Equals(p.GetType()))
                        return ignoreType && string.Equals(value.ToString(), p.ToString(), StringComparison.InvariantCultureIgnoreCase);

                    return object.Equals(value, p);
                }

                return false;
            }

            return true;
        }
    }
}
