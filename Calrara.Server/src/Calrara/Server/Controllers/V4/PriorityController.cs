/*
 * Exposes priority requests and priority performances as GET endpoints that send responses with an
 * Access-Control-Allow-Origin header of "*". Each call creates a new PriorityApplication and
 * returns its DTO unchanged, so paging checks, database errors and logging are all handled there.
 */
using System;
using System.Web.Http;
using Swashbuckle.Swagger.Annotations;
using Calrara.Server.Controllers;
using Calrara.Server.Util;
using Calrara.Server.Models;
using Calrara.Server.Services;
using SolvaNix;

namespace Calrara.Server.Controllers.V4
{
    public class PriorityController : ApiController
    {
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [SwaggerOperation(Tags = new[] { "Priority" })]
        [HttpGet]
        public PriorityRequestsDto PriorityRequests(int page, int pageSize, DateTime? dtFrom, DateTime? dtTo, string token)
        {
            // A failure comes back as a normal response with IsSuccess false, not as an HTTP error
            // status.
            PriorityApplication priorityApplication = new PriorityApplication();
            return priorityApplication.PriorityRequests(page, pageSize, dtFrom, dtTo);
        }

        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [SwaggerOperation(Tags = new[] { "Priority" })]
        [HttpGet]
        public PriorityPerformancesDto PriorityPerformances(int page, int pageSize, DateTime? dtFrom, DateTime? dtTo, string token)
        {
            PriorityApplication priorityApplication = new PriorityApplication();
            return priorityApplication.PriorityPerformances(page, pageSize, dtFrom, dtTo);
        }
    }
}
