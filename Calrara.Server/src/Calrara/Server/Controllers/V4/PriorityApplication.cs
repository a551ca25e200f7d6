/*
 * Reads paged priority requests and priority performances through stored procedures and maps them
 * to DTOs. Each method creates its own database link in stored-procedure mode with a command
 * timeout of 240. It binds page, page size, a null where clause, a fixed ORDER BY string and
 * optional date bounds. The returned table is then read through a data reader by the shared
 * mapper. Any exception inside the try is logged under the method's name and turned into a Fail
 * result, so callers check IsSuccess instead of catching errors.
 */
using System;
using System.Data;

using System.Collections;
using System.Collections.Generic;
using Calrara.Server.Util;
using Calrara.Server.Models;
using Calrara.Server.Services;

namespace Calrara.Server.Controllers.V4
{
    public class PriorityApplication
    {
        public PriorityRequestsDto PriorityRequests(int page, int pageSize, DateTime? dtFrom, DateTime? dtTo)
        {
            try
            {
                // A page or page size of zero or below returns Fail without touching the database;
                // PriorityPerformances makes no such check.
                if (pageSize <= 0 || page <= 0)
                {
                    return PriorityRequestsDto.Fail();
                }

                var database = new OmniaDatabaseLink
                {
                    CommandType = CommandType.StoredProcedure,
                    CommandTimeout = 240
                };
                database.AddParameter("@p_page", page);
                database.AddParameter("@p_page_size", pageSize);
                // No extra filtering is passed; rows are narrowed only by the date bounds.
                database.AddParameter("@p_where_clause", null);
                database.AddParameter("@p_order_by", "ArrivalTime DESC");

                // A missing bound is still bound, as null, so the procedure always receives both
                // date parameters.
                if (dtFrom.HasValue)
                    database.AddParameter("@p_from_date", dtFrom);
                else database.AddParameter("@p_from_date", null);

                if (dtTo.HasValue)
                    database.AddParameter("@p_to_date", dtTo);
                else database.AddParameter("@p_to_date", null);

                var data = database.ExecuteQuery("PRGetPriorityRequests");
                // Reads the returned DataTable through a data reader for the mapper. A null table
                // throws here, and that exception ends in the catch below.
                var priorityRequests = MapperWrapper.Instance.Mapper
                    .Map<IEnumerable<PriorityRequestDto>>(data.CreateDataReader());

                return PriorityRequestsDto.Success(priorityRequests);
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(
                     nameof(PriorityRequests),
                     ex);
                return PriorityRequestsDto.Fail();
            }
        }

        public PriorityPerformancesDto PriorityPerformances(int page, int pageSize, DateTime? dtFrom, DateTime? dtTo)
        {
            try
            {
                var database = new OmniaDatabaseLink
                {
                    CommandType = CommandType.StoredProcedure,
                    CommandTimeout = 240
                };
                database.AddParameter("@p_page", page);
                database.AddParameter("@p_page_size", pageSize);
                database.AddParameter("@p_where_clause", null);
                // Performances are ordered by route, not by time.
                database.AddParameter("@p_order_by", "RouteID ASC");

                if (dtFrom.HasValue)
                    database.AddParameter("@p_from_date", dtFrom);
                else database.AddParameter("@p_from_date", null);

                if (dtTo.HasValue)
                    database.AddParameter("@p_to_date", dtTo);
                else database.AddParameter("@p_to_date", null);

                var data = database.ExecuteQuery("PRGetPriorityPerformances");

                var priorityPerformances = MapperWrapper.Instance.Mapper
                    .Map<IEnumerable<PriorityPerformanceDto>>(data.CreateDataReader());

                return PriorityPerformancesDto.Success(priorityPerformances);
            }
            catch (Exception ex)
            {
                Logger.Instance.Error(
                     nameof(PriorityPerformances),
                     ex);
                return PriorityPerformancesDto.Fail();
            }
        }
    }
}
