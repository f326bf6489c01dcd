/*
 * Builds a deleteBreakpoints request carrying a list of breakpoint handles under the handles key,
 * serialized at the end of construction.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class RequestDeleteBreakpoints : Request
    {
        public List<int> bpHandles;

        [JsonProperty]
        public Dictionary<String, Object> arguments { get; set; }

        public RequestDeleteBreakpoints(int newSeq, String sessionId, List<int> handles) : base()
        {
            base.Name = "deleteBreakpoints";

            base.Sequence = newSeq;
            base.SessionId = sessionId;

            // A null list is replaced by an empty one, so handles serializes as [] rather than
            // null; a non-null list is kept by reference, not copied.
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
