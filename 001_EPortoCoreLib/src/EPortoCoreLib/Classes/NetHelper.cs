/*
 * Wraps HTTP access and shell launching for the add-in: downloading files and images, sending GET
 * or POST requests that return the body as text, and opening links with their registered handler.
 * GetUrlResponse relies on ExecUrlRequest, which builds the request and writes any form data.
 * ExecUrlRequest returns null for most failures but rethrows WebException. DownloadFile can relax
 * certificate checks for the duration of one download, based on a registry setting.
 * GetPicturesFromURL downloads through DownloadFile to a temporary file that ZipHelper unpacks.
 * Failures are mostly only logged through Log; OpenURL also shows an error dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using EPortoCoreLib.Data;

namespace EPortoCoreLib.Classes
{
    using System.Diagnostics;
    using System.Security;

    public class NetHelper
    {
        public static Queue<Picture> GetPicturesFromURL(string url)
        {
            Queue<Picture> result = null;
            if (String.IsNullOrEmpty(url))
            {
                throw new ArgumentException();
            }

            // The download goes to a fixed file name in the internet cache folder, which is
            // removed before the download and again after unpacking. Exceptions from DownloadFile
            // or ZipHelper propagate to the caller.
            string tempfile = "eportoZip";
            string fullpath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.InternetCache), tempfile);
            if (File.Exists(fullpath))
            {
                File.Delete(fullpath);
            }

            NetHelper.DownloadFile(url, fullpath);
            result = ZipHelper.GetPicturesFromZip(fullpath);

            if (File.Exists(fullpath))
            {
                File.Delete(fullpath);
            }
            return result;
        }

        public static Image GetImageFromURL(string url)
        {
            Log.Info();
            Log.Debug("URL: " + url);

            Stream stream = null;
            Image result = null;
            bool error = false;

            try
            {
                Measurement.Start("GetImageFromURL");
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
                // A null proxy sends the request directly instead of through the system proxy. The
                // timeout of 10000 ms is 10 seconds.
                req.Proxy = null;
                req.UserAgent = "E-Porto AddIn";
                req.Timeout = 10000;
                Log.Debug(String.Format("WebRequest Timeout: {0}", req.Timeout));
                WebResponse response = req.GetResponse();
                stream = response.GetResponseStream();
                // The image keeps its own copy of the data open, as GDI+ requires; the response
                // stream is closed below.
                MemoryStream buffer = new MemoryStream();
                stream.CopyTo(buffer);
                buffer.Position = 0;
                // Image.FromStream throws ArgumentException for data that is not a valid image;
                // the handler below turns that into a null result.
                result = Image.FromStream(buffer);
                // Reached only when the download succeeds, so a failed request leaves its start
                // time recorded without logging a duration.
                Measurement.Stop("GetImageFromURL");
            }

            catch (WebException wex)
            {
                error = true;
                Log.Error(wex);
            }

            catch (NotSupportedException nsex)
            {
                error = true;
                Log.Error(nsex);
            }

            catch (ArgumentException argex)
            {
                error = true;
                Log.Error(argex);
            }

            catch (SecurityException secex)
            {
                error = true;
                Log.Error(secex);
            }

            catch (UriFormatException urlex)
            {
                error = true;
                Log.Error(urlex);
            }

            catch (InvalidOperationException opex)
            {
                error = true;
                Log.Error(opex);
            }

            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }

            // Each caught exception type yields null. Any other exception propagates after the
            // finally has closed the stream.
            if (error)
            {
                Log.Error("Image download failed");
                Log.Debug("Url: " + url);
                result = null;
            }

            return result;
        }

        public static void DownloadFile(string url, string fileName)
        {
            if (String.IsNullOrEmpty(url) || String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentException();
            }
            RegistryWrapper reg = new RegistryWrapper();
            bool? ignoreCertificateErrors = reg.LoadBoolAddin("IgnoreCertificateErrors");
            RemoteCertificateValidationCallback validationCallback = null;
            if (ignoreCertificateErrors.HasValue && ignoreCertificateErrors.Value == true)
            {
                Log.Debug(string.Format("DownloadFile: IgnoreCertificateErrors from Registry ({0})", ignoreCertificateErrors.Value));
                validationCallback =
                    delegate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
                    {
                        // Masks out only the chain error, so a certificate whose only problem is
                        // its chain is accepted. RemoteCertificateChainErrors alone masks to None
                        // and returns true, while RemoteCertificateNameMismatch or a missing
                        // certificate returns false.
                        return (sslPolicyErrors & ~SslPolicyErrors.RemoteCertificateChainErrors) == SslPolicyErrors.None;
                    };
                // ServicePointManager's callback is process-wide, so while it is registered it
                // also applies to other HTTPS requests in the process. The finally removes it even
                // when the download throws.
                ServicePointManager.ServerCertificateValidationCallback += validationCallback;
            }

            try
            {
                // Exceptions from WebClient, such as WebException, are not caught here and reach
                // the caller.
                WebClient client = new WebClient();
                client.Headers.Add("User-Agent", "E-Porto AddIn");
                client.DownloadFile(url, fileName);
            }

            finally
            {
                if (validationCallback != null)
                {
                    ServicePointManager.ServerCertificateValidationCallback -= validationCallback;
                }
            }
        }

        public static string GetUrlResponse(string url, string method, string contentType, Dictionary<string, string> postData)
        {
            string result = string.Empty;

            // A WebException thrown by ExecUrlRequest passes through this method. Other request
            // failures arrive as null and produce an empty string.
            WebResponse response = ExecUrlRequest(url, method, contentType, postData);
            if (response != null) 
            {
                StreamReader reader = null;
                try
                {
                    reader = new StreamReader(response.GetResponseStream());
                    result = reader.ReadToEnd();
                }

                catch (NotSupportedException ex)
                {
                    Log.Error(ex);
                }

                catch (ArgumentException ex)
                {
                    Log.Error(ex);
                }

                // The reader is closed before the response. StreamReader's default reads the body
                // as UTF-8 unless a byte order mark says otherwise.
                if (reader != null)
                {
                    reader.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
            }
            return result;
        }
        
        public static string GetUrlResponse(string url)
        {
            // With a null method and content type, the request keeps HttpWebRequest's default
            // method, GET.
            return GetUrlResponse(url, null, null);
        }

        public static string GetUrlResponse(string url, string method)
        {
            return GetUrlResponse(url, method, null);
        }
        
        public static string GetUrlResponse(string url, string method, string contentType)
        {
            return GetUrlResponse(url, method, contentType, null);
        }

        internal static HttpWebResponse ExecUrlRequest(string url, string method, string contentType, Dictionary<string, string> postData)
        {
            HttpWebResponse response = null;
            HttpWebRequest req = null;
            try
            {
                req = (HttpWebRequest)HttpWebRequest.Create(url);
                // KeepAlive false closes the connection after each response instead of reusing it.
                req.KeepAlive = false;

                if (!string.IsNullOrEmpty(method))
                {
                    req.Method = method;
                    // A POST without form data still needs a length, so ContentLength 0 lets it go
                    // out with an empty body; form data below overwrites the length. The
                    // comparison is case-sensitive, so only "POST" gets this.
                    if (method.Equals("POST"))
                    {
                        req.ContentLength = 0;
                    }
                }
                if (!string.IsNullOrEmpty(contentType))
                {
                    req.ContentType = contentType;
                }
                
                if (postData != null && postData.Count > 0)
                {
                    byte[] data = getPostByteArray(postData);
                    if (data != null && data.Length > 0)
                    {
                        Stream reqStream = null;
                        try 
                        {
                            // Form data forces the form-urlencoded content type, overriding any
                            // contentType argument. The body must be written before GetResponse is
                            // called.
                            req.ContentType = "application/x-www-form-urlencoded";
                            req.ContentLength = data.Length;
                            reqStream = req.GetRequestStream();
                            reqStream.Write(data, 0, data.Length);
                            reqStream.Close();
                        }

                        finally
                        {
                            if (reqStream != null)
                            {
                                reqStream.Close();
                            }
                        }
                    }
                }

                response = (HttpWebResponse)req.GetResponse();
            }

            catch (WebException wex)
            {
                Log.Error(wex);
                // WebException is logged and rethrown to the caller. Every other exception caught
                // below is only logged, and the method then returns null.
                throw wex;
            }

            catch (ArgumentNullException argex)
            {
                Log.Error(argex);
            }

            catch (UriFormatException urlex)
            {
                Log.Error(urlex);
            }

            catch (NotSupportedException nex)
            {
                Log.Error(nex);
            }

            catch (ProtocolViolationException pvex)
            {
                Log.Error(pvex);
            }

            catch (InvalidOperationException opex)
            {
                Log.Error(opex);
            }

            catch (SecurityException secex)
            {
                Log.Error(secex);
            }

            return response;
        }

        internal static byte[] getPostByteArray(Dictionary<string, string> postData)
        {
            byte[] data = new byte[0];
            if (postData != null && postData.Count > 0)
            {
                UTF8Encoding encoding = new UTF8Encoding();
                string dataString = string.Empty;
                // Pairs are joined as key=value with & in the dictionary's enumeration order,
                // without URL-encoding, so callers must pass already-encoded text. For example {
                // a: 1, b: x } gives a=1&b=x, which is then encoded as UTF-8 bytes.
                foreach (KeyValuePair<string, string> entry in postData)
                {
                    if (string.IsNullOrEmpty(dataString))
                    {
                        dataString = entry.Key + "=" + entry.Value;
                    }
                    else
                    {
                        dataString = dataString + "&" + entry.Key + "=" + entry.Value;
                    }
                }

                data = encoding.GetBytes(dataString);
            }
            return data;
        }

        internal static byte[] getPostByteArray(string postData)
        {
            byte[] data = new byte[0];
            if (!string.IsNullOrEmpty(postData))
            {
                // ASCIIEncoding replaces every character outside 0–127 with a question mark.
                data = new ASCIIEncoding().GetBytes(postData);
            }
            return data;
        }

        public static void OpenURL(string url)
        {
            if (url == null)
            {
                throw new ArgumentNullException();
            }

            // An empty string passes the null check; Process.Start then throws
            // InvalidOperationException, which is handled like the other failures.
            bool error = false;
            try
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo();
                processStartInfo.FileName = url;
                // With UseShellExecute the shell opens the URL with its registered handler,
                // normally the default browser, instead of running it as an executable path.
                processStartInfo.Verb = "OPEN";
                processStartInfo.UseShellExecute = true;
                Process.Start(processStartInfo);
            }

            catch (ObjectDisposedException oex)
            {
                Log.Error(oex);
                error = true;
            }

            catch (InvalidOperationException opex)
            {
                Log.Error(opex);
                error = true;
            }

            catch (ArgumentNullException argex)
            {
                Log.Error(argex);
                error = true;
            }

            catch (System.ComponentModel.Win32Exception wex)
            {
                Log.Error(wex);
                error = true;
            }

            if (error)
            {
                // All four failure cases log the exception, then show the same localized error
                // dialog once.
                Notify.ShowErrorMsgAddin(ResourcesProvider.MessageStore.Get("ERROR_YOUR_DEFAULT_BROWSER_COULD_NOT_BE_OPENED"));
            }
        }

        public static void OpenUrlByName(string urlName)
        {
            try
            {
                // If the link store yields null, OpenURL throws ArgumentNullException. It is only
                // logged here, so no dialog appears.
                NetHelper.OpenURL(ResourcesProvider.LinkStore.Get(urlName));
            }

            catch (ArgumentNullException ex)
            {
                Log.Error(ex);
            }
        }
    }
}
