using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using OmniaServer.DataLayer.V4.Events;
using Swashbuckle.Swagger.Annotations;
using HttpResponseMessage = System.Net.Http.HttpResponseMessage;
using Calrara.Server.Controllers.V4;
using Calrara.Server.Controllers;
using Calrara.Server.Models;
using Calrara.Server.Services;
using Logger = Calrara.Server.Util.Logger;
using Calrara.Server.Managers;
using Calrara.Server.Util;

namespace Calrara.Controllers.V4
{
    /// <summary>
    /// Events Controller
    /// </summary>
    public class EventsController : ApiController
    {
        private OmniaWebAPIService m_service = null;
        private static string _strLogInfo = "||EventsController||";
        private readonly EventManager _eventManager;
        private readonly Logger _logger = Logger.Instance;

        /// <summary>
        /// Controller Constructor
        /// </summary>
        /// <param name="service">Service that is passed to the controller</param>
        /// <param name="eventManager"></param>
        public EventsController(OmniaWebAPIService service, EventManager eventManager)
        {
            m_service = service;
            _eventManager = eventManager;
        }

        /// <summary>
        /// Get Existing Current and not assigned events. Possible Params createUserName, validatorUserName, geometry (polygon), eventCode. At least one parameter is required.
        /// Call: Get localhost:5555/omniaws/api/v4/events/index?token=Test&createUserName=myuser&geomety=123&eventCode=1234
        /// </summary>
        /// <param name="token">The Web API token.</param>
        /// <param name="language">The Language used for the events.</param>
        /// <param name="geometry">geometry, optional</param>
        /// <param name="eventCode">eventCode, optional</param>
        /// <param name="creatorUserName">creator user name, optional</param> 
        /// <param name="validatorUserName">validator user name, optional</param>
        /// <param name="assigneeUserName">assignee user name, optional</param>
        /// <param name="isuUserName">isu user name, optional</param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Events" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public EventCollection GetEvents(string token, string geometry = null, string language = null, string eventCode = null, string creatorUserName = null, string validatorUserName = null, string assigneeUserName = null, string isuUserName = null)
        {
            // Check language is valid
            if (String.IsNullOrWhiteSpace(language))
            {
                _logger.Debug(_strLogInfo + "GetEvents||Language is null or empty - Language = ENG (Default value)||");
                language = "ENG";
            }

            // At least one filter is required
            if (String.IsNullOrWhiteSpace(geometry) && String.IsNullOrWhiteSpace(eventCode) && String.IsNullOrWhiteSpace(creatorUserName)
                && String.IsNullOrWhiteSpace(validatorUserName) && String.IsNullOrWhiteSpace(assigneeUserName) && String.IsNullOrWhiteSpace(isuUserName))
            {
                HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.BadRequest);
                response.Content = new StringContent("Unable to process the request: geometry, eventCode and userNames are both missing, at least one is required");
                throw new HttpResponseException(response);
            }

            // Compose and return collection
            EventCollection responseEvents = _eventManager.GetCurrentEvents<EventCollection>(language, geometry, eventCode, creatorUserName, validatorUserName, assigneeUserName, isuUserName);

            _logger.Debug($@"{_strLogInfo}{"GetEvents"}||Current Event Active Not Assigned Found - Count = {responseEvents?.Events?.Count ?? 0}||");
            return responseEvents;
        }

        /// <summary>
        /// Get Existing Current and not assigned events for eventCode.
        /// Call: Get localhost:5555/omniaws/api/v4/events/event?token=Test&eventCode=1234
        /// </summary>
        /// <param name="token">The Web API token.</param>
        /// <param name="eventCode">Event Code</param>
        /// <param name="language">The Language used for the events.</param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Events" })]
        [ActionName("event")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public EventCollection GetEvent(string token, string eventCode, string language = null)
        {
            // Check language is valid
            if (String.IsNullOrWhiteSpace(language))
            {
                _logger.Debug(_strLogInfo + "GetEvents||Language is null or empty - Language = ENG (Default value)||");
                language = "ENG";
            }

            // Check event code is valid
            if (String.IsNullOrWhiteSpace(eventCode))
            {
                HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.BadRequest);
                response.Content = new StringContent("Unable to process the request: eventCode missing");
                throw new HttpResponseException(response);
            }

            // Compose and return collection
            EventCollection responseEvents = _eventManager.GetEvent<EventCollection>(eventCode, language);

            _logger.Debug($@"{_strLogInfo}{"GetEvent"}||Event found = {responseEvents?.Events?.Count ?? 0}||");
            return responseEvents;
        }

