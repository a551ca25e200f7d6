using System;
using System.Web.Http.Filters;

namespace Calrara.Server.Controllers
{
    /// <summary>
    /// Action filter that adds one header to the action's response, e.g.
    /// [HttpHeader("Access-Control-Allow-Origin", "*")] to let browsers of other origins read it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class HttpHeaderAttribute : ActionFilterAttribute
    {
        public string Name { get; private set; }
        public string Value { get; private set; }

        public HttpHeaderAttribute(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public override void OnActionExecuted(HttpActionExecutedContext actionExecutedContext)
        {
            // An action that threw has no response yet: Web API builds the error response later.
            if (actionExecutedContext.Response != null)
            {
                actionExecutedContext.Response.Headers.Add(Name, Value);
            }
        }
    }
}
