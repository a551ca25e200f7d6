/*
 * Serves paged emergency report rows between two times, optionally limited to one controller. The
 * controller action only forwards its arguments to EmergencyReportApplication. That class turns
 * the controller GUID into the id of a visible, non-deleted controller with a text query. It then
 * reuses the same database link to call the dbo.GetEmergencyReport stored procedure and maps the
 * result table into row DTOs. Invalid paging or a null result table gives a failed, empty
 * EmergencyReportDto.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Description;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Calrara.Server.Services;
using Swashbuckle.Swagger.Annotations;
namespace Calrara.Server.Controllers.V4
{
    public class EmergencyReportApplication
    {
        public EmergencyReportDto GetEmergencyReports(DateTime from, DateTime to, int page, int pageSize, Guid? controllerGuid = null)
        {
            // Pages are 1-based; a page or page size of zero or less fails at once, before any
            // database work.
            if (pageSize <= 0 || page <= 0)
            {
                return EmergencyReportDto.Fail();

            }

            var db = new OmniaDatabaseLink
            {
                CommandType = CommandType.Text
            };
            // With no GUID, the null Nullable turns into an empty string, so the lookup finds no
            // row and controllerId stays null.
            db.AddParameter("controllerGuid", controllerGuid.ToString());
            var controllerIdTable = db.ExecuteQuery("SELECT ControllerID FROM Controllers WHERE Visible = 1 AND Deleted = 0 AND GUID = @controllerGuid");
            // The null-conditional chain gives null when the table is null or has no rows, instead
            // of throwing.
            int? controllerId = controllerIdTable?.AsEnumerable().FirstOrDefault()?.Field<int>("ControllerID");
            
            db.CommandType = CommandType.StoredProcedure;
            // Filter cases: with no GUID the filter is empty; with a resolved GUID, id 7 gives
            // "AND D.ControllerID = 7". A GUID that does not resolve keeps the -1 filter rather
            // than falling back to no filter.
            var filter = "";
            if (controllerGuid.HasValue)
            {
                filter = "AND D.ControllerID = -1";
            }
            if (controllerId.HasValue)
            {
                filter = $"AND D.ControllerID = {controllerId}";
            }
            db.AddParameter("@ID", 0);
            db.AddParameter("@FROM", from);
            db.AddParameter("@TO", to);
            // Rows to skip before the page: page 3 with pageSize 20 gives offset 40 and next 20.
            db.AddParameter("@offset", (page - 1) * pageSize);
            db.AddParameter("@next", pageSize);
            db.AddParameter("@filterByArea", "1=1");
            db.AddParameter("@filterByController", filter);

            var dt = db.ExecuteQuery("dbo.GetEmergencyReport");
            if (dt == null)
            {
                return EmergencyReportDto.Fail();
            }

            // The shared mapper reads the table through a data reader and builds one
            // EmergencyReportRowDto per row.
            var reports = MapperWrapper.Instance.Mapper.Map<IEnumerable<EmergencyReportRowDto>>(dt.CreateDataReader());

            return EmergencyReportDto.Success(reports);

        }
    }

    /// <summary>
    /// Handles Emergency Report requests.
    /// </summary>
    public class EmergencyReportController : ApiController
    {
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [SwaggerOperation(Tags = new[] { "EmergencyReport" })]
        [System.Web.Http.HttpGet]
        public EmergencyReportDto GetEmergencyReports(DateTime from, DateTime to, int page, int pageSize, string token, Guid? controllerGuid = null)
        {
            // A new application object per request; it keeps no state between calls.
            return new EmergencyReportApplication().GetEmergencyReports(from, to, page, pageSize, controllerGuid);
        }
    }
}
