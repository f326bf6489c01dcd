/*
 * Source position sent in protocol messages. With opt-in serialization, only line and
 * resourceIdentifier reach JSON; the two string fields serve code use only.
 */
#pragma warning disable IDE1006 // Naming Styles
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    [JsonObject(MemberSerialization.OptIn)]
    public class Location
    {
        public string resourceIdentifierNamespace;

        public string resourceIdentifierName;

        [JsonProperty]
        public int line;

        [JsonProperty]
        public Dictionary<string, string> resourceIdentifier { get; set; }

        public Location()
        {
            this.resourceIdentifierNamespace = null;
            this.resourceIdentifierName = null;
            this.line = -1;
        }

        public Location(string resourceIdentifierNamespace, string resourceIdentifierName, int line)
        {
            this.resourceIdentifierNamespace = resourceIdentifierNamespace;
            this.resourceIdentifierName = resourceIdentifierName;
            this.line = line;

            resourceIdentifier = new Dictionary<string, string>();
            resourceIdentifier.Add(ProtocolConstants.NAMESPACE, resourceIdentifierNamespace);
            resourceIdentifier.Add(ProtocolConstants.NAME, resourceIdentifierName);
        }
    }
}
