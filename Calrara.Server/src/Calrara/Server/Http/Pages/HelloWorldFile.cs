/*
 * A MiniHttpd file node that answers every request for it with the fixed text "Hello, world!" as
 * the .txt content type, keeping only the name and parent it was built with.
 */
using System.IO;
using MiniHttpd;
using MiniHttpd.FileSystem;

namespace Calrara.Server.Http.Pages
{
    public class HelloWorldFile : IFile
    {
        private string name;
        private IDirectory parent;

        public HelloWorldFile(string name, IDirectory parent)
        {
            this.name = name;
            this.parent = parent;
        }

        public void OnFileRequested(HttpRequest request, IDirectory directory)
        {
            request.Response.ResponseContent = new MemoryStream();
            // The writer is flushed but never disposed, because disposing a StreamWriter also
            // closes the MemoryStream that was just handed to the response.
            var sw = new StreamWriter(request.Response.ResponseContent);
            sw.WriteLine("Hello, world!");
            sw.Flush();
        }

        public string ContentType
        {
            get { return ContentTypes.GetExtensionType(".txt"); }
        }

        public string Name
        {
            get { return name; }
        }

        public IDirectory Parent
        {
            get { return parent; }
        }

        /// <summary>
        /// Nothing is held that needs releasing, since each request gets its own stream.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
