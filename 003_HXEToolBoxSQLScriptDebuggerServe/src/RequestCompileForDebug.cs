/*
 * Builds a compileForDebug request that sends a list of script resources and a per-resource event
 * flag as arguments, serialized at the end of construction.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class RequestCompileForDebug : Request
    {
        public List<SQLScriptResource> resources;
        public bool eventPerResource;

        [JsonProperty]
        public Dictionary<String, Object> arguments { get; set; }

        public RequestCompileForDebug(int newSeq, List<SQLScriptResource> resources, bool eventPerResource, String sessionId) : base()
        {
            base.Name = "compileForDebug";

            base.Sequence = newSeq;
            base.SessionId = sessionId;
            this.eventPerResource = eventPerResource;
            this.resources = resources;
            AddArguments();

            SerializeMessage();
        }

        private void AddArguments()
        {
            this.arguments = new Dictionary<string, object>();

            this.arguments.Add(ProtocolConstants.EVENT_PER_RESOURCE,    this.eventPerResource);
            // The list is stored by reference and serialized during construction, so a null list
            // goes out as null, and later additions need SerializeMessage to run again.
            this.arguments.Add(ProtocolConstants.RESOURCES,             this.resources);
        }

    }
}
