/*
 * Tests the Google Cloud listings against an HttpListener on the loopback address, then checks the
 * placeholder sets of the GCP and Azure deployment templates. ToLocalListener, passed as the
 * credential's access method, sends every request to the listener's prefix with the same path and
 * query. The listener thread answers each call with canned JSON picked by path and page token.
 * Placeholders pulls the distinct brace-enclosed names out of a text, so templates and parameter
 * files can be compared as sorted sets.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Google.Apis.Auth.OAuth2;
using HXEToolBox.DDEXSupport.AzureSupport;
using HXEToolBox.DDEXSupport.GCPSupport;
using Newtonsoft.Json.Linq;
using Xunit;

namespace HXEToolBox.Tests
{
    /// <summary>The deployment templates and parameters hold every placeholder the cloud deploys fill, and no other.</summary>
    public class CloudTests
    {
        /// <summary>Sends each call of a Google client to a listener on this machine, which answers as Google Cloud does.</summary>
        class ToLocalListener : IAccessMethod
        {
            public string Prefix;
            public string GetAccessToken(HttpRequestMessage request) => null;
            /// <summary>
            /// TrimStart('/') drops the leading slash of PathAndQuery because the prefix already
            /// ends in one; query values such as pageToken pass through unchanged.
            /// </summary>
            public void Intercept(HttpRequestMessage request, string accessToken) => request.RequestUri = new Uri(Prefix + request.RequestUri.PathAndQuery.TrimStart('/'));
        }

        [Fact]
        public void GoogleListingsReadEveryPageAndEveryExpressInstance()
        {
            // Binding to port 0 lets the system pick a free port, and the TcpListener is stopped
            // again so HttpListener can take that same port.
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            var redirect = new ToLocalListener { Prefix = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/" };
            port.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(redirect.Prefix);
            listener.Start();
            const string license = "\"licenses\": [\"https://www.googleapis.com/compute/v1/projects/sap-public/global/licenses/sap-hana-express\"]";
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext call = listener.GetContext();
                    // A call without pageToken always gets an empty first page whose nextPageToken
                    // is "2", so the listings pass only if they go on to request the second page.
                    bool firstPage = call.Request.QueryString["pageToken"] == null;
                    // On the second page, /projects holds one project and any other path holds two
                    // instances, of which only hxe-vm has the licence entry on a disk.
                    string answer = firstPage ? "{\"nextPageToken\": \"2\"}"
                        : call.Request.Url.AbsolutePath.EndsWith("/projects") ? "{\"projects\": [{\"name\": \"Demo\", \"projectId\": \"demo-1\"}]}"
                        : "{\"items\": [{\"name\": \"data-vm\", \"disks\": [{}]},"
                            + " {\"name\": \"hxe-vm\", \"machineType\": \"zones/z/machineTypes/n1-highmem-4\", \"disks\": [{}, {" + license + "}], \"networkInterfaces\": [{}]}]}";
                    byte[] body = Encoding.UTF8.GetBytes(answer);
                    call.Response.ContentType = "application/json";
                    call.Response.OutputStream.Write(body, 0, body.Length);
                    call.Response.Close();
                }
            });
            try
            {
                GoogleCredential credential = GoogleCredential.FromAccessToken("token", redirect);
                // Both listings run on a worker task, so a client that never finishes fails the
                // test after 30 s instead of hanging it.
                var listed = Task.Run(() => Tuple.Create(GCPDeployManager.GetGCPProjects(credential), GCPDeployManager.GetGCPInstances(credential, "demo-1", "z")));
                Assert.True(listed.Wait(TimeSpan.FromSeconds(30)));
                Assert.Equal("demo-1", listed.Result.Item1.Single().ProjectId);
                GCPInstance instance = listed.Result.Item2.Single();
                // The expected type is the last segment of machineType; data-vm, without the
                // licence, is left out, and the empty networkInterfaces entry gives no IpAddr.
                Assert.Equal("hxe-vm n1-highmem-4", instance.Name + " " + instance.Type);
                Assert.Null(instance.IpAddr);
            }
            finally
            {
                listener.Stop();
            }
        }

        /// <summary>
        /// Matches lowercase letters, underscores and hyphens inside braces, so "{machine_name}"
        /// and "{resource-group}" count while JSON object braces do not; results come back distinct
        /// and sorted.
        /// </summary>
        static string[] Placeholders(string text) => Regex.Matches(text, @"\{[a-z_-]+\}").Cast<Match>().Select(m => m.Value).Distinct().OrderBy(p => p).ToArray();

        [Fact]
        public void GoogleServerOnlyTemplateIsTheFullOneWithoutTheApplications()
        {
            string serverOnly = string.Join("\n", GCPServerOnlyImageTemplate.content);
            // The server-only template must use exactly the placeholders of the full one, and
            // these are the five listed next.
            Assert.Equal(Placeholders(string.Join("\n", GCPFullImageTemplate.content)), Placeholders(serverOnly));
            Assert.Equal(new[] { "{machine_name}", "{project_id}", "{region}", "{type}", "{zone}" }, Placeholders(serverOnly));
            Assert.Contains("sourceImage: https://www.googleapis.com/compute/v1/projects/sap-public/global/images/sap-hanaexpress-server-suselinux12", serverOnly);
            Assert.DoesNotContain("xsa", serverOnly);
            Assert.EndsWith("  type: compute.v1.firewall", serverOnly);
        }

        [Fact]
        public void AzureParametersHoldWhatTheModelFillsAndTheTemplatesTakeThem()
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AzureSupport");
            // Every private static field of AzureInstanceModel whose name ends in "_PH" is read as
            // one placeholder the model fills.
            string[] filled = typeof(AzureInstanceModel).GetFields(BindingFlags.NonPublic | BindingFlags.Static)
                .Where(f => f.Name.EndsWith("_PH")).Select(f => (string)f.GetValue(null)).OrderBy(p => p).ToArray();
            string parameters = File.ReadAllText(Path.Combine(folder, "DeployParam.json"));
            // The parameter file holds every filled placeholder except {resource-group}, which
            // each template instead holds as its only placeholder.
            Assert.Equal(filled.Where(p => p != "{resource-group}"), Placeholders(parameters));
            var names = ((JObject)JObject.Parse(parameters)["parameters"]).Properties().Select(p => p.Name).OrderBy(n => n);
            foreach (string template in new[] { "ServerOnlyTemplate.json", "FullImageTemplate.json" })
            {
                string text = File.ReadAllText(Path.Combine(folder, template));
                Assert.Equal(new[] { "{resource-group}" }, Placeholders(text));
                // Each template must declare exactly the parameter names the parameter file
                // supplies, compared in sorted order.
                Assert.Equal(names, ((JObject)JObject.Parse(text)["parameters"]).Properties().Select(p => p.Name).OrderBy(n => n));
            }
        }
    }
}
