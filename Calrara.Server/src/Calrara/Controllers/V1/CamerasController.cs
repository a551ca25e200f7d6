/*
 * Exposes camera equipment over a Web API: list every camera, fetch one by Guid, read its status
 * and post a new status. Each action hands the work to the shared Common helpers with the
 * equipment kind "camera". The Guid-keyed GET actions first turn the Guid into a numeric equipment
 * id and answer 404 Not Found when the Guid is empty or the id comes back as -1. The injected
 * service is kept only to be passed on when a status is posted.
 */
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Calrara.Server.Controllers;
using Calrara.Server.Controllers.V1;
using Calrara.Server.Services;

namespace Calrara.Controllers.V1
{
    /// <summary>
    /// Cameras controller
    /// </summary>
    public class CamerasController : ApiController
    {
        /// <summary>
        /// Set once by the constructor; only PostStatus uses it, passing it to Common.PostStatus.
        /// </summary>
        OmniaWebAPIService m_service;

        /// <summary>
        /// Camera constructor
        /// </summary>
        /// <param name="service"></param>
        public CamerasController(OmniaWebAPIService service)
        {
            m_service = service;
        }

        /// <summary>
        /// Retrives Cameras.
        /// </summary>
        /// <returns>A list of Cameras.</returns>
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public CameraContainer GetData(string token)
        {
            // Called without an id, the helper returns the whole camera collection, and the cast
            // narrows its result to CameraContainer.
            return (CameraContainer)Common.GetEquipments<CameraContainer>("camera", token, this.Url);
        }

        /// <summary>
        /// Retrives Cameras.
        /// </summary>
        /// <returns>The camera.</returns>
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Camera GetEquipment(System.Guid guid, string token)
        {
            // An empty Guid cannot name a camera, so the lookup is skipped and control falls
            // through to the 404 below.
            if (System.Guid.Empty != guid)
            {
                int id = Common.GetEquipmentID(guid, "camera");
                // -1 means no camera matched the Guid; any other id is passed with false to fetch
                // that single camera.
                if (id != -1)
                    return (Camera)Common.GetEquipments<Camera>("camera", token, this.Url, false, id);
            }

            // Thrown rather than returned so the action keeps its typed return value; Web API
            // turns the exception into the 404 reply.
            HttpResponseMessage resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// Retrives the status of a camera.
        /// </summary>
        /// <returns>A status element.</returns>
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Server.Controllers.V1.Status Status(System.Guid guid, string token)
        {
            if (System.Guid.Empty != guid)
            {
                int id = Common.GetEquipmentID(guid, "camera");
                if (id != -1)
                    return Common.GetStatus(id, "camera");
            }

            HttpResponseMessage resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// Sets the status of a camera
        /// </summary>
        /// <returns>A status element.</returns>
        [ActionName("status")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostStatus(string token, System.Guid guid, Server.Controllers.V1.Status status)
        {
            // Unlike the GET actions, this one does not check the Guid; the Guid, the request and
            // the service all go straight to Common.PostStatus.
            return Common.PostStatus(status, guid, "camera", this.Request, m_service, true);
        }
    }
}
