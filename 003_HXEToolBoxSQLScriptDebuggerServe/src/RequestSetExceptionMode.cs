using Newtonsoft.Json;
using System;
using System.Collections.Generic;

/// <summary>
/// RequestSetExceptionMode is the request message for 'setExceptionMode'.
/// Its 'arguments' property contains a dictionary with key/value pair, where the key is the breakpoint 'handle'.
/// </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class RequestSetExceptionMode : Request
    {
        [JsonProperty]
        public Dictionary<string, object> arguments { get; set; }

        private string BreakMode { get; set; }


        /// <summary>
        /// Constructor for creating a 'setExceptionMode' request message.
        /// </summary>
        /// <param name="newSeq">One of the 'setExceptionMode' attributes.</param>
        /// <param name="sessionId">One of the 'setExceptionMode' attributes.</param>
        /// <param name="breakMode">One of the 'setExceptionMode' attributes.</param>
        public RequestSetExceptionMode(int newSeq, String sessionId, String breakMode)
        {
            this.Name = "setExceptionMode";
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
