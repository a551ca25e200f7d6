/*
 * Web API route constraint that accepts a route value only when it is present, is non-empty text
 * and parses as a Guid other than Guid.Empty.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web.Http.Routing;

// define for the filter normal parameter
public class GuidConstraint : IHttpRouteConstraint
{
    public bool Match(HttpRequestMessage request, IHttpRoute route,
        string parameterName, IDictionary<string, object> values,
        HttpRouteDirection routeDirection)
    {
        if (values.ContainsKey(parameterName))
        {
            string value = values[parameterName].ToString();

            if (!string.IsNullOrEmpty(value))
            {
                Guid guidValue;
                // Any format Guid.TryParse accepts passes, with or without hyphens or braces.
                // Guid.Empty is rejected even though it parses.
                return Guid.TryParse(value, out guidValue) &&
                    guidValue != Guid.Empty;
            }
        }

        return false;
    }
}
