using System;
using System.IO;
using System.Net;
using System.Text;

namespace HXEToolBox.DDEXSupport.AzureSupport
{
    /// <summary>
    /// Calls on Azure Resource Manager with the signed-in account's bearer token. An error status
    /// throws a WebException.
    /// </summary>
    internal static class RESTUtils
    {
        public static String HTTPGet(String url, String accessToken)
        {
            return Send("GET", url, null, accessToken);
        }

        /// <summary>
        /// Sends the JSON that creates the resource at the URL; Resource Manager creates resource
        /// groups and deployments with PUT.
        /// </summary>
        public static String HTTPPost(String url, String json, String accessToken)
        {
            return Send("PUT", url, json, accessToken);
        }

        private static String Send(String method, String url, String json, String accessToken)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Headers[HttpRequestHeader.Authorization] = "Bearer " + accessToken;
            if (json != null)
            {
                byte[] body = Encoding.UTF8.GetBytes(json);
                request.ContentType = "application/json";
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
