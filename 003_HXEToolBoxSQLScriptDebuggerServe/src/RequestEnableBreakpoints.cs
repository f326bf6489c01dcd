/*
 * Builds an enableBreakpoints request carrying breakpoint handles under the handles key,
 * serialized at the end of construction.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    internal class RequestEnableBreakpoints : Request
    {
        public List<int> bpHandles;

        [JsonProperty]
        public Dictionary<String, Object> arguments { get; set; }

        public RequestEnableBreakpoints(int newSeq, String sessionId, List<int> handles) : base()
        {
            base.Name = "enableBreakpoints";

            base.Sequence = newSeq;
            base.SessionId = sessionId;

            // A null list becomes an empty one, so handles serializes as [] instead of null; a
            // given list is kept by reference, not copied.
            if (handles == null)
            {
                this.bpHandles = new List<int>();
            }
            else
            {
                this.bpHandles = handles;
            }

            AddArguments();
            SerializeMessage();
        }

        private void AddArguments()
        {
            this.arguments = new Dictionary<string, object>();
            this.arguments.Add(ProtocolConstants.HANDLES, this.bpHandles);
        }
    }
}
