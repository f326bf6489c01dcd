using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// ResponseEnableBreakpoint is the response message for 'enableBreakpoints'.
/// It can has the following body:
///  breakpoints - an array of breakpoints that have been successfully enabled from the server end.
///  </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class ResponseEnableBreakpoints : Response
    {
        public List<SQLScriptBreakpoint> breakpoints;

        /// <summary>
        /// Constructor for handling a 'enableBreakpoints' response, from the server.
        /// </summary>
        /// <param name="jsonResponse">The 'enableBreakpoints' response message from the server.</param>
        public ResponseEnableBreakpoints(String jsonResponse) : base(jsonResponse)
        {
            // Name is fixed here, overriding the parsed 'command'.
            this.Name = "enableBreakpoints";
            breakpoints = new List<SQLScriptBreakpoint>();

            // Brackets are stripped again because the base constructor changed only its own copy.
            if (jsonResponse[0].Equals('['))
            {
                jsonResponse = jsonResponse.Substring(1, jsonResponse.Length - 2);
            }

            JObject responseObject = JObject.Parse(jsonResponse);


            // A missing body or breakpoints array throws, even on an error status; each entry
            // needs a 'handle'.
            foreach (JToken breakpointToken in responseObject[ProtocolConstants.BODY][ProtocolConstants.BREAKPOINTS].Children().ToList())
            {
                SQLScriptBreakpoint breakpoint = new SQLScriptBreakpoint();
                breakpoint.InitWithJson(breakpointToken);

                breakpoints.Add(breakpoint);
            }
        }
    }
}
