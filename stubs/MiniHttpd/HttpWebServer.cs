// Stand-in for MiniHttpd's HttpWebServer, HttpRequest, ContentTypes and BasicAuthenticator:
// a small HTTP server (System.Net.HttpListener) that serves a MiniHttpd.FileSystem tree, with
// HTTP Basic authentication when RequireAuthentication is set.
// Only the members the server calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using MiniHttpd.FileSystem;

namespace MiniHttpd
{
    public class HttpWebServer
    {
        private HttpListener listener;
        private Thread thread;

        public HttpWebServer(int port)
        {
            Port = port;
            DefaultPages = new List<string>();
            ServerName = "MiniHttpd";
        }

        public int Port { get; set; }
        public IDirectory Root { get; set; }
        public List<string> DefaultPages { get; }
        public string ServerName { get; set; }
        public BasicAuthenticator Authenticator { get; set; }
        /// <summary>When set, each request needs HTTP Basic credentials that the Authenticator accepts.</summary>
        public bool RequireAuthentication { get; set; }

        public void Start()
        {
            listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + Port + "/");
            listener.Start();
            thread = new Thread(Listen) { IsBackground = true, Name = ServerName + ":" + Port };
            thread.Start();
        }

        public void Stop()
        {
            if (listener != null)
            {
                listener.Close();
                listener = null;
            }
        }

        private void Listen()
        {
            HttpListener l = listener;
            while (l != null && l.IsListening)
            {
                HttpListenerContext context;
                try { context = l.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                response.Headers["Server"] = ServerName;
                if (RequireAuthentication && !IsAuthenticated(context.Request))
                {
                    response.Headers["WWW-Authenticate"] = "Basic realm=\"" + ServerName + "\"";
                    Send(response, 401, "text/html", new MemoryStream(Encoding.UTF8.GetBytes("<html><body><h1>401 Unauthorized</h1></body></html>")));
                    return;
                }
                HttpRequest request = new HttpRequest(context.Request);
                IDirectory directory;
                IFile file = Resolve(Uri.UnescapeDataString(context.Request.Url.AbsolutePath), out directory);
                if (file == null)
                {
                    Send(response, 404, "text/html", new MemoryStream(Encoding.UTF8.GetBytes("<html><body><h1>404 Not Found</h1></body></html>")));
                    return;
                }
                file.OnFileRequested(request, directory);
                Send(response, 200, file.ContentType, request.Response.ResponseContent ?? new MemoryStream());
            }
            catch (Exception ex)
            {
                try { Send(response, 500, "text/plain", new MemoryStream(Encoding.UTF8.GetBytes(ex.Message))); } catch (Exception) { }
            }
        }

        /// <summary>Checks the "Authorization: Basic base64(user:password)" header against the Authenticator.</summary>
        private bool IsAuthenticated(HttpListenerRequest request)
        {
            string header = request.Headers["Authorization"];
            if (Authenticator == null || header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
                return false;
            string credentials;
            try { credentials = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim())); }
            catch (FormatException) { return false; }
            int colon = credentials.IndexOf(':');
            return colon >= 0 && Authenticator.Authenticate(credentials.Substring(0, colon), credentials.Substring(colon + 1));
        }

        /// <summary>Walks the tree along the path; a directory gives its first default page.</summary>
        private IFile Resolve(string path, out IDirectory directory)
        {
            directory = Root;
            string[] parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length && directory != null; i++)
            {
                if (i == parts.Length - 1)
                {
                    IFile file = directory.GetFile(parts[i]);
                    if (file != null)
                        return file;
                }
                directory = directory.GetDirectory(parts[i]);
            }
            if (directory == null)
                return null;
            foreach (string page in DefaultPages)
            {
                IFile file = directory.GetFile(page);
                if (file != null)
                    return file;
            }
            return null;
        }

        private static void Send(HttpListenerResponse response, int status, string contentType, Stream content)
        {
            response.StatusCode = status;
            response.ContentType = contentType;
            content.Position = 0;
            response.ContentLength64 = content.Length;
            content.CopyTo(response.OutputStream);
            content.Dispose();
            response.Close();
        }
    }

    /// <summary>A request being served; the file sets Response.ResponseContent.</summary>
    public class HttpRequest
    {
        internal HttpRequest(HttpListenerRequest request)
        {
            Uri = request.Url;
            Query = request.QueryString;
            Response = new HttpResponse();
        }

        public Uri Uri { get; }
        public System.Collections.Specialized.NameValueCollection Query { get; }
        public HttpResponse Response { get; }
    }

    public class HttpResponse
    {
        public Stream ResponseContent { get; set; }
    }

    public static class ContentTypes
    {
        private static readonly Dictionary<string, string> types = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { ".html", "text/html" }, { ".htm", "text/html" }, { ".txt", "text/plain" }, { ".css", "text/css" },
            { ".js", "application/javascript" }, { ".json", "application/json" }, { ".xml", "text/xml" },
            { ".png", "image/png" }, { ".gif", "image/gif" }, { ".jpg", "image/jpeg" }, { ".jpeg", "image/jpeg" }, { ".ico", "image/x-icon" }
        };

        /// <summary>MIME type of an extension such as ".txt"; application/octet-stream if unknown.</summary>
        public static string GetExtensionType(string extension)
        {
            string type;
            return extension != null && types.TryGetValue(extension, out type) ? type : "application/octet-stream";
        }
    }

    /// <summary>
    /// User names with their password hashes, as stored by the server. A hash is the Base64 text of
    /// the MD5 of the password's UTF-8 bytes.
    /// </summary>
    public class BasicAuthenticator
    {
        private readonly Dictionary<string, string> users = new Dictionary<string, string>();

        public ICollection Users { get { return users.Keys; } }

        public string GetPasswordHash(string username)
        {
            string hash;
            return users.TryGetValue(username, out hash) ? hash : null;
        }

        public void AddUserByHash(string username, string passwordHash)
        {
            users[username] = passwordHash;
        }

        internal bool Authenticate(string username, string password)
        {
            string hash = GetPasswordHash(username);
            if (hash == null)
                return false;
            using (MD5 md5 = MD5.Create())
                return hash == Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes(password)));
        }
    }
}
