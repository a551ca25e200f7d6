/*
 * Downloads a URL's response body as a string, using either the process's default credentials or
 * HTTP Basic credentials the caller supplies.
 */
using System;
using System.Text;
using System.IO;
using System.Net;

namespace Calrara.Util
{
    public class Network
    {
        public static string GetWebPage(string URL)
        {
            return GetWebPage(URL, null, null);
        }

        public static string GetWebPage(string URL, string username, string password)
        {

            WebRequest wc = WebRequest.Create(URL);
            // A null Proxy sends the request directly, skipping any system proxy.
            wc.Proxy = null;
            if (username == null)
            {
                wc.Credentials = CredentialCache.DefaultCredentials;
            }
            else
            {
                String authInfo = username + ":" + password;
                CredentialCache mycache = new CredentialCache();
                mycache.Add(new Uri(URL), "Basic", new NetworkCredential(username, password));
                wc.Credentials = mycache;
                // The Authorization header is added up front, so Basic credentials go with the
                // first request instead of waiting for a challenge; user "a" with password "b"
                // sends "Basic YTpi".
                wc.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(new ASCIIEncoding().GetBytes(authInfo)));
            }
            // The cast assumes an HTTP(S) URL. Non-success statuses make GetResponse throw a
            // WebException.
            HttpWebResponse myResponse = (HttpWebResponse)wc.GetResponse();
            Stream theStream = myResponse.GetResponseStream();
            StreamReader SR = new StreamReader(theStream);
            String resultPage = SR.ReadToEnd();
            SR.Close();
            theStream.Close();
            myResponse.Close();

            return resultPage;
        }


    }
}
