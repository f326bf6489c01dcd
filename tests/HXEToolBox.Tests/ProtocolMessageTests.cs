/*
 * Checks the SQLScript debugger's protocol messages in both directions. Requests are built from
 * arguments, and their FormattedMessage is compared as parsed JSON with the text the server reads.
 * Responses and events are built from reply text, and their fields are read back. Comparing trees
 * with JToken.DeepEquals ignores key order and whitespace. Replies are given both wrapped in a
 * one-element array and as a bare object, and both forms parse.
 */
using System.Collections.Generic;
using HXEToolBox.SQLScriptDebugger.ServerProtocolMessages;
using Newtonsoft.Json.Linq;
using Xunit;

namespace HXEToolBox.Tests
{
    public class ProtocolMessageTests
    {
        [Fact]
        public void RequestsSerializeToTheJsonTheServerReads()
        {
            // The breakpoint is sent with handle 0, language sql, type line and an empty
            // attributes object. Its schema and object name become the resourceIdentifier
            // namespace and name.
            var setBreakpoints = new RequestSetBreakpoints(3, new List<SQLScriptBreakpoint> { new SQLScriptBreakpoint("SYSTEM", "ADD_ONE", 5) }, "S1");
            // JObject.Parse accepts the single quotes, so the expected text needs no escaping.
            Assert.True(JToken.DeepEquals(JObject.Parse(
                "{'type':'request','command':'setBreakpoints','seq':3,'sessionId':'S1','arguments':{'breakpoints':[" +
                "{'handle':0,'language':'sql','type':'line','location':{'line':5,'resourceIdentifier':{'namespace':'SYSTEM','name':'ADD_ONE'}},'attributes':{}}]}}"),
                JObject.Parse(setBreakpoints.FormattedMessage)));

            // Only the command, the context id and the step action are checked; the action sits
            // under arguments at the ProtocolConstants.STEP_ACTION key.
            var step = JObject.Parse(new RequestContinue(4, "main", 7, "S1", "C1", ActionStep.StepIn).FormattedMessage);
            Assert.Equal("continue", (string)step["command"]);
            Assert.Equal("C1", (string)step["contextId"]);
            Assert.Equal(ProtocolConstants.STEPIN, (string)step["arguments"][ProtocolConstants.STEP_ACTION]);
        }

        [Fact]
        public void InitLeavesOutTheSessionUntilTheServerHasGivenOne()
        {
            // With no session id yet, the init carries neither sessionId nor contextId at the top
            // level, and it asks for the default timeout on the main connection type.
            var first = JObject.Parse(new RequestInit(1, null, false, null, 2).FormattedMessage);
            Assert.Null(first["sessionId"]);
            Assert.Null(first["contextId"]);
            Assert.Equal(RequestInit.SESSION_DEFAULT_TIMEOUT, (int)first["arguments"][ProtocolConstants.TIMEOUT]);
            Assert.Equal("main", (string)first["arguments"][ProtocolConstants.CONNECTION_TYPE]);

            // When the third argument is true, the session id moves from the top level into
            // arguments, the connection type becomes event and no timeout is sent.
            var eventInit = JObject.Parse(new RequestInit(2, "S1", true, null, 2).FormattedMessage);
            Assert.Null(eventInit["sessionId"]);
            Assert.Equal("S1", (string)eventInit["arguments"]["sessionId"]);
            Assert.Equal("event", (string)eventInit["arguments"][ProtocolConstants.CONNECTION_TYPE]);
            Assert.Null(eventInit["arguments"][ProtocolConstants.TIMEOUT]);
        }

