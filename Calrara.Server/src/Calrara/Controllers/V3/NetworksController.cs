/*
 * Asks the Mistic server named in the registry to prepare and then generate a network shape for
 * the current time, and returns the URLs of the resulting .dbf, .prj, .shp and .shx files. Status
 * reads MISTIC_SERVER and MISTIC_VERSION and sends a prepare request. It then takes the generation
 * query from the JSON reply and sends a generate request with it. Finally it builds the file URLs
 * from the server base and the shpName in that query. isUrl checks the server setting, both
 * requests run in order on one WebClient, and any failure along the way ends in a 406 response.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using Calrara.Server.Controllers;
using Calrara.Server.Controllers.V3;
using Calrara.Server.Controllers.V1;
using Calrara.Server.Util;
using Swashbuckle.Swagger.Annotations;
using Calrara.Server.Services;
using Calrara.Server.Services.Performance;
using Microsoft.CSharp.RuntimeBinder;
using System.Net;
using Newtonsoft.Json;
using System.Web;

namespace Calrara.Controllers.V3
{
    public class NetworksController : ApiController
    {
        private OmniaWebAPIService m_service;

        public NetworksController(OmniaWebAPIService service)
        {
            m_service = service;
        }


        /// <summary>
        /// Gets the urls of the most recently available network files (.shp, .shx, .prj, .dbf)
        /// </summary>
        /// <remarks>
        /// Gets the urls of the most recently available network files, if files are not available try generate a new one.
        /// </remarks>
        /// <param name="token">Token</param>
        [SwaggerOperation(null, Tags = new[] { "Networks" })]
        [ActionName("status")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public NetworkState Status(string token)
        {
            // Filled in only after both requests succeed, and returned from inside the try.
            var networkState = new NetworkState();
            // Try to obtain all necessary files. Preparing the network via Mistic GUI
            try
            {
                // These messages carry 400 and 500, but they are thrown inside the try, so the
                // catch below logs them and the client receives 406 instead.
                HttpResponseMessage badRequestMessage = new HttpResponseMessage(HttpStatusCode.BadRequest);
                HttpResponseMessage internalErrorMessage = new HttpResponseMessage(HttpStatusCode.InternalServerError);
                bool isValid = false;

                // MISTIC_SERVER is "{ip}/mistic"
                string misticServer = OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_SERVER") as string;
                // Only an absolute http or https address passes; a null setting or one with
                // another scheme is rejected with the 500 message.
                if (isUrl(misticServer))
                {
                    isValid = true;
                }
                else
                {
                    Logger.Instance.Error("Invalid MISTIC_SERVER value.");
                    throw new HttpResponseException(internalErrorMessage);
                }

                if (isValid == false)
                {
                    throw new HttpResponseException(badRequestMessage);
                }

                int misticVersion = -1;
                string misticVersionString = OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_VERSION") as string;
                // An empty value leaves isValid true from the server check and misticVersion at
                // -1; a null value goes to TryParse, which returns false, so the request is
                // rejected.
                if (misticVersionString != "")
                {
                    isValid = int.TryParse(misticVersionString, out misticVersion);
                }
                // If we are not able to obtain our version information
                if (isValid == false)
                {
                    Logger.Instance.Error("Invalid MISTIC_VERSION value.");
                    throw new HttpResponseException(badRequestMessage);
                }
                // With version "5" the config file is config_ver5.ini; with an empty version
                // misticVersion stays -1 and it is config.ini.
                if (isValid)
                {
                    // Set our config filename
                    string configIni = "config" + (misticVersion == -1 ? "" : "_ver" + misticVersionString) + ".ini";

                    // Prepare all necessary parameters
                    // format=json, what=preparemaplayer, userId=1
                    // Params for our request
                    string url = misticServer + "?format=json&what=preparemaplayer" + "&sid=mistic.view.netstate&userId=1" + "&configini=" + configIni;

                    // Some required parameters
                    string variable = "flow";
                    string region = "observed";
                    // The date and the step code come from one local clock reading, so they agree
                    // even if the request runs across midnight.
                    var now = DateTime.Now;
                    var currentTimeOfDay = now.TimeOfDay;
                    // The step code follows the date as yyyyMMdd.stepCode in the xstepcode
                    // parameter, and dayType is sent with no value.
                    int stepCode = Calrara.Server.Services.Performance.NewProfiler.GetStepCode(currentTimeOfDay, 300);

                    // All these parameters are required
                    url = url + "&variable=" + variable + "&ctx=" + region + "&dayType=" + "&xstepcode=" + now.ToString("yyyyMMdd") + "." + stepCode;


                    Logger.Instance.Info("NetworksController - Preparing Shape as following : " + url);

                    // Prepare our network
                    using (var client = new WebClient())
                    {
                        // Prepare Network
                        var jsonStr = client.DownloadString(url);
                        // The reply is read dynamically; non-JSON text or a missing success field
                        // throws, which ends in the 406 response.
                        dynamic result = JsonConvert.DeserializeObject(jsonStr);
                        bool prepared = (bool)result.success;
                        string message = result.message.ToString();

                        if (prepared)
                        {
                            // Prepared correctly! Now Generating Network
                            Logger.Instance.Info("NetworksController - Prepare completed successfully.");
                            // format=json, what=generatenetwork, userId=1
                            string generateUrl = "";

                            // Only the query after the first '?' of the returned generationUrl is
                            // kept and put on misticServer: for "p?q" the request becomes
                            // misticServer?q&userId=1&configini=... A generationUrl with no '?'
                            // makes the index fail and ends in 406.
                            generateUrl = misticServer + "?" + result.generationUrl.Value.ToString().Split('?')[1] + "&userId=1" + "&configini=" + configIni;
                            

                            Logger.Instance.Info("NetworksController - Generating Shape as following : " + generateUrl);

                            var jsonStrGenerate = client.DownloadString(generateUrl);

                            dynamic resultGenerate = JsonConvert.DeserializeObject(jsonStrGenerate);
                            bool generated = (bool)resultGenerate.success;

                            Uri uri = new Uri(generateUrl);
                            // shpName is read from the generate URL built above, so it comes from
                            // the prepare reply; it is null if that query has no shpName.
                            string shpNameFromMistic = HttpUtility.ParseQueryString(uri.Query).Get("shpName");


                            if (generated)
                            {
                                // Generated Correctly! Now compose urls
                                Logger.Instance.Info("NetworksController - Generate completed successfully.");
                                // The base is everything before the first "/mistic/"; if the
                                // setting has no such segment, for instance when it ends in
                                // "/mistic", Split returns the whole value unchanged.
                                string baseShpUrl = misticServer.Split(new string[] { "/mistic/" }, StringSplitOptions.None)[0];

                                string repo = baseShpUrl + "/repo-shp/" + shpNameFromMistic;

                                // All four files share one stem, base/repo-shp/shpName, and differ
                                // only in extension.
                                networkState.DbfFileUri = repo + ".dbf";
                                networkState.PrjFileUri = repo + ".prj";
                                networkState.ShpFileUri = repo + ".shp";
                                networkState.ShxFileUri = repo + ".shx";
                            }
                            else
                            {
                                Logger.Instance.Error("Generate Network failed.");
                                throw new HttpResponseException(internalErrorMessage);
                            }
                        }
                        else
                        {
                            Logger.Instance.Error("Prepare Network failed.");
                            throw new HttpResponseException(internalErrorMessage);
                        }
                    }

                    return networkState;
                }
            }
            catch (Exception e)
            {
                // Every exception from the try lands here and is replaced by the 406 below,
                // including the HttpResponseExceptions thrown above.
                Logger.Instance.Error("Unable to process NetworkStates request.", e);
            }

            var resp = new HttpResponseMessage(HttpStatusCode.NotAcceptable);
            throw new HttpResponseException(resp);
        }

        // Added support for determining if an String is a url.
        public static bool isUrl(string p_strValue)
        {
            // RelativeOrAbsolute lets the well-formedness check pass, and the scheme test then
            // accepts only http and https, so a value with any other scheme returns false.
            if (Uri.IsWellFormedUriString(p_strValue, UriKind.RelativeOrAbsolute))
            {
                Uri tmp = new Uri(p_strValue);
                return (tmp.Scheme == Uri.UriSchemeHttp || tmp.Scheme == Uri.UriSchemeHttps);
            }
            else
            {
                return false;
            }
        }

    }
}
