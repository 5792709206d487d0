using System;
using System.Linq;
using System.Net;
using System.IO;
using System.Text.RegularExpressions;

namespace evrilix.ListLabel19.DataProviders
{
    /// <summary>
    /// This subclass of "WebClient" allows for reading request timeout from the XML data source config file.
    /// It also takes the file name from the Content-Disposition header of the response.
    /// </summary>
	public class TimeoutWebClient : System.Net.WebClient
	{
        /// <summary>
        /// Gets the name of the last file that's been downloaded as a result of web request.
        /// The property only has a value if response content type from the
        /// last web request was a file (as opposed to an HTML stream).
        /// </summary>
        public string FileName { get; private set; }

        /// <summary>
        /// The timeout is in seconds, with a default of 10.
        /// </summary>
        private int _timeout = 10;

		public TimeoutWebClient()
		{
            
		}

		public TimeoutWebClient(int requestTimeout)
		{
			_timeout = requestTimeout;
		}

		protected override WebRequest GetWebRequest(Uri uri)
		{
			WebRequest request = base.GetWebRequest(uri);
			// For example, the default of 10 becomes 10000.
			request.Timeout = _timeout * 1000;//in ms
			
			return request;
		}

        protected override WebResponse GetWebResponse(WebRequest request)
        {
            WebResponse response =  base.GetWebResponse(request);
            HttpWebResponse httpResponse = response as HttpWebResponse;
            string contentDisposition = httpResponse != null ? httpResponse.Headers["Content-Disposition"] : null;
            if (!string.IsNullOrEmpty(contentDisposition))
            {
                // Content-Disposition headers are complicated.
                // For example, they both allow rfc2231 encoding of UTF-8 characters 
                // and regular quoted strings with baskslash-escaped characters.
                // As of January 2016, no totally reliable .NET library for parsing
                // Content-Disposition headers exists.

                FileName = Regex.Match(contentDisposition, @"filename=(.+?)$").Groups[1].Value;

                // Remove illegal filename chars that may be in the filename
                string illegalInFileName = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());
                // Strips characters that are invalid in file or path names. For example, the
                // header attachment; filename="report.csv" captures "report.csv" with its quotes,
                // and stripping the quotes leaves report.csv.
                var fileNameCleanRegEx = new Regex(string.Format(
                                "[{0}]",
                                Regex.Escape(illegalInFileName)));
                FileName = fileNameCleanRegEx.Replace(FileName, string.Empty);
            }
            return response;
        }
    }
}
