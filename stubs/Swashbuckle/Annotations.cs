// Stand-in for Swashbuckle's annotations (Swashbuckle.Swagger.Annotations): the attribute the
// controllers put on their actions to name the operation and group it under tags.
using System;

namespace Swashbuckle.Swagger.Annotations
{
    [AttributeUsage(AttributeTargets.Method)]
    public class SwaggerOperationAttribute : Attribute
    {
        public SwaggerOperationAttribute(string operationId = null)
        {
            OperationId = operationId;
        }

        /// <summary>Operation id; null keeps the generated "Controller_Action" id.</summary>
        public string OperationId { get; set; }

        /// <summary>Tags the operation is listed under; null lists it under its controller name.</summary>
        public string[] Tags { get; set; }
    }
}
