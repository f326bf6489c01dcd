/*
 * Turns a 'setBreakpoints' reply from the server into a list of SQLScriptBreakpoint objects. The
 * base Response constructor first reads the header and status from the same JSON text. This
 * constructor then drops the outer array brackets, parses the text again and walks
 * body.breakpoints, copying whichever fields are present into a new breakpoint. The field-by-field
 * reading matches SQLScriptBreakpoint.InitWithJson, so a change to one usually needs the same
 * change in the other.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// ResponseSetBreakpoints is the response message for 'setBreakpoints'.
/// Its 'body' attribute contains the following attributes:
///  breakpoints - an array that contains information on the successfully set breakpoints.
/// </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class ResponseSetBreakpoints : Response
    {
        public List<SQLScriptBreakpoint> breakpoints;

        /// <summary>
        /// Construtor for constructing a ResponseSetBreakpoints instance. The following body attributes will be created when receiving a response message:
        /// breakpoints, an array of Breakpoint.
        /// </summary>
        /// <param name="jsonResponse">The setBreakpoints response from the server.</param>
        public ResponseSetBreakpoints(String jsonResponse) : base(jsonResponse)
        {
            this.Name = "setBreakpoints";
            // Created before parsing, so an empty breakpoints array still leaves an empty,
            // non-null list.
            breakpoints = new List<SQLScriptBreakpoint>();

            // strip off quotes
            if (jsonResponse[0].Equals('['))
            {
                // Keeps everything between the first and last characters, e.g. "[{...}]" of length
                // 7 becomes the five characters "{...}".
                jsonResponse = jsonResponse.Substring(1, jsonResponse.Length - 2);
            }

            JObject responseObject = JObject.Parse(jsonResponse);


            // Breakpoints are added in the order the server lists them.
            foreach (JToken bpToken in responseObject[ProtocolConstants.BODY][ProtocolConstants.BREAKPOINTS].Children().ToList())
            {
                SQLScriptBreakpoint bp = new SQLScriptBreakpoint();

                // The handle is read without a presence check, unlike the optional fields below.
                bp.handle = bpToken[ProtocolConstants.HANDLE].ToObject<int>();
                if (bpToken.SelectToken(ProtocolConstants.LANGUAGE) != null)
                {
                    bp.language = bpToken[ProtocolConstants.LANGUAGE].ToObject<String>();
                }
                if (bpToken.SelectToken(ProtocolConstants.TYPE) != null)
                {
                    bp.type = bpToken[ProtocolConstants.TYPE].ToObject<String>();
                }

                //Fill in status
                if (bpToken.SelectToken(ProtocolConstants.STATUS) != null)
                {
                    // The code is set only when a status object exists; otherwise it keeps its
                    // default of 0.
                    bp.code = bpToken[ProtocolConstants.STATUS][ProtocolConstants.CODE].ToObject<int>();
                    if (bpToken[ProtocolConstants.STATUS].SelectToken(ProtocolConstants.MESSAGE) != null)
                    {
                        bp.message = bpToken[ProtocolConstants.STATUS][ProtocolConstants.MESSAGE].ToObject<String>();
                    }
                }
                if (bpToken.SelectToken(ProtocolConstants.CAUSE) != null)
                {
                    bp.cause = bpToken[ProtocolConstants.CAUSE].ToObject<String>();
                }
                if (bpToken.SelectToken(ProtocolConstants.SET) != null)
                {
                    bp.set = bpToken[ProtocolConstants.SET].ToObject<String>();
                }

                // Only serverLineNumber is filled from the reply; editorLineNumber keeps its
                // default.
                if (bpToken.SelectToken(ProtocolConstants.LOCATION) != null)
                {
                    //store the line number of the setting
                    bp.serverLineNumber = bpToken[ProtocolConstants.LOCATION][ProtocolConstants.LINE].ToObject<int>();

                    // Once a location exists, its resource namespace and name are read without
                    // presence checks.
                    bp.nameSpace = bpToken[ProtocolConstants.LOCATION][ProtocolConstants.RESOURCE_ID][ProtocolConstants.NAMESPACE].ToObject<string>();
                    bp.name = bpToken[ProtocolConstants.LOCATION][ProtocolConstants.RESOURCE_ID][ProtocolConstants.NAME].ToObject<string>();
                    // Id and version are optional and stay 0 when absent.
                    if (bpToken[ProtocolConstants.LOCATION][ProtocolConstants.RESOURCE_ID].SelectToken(ProtocolConstants.ID) != null)
                    {
                        bp.id = bpToken[ProtocolConstants.LOCATION][ProtocolConstants.RESOURCE_ID][ProtocolConstants.ID].ToObject<int>();
                    }
                    if (bpToken[ProtocolConstants.LOCATION][ProtocolConstants.RESOURCE_ID].SelectToken(ProtocolConstants.VERSION) != null)
                    {
                        bp.version = bpToken[ProtocolConstants.LOCATION][ProtocolConstants.RESOURCE_ID][ProtocolConstants.VERSION].ToObject<int>();
                    }
                }

                //only the server side will set the following attributes:
                if (bpToken.SelectToken(ProtocolConstants.ATTRIBUTES) != null)
                {
                    // Once attributes exists, its status is read without a presence check, while
                    // condition is optional.
                    bp.status = bpToken[ProtocolConstants.ATTRIBUTES][ProtocolConstants.STATUS].ToObject<String>();
                    if (bpToken[ProtocolConstants.ATTRIBUTES].SelectToken(ProtocolConstants.CONDITION) != null)
                    {
                        bp.condition = bpToken[ProtocolConstants.ATTRIBUTES][ProtocolConstants.CONDITION].ToObject<String>();
                    }
                }

                breakpoints.Add(bp);
            }
        }
    }
}
