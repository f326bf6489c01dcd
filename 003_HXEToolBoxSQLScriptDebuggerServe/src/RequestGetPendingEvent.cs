/*
 * Builds a getPendingEvents request with only session and sequence. The empty arguments dictionary
 * makes arguments serialize as an empty object rather than null.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class RequestGetPendingEvent : Request
    {
        [JsonProperty]
        public Dictionary<String, Object> arguments { get; set; }

        public RequestGetPendingEvent(int newSeq, String sessionId) : base()
        {
            base.Name = "getPendingEvents";

            base.Sequence = newSeq;
            base.SessionId = sessionId;

            this.arguments = new Dictionary<string, object>();
            SerializeMessage();
        }
    }
}
