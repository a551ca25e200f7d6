/*
 * Swashbuckle filters that tidy the generated API description. One rewrites path keys to drop
 * version prefixes and index segments. The other strips version parameters and builds distinct
 * operation ids from the remaining parameter names.
 */
using Newtonsoft.Json.Serialization;
using System.Web.Http.Routing;
using System.Linq;
using System.Collections.Generic;
using System.Web.Http.Description;
using Newtonsoft.Json;
using System;
using System.Web.Http;
using Calrara.Server.Util;
using Swashbuckle.Swagger;



public class CustomDocumentFilter : IDocumentFilter
{
    public void Apply(SwaggerDocument swaggerDoc, SchemaRegistry schemaRegistry, IApiExplorer apiExplorer)
    {

        // With version v2, /{version}/Signs/Index becomes /v2/signs. Keys that end up identical
        // make ToDictionary throw.
        var list = swaggerDoc.paths.ToList();

        // Rewrite the addresses eg "/v2/", "/v2/index" ... to "/"
        swaggerDoc.paths = list.ToDictionary(e => e.Key.Replace(swaggerDoc.info.version + ".", "").Replace("{version}", swaggerDoc.info.version).ToLower().Replace("/index", ""), e => e.Value);
    }
}

/// <summary>
/// need to merge the endpoint multiarity url into one for swagger rest
/// </summary>
public class MultipleOperationsWithSameVerbFilter : IOperationFilter
{
    public void Apply(Operation operation, SchemaRegistry schemaRegistry, ApiDescription apiDescription)
    {

        if (operation.parameters != null)
        {
            operation.operationId = operation.operationId + "By";
            // Decrementing i after Remove keeps the next parameter from being skipped. For
            // example, Get with parameters version and id becomes GetById, with only id left.
            for (int i = 0; i < operation.parameters.Count; i++)
            {
                Parameter Parameter = operation.parameters[i];

                if (Parameter.name == "version")
                {
                    operation.parameters.Remove(Parameter);
                    i--;
                }
                else
                {
                    operation.operationId = operation.operationId + string.Format("{0}", Parameter.name);
                }

            }

        }


    }
}
