using System;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// RequestVersion is the request message for 'version'.
/// Its 'arguments' property does not contain any key/value pair.
/// </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class RequestVersion : Request
    {
        [JsonProperty]
        public Dictionary<string, object> arguments { get; set; }

        /// <summary>
        /// Constructor for creating a 'version' request message.
        /// </summary>
        public RequestVersion(int newSeq, String sessionId)
        {
            this.Name = "version";
            this.Sequence = newSeq;
            this.SessionId = sessionId;

            // An empty dictionary yields an empty 'arguments' object in the serialized message.
            this.arguments = new Dictionary<string, object>();
            SerializeMessage();
        }
    }
}
