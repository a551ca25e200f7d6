/*
 * Serves an HTML page listing the process's services, with one table row per service showing its
 * name, last start time and status card. SetServices replaces the array the page reads, and each
 * request rebuilds the whole page into a new memory stream set as the response content.
 */
using System;
using System.IO;
using MiniHttpd;
using MiniHttpd.FileSystem;

namespace Calrara.Server.Services.Http.Pages
{
    /// <summary>
    /// Virtual page of the web administration: the services of the process, each with its
    /// status card.
    /// </summary>
    public class Services : IFile
    {
        private string name;
        private IDirectory parent;
        private OmniaService[] services = new OmniaService[0];

        public Services(string name, IDirectory parent)
        {
            this.name = name;
            this.parent = parent;
        }

        public void SetServices(OmniaService[] services)
        {
            // A null array becomes an empty one, so the loop in OnFileRequested never meets null
            // and the page then shows only the header row.
            this.services = services ?? new OmniaService[0];
        }

        public void OnFileRequested(HttpRequest request, IDirectory directory)
        {
            request.Response.ResponseContent = new MemoryStream();
            var sw = new StreamWriter(request.Response.ResponseContent);
            sw.WriteLine("<html><head><title>Services</title></head><body><h1>Services</h1><table border=\"1\">");
            sw.WriteLine("<tr><th>Service</th><th>Started</th><th>Card</th></tr>");
            foreach (OmniaService service in services)
            {
                string card;
                try
                {
                    card = service.GetServiceCard();
                }
                catch (Exception ex)
                {
                    // A service whose card throws shows the exception message in its cell, so one
                    // failing service does not stop the rest of the page.
                    card = ex.Message;
                }
                // Name and card are HTML-encoded before being written; the start time is written
                // in its default string form.
                sw.WriteLine("<tr><td>" + System.Net.WebUtility.HtmlEncode(service.ServiceName) + "</td><td>" + service.LastStartTime + "</td><td>" + System.Net.WebUtility.HtmlEncode(card) + "</td></tr>");
            }
            sw.WriteLine("</table></body></html>");
            // Flush moves the buffered text into the memory stream. The writer is not disposed,
            // because disposing it would also close the stream that serves as the response
            // content.
            sw.Flush();
        }

        public string ContentType
        {
            get { return ContentTypes.GetExtensionType(".html"); }
        }

        public string Name
        {
            get { return name; }
        }

        public IDirectory Parent
        {
            get { return parent; }
        }

        public void Dispose()
        {
        }
    }
}
