namespace Calrara.Server.Services
{
    using Calrara.Communication.Interop.Adapter;
    using Calrara.Communication.Interop.Data;
    using Calrara.Server.App_Code;
    using Calrara.Server.Util;
    using Swashbuckle.Application;
    using Swashbuckle.Swagger;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.Web.Http;
    using System.Web.Http.Controllers;
    using System.Web.Http.Description;
    using System.Web.Http.Dispatcher;
    using System.Web.Http.Filters;
    using System.Web.Http.SelfHost;
    using System.Web.Http.Tracing;
    using SolvaNix.Security;
    using Unity;

    /// <summary>
    /// Self-hosts the REST API (ASP.NET Web API 2) on HTTP_PORT and, where https is configured, on
    /// HTTPS_PORT. Controllers get this service through the Unity container; {version} (v1, v3, v4)
    /// selects the controllers of the namespaces Calrara.Controllers.Vn and Calrara.Server.Controllers.Vn.
    /// </summary>
    public class OmniaWebAPIService : OmniaService
    {
        /// <summary>Period of the signal group feedbacks, in seconds: the unit of their incremental tag.</summary>
        public static float fSignalFeedbackPeriod = 1.0f;

        private static readonly TestCounter testCounter = new TestCounter();

        private static readonly Dictionary<string, OmniaAdapter> adapters = new Dictionary<string, OmniaAdapter>();

        private readonly List<HttpSelfHostServer> servers = new List<HttpSelfHostServer>();

        public OmniaWebAPIService()
        {
            this.ServiceName = "Omnia Web API Service";
        }

        /// <summary>The counters shared by the feedback actions.</summary>
        public static TestCounter TestInstance()
        {
            return testCounter;
        }

        /// <summary>
        /// The adapter named <paramref name="name"/> ("" for the default one) through which the API
        /// hands commands and feedback to the local communication service (net.tcp on Global
        /// Settings WCF_HTTP_TCP_PORT); connected on first use, a failed connection throws.
        /// </summary>
        public static OmniaAdapter AdapterInstance(string name)
        {
            lock (adapters)
            {
                OmniaAdapter adapter;
                if (!adapters.TryGetValue(name, out adapter))
                {
                    int port = Convert.ToInt32(OmniaRegistry.Instance.GetKey("Global Settings", "WCF_HTTP_TCP_PORT", "8085"));
                    adapter = new OmniaAdapter("localhost", port);
                    adapter.Connect(new AdapterIdentity { Name = ("Omnia Web API Service " + name).Trim(), Type = "WebAPI" });
                    adapters[name] = adapter;
                }
                return adapter;
            }
        }

        protected override void StartService()
        {
            string httpPort = OmniaRegistry.Instance.GetKey(ServiceName, "HTTP_PORT", "8088").ToString();
            string httpsPort = OmniaRegistry.Instance.GetKey(ServiceName, "HTTPS_PORT", "4088").ToString();
            Open("http://localhost:" + httpPort);
            Open("https://localhost:" + httpsPort);
        }

        /// <summary>Opens one listener; a failure (e.g. no certificate bound to the https port) is logged.</summary>
        private void Open(string baseAddress)
        {
            try
            {
                var config = new ExtendedHttpSelfHostConfiguration(baseAddress);
                // Under Mono each pending receive holds a pool thread: keep as many as there are processors.
                config.MaxConcurrentRequests = Environment.ProcessorCount;
                Configure(config);
                var server = new HttpSelfHostServer(config);
                server.OpenAsync().Wait();
                servers.Add(server);
                Logger.Instance.Info(ServiceName + ": listening on " + baseAddress);
            }
            catch (Exception ex)
            {
                Logger.Instance.Warning(ServiceName + ": unable to listen on " + baseAddress, ex);
            }
        }

        protected override void StopService()
        {
            foreach (var server in servers)
            {
                server.CloseAsync().Wait();
                server.Dispose();
            }
            servers.Clear();
            lock (adapters)
            {
                foreach (var adapter in adapters.Values)
                {
                    adapter.Disconnect();
                }
                adapters.Clear();
            }
        }

