/*
 * Sends a plain GET and returns a reader over the response body; credentials are attached only
 * when a user name is given, and a null password is sent as empty.
 */
using System;
using System.IO;
using System.Net;

namespace evrilix.ListLabel19.DataProviders
{
    internal static class WebHelper
    {
        public static StreamReader DoWebRequest(string url, int timeout, string username, string password, string domain)
        {
            HttpWebRequest httpRequest = WebRequest.Create(url) as HttpWebRequest;
            if (!String.IsNullOrEmpty(username))
            {
                httpRequest.Credentials = new NetworkCredential(username, password ?? String.Empty, domain);
            }
            httpRequest.Method = "GET";
            // The timeout is in seconds: 30 becomes 30000 ms for both the response and the stream
            // limits, while zero or a negative value becomes -1, which means no limit.
            httpRequest.Timeout = httpRequest.ReadWriteTimeout = timeout > 0 ? timeout * 1000 : -1;

            HttpWebResponse httpResponse = httpRequest.GetResponse() as HttpWebResponse;
            return new StreamReader(httpResponse.GetResponseStream());
        }
    }
}
