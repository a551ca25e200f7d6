/*
 * HTTP client that asks a message manager service, whose base URL comes from OmniaDatabase
 * settings, to process a queued message by id.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Calrara.Server.Database;
using System;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Calrara.Server.Controllers.V4
{
    /// <summary>
    /// Keeps one HttpClient per instance, with its base address read once from OmniaDatabase
    /// settings.
    /// </summary>
    public class EmpathMessageManagerHttpClient
    {
        private readonly HttpClient _client;
        public EmpathMessageManagerHttpClient()
        {
            _client = new HttpClient { BaseAddress = new Uri(OmniaDatabase.Instance.EmpathMessageManagerUrl) };
        }

        public bool ProcessMessageQueue(long id)
        {
            var requestMessage = new HttpRequestMessage(HttpMethod.Post, $"api/VmsMessage/queue?id={id}");
            // Blocks on the async send, so the calling thread waits for the reply.
            var response = _client.SendAsync(requestMessage).Result;

            // Success needs a 2xx status and a body reading "true" in any letter case.
            return response.IsSuccessStatusCode && (response.Content.ReadAsStringAsync().Result.ToUpper() == "TRUE");
        }
    }
}
