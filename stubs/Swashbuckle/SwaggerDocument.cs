// Stand-in for Swashbuckle's Swagger 2.0 document model and filter interfaces (Swashbuckle.Swagger):
// the members the project's filters (SwaggerAdaption.cs) and the generator use. Field names are
// the Swagger 2.0 JSON names.
using System.Collections.Generic;
using System.Web.Http.Description;
using Newtonsoft.Json;

namespace Swashbuckle.Swagger
{
    public class SwaggerDocument
    {
        public string swagger = "2.0";
        public Info info;
        public string host;
        public string basePath;
        public IList<string> schemes;
        public IDictionary<string, PathItem> paths;
    }

    public class Info
    {
        public string version;
        public string title;
    }

    public class PathItem
    {
        public Operation get;
        public Operation put;
        public Operation post;
        public Operation delete;
        public Operation options;
        public Operation head;
        public Operation patch;
    }

    public class Operation
    {
        public IList<string> tags;
        public string operationId;
        public IList<string> produces;
        public IList<Parameter> parameters;
        public IDictionary<string, Response> responses;
    }

    public class Parameter
    {
        public string name;
        [JsonProperty("in")]
        public string @in;
        public bool required;
        public string type;
    }

    public class Response
    {
        public string description;
    }

    /// <summary>Registry of the schemas of a document; the generator lists no schemas.</summary>
    public class SchemaRegistry
    {
    }

    /// <summary>Post-processes the whole document.</summary>
    public interface IDocumentFilter
    {
        void Apply(SwaggerDocument swaggerDoc, SchemaRegistry schemaRegistry, IApiExplorer apiExplorer);
    }

    /// <summary>Post-processes one operation.</summary>
    public interface IOperationFilter
    {
        void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription);
    }
}
