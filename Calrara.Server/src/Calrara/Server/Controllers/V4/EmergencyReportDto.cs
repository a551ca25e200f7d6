using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json;

namespace Calrara.Server.Controllers.V4
{
    /// <summary>
    /// Immutable result wrapper: IsSuccess tells a real empty page apart from a rejected or failed
    /// query.
    /// </summary>
    public class EmergencyReportDto
    {
        public bool IsSuccess { get; }
        public IEnumerable<EmergencyReportRowDto> EmergencyReports { get; }
        private EmergencyReportDto(bool isSuccess, IEnumerable<EmergencyReportRowDto> priorityRequests)
        {
            IsSuccess = isSuccess;
            EmergencyReports = priorityRequests;
        }

        /// <summary>
        /// User friendly way to create success result
        /// </summary>
        /// <param name="priorityRequests">Priority request reports</param>
        public static EmergencyReportDto Success(IEnumerable<EmergencyReportRowDto> priorityRequests)
        {
            return new EmergencyReportDto(true, priorityRequests);
        }

        /// <summary>
        /// User friendly way to create fail result
        /// </summary>
        public static EmergencyReportDto Fail()
        {
            // Failure still carries an empty list, so EmergencyReports is never null on this path.
            return new EmergencyReportDto(false, new List<EmergencyReportRowDto>());
        }
    }
}
