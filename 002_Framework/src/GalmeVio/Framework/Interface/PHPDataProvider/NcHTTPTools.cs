/*
 * Fetches a page over HTTP and returns the response body as text. GetPage builds a query string
 * from the GET parameters and a form body from the POST parameters, both encoded through
 * UrlKodieren. It then applies credentials, a timeout read from the program settings, and the
 * configured proxy. A non-empty body makes the request a POST. HTTP 401 and 404 failures become
 * their own exception types, and other HTTP errors become a NexWebException.
 */
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;

namespace GalmeVio.Framework.Interface.PHPDataProvider
{
    public class NcHTTPTools
    {
        /// <summary>
        /// Timeout in seconds, where -1 means not yet read; after the first read GetPage keeps the
        /// cached value even if the setting changes later.
        /// </summary>
        private static int mVerbindungsTimeOut = -1;

        public static string GetPage(string url, Dictionary<string, string> getParameters, Dictionary<string, string> postParameters, string username, string password)
        {
            if (mVerbindungsTimeOut == -1)
            {
                mVerbindungsTimeOut = NcEnvironment.ProgrammEinstellungen.VerbindungsTimeOut;
            }

            //GET ist in der URL mit angegeben
            string getparts = "?";

            if (getParameters != null)
            {
                foreach (KeyValuePair<string, string> kvp in getParameters)
                {
                    getparts += kvp.Key + "=" + UrlKodieren(kvp.Value) + "&";
                }
            }
            // Drops the trailing '&', or the lone '?' when there are no GET parameters; for a=1
            // and b="x y" the suffix becomes ?a=1&b=x+y.
            getparts = getparts.Substring(0, getparts.Length - 1);

            //Parameter bauen, POST ist als Paramerter beim Aufruf der RemotePage erlaubt
            string postparts = "";
            if (postParameters != null)
            {
                foreach (KeyValuePair<string, string> kvp in postParameters)
                {
                    postparts += kvp.Key + "=" + UrlKodieren(kvp.Value) + "&";
                }
                // An empty dictionary leaves the string empty, and Substring with a length of -1
                // would throw.
                if (postparts.Length > 0)
                {
                    postparts = postparts.Substring(0, postparts.Length - 1);
                }
            }
            
            string daten = "";
            HttpWebRequest webRequest = (HttpWebRequest)(WebRequest.Create(url+getparts));

            // Credentials are set only when the user name is non-empty; an empty password is still
            // sent.
            if (username != null && password != null && username.Length > 0)
            {
                webRequest.Credentials = new NetworkCredential(username, password);

            }

            // Converts seconds to milliseconds, so a value of 10 gives 10000.
            webRequest.Timeout = mVerbindungsTimeOut * 1000;

            if (NcEnvironment.Proxy.HTTPProxyVerwenden)
            {
                webRequest.Proxy = NcEnvironment.Proxy.GetHTTPWebProxy();
            }
            // Without a body the request keeps the default GET method, even when an empty POST
            // dictionary was passed.
            if (postparts.Length > 0)
            {
                // Sets the process-wide policy, so it also governs requests the program makes
                // later.
                ServicePointManager.CertificatePolicy = new TrustAllCertificatePolicy();

                webRequest.Method = "POST";
                Encoding encoding = Encoding.Default;
                byte[] bytes = encoding.GetBytes(postparts);

                webRequest.KeepAlive = true;
                webRequest.AllowAutoRedirect = true;
                webRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";

                webRequest.ContentType = "application/x-www-form-urlencoded";
                // The length must be set before GetRequestStream opens the body stream.
                webRequest.ContentLength = bytes.Length;
                Stream newStream = webRequest.GetRequestStream();

                newStream.Write(bytes, 0, bytes.Length);
                newStream.Close();
            }

            WebResponse response = null;
            try
            {
                response = webRequest.GetResponse();
            }
            catch (WebException exKnown)
            {
                // Only failures that carry an HTTP response are translated; timeouts and name
                // resolution errors leave as the original WebException.
                if (exKnown.Response is HttpWebResponse)
                {
                    HttpWebResponse webResponse = exKnown.Response as HttpWebResponse;
                    switch (webResponse.StatusCode)
                    {
                        case HttpStatusCode.Unauthorized:
                            throw new NexUngueltigeWebZugangsdaten(exKnown);

                        case HttpStatusCode.NotFound:
                            throw new NexUrlNichtGefunden(exKnown);
                    }
                    throw new NexWebException("Fehler beim Abrufen der HTTP Daten", exKnown);
                }
                else
                    throw exKnown;
            }
            StreamReader reader;

            // Decodes with Encoding.Default whatever charset the server declares.
            reader = new StreamReader(response.GetResponseStream(), Encoding.Default);

            daten = reader.ReadToEnd();

            if (response != null)
                response.Close();

            return daten;
        }

        /// <summary>
        /// Kodiert einen Wert für Query-String und Formular-Rumpf, in Encoding.Default wie der Rumpf selbst.
        /// </summary>
        private static string UrlKodieren(string pWert)
        {
            // A null value is encoded as empty, and the output is pure ASCII, so "a b&c" becomes
            // "a+b%26c".
            byte[] lBytes = Encoding.Default.GetBytes(pWert ?? "");
            return Encoding.ASCII.GetString(WebUtility.UrlEncodeToBytes(lBytes, 0, lBytes.Length));
        }

        #region TrustAllCertificatePolicy
        public class TrustAllCertificatePolicy
            : System.Net.ICertificatePolicy
        {
            public bool CheckValidationResult(ServicePoint sp, System.Security.Cryptography.X509Certificates.X509Certificate cert, WebRequest req, int problem)
            {
                // Accepts the certificate only when the reported problem code is zero.
                return problem == 0;
            }
        }
        #endregion
    
    }
}
