/*
 * HTTP client for an icon service whose base URL comes from OmniaDatabase settings. UploadIcon
 * posts base64 image text under a file name. SaveIcon then attaches an image by name to a style,
 * address, layout and virtual unit, with an optional phrase. Both block on the async send and
 * report the outcome as a bool.
 */
using Calrara.Server.Database;
using System;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Web.Http;

namespace Calrara.Server.Controllers.V4
{
    public class MisticHttpClient
    {
        private readonly HttpClient _client;

        public MisticHttpClient()
        {
            _client = new HttpClient { BaseAddress = new Uri(OmniaDatabase.Instance.MisticUrl) };
        }

        public bool UploadIcon(string imageName, string imageBase64)
        {
            var requestMessage = new HttpRequestMessage(HttpMethod.Post, $"VmsDataService/VmsDataServiceHandler.ashx?function=UploadIcon&fileName={imageName}");
            // The body is the base64 text itself, sent as plain string content.
            requestMessage.Content = new StringContent(imageBase64);

            var response = _client.SendAsync(requestMessage).Result;
            return response.IsSuccessStatusCode;
        }

        public bool SaveIcon(int styleId, int logicalUnitId, int layoutId, int virtualUnitId, string imageName, string phrase)
        {
            // The logical unit id goes in the address query parameter; a null phrase is sent as
            // empty, and the phrase is URL-escaped.
            var requestMessage = new HttpRequestMessage(HttpMethod.Post, $"VmsDataService/VmsDataServiceHandler.ashx?function=SaveIcons&styleId={styleId}&address={logicalUnitId}&layoutId={layoutId}&vunitId={virtualUnitId}&phrase={Uri.EscapeDataString(phrase ?? string.Empty)}");
            // The body is a JSON array holding one [name, true] pair.
            requestMessage.Content = new StringContent($"[[\"{imageName}\",true]]");

            var response = _client.SendAsync(requestMessage).Result;
            // Success needs a 2xx status and a body that is exactly "True", with case mattering
            // here.
            return response.IsSuccessStatusCode && response.Content.ReadAsStringAsync().Result == "True";
        }
    }
}