        [Fact]
        public void ResponsesAndEventsParseFromTheServerReply()
        {
            // RequestSequence comes from requestSeq, the request being answered (4), not from the
            // reply's own seq of 9.
            var status = new Response("[{\"type\":\"response\",\"command\":\"continue\",\"seq\":9,\"requestSeq\":4,\"sessionId\":\"S1\",\"status\":{\"code\":0,\"running\":true}}]");
            Assert.Equal(4, status.RequestSequence);
            Assert.Equal(0, status.Status.Code);
            Assert.True(status.Status.Running);

            var backtrace = new ResponseBacktrace("[{\"type\":\"response\",\"command\":\"backtrace\",\"seq\":10,\"status\":{\"code\":0},\"body\":{\"totalFrames\":1,\"fromFrame\":0,\"toFrame\":0," +
                "\"frames\":[{\"index\":0,\"debugCompiled\":true,\"language\":\"sql\",\"type\":\"procedure\",\"location\":{\"line\":6,\"resourceIdentifier\":{\"namespace\":\"SYSTEM\",\"name\":\"ADD_ONE\"}}," +
                "\"scopes\":[{\"name\":\"X\",\"type\":\"INTEGER\",\"category\":\"parameter\",\"value\":\"41\"},{\"name\":\"T\",\"type\":\"TABLE\",\"category\":\"local\",\"rowCount\":\"3\"}]}]}}]");
            // A frame's scopes become its localVariables in reply order, with parameters and
            // locals alike.
            CrossFireFrame frame = Assert.Single(backtrace.frames);
            Assert.Equal(6, frame.Location.line);
            Assert.Equal("ADD_ONE", frame.Location.resourceIdentifierName);
            Assert.Equal(new[] { "X", "T" }, frame.localVariables.ConvertAll(v => v.Name));
            Assert.Equal("41", frame.localVariables[0].Value);
            // A table variable has no value, only a rowCount, which is kept as a string.
            Assert.Null(frame.localVariables[1].Value);
            Assert.Equal("3", frame.localVariables[1].RowCount);

            // A failed reply with code 5 and no body, given as a bare object, still parses, and
            // its frames list is empty rather than null.
            var failed = new ResponseBacktrace("{\"type\":\"response\",\"command\":\"backtrace\",\"seq\":11,\"status\":{\"code\":5}}");
            Assert.Empty(failed.frames);

            var onBreak = new EventOnBreak("[{\"type\":\"event\",\"event\":\"onBreak\",\"seq\":12,\"contextId\":\"C1\",\"body\":{\"handle\":2,\"cause\":\"breakpoint\",\"type\":\"line\",\"language\":\"sql\"," +
                "\"location\":{\"line\":6,\"resourceIdentifier\":{\"namespace\":\"SYSTEM\",\"name\":\"ADD_ONE\",\"id\":17}}}}]");
            Assert.Equal("onBreak", onBreak.Name);
            Assert.Equal("C1", onBreak.ContextId);
            Assert.Equal(6, onBreak.lineNumber);
            // id is read from the resourceIdentifier inside the location, here 17.
            Assert.Equal(17, onBreak.id);
            Assert.Equal("breakpoint", onBreak.cause);
            // message stays null when the event body has none.
            Assert.Null(onBreak.message);
        }

        [Fact]
        public void SetBreakpointsResponseReadsEachBreakpointsStatusAndLocation()
        {
            var response = new ResponseSetBreakpoints("{\"type\":\"response\",\"command\":\"setBreakpoints\",\"seq\":5,\"status\":{\"code\":0},\"body\":{\"breakpoints\":[" +
                "{\"handle\":1,\"status\":{\"code\":0},\"location\":{\"line\":6,\"resourceIdentifier\":{\"namespace\":\"SYSTEM\",\"name\":\"ADD_ONE\",\"version\":2}},\"attributes\":{\"status\":\"enabled\"}}," +
                "{\"handle\":2,\"status\":{\"code\":1,\"message\":\"no statement at line 3\"}}]}}");
            // Each entry of body.breakpoints gives one breakpoint, whether the server accepted it
            // or refused it.
            Assert.Equal(2, response.breakpoints.Count);
            Assert.Equal(6, response.breakpoints[0].serverLineNumber);
            Assert.Equal(2, response.breakpoints[0].version);
            // status here is the string from attributes, not the code of the entry's status
            // object.
            Assert.Equal("enabled", response.breakpoints[0].status);
            Assert.Equal(1, response.breakpoints[1].code);
            Assert.Equal("no statement at line 3", response.breakpoints[1].message);
            // The refused entry has no location, so its server line number stays 0, while its code
            // and message come from its own status.
            Assert.Equal(0, response.breakpoints[1].serverLineNumber);
        }
    }
}
