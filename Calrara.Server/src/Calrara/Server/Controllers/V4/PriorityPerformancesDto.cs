/*
 * Immutable result of the performances query. The private constructor leaves Success and Fail as
 * the only ways to build one, and Fail supplies an empty list, so PriorityPerformances is never
 * null after a failure.
 */
using System.Collections.Generic;

namespace Calrara.Server.Controllers.V4
{
    public class PriorityPerformancesDto
    {
        public bool IsSuccess { get; }

        public IEnumerable<PriorityPerformanceDto> PriorityPerformances { get; }

        private PriorityPerformancesDto(bool isSuccess, IEnumerable<PriorityPerformanceDto> priorityRequests)
        {
            this.IsSuccess = isSuccess;
            this.PriorityPerformances = priorityRequests;
        }

        public static PriorityPerformancesDto Success(IEnumerable<PriorityPerformanceDto> priorityRequests) =>
            new PriorityPerformancesDto(true, priorityRequests);

        public static PriorityPerformancesDto Fail() =>
            new PriorityPerformancesDto(false, new List<PriorityPerformanceDto>());
    }
}
