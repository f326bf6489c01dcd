using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using HXEToolBox.DDEXSupport.AzureSupport;
using HXEToolBox.DDEXSupport.GCPSupport;
using Newtonsoft.Json.Linq;
using Xunit;

namespace HXEToolBox.Tests
{
    /// <summary>The deployment templates and parameters hold every placeholder the cloud deploys fill, and no other.</summary>
    public class CloudTests
    {
        static string[] Placeholders(string text) => Regex.Matches(text, @"\{[a-z_-]+\}").Cast<Match>().Select(m => m.Value).Distinct().OrderBy(p => p).ToArray();

        [Fact]
        public void GoogleServerOnlyTemplateIsTheFullOneWithoutTheApplications()
        {
            string serverOnly = string.Join("\n", GCPServerOnlyImageTemplate.content);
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
            string[] filled = typeof(AzureInstanceModel).GetFields(BindingFlags.NonPublic | BindingFlags.Static)
                .Where(f => f.Name.EndsWith("_PH")).Select(f => (string)f.GetValue(null)).OrderBy(p => p).ToArray();
            string parameters = File.ReadAllText(Path.Combine(folder, "DeployParam.json"));
            Assert.Equal(filled.Where(p => p != "{resource-group}"), Placeholders(parameters));
            var names = ((JObject)JObject.Parse(parameters)["parameters"]).Properties().Select(p => p.Name).OrderBy(n => n);
            foreach (string template in new[] { "ServerOnlyTemplate.json", "FullImageTemplate.json" })
            {
                string text = File.ReadAllText(Path.Combine(folder, template));
                Assert.Equal(new[] { "{resource-group}" }, Placeholders(text));
                Assert.Equal(names, ((JObject)JObject.Parse(text)["parameters"]).Properties().Select(p => p.Name).OrderBy(n => n));
            }
        }
    }
}