        /// <summary>
        /// Sets up a configuration: dependency resolver, routes, controller selector, formatters,
        /// handlers, tracer and the Swagger documents (swagger/docs/{apiVersion}).
        /// </summary>
        public void Configure(HttpConfiguration config)
        {
            var container = new UnityContainer();
            container.RegisterInstance(this);
            container.RegisterSingleton<Managers.EventManager>();
            config.DependencyResolver = new UnityResolver(container);

            // Incoming requests take the first route that fits; "SCS" (same shape as the {guid} route)
            // and "DefaultApi" also serve the links the controllers build by route name.
            string version = @"^v\d+$";
            config.Routes.MapHttpRoute("swagger_docs", "swagger/docs/{apiVersion}", null, null,
                new SwaggerDocsHandler(IsVersionAction, new IOperationFilter[] { new MultipleOperationsWithSameVerbFilter() }, new IDocumentFilter[] { new CustomDocumentFilter() }));
            config.Routes.MapHttpRoute("VersionGuidApi", "api/{version}/{controller}/{guid}/{action}",
                new { action = "index" }, new { version, guid = new GuidConstraint() });
            config.Routes.MapHttpRoute("SCS", "api/{version}/{controller}/{identifier}/{action}",
                new { action = "index" }, new { version, identifier = new GuidConstraint() });
            config.Routes.MapHttpRoute("OMNIA API Versioning", "api/{version}/{controller}/{action}", new { action = "index" }, new { version });
            config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{id}/{action}", new { action = "index" }, new { id = new GuidConstraint() });
            config.Routes.MapHttpRoute("ControllerApi", "api/{controller}/{action}", new { action = "index" });

            if (Convert.ToInt32(OmniaRegistry.Instance.GetKey(ServiceName, "ENABLE_AUTHENTICATION", 0)) != 0)
            {
                config.Filters.Add(new TokenAuthorizationFilter());
            }
            config.Services.Replace(typeof(IHttpControllerSelector), new VersionControllerSelector(config));
            config.Services.Replace(typeof(ITraceWriter), new SimpleTracer());
            config.Formatters.Remove(config.Formatters.JsonFormatter);
            config.Formatters.Insert(0, new RootFormatter());
            config.MessageHandlers.Add(new GzipHandler());
        }

        /// <summary>
        /// Swagger: an action belongs to version vn when its route has {version} and its controller
        /// lives in a .Vn namespace; it is listed under the {guid} route only when it takes a guid.
        /// </summary>
        private static bool IsVersionAction(ApiDescription description, string version)
        {
            string template = description.Route.RouteTemplate;
            return template.Contains("{version}") && !template.Contains("{identifier}")
                && (!template.Contains("{guid}") || description.ActionDescriptor.GetParameters().Any(p => p.ParameterName == "guid"))
                && description.ActionDescriptor.ControllerDescriptor.ControllerType.Namespace.EndsWith("." + version, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// With ENABLE_AUTHENTICATION on, an action answers only a request whose "token" parameter
        /// CalraraSecurity reads as a user's token, as the communication service's web contracts do.
        /// </summary>
        public class TokenAuthorizationFilter : AuthorizationFilterAttribute
        {
            public override void OnAuthorization(System.Web.Http.Controllers.HttpActionContext actionContext)
            {
                string token = actionContext.Request.GetQueryNameValuePairs()
                    .Where(p => string.Equals(p.Key, "token", StringComparison.OrdinalIgnoreCase)).Select(p => p.Value).FirstOrDefault();
                var user = token == null ? null : CalraraSecurity.GetUserCredentialsByToken(token);
                if (user == null || string.IsNullOrEmpty(user.UserID))
                {
                    actionContext.Response = actionContext.Request.CreateErrorResponse(HttpStatusCode.Unauthorized, "invalid token");
                }
            }
        }

        /// <summary>
        /// Selects the controller by the route's {version} and {controller}: the controllers of the
        /// namespaces ending in .Vn are known as "vn.Name", the others by their name alone.
        /// </summary>
        public class VersionControllerSelector : IHttpControllerSelector
        {
            private readonly Lazy<Dictionary<string, HttpControllerDescriptor>> controllers;

            public VersionControllerSelector(HttpConfiguration config)
            {
                controllers = new Lazy<Dictionary<string, HttpControllerDescriptor>>(() => Load(config));
            }

            private static Dictionary<string, HttpControllerDescriptor> Load(HttpConfiguration config)
            {
                var result = new Dictionary<string, HttpControllerDescriptor>(StringComparer.OrdinalIgnoreCase);
                foreach (Type type in config.Services.GetHttpControllerTypeResolver().GetControllerTypes(config.Services.GetAssembliesResolver()))
                {
                    string name = type.Name.Substring(0, type.Name.Length - DefaultHttpControllerSelector.ControllerSuffix.Length);
                    string space = type.Namespace == null ? "" : type.Namespace.Substring(type.Namespace.LastIndexOf('.') + 1);
                    string key = System.Text.RegularExpressions.Regex.IsMatch(space, @"^V\d+$") ? space.ToLower() + "." + name : name;
                    if (result.ContainsKey(key))
                    {
                        Logger.Instance.Warning("Web API: controller " + key + " defined twice, " + type.FullName + " is ignored", null);
                        continue;
                    }
                    result[key] = new HttpControllerDescriptor(config, name, type);
                }
                return result;
            }

            public HttpControllerDescriptor SelectController(HttpRequestMessage request)
            {
                var values = request.GetRouteData().Values;
                object version, controller;
                values.TryGetValue("version", out version);
                values.TryGetValue("controller", out controller);
                string key = version == null ? (string)controller : version + "." + controller;
                HttpControllerDescriptor descriptor;
                if (key != null && controllers.Value.TryGetValue(key, out descriptor))
                {
                    return descriptor;
                }
                throw new HttpResponseException(request.CreateErrorResponse(HttpStatusCode.NotFound, "No controller matches " + request.RequestUri.AbsolutePath));
            }

            public IDictionary<string, HttpControllerDescriptor> GetControllerMapping()
            {
                return controllers.Value;
            }
        }
    }
}
