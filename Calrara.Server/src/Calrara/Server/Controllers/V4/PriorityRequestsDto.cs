/*
 * Result wrapper for a list of priority requests. The constructor is private, so instances come
 * only from Success or Fail.
 */
using System.Collections.Generic;

namespace Calrara.Server.Controllers.V4
{
    public class PriorityRequestsDto
    {
        public bool IsSuccess { get; }

        public IEnumerable<PriorityRequestDto> PriorityRequests { get; }

        PriorityRequestsDto(bool isSuccess, IEnumerable<PriorityRequestDto> priorityRequests)
        {
            IsSuccess = isSuccess;
            PriorityRequests = priorityRequests;
        }

        public static PriorityRequestsDto Success(IEnumerable<PriorityRequestDto> priorityRequests)
        {
            return new PriorityRequestsDto(true, priorityRequests);
        }

        /// <summary>
        /// Supplies an empty list, so callers can enumerate the requests without checking for null.
        /// </summary>
        public static PriorityRequestsDto Fail()
        {
            return new PriorityRequestsDto(false, new List<PriorityRequestDto>());
        }
    }
}
