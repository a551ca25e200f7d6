// Stand-in for Swashbuckle's Swagger generator (Swashbuckle.Swagger): builds the Swagger 2.0 document
// of one API version from the Web API explorer, passing each operation through the operation filters
// and the whole document through the document filters.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.Http.Description;
using Swashbuckle.Swagger.Annotations;

namespace Swashbuckle.Swagger
{
    public class SwaggerGenerator
    {
        private readonly IApiExplorer apiExplorer;
        private readonly Func<ApiDescription, string, bool> versionSupport;
        private readonly IEnumerable<IOperationFilter> operationFilters;
        private readonly IEnumerable<IDocumentFilter> documentFilters;

        /// <param name="versionSupport">tells whether an action belongs to an API version</param>
        public SwaggerGenerator(IApiExplorer apiExplorer, Func<ApiDescription, string, bool> versionSupport,
            IEnumerable<IOperationFilter> operationFilters, IEnumerable<IDocumentFilter> documentFilters)
        {
            this.apiExplorer = apiExplorer;
            this.versionSupport = versionSupport;
            this.operationFilters = operationFilters;
            this.documentFilters = documentFilters;
        }

        /// <summary>
        /// The document of the version, or null when no action belongs to it. Where several actions
        /// share a path and a verb, the first one is listed.
        /// </summary>
        public SwaggerDocument GetSwagger(string rootUrl, string apiVersion)
        {
            var descriptions = apiExplorer.ApiDescriptions.Where(d => versionSupport(d, apiVersion)).ToList();
            if (descriptions.Count == 0)
            {
                // Here null means no action belongs to the version, whereas Swashbuckle throws for
                // a version that is not configured (its handler turns that into 404) and gives a
                // configured version with no actions a document with empty paths.
                return null;
            }
            var rootUri = new Uri(rootUrl);
            // Stays empty, so the document has no definitions, unlike Swashbuckle, whose registry
            // gathers the schemas of parameter and return types.
            var schemaRegistry = new SchemaRegistry();
            var doc = new SwaggerDocument
            {
                info = new Info { version = apiVersion, title = apiVersion },
                host = rootUri.Authority,
                basePath = rootUri.AbsolutePath,
                schemes = new List<string> { rootUri.Scheme },
                // Paths that differ only in case (action names) are one path.
                paths = new Dictionary<string, PathItem>(StringComparer.OrdinalIgnoreCase)
            };
            foreach (var description in descriptions)
            {
                string path = "/" + description.RelativePath.Split('?')[0];
                PathItem item;
                if (!doc.paths.TryGetValue(path, out item))
                {
                    doc.paths[path] = item = new PathItem();
                }
                var verb = typeof(PathItem).GetField(description.HttpMethod.Method.ToLowerInvariant());
                // A later action with the same path and verb is skipped here, whereas
                // Swashbuckle's default conflict resolver throws NotSupportedException.
                if (verb != null && verb.GetValue(item) == null)
                {
                    verb.SetValue(item, CreateOperation(description, schemaRegistry));
                }
            }
            foreach (var filter in documentFilters)
            {
                filter.Apply(doc, schemaRegistry, apiExplorer);
            }
            return doc;
        }

        private Operation CreateOperation(ApiDescription description, SchemaRegistry schemaRegistry)
        {
            var action = description.ActionDescriptor;
            var annotation = action.GetCustomAttributes<SwaggerOperationAttribute>().FirstOrDefault();
            string controllerName = action.ControllerDescriptor.ControllerName;
            var parameters = CreateParameters(description);
            // Every operation gets one 200 "OK" response without a schema, whereas Swashbuckle
            // gives actions that return nothing 204 "No Content".
            var operation = new Operation
            {
                tags = annotation != null && annotation.Tags != null ? annotation.Tags.ToList() : new List<string> { controllerName },
                operationId = annotation != null && annotation.OperationId != null ? annotation.OperationId : controllerName + "_" + action.ActionName,
                produces = description.SupportedResponseFormatters.SelectMany(f => f.SupportedMediaTypes).Select(m => m.MediaType).Distinct().ToList(),
                parameters = parameters.Count > 0 ? parameters : null,
                responses = new Dictionary<string, Response> { { "200", new Response { description = "OK" } } }
            };
            foreach (var filter in operationFilters)
            {
                filter.Apply(operation, schemaRegistry, description);
            }
            return operation;
        }

        /// <summary>The action's parameters, then the route parameters it does not declare (e.g. {version}).</summary>
        private static List<Parameter> CreateParameters(ApiDescription description)
        {
            string template = description.Route.RouteTemplate;
            var parameters = new List<Parameter>();
            foreach (var p in description.ParameterDescriptions)
            {
                bool inPath = template.Contains("{" + p.Name + "}");
                bool body = p.Source == ApiParameterSource.FromBody;
                parameters.Add(new Parameter
                {
                    name = p.Name,
                    @in = body ? "body" : inPath ? "path" : "query",
                    required = inPath || (p.ParameterDescriptor != null && !p.ParameterDescriptor.IsOptional),
                    type = body ? null : TypeName(p.ParameterDescriptor != null ? p.ParameterDescriptor.ParameterType : typeof(string))
                });
            }
            foreach (Match m in Regex.Matches(template, @"\{\*?(\w+)\}"))
            {
                string name = m.Groups[1].Value;
                if (name != "controller" && name != "action" && !parameters.Any(p => p.name == name))
                {
                    parameters.Add(new Parameter { name = name, @in = "path", required = true, type = "string" });
                }
            }
            return parameters;
        }

        /// <summary>
        /// Gives a type name only, whereas Swashbuckle also sets a format such as int32, int64 or
        /// double.
        /// </summary>
        private static string TypeName(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Boolean: return "boolean";
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64: return "integer";
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal: return "number";
                default: return "string";
            }
        }
    }
}
