using Newtonsoft.Json;
using System;
using System.Collections.Generic;

/// <summary>
/// RequestSetInceptionMode is the request message for 'setInceptionMode'.
/// Its 'arguments' property contains a dictionary with key/value pair, where the key is the breakpoint 'handle'.
/// </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class RequestSetInceptionMode : Request
    {
        [JsonProperty]
        public Dictionary<string, object> arguments { get; set; }

        private string BreakMode { get; set; }


        /// <summary>
        /// Constructor for creating a 'setInceptionMode' request message.
        /// </summary>
        /// <param name="newSeq">One of the 'setInceptionMode' attributes.</param>
        /// <param name="sessionId">One of the 'setInceptionMode' attributes.</param>
        /// <param name="breakMode">One of the 'setInceptionMode' attributes.</param>
        public RequestSetInceptionMode(int newSeq, String sessionId, String breakMode)
        {
            this.Name = "setInceptionMode";
            this.Sequence = newSeq;
            this.SessionId = sessionId;

            // The mode string is passed through unchecked; a null mode is serialized as a null
            // 'mode' value.
            this.BreakMode = breakMode;
            // AddArguments must run before SerializeMessage, or the message would be formatted
            // without the mode.
            AddArguments();
            SerializeMessage();
        }

        private void AddArguments()
        {
            this.arguments = new Dictionary<string, object>();
            this.arguments.Add(ProtocolConstants.MODE, this.BreakMode);
        }
    }
}
