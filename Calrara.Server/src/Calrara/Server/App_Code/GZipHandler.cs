/*
 * Web API message handler that unpacks gzip request bodies before inner handlers see them. When
 * the first listed Content-Encoding of the request content is gzip, SendAsync decompresses the
 * whole body into memory, capped at the byte limit from GetMaxRequestBytes, and swaps it in as the
 * request content. Bodies over the cap get a 413 response and never reach inner handlers; every
 * other request passes on unchanged.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Configuration;

namespace Calrara.Server.App_Code
{
    public class GzipHandler : DelegatingHandler
    {
        protected override Task<HttpResponseMessage> SendAsync(
            HttpRequestMessage request,
            CancellationToken cancellationToken)
        {
            // Requests with no content, or with no Content-Encoding header, go straight to the
            // inner handler.
            if (request.Content != null && request.Content.Headers.ContentEncoding.Count > 0)
            {
                // Only the first listed encoding is tested, and the == match is case-sensitive.
                // Any other value falls through to the final base.SendAsync with the body still
                // compressed.
                if (request.Content.Headers.ContentEncoding.ElementAt(0) == "gzip")
                {

                    Stream outputStream = new MemoryStream();
                    long maxLength = GetMaxRequestBytes();
                    bool tooLarge = false;
                    Task copyTask = request.Content.ReadAsStreamAsync().ContinueWith(t =>
                    {
                        var input = t.Result;
                        var zipStream = new GZipStream(input, CompressionMode.Decompress);
                        var buffer = new byte[81920];
                        long total = 0;
                        int read;
                        while ((read = zipStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            total += read;
                            // The running total is checked before writing, so the buffer never
                            // holds more than maxLength bytes. The chunk that crosses the limit is
                            // dropped.
                            if (total > maxLength)
                            {
                                tooLarge = true;
                                break;
                            }
                            outputStream.Write(buffer, 0, read);
                        }
                        zipStream.Dispose();
                        // Rewinds so inner handlers read the decompressed body from its first
                        // byte.
                        outputStream.Seek(0, SeekOrigin.Begin);
                    });
                    // Blocks the request thread until decompression ends. A corrupt gzip stream or
                    // a failed read surfaces here as an AggregateException.
                    copyTask.Wait();
                    if (tooLarge)
                    {
                        outputStream.Dispose();
                        // Returned directly, so no inner handler runs for an oversized body.
                        return Task.FromResult(new HttpResponseMessage(HttpStatusCode.RequestEntityTooLarge) { RequestMessage = request });
                    }
                    var oldContent = request.Content;
                    request.Content = new StreamContent(outputStream); 
                    // copy over the headers from the old content
                    foreach (var header in oldContent.Headers)
                    {
                        // Headers are copied without validation; Content-Encoding and Content-Length
                        // describe the compressed body, so they are not carried over.
                        if (string.Equals(header.Key, "Content-Encoding", StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(header.Key, "Content-Length", StringComparison.OrdinalIgnoreCase))
                        {
                            continue;
                        }
                        request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
            }
            else
            {
                return base.SendAsync(request, cancellationToken);
            }

            return base.SendAsync(request, cancellationToken);
        }

        private static long GetMaxRequestBytes()
        {
            var section = WebConfigurationManager.GetSection("system.web/httpRuntime") as HttpRuntimeSection;
            // maxRequestLength is in kilobytes, with 4096 as the fallback when the section is
            // missing. For example, 4096 * 1024L = 4,194,304 bytes; the long literal keeps the
            // product in long.
            int kilobytes = section != null ? section.MaxRequestLength : 4096;
            return kilobytes * 1024L;
        }
    }
}
