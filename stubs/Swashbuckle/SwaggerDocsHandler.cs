// Stand-in for Swashbuckle's document endpoint (Swashbuckle.Application): a route handler that
// answers with the JSON Swagger document of the version named by the route value {apiVersion},
// or 404 when no action belongs to that version.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.Description;
using Newtonsoft.Json;
using Swashbuckle.Swagger;

namespace Swashbuckle.Application
{
    public class SwaggerDocsHandler : HttpMessageHandler
    {
        private readonly Func<ApiDescription, string, bool> versionSupport;
        private readonly IEnumerable<IOperationFilter> operationFilters;
        private readonly IEnumerable<IDocumentFilter> documentFilters;

        public SwaggerDocsHandler(Func<ApiDescription, string, bool> versionSupport,
            IEnumerable<IOperationFilter> operationFilters, IEnumerable<IDocumentFilter> documentFilters)
        {
            this.versionSupport = versionSupport;
            this.operationFilters = operationFilters;
            this.documentFilters = documentFilters;
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var apiExplorer = request.GetConfiguration().Services.GetApiExplorer();
            string apiVersion = (string)request.GetRouteData().Values["apiVersion"];
            string rootUrl = request.RequestUri.GetLeftPart(UriPartial.Authority) + request.GetRequestContext().VirtualPathRoot;
            var doc = new SwaggerGenerator(apiExplorer, versionSupport, operationFilters, documentFilters).GetSwagger(rootUrl, apiVersion);
            if (doc == null)
            {
                // Here 404 means no action belongs to the version, whereas Swashbuckle answers 404
                // for a version that is not configured.
                return Task.FromResult(request.CreateResponse(HttpStatusCode.NotFound));
            }
            string json = JsonConvert.SerializeObject(doc, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            var response = new HttpResponseMessage(HttpStatusCode.OK) { RequestMessage = request };
            response.Content = new StringContent(json, Encoding.UTF8, "application/json");
            return Task.FromResult(response);
        }
    }
}
