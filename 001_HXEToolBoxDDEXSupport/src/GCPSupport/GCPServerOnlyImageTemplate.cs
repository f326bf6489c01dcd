using System;
using System.Linq;

namespace HXEToolBox.DDEXSupport.GCPSupport
{
    /// <summary>
    /// Deployment template for the server-only image; the placeholders are filled in by
    /// DeployHANAToGCP before submission. It is the full image's template with the server-only
    /// image, and without the firewall rule for the applications' ports.
    /// </summary>
    public static class GCPServerOnlyImageTemplate
    {
        public static String[] content = GCPFullImageTemplate.content
            .TakeWhile(line => line != "- name: {machine_name}-tcp-xsa")
            .Where(line => line != "      - {machine_name}-tcp-xsa")
            .Select(line => line.Replace("serverinclapps", "server"))
            .ToArray();
    }
}
