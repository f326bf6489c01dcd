// Stand-in for HANA's SQLScript debugger server: answers "CALL SYS.DEBUG('[<json>]', ?)" with the
// JSON protocol the debugger speaks (version, init of the main and event connections, breakpoints,
// compile for debug, attach, inception and exception modes, pending events, backtrace, continue and
// steps, term). PostgreSQL can't pause a procedure, so the pausing happens here, where both sides are
// seen: a CALL on an attached connection stops before it runs at each enabled breakpoint line of the
// procedure's definition (and at each line a step reaches), reports the procedure's parameters with
// the values of that CALL as its variables, and runs on PostgreSQL once it is let go.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json.Linq;
using Npgsql;

namespace Sap.Data.Hana
{
    internal static class DebugServer
    {
        private static readonly Regex DebugCall = new Regex(@"^\s*CALL\s+SYS\.DEBUG\s*\(\s*'(.*)'\s*,\s*\?\s*\)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex ProcedureCall = new Regex(@"^\s*CALL\s+""?(\w+)""?\.""?(\w+)""?\s*\((.*)\)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Dictionary<string, Session> Sessions = new Dictionary<string, Session>();
        private static int _serverSeq, _lastSession;

        private sealed class Session
        {
            public string Id, ContextId;
            public int AttachedConnection = -1;
            public readonly Dictionary<int, JObject> Breakpoints = new Dictionary<int, JObject>();
            public readonly BlockingCollection<JObject> Events = new BlockingCollection<JObject>();
            public readonly SemaphoreSlim Resumed = new SemaphoreSlim(0);
            public string StepAction;
            public bool Terminated;
            public JObject Frame;
        }

        /// <summary>Answers a debugger message or runs an attached connection's CALL; false for any other statement.</summary>
        public static bool TryExecute(HanaCommand command, Func<int> run, out int result)
        {
            result = 0;
            Match debug = DebugCall.Match(command.CommandText ?? "");
            if (debug.Success)
            {
                string json = debug.Groups[1].Value.Replace("''", "'").Trim();
                JObject request = (JObject)(json.StartsWith("[") ? JArray.Parse(json)[0] : JObject.Parse(json));
                JObject reply = Answer(command.Connection.Inner, request);
                command.Parameters.Cast<HanaParameter>().First(p => p.Direction != ParameterDirection.Input).Value = "[" + reply.ToString(Newtonsoft.Json.Formatting.None) + "]";
                return true;
            }
            Session session;
            lock (Sessions)
                session = Sessions.Values.FirstOrDefault(s => s.AttachedConnection == command.Connection.Inner.ProcessID && !s.Terminated);
            Match call = ProcedureCall.Match(command.CommandText ?? "");
            if (session == null || !call.Success)
                return false;
            result = Debug(session, command.Connection.Inner, call.Groups[1].Value, call.Groups[2].Value, Arguments(call.Groups[3].Value), run);
            return true;
        }

        private static JObject Answer(NpgsqlConnection connection, JObject request)
        {
            string command = (string)request["command"];
            JObject arguments = request["arguments"] as JObject ?? new JObject();
            JObject body = new JObject();
            Session session;
            lock (Sessions)
            {
                Sessions.TryGetValue((string)request["sessionId"] ?? (string)arguments["sessionId"] ?? "", out session);
                if (command == "init" && (string)arguments["connectionType"] != "event")
                {
                    session = new Session { Id = "S" + ++_lastSession };
                    Sessions[session.Id] = session;
                }
            }
            if (session == null && command != "version")
                return Reply(request, null, 1, "no debug session " + request["sessionId"], body);
            switch (command)
            {
                case "version":
                    body["version"] = 3;
                    body["features"] = new JArray();
                    break;
                case "init":
                    body["connectionType"] = arguments["connectionType"];
                    body["sessionId"] = session.Id;
                    break;
                case "setBreakpoints":
                    foreach (JObject breakpoint in arguments["breakpoints"])
                    {
                        // Every breakpoint is accepted as set and enabled, whatever line or
                        // resource it names, and none is checked against a procedure's definition.
                        breakpoint["status"] = new JObject { ["code"] = 0 };
                        breakpoint["attributes"] = new JObject { ["status"] = "enabled" };
                        lock (session.Breakpoints)
                            session.Breakpoints[(int)breakpoint["handle"]] = breakpoint;
                    }
                    body["breakpoints"] = arguments["breakpoints"];
                    break;
                case "enableBreakpoints":
                case "disableBreakpoints":
                case "deleteBreakpoints":
                    var changed = new JArray();
                    lock (session.Breakpoints)
                        foreach (int handle in arguments["handles"])
                        {
                            if (!session.Breakpoints.TryGetValue(handle, out JObject breakpoint))
                                continue;
                            if (command == "deleteBreakpoints")
                                session.Breakpoints.Remove(handle);
                            else
                                breakpoint["attributes"]["status"] = command == "enableBreakpoints" ? "enabled" : "disabled";
                            changed.Add(breakpoint);
                        }
                    body["breakpoints"] = changed;
                    // The event tells of each toggled breakpoint flat: handle, type, status, line, code.
                    if (command != "deleteBreakpoints")
                        Queue(session, "onToggleBreakpoints", new JObject
                        {
                            ["breakpoints"] = new JArray(changed.Select(b => new JObject
                            {
                                ["handle"] = b["handle"],
                                ["type"] = b["type"],
                                ["status"] = b["attributes"]["status"],
                                ["line"] = b["location"]["line"],
                                ["code"] = 0,
                            })),
                        });
                    break;
                // No debug compile is done here. A resource's status comes only from a lookup in
                // sys.procedures, and handles and ids are numbered 1, 2 and so on by the
                // resource's position in the request.
                case "compileForDebug":
                    body["resourceTasks"] = 0;
                    body["resources"] = new JArray(arguments["resources"].Select((resource, i) => new JObject
                    {
                        ["handle"] = i + 1,
                        ["language"] = resource["language"],
                        ["status"] = Exists(connection, (string)resource["resourceIdentifier"]["namespace"], (string)resource["resourceIdentifier"]["name"])
                            ? new JObject { ["code"] = 0 }
                            : new JObject { ["code"] = 1, ["message"] = "could not find procedure " + resource["resourceIdentifier"]["namespace"] + "." + resource["resourceIdentifier"]["name"] },
                        ["resourceIdentifier"] = new JObject { ["id"] = i + 1, ["namespace"] = resource["resourceIdentifier"]["namespace"], ["name"] = resource["resourceIdentifier"]["name"], ["version"] = 1 },
                    }));
                    break;
                case "attach":
                    session.AttachedConnection = int.Parse((string)arguments["connections"][0]["values"][0]);
                    session.ContextId = session.Id + ".C" + session.AttachedConnection;
                    body["contexts"] = new JArray(new JObject { ["id"] = session.ContextId, ["seq"] = 1, ["connectionId"] = session.AttachedConnection.ToString(), ["status"] = new JObject { ["code"] = 0 } });
                    break;
                // A debugger server acts on these modes. Here each one gets a reply with code 0
                // and changes nothing, so no break is ever raised for a nested call or an
                // exception.
                case "setInceptionMode":
                case "setExceptionMode":
                    break;
                case "getPendingEvents":
                    JObject pending = session.Events.Take();
                    if ((string)pending["event"] == "onTerm")
                        lock (Sessions)
                            Sessions.Remove(session.Id);
                    return pending;
                case "backtrace":
                    JObject frame = session.Frame;
                    if (frame == null)
                        return Reply(request, session, 2, "the debuggee is not suspended", body);
                    frame = (JObject)frame.DeepClone();
                    if ((bool?)arguments["includeScopes"] != true)
                        frame.Remove("scopes");
                    // Only one frame is ever reported: the called procedure at its stop line. A
                    // debugger server reports a frame for each procedure in the call chain.
                    body["totalFrames"] = 1;
                    body["fromFrame"] = 0;
                    body["toFrame"] = 0;
                    body["frames"] = new JArray(frame);
                    break;
                case "continue":
                    if (session.Frame == null)
                        return Reply(request, session, 2, "the debuggee is not suspended", body);
                    session.StepAction = (string)arguments["stepAction"];
                    session.Frame = null;
                    session.Resumed.Release();
                    break;
                case "term":
                    session.Terminated = true;
                    if (session.Frame != null)
                    {
                        session.Frame = null;
                        session.Resumed.Release();
                    }
                    Queue(session, "onTerm", new JObject());
                    break;
                default:
                    return Reply(request, session, 3, "unknown command " + command, body);
            }
            return Reply(request, session, 0, null, body);
        }

        private static JObject Reply(JObject request, Session session, int code, string message, JObject body) => new JObject
        {
            ["type"] = "response",
            ["command"] = request["command"],
            ["seq"] = Interlocked.Increment(ref _serverSeq),
            ["requestSeq"] = request["seq"],
            ["sessionId"] = session?.Id,
            ["status"] = new JObject { ["code"] = code, ["message"] = message, ["running"] = session?.Frame == null && session?.AttachedConnection > 0 },
            ["body"] = body,
        };

        private static void Queue(Session session, string name, JObject body) => session.Events.Add(new JObject
        {
            ["type"] = "event",
            ["event"] = name,
            ["seq"] = Interlocked.Increment(ref _serverSeq),
            ["sessionId"] = session.Id,
            ["contextId"] = session.ContextId,
            ["body"] = body,
        });

        private static bool Exists(NpgsqlConnection connection, string schema, string name)
        {
            using (var catalog = new NpgsqlCommand("SELECT 1 FROM sys.procedures WHERE schema_name = @s AND procedure_name = @p", connection))
            {
                catalog.Parameters.AddWithValue("s", HanaException.Fold(schema));
                catalog.Parameters.AddWithValue("p", HanaException.Fold(name));
                return catalog.ExecuteScalar() != null;
            }
        }

        /// <summary>Runs a procedure's CALL under the debugger: stops at lines, then runs it on PostgreSQL.</summary>
        private static int Debug(Session session, NpgsqlConnection connection, string schema, string name, List<string> values, Func<int> run)
        {
            var resource = new JObject { ["namespace"] = HanaException.Fold(schema), ["name"] = HanaException.Fold(name), ["id"] = 1, ["version"] = 1 };
            var variables = new JArray();
            int lines;
            using (var catalog = new NpgsqlCommand("SELECT parameter_name, data_type_name FROM sys.procedure_parameters WHERE schema_name = @s AND procedure_name = @p ORDER BY position;"
                + " SELECT definition FROM sys.procedures WHERE schema_name = @s AND procedure_name = @p", connection))
            {
                catalog.Parameters.AddWithValue("s", (string)resource["namespace"]);
                catalog.Parameters.AddWithValue("p", (string)resource["name"]);
                using (var reader = catalog.ExecuteReader())
                {
                    for (int i = 0; reader.Read(); i++)
                        variables.Add(new JObject
                        {
                            ["name"] = reader.GetString(0),
                            ["type"] = reader.GetString(1),
                            ["category"] = "PARAMETER",
                            ["value"] = i < values.Count ? values[i] : null,
                        });
                    reader.NextResult();
                    lines = reader.Read() ? reader.GetString(0).Split('\n').Length : 0;
                }
            }
            var location = new JObject { ["resourceIdentifier"] = resource };
            Queue(session, "onExecutionStart", new JObject { ["language"] = "sql", ["location"] = location });
            int line = 0;
            string cause = "breakpoint";
            while (!session.Terminated && (line = NextLine(session, line, lines, ref cause)) > 0)
            {
                session.Frame = new JObject
                {
                    ["index"] = 0,
                    ["debugCompiled"] = true,
                    ["language"] = "sql",
                    ["type"] = "procedure",
                    ["location"] = new JObject { ["line"] = line, ["resourceIdentifier"] = resource },
                    ["scopes"] = variables,
                };
                Queue(session, "onBreak", new JObject { ["type"] = "line", ["language"] = "sql", ["cause"] = cause, ["location"] = session.Frame["location"] });
                session.Resumed.Wait();
            }
            // The procedure runs on PostgreSQL only after the last stop is let go. No statement
            // runs between stops, so the variables show the CALL's values at every line.
            int result = run();
            Queue(session, "onExecutionEnd", new JObject { ["language"] = "sql", ["location"] = location });
            return result;
        }

        // The line to stop at after the line given (0: before the first): the next enabled
        // breakpoint's line, or the next line for a step over or into; 0 when none is left.
        private static int NextLine(Session session, int line, int lines, ref string cause)
        {
            string step = session.StepAction;
            session.StepAction = null;
            // A step into is handled like a step over, because this stub never enters a procedure
            // that this one calls. A step out ends all stops, so the rest of the procedure runs at
            // once.
            if (line > 0 && (step == "next" || step == "in"))
            {
                cause = step == "next" ? "stepNext" : "stepInto";
                return line < lines ? line + 1 : 0;
            }
            if (step == "out")
                return 0;
            cause = "breakpoint";
            // Breakpoints set for any procedure count here, because only the line is compared and
            // not the resource the breakpoint names.
            lock (session.Breakpoints)
                return session.Breakpoints.Values.Where(b => (string)b["attributes"]["status"] == "enabled")
                    .Select(b => (int)b["location"]["line"]).Where(l => l > line && l <= lines).DefaultIfEmpty(0).Min();
        }

        // The CALL's arguments as the values they give: a quoted text unquoted, NULL as null.
        private static List<string> Arguments(string text)
        {
            return Regex.Matches(text, @"\s*(N?'(?:[^']|'')*'|[^,]+)\s*(,|$)").Cast<Match>().Where(m => m.Groups[1].Value.Length > 0)
                .Select(m => m.Groups[1].Value.Trim())
                .Select(v => v.ToUpperInvariant() == "NULL" ? null : v.EndsWith("'") ? v.Substring(v.IndexOf('\'') + 1, v.Length - v.IndexOf('\'') - 2).Replace("''", "'") : v)
                .ToList();
        }
    }
}
