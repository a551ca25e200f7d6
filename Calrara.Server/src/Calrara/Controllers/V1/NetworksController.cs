/*
 * Answers a GET by driving a two-step exchange with the server named in the MISTIC_SERVER registry
 * setting: a prepare call whose JSON reply carries a generation URL, then a generate call on that
 * URL's query. From the generate URL's shpName parameter it builds the .dbf, .prj, .shp and .shx
 * addresses under the server's repo-shp folder and returns them in a NetworkState. Registry values
 * are checked before any request is sent, and every failure ends as a 406 Not Acceptable response.
 */
using System;
using Calrara.Server.Services;
using Calrara.Server.Services.Performance;
using Newtonsoft.Json;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Calrara.Server.Controllers;
using Calrara.Server.Controllers.V1;
using Calrara.Server.Util;
using Newtonsoft.Json.Linq;
using System.Web;

namespace Calrara.Controllers.V1
{
    public class NetworksController : ApiController
    {
        private OmniaWebAPIService m_service;

        public NetworksController(OmniaWebAPIService service)
        {
            m_service = service;
        }

        [ActionName("status")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public NetworkState Status(string token)
        {
            NetworkState networkState = new NetworkState();
            try
            {
                HttpResponseMessage badRequest = new HttpResponseMessage(HttpStatusCode.BadRequest);
                HttpResponseMessage internalError = new HttpResponseMessage(HttpStatusCode.InternalServerError);

                bool ok = false;

                // The key is read with 'as string', so a missing or non-string value becomes null,
                // fails isUrl and takes the error branch.
                string mistic_server = OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_SERVER") as string;
                if (isUrl(mistic_server))
                {
                    ok = true;
                }
                else
                {
                    Logger.Instance.Error("Invalid MISTIC_SERVER value.");
                    throw new HttpResponseException(internalError);
                }

                if (!ok)
                {
                    throw new HttpResponseException(badRequest);
                }


                int mistic_version = -1;
                string v = OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_VERSION") as string;
                // An empty MISTIC_VERSION keeps ok true from the URL check and leaves
                // mistic_version at -1; a null value reaches TryParse, which fails and sets ok
                // false.
                if (v != "")
                {
                    ok = int.TryParse(v, out mistic_version);
                }


                if (!ok)
                {
                    Logger.Instance.Error("Invalid MISTIC_VERSION value.");
                    throw new HttpResponseException(badRequest);
                }

                if (ok)
                {
                    // The version text is used here, not the parsed number: "3" gives
                    // config_ver3.ini, and an empty setting gives config.ini.
                    string configini = "config" + (mistic_version == -1 ? "" : ("_ver" + v)) + ".ini";

                    string url = mistic_server + "?format=json&what=preparemaplayer&sid=mistic.view.netstate&userId=1&configini=" + configini;

                    // variable is 'flow' ctx is 'observed'
                    string variable = "flow", ctx = "observed";
                    var dt = DateTime.Now;
                    var tt = dt.TimeOfDay;
                    int stepCode = NewProfiler.GetStepCode(tt, 300);
                    // xstepcode is the current local date as yyyyMMdd, a dot, then the step code
                    // NewProfiler.GetStepCode returns for the time of day with 300 as its second
                    // argument.
                    string xstepcode = dt.ToString("yyyyMMdd") + "." + (stepCode);

                    url = url + "&variable=" + variable + "&ctx=" + ctx + "&dayType=&xstepcode=" + xstepcode;

                    Logger.Instance.Info("NetworksController - Preparing Shape as following : " + url);

                    using (var _webclient = new WebClient())
                    {
                        var responseString_prepare = _webclient.DownloadString(url);

                        dynamic dynObj = JsonConvert.DeserializeObject(responseString_prepare);

                        // These casts need the reply to have success and message fields; a missing
                        // field or a non-JSON reply throws, and the catch below turns that into
                        // 406.
                        bool prepared = (bool)dynObj.success;
                        string message = (string)dynObj.message.ToString();

                        if (prepared)
                        {
                            Logger.Instance.Info("NetworksController - Prepare completed successfully.");
                            // Now call the generator once the preparation has been completed
                            var generateUrl = (string)(mistic_server + "?" + dynObj.generationUrl.Value.ToString().Split('?')[1] + "&userId=1&configini=" + configini);

                            // generateUrl keeps only the query after the first '?' of the returned
                            // generationUrl and puts it behind MISTIC_SERVER, so the generate call
                            // goes to the configured server whatever host the reply names, with
                            // userId and configini appended again.
                            Logger.Instance.Info("NetworksController - Generating Shape as following : " + generateUrl);

                            var responseString_generate = _webclient.DownloadString(generateUrl);
                            dynamic dynObj_generate = JsonConvert.DeserializeObject(responseString_generate);

                            bool generated = (bool)dynObj_generate.success;

                            Uri base_uri = new Uri (generateUrl);
                            // shpName is read from the generate URL built above, so it is null
                            // unless the returned generationUrl carried that parameter.
                            string shpName = HttpUtility.ParseQueryString(base_uri.Query).Get("shpName");

                            if (generated)
                            {
                                Logger.Instance.Info("NetworksController - Generate completed successfully.");
                                // base url is whatever is before '/mistic/' in a url 'http://localhost:8116/mistic/index.php?what...'

                                // repo-shp is fixed for all kinds of shape files
                                string baseShpUrl = mistic_server.Split(new string[] { "/mistic/" }, StringSplitOptions.None)[0];
                                // The base is everything before the first '/mistic/' in
                                // MISTIC_SERVER; a server value of <base>/mistic/index.php yields
                                // <base>/repo-shp/<shpName>, and each extension is added to that.
                                string repoUrl = baseShpUrl + "/repo-shp/" + shpName;

                                networkState.DbfFileUri = repoUrl + ".dbf";
                                networkState.PrjFileUri = repoUrl + ".prj";
                                networkState.ShpFileUri = repoUrl + ".shp";
                                networkState.ShxFileUri = repoUrl + ".shx";
                            }
                            else
                            {
                                Logger.Instance.Error("Generate Network failed.");
                                throw new HttpResponseException(internalError);
                            }
                        }
                        else
                        {
                            Logger.Instance.Error("Prepare Network failed.");
                            throw new HttpResponseException(internalError);
                        }
                        // Returning inside the using block disposes the WebClient after both
                        // downloads.
                        return networkState;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception from the try, including the HttpResponseExceptions thrown above
                // with 400 or 500, is logged and dropped here, so callers only see the 406 below.
                Logger.Instance.Error("Unable to process NetworkStates request.", ex);
            }
            HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.NotAcceptable);
            throw new HttpResponseException(response);
        }


        /// <summary>
        /// Accepts only absolute http or https URIs: the value must be well formed, parse as
        /// absolute and carry one of those two schemes, so relative paths and other schemes return
        /// false.
        /// </summary>
        public static bool isUrl(string p_strValue)
        {
            if (!Uri.IsWellFormedUriString(p_strValue, UriKind.RelativeOrAbsolute))
                return false;

            Uri tmp;
            if (!Uri.TryCreate(p_strValue, UriKind.Absolute, out tmp))
                return false;

            return tmp.Scheme == Uri.UriSchemeHttp || tmp.Scheme == Uri.UriSchemeHttps;
        }
    }
}
