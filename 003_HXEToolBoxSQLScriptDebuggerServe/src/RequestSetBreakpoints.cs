using System;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// RequestSetBreakpoints is the request message for 'setBreakpoints'.
/// Its 'arguments' property contains a dictionary with the following key/value pairs:
///  breakpoints - an array consisting of breakpoint objects. Please see the 'Breakpoint' class for detail.
/// </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class RequestSetBreakpoints : Request
    {
        public List<SQLScriptBreakpoint> breakpoints;

        [JsonProperty]
        public Dictionary<string, object> arguments { get; set; }

        /// <summary>
        /// Constructor for creating a 'setBreakpoints' request message.
        /// </summary>
        /// <param name="newSeq">One of the 'setBreakpoints' attributes.</param>
        /// <param name="breakpoints">Breakpoints to be set.</param>
        /// <param name="sessionId">One of the 'setBreakpoints' attributes.</param>
        public RequestSetBreakpoints(int newSeq, List<SQLScriptBreakpoint> breakpoints, String sessionId)
        {
            this.Name = "setBreakpoints";
            this.Sequence = newSeq;
            this.SessionId = sessionId;

            // A null list is replaced with an empty one, so the request still carries a
            // 'breakpoints' array, serialized as [] rather than null.
            if (breakpoints == null)
            {
                breakpoints = new List<SQLScriptBreakpoint>();
            }
            this.breakpoints = breakpoints;
            // Arguments are filled before serialization so the breakpoint list appears in the
            // formatted message.
            AddArguments();
            SerializeMessage();
        }

        private void AddArguments()
        {
            this.arguments = new Dictionary<string, object>();
            // Each breakpoint is serialized through its own opt-in JsonProperty members only.
            this.arguments.Add(ProtocolConstants.BREAKPOINTS, this.breakpoints);
        }
    }
}
