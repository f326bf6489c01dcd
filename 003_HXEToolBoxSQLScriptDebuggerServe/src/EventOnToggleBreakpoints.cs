/*
 * Reads a toggle-breakpoints event into a list of SQLScriptBreakpoint objects. After the base
 * constructor parses the header, this one overrides Name, strips the brackets again and walks
 * body.breakpoints, building one object per array element. GetBreakpoints and SetBreakpoints
 * expose and replace that list by reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class EventOnToggleBreakpoints : Event
    {
        public List<SQLScriptBreakpoint> breakpoints;

        public EventOnToggleBreakpoints(string jsonResponse) : base(jsonResponse)
        {
            base.Name = "onToggleBreakpoints";

            // Created before parsing, so an empty breakpoints array yields an empty list, not
            // null.
            breakpoints = new List<SQLScriptBreakpoint>();

            if (jsonResponse[0].Equals('['))
            {
                jsonResponse = jsonResponse.Substring(1, jsonResponse.Length - 2);
            }
            // EventOnToggleBreakpoints
            JObject eventJObj = JObject.Parse(jsonResponse);
            JToken bodyJSTok = eventJObj[ProtocolConstants.BODY];

            JToken breakpointsJSTok = bodyJSTok[ProtocolConstants.BREAKPOINTS];

            // Each child is one breakpoint; body and body.breakpoints must exist, or the lookup
            // throws.
            foreach (JToken breakpointJSTok in breakpointsJSTok.Children().ToList())
            {
                SQLScriptBreakpoint breakpoint = new SQLScriptBreakpoint();

                // handle is the only required key per breakpoint. type, status, line, code and
                // message are copied only when present and otherwise keep SQLScriptBreakpoint's
                // initial values.
                breakpoint.handle = breakpointJSTok[ProtocolConstants.HANDLE].ToObject<int>();

                JToken breakpointTypeJSTok = breakpointJSTok.SelectToken(ProtocolConstants.TYPE);
                if (breakpointTypeJSTok != null)
                {
                    breakpoint.type = breakpointJSTok[ProtocolConstants.TYPE].ToObject<string>();
                }
                JToken breakpointStatusJSTok = breakpointJSTok.SelectToken(ProtocolConstants.STATUS);
                if (breakpointStatusJSTok != null)
                {
                    breakpoint.status = breakpointJSTok[ProtocolConstants.STATUS].ToObject<string>();
                }

                JToken breakpointLineJSTok = breakpointJSTok.SelectToken(ProtocolConstants.LINE);
                if (breakpointLineJSTok != null)
                {
                    // The server's line goes to serverLineNumber; for example,
                    // {"handle":3,"line":10} gives a breakpoint with handle 3 and serverLineNumber
                    // 10.
                    breakpoint.serverLineNumber =   breakpointJSTok[ProtocolConstants.LINE].ToObject<int>();
                }

                JToken breakpointCodeJSTok = breakpointJSTok.SelectToken(ProtocolConstants.CODE);
                if (breakpointCodeJSTok != null)
                {
                    breakpoint.code = breakpointJSTok[ProtocolConstants.CODE].ToObject<int>();
                }

                JToken breakpointMessageJSTok = breakpointJSTok.SelectToken(ProtocolConstants.MESSAGE);
                if (breakpointMessageJSTok != null)
                {
                    breakpoint.message = breakpointJSTok[ProtocolConstants.MESSAGE].ToObject<string>();
                }
                breakpoints.Add(breakpoint);
            }
        }

        /// <summary>
        /// Returns the live list, so the caller's changes show up in this event.
        /// </summary>
        public List<SQLScriptBreakpoint> GetBreakpoints()
        {
            return this.breakpoints;
        }

        public void SetBreakpoints(List<SQLScriptBreakpoint> breakpoints)
        {
            this.breakpoints = breakpoints;
        }

    }
}