        /// <summary>
        /// Set new events to create. For the single insert use the following: "POST localhost:5555/omniaws/api/v4/events/create?token=Test"
        /// </summary>
        /// <param name="token">The Web API token.</param>
        /// <param name="eventCollection">The EventCollection to create.</param>
        /// <param name="language">The Language used for the events.</param>
        /// <param name="creatorUserName">creatorUserName</param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Events" })]
        [ActionName("create")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpPost]
        public HttpResponseMessage SetEvents([FromBody] EventCollection eventCollection, string language, string creatorUserName)
        {
            return SaveEventCollection(eventCollection, language, creatorUserName);
        }

        /// <summary>
        /// Set new untrusted events to create. For the single insert use the following: "POST localhost:5555/omniaws/api/v4/events/untrusted?token=Test"
        /// </summary>
        /// <param name="token">The Web API token.</param>
        /// <param name="eventCollection">The EventCollection to create.</param>
        /// <param name="language">The Language used for the events.</param>
        /// <param name="creatorUserName">creatorUserName</param>
        /// <returns></returns>
        [SwaggerOperation(Tags = new[] { "Events" })]
        [ActionName("untrusted")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpPost]
        public HttpResponseMessage SetUntrustedEvents([FromBody] EventCollection eventCollection, string language, string creatorUserName)
        {
            return SaveEventCollection(eventCollection, language, creatorUserName, true);
        }

        private HttpResponseMessage SaveEventCollection([FromBody] EventCollection eventCollection, string language, string creatorUserName, bool isUntrusted = false)
        {
            // Log begin operation
            _logger.Info(_strLogInfo + "SaveEventCollection||Receive POST request - Language = " + language + "||");

            var strError = String.Empty;
            var iCreatorUserId = -1;
            int iInsertedEventCount;
            int iInsertedFromCount;

            // Perform all checks
            if (string.IsNullOrWhiteSpace(creatorUserName))
            {
                strError = "creatorUserName not valid";
                _logger.Warning(_strLogInfo + "SaveEventCollection||" + strError + "||");
                var error = new Error(strError);
                return Request.CreateResponse(HttpStatusCode.BadRequest, error);
            }
            iCreatorUserId = _eventManager.CheckUser(creatorUserName);
            if (iCreatorUserId < 0)
            {
                strError = "creatorUserName not valid";
                _logger.Warning(_strLogInfo + "SaveEventCollection||" + strError + "||");
                var error = new Error(strError);
                return Request.CreateResponse(HttpStatusCode.BadRequest, error);
            }
            if (eventCollection == null || eventCollection.Events == null || eventCollection.Events.Count == 0)
            {
                strError = "EventCollection is empty or null";
                _logger.Warning(_strLogInfo + "SaveEventCollection||" + strError + "||");
                var error = new Error(strError);
                return Request.CreateResponse(HttpStatusCode.BadRequest, error);
            }

            _logger.Debug($@"{_strLogInfo}{"SaveEventCollection"}||Event to insert - Count = {eventCollection.Events.Count}||");
            iInsertedEventCount = 0;
            iInsertedFromCount = 0;
            var evtRequestReportsContainer = new EvtRequestReportsContainer();
            foreach (var evt in eventCollection.Events)
            {
                iInsertedFromCount++;

                Tuple<bool, string, List<string>> res = _eventManager.InsertEvent<Event>(evt, iCreatorUserId, isUntrusted);
                bool bInsert = res.Item1;
                string strEvtCode = res.Item2;
                List<string> errors = res.Item3;
                evtRequestReportsContainer.EvtRequestReports.Add(new EvtRequestReport
                {
                    EvtTitle = evt.Description,
                    EvtCode = strEvtCode,
                    HttpStatus = bInsert ? "Success" : HttpStatusCode.BadRequest.ToString(),
                    Errors = errors != null && errors.Count > 0 ? errors : new List<string>()
                });
                if (bInsert) iInsertedEventCount++;
            }

            _logger.Info($@"{_strLogInfo}{"SaveEventCollection"}||Event created - Count = {iInsertedEventCount}||");

            // If all operation fail (iInsertedEventCount == 0) show errors and return Bad Request (400).

            var errorList = evtRequestReportsContainer.EvtRequestReports
                .Where(x => x.Errors != null && x.Errors.Count > 0).ToList();

            if (errorList.Count == 0)
            {
                return Request.CreateResponse(HttpStatusCode.Created, evtRequestReportsContainer);
            }
            if ((iInsertedEventCount > 0 && errorList.Count != 0))
            {
                return Request.CreateResponse(HttpStatusCode.Created, evtRequestReportsContainer);
            }

            return Request.CreateResponse(HttpStatusCode.BadRequest, evtRequestReportsContainer);
        }
    }
}
