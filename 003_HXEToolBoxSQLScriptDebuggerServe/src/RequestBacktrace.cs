/*
 * Builds a backtrace request for one context, with includeScopes, fromFrame and toFrame as
 * arguments, serialized at the end of construction.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class RequestBacktrace : Request
    {
        public int fromFrame;
        public int toFrame;

        [JsonProperty]
        public Dictionary<String, Object> arguments { get; set; }

        public bool includeScopes = true;

        public RequestBacktrace(int newSeq, String protocolSessionId, String contextId) : base()
        {
            base.Name = "backtrace";

            base.Sequence = newSeq;
            base.SessionId = protocolSessionId;
            base.ContextId = contextId;

            AddArguments();

            SerializeMessage();
        }

        /// <summary>
        /// Nothing assigns fromFrame or toFrame before this runs, so they go out as 0 and 0, with
        /// includeScopes true. The ints are boxed copies, so later field changes do not reach
        /// arguments.
        /// </summary>
        private void AddArguments()
        {
            this.arguments = new Dictionary<string, object>();
            this.arguments.Add(ProtocolConstants.INCLUDE_SCOPES, this.includeScopes);
            this.arguments.Add(ProtocolConstants.FROM_FRAME, this.fromFrame);
            this.arguments.Add(ProtocolConstants.TO_FRAME, this.toFrame);
        }

    }
}
