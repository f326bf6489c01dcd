using Newtonsoft.Json;
using System;
using System.Collections.Generic;

/// <summary>
/// RequestTerm is the request message for 'term'.
/// Its 'arguments' property does not contain key/value pairs.
/// </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class RequestTerminate : Request
    {
        [JsonProperty]
        public Dictionary<string, object> arguments { get; set; }

        /// <summary>
        /// Constructor for creating a 'term' request message.
        /// </summary>
        /// <param name="newSeq">One of the 'term' attributes.</param>
        /// <param name="sessionId">One of the 'term' attributes.</param>
        public RequestTerminate(int newSeq, String sessionId)
        {
            this.Name = "term";
            this.Sequence = newSeq;
            this.SessionId = sessionId;

            // An empty dictionary is set so the message carries an empty 'arguments' object rather
            // than a null one.
            this.arguments = new Dictionary<string, object>();
            SerializeMessage();
        }
    }
}
