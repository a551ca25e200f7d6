/*
 * JSON formatter that wraps and unwraps payloads in a named root property when the CLR type
 * carries a JsonObjectAttribute with a Title. Writing puts the value under that name in an
 * ExpandoObject before the base serializer runs. Reading parses the body, picks out that property
 * and converts it to the requested type. Types without such a title pass straight through the base
 * formatter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Dynamic;
using Calrara.Server.Util;

// ensure it doesn't conflict with other Envelope implementations
// (if we have several REST services in different or the same projects)
public class RootFormatter : JsonMediaTypeFormatter
{
    public RootFormatter()
    {
    }

    // reformat output
    public override Task WriteToStreamAsync(Type type, object value, Stream writeStream, HttpContent content, TransportContext transportContext)
    {
        string fieldName = GetRootFieldName(type, value);
        if (fieldName != null)
        {
            // wrap result into named envelope
            IDictionary<string, object> envelopedValue = new ExpandoObject();
            // For a type whose Title is sign, a value {"Id":1} is written as {"sign":{"Id":1}}.
            envelopedValue[fieldName] = value;
            return base.WriteToStreamAsync(type, envelopedValue, writeStream, content, transportContext);
        }
        return base.WriteToStreamAsync(type, value, writeStream, content, transportContext);
    }

    public override Task<object> ReadFromStreamAsync(Type type, Stream readStream, HttpContent content, IFormatterLogger formatterLogger)
    {
        string fieldName = GetRootFieldName(type);
        try
        {
            if (fieldName != null)
            {
                // This path reads synchronously. Its result, or any exception, is handed back
                // through an already completed or faulted task.
                object envelopedValue = ReadFromStream(type, readStream, content, formatterLogger);
                TaskCompletionSource<object> completion = new TaskCompletionSource<object>();
                completion.SetResult(envelopedValue);
                return completion.Task;
            }
            else
            {
                return base.ReadFromStreamAsync(type, readStream, content, formatterLogger);
            }
        }
        catch (Exception exception)
        {
            // Any failure returns a faulted task carrying the error.
            TaskCompletionSource<object> failure = new TaskCompletionSource<object>();
            failure.SetException(exception);
            return failure.Task;
        }
    }

    private object ReadFromStream(Type type, Stream readStream, HttpContent content, IFormatterLogger formatterLogger)
    {
        var fieldName = GetRootFieldName(type);
        HttpContentHeaders contentHeaders = content == null ? null : content.Headers;

        if (contentHeaders != null && contentHeaders.ContentLength == 0L)
        {
            // A body with Content-Length 0 yields the type's default, null for reference types,
            // without any parsing.
            return GetDefaultValueForType(type);
        }

        // The charset comes from the request content headers, or from the formatter's supported
        // encodings when the headers do not name one.
        var encoding = base.SelectCharacterEncoding(contentHeaders);
        string json = null;


        try
        {

            using (var streamReader = new StreamReader(readStream, encoding))
            {
                json = streamReader.ReadToEnd();

                JObject o = JObject.Parse(json);
              
                // The body must be a JSON object, and SelectToken treats the title as a JSON path.
                // A body lacking that property makes the conversion throw, which is logged with
                // the raw text and rethrown.
                return o.SelectToken(fieldName).ToObject(type);
            }

        }
        catch (Exception exception)
        {
           
            Logger.Instance.Error("unexpected " + json, exception);
            throw exception;
        }

     
    }

    // Custom method to get Root name
    private string GetRootFieldName(Type type, object value = null)
    {
        // The search includes inherited attributes, because true is passed. The first non-null
        // Title wins, and a type without one is not wrapped.
        object[] objectAttributes = type.GetCustomAttributes(typeof(JsonObjectAttribute), true);

        if (objectAttributes.Length < 1)
        {
            return null;
        }

        foreach ( JsonObjectAttribute objectAttribute  in objectAttributes)
        {
            if (objectAttribute.Title != null )
            {
                return objectAttribute.Title;
            }
        }

        
        // No RootElement present as JsonObject attribute on the data types
        return null;
    }
}
