/*
 * Drives a HANA SQLScript debugging session over three connections opened from one connection
 * string: a debug connection for protocol requests, an event connection that waits for server
 * events, and a debuggee connection that runs the procedure being debugged. Each request is built
 * as a message object, logged, sent as JSON through CALL SYS.DEBUG, and its reply text is parsed
 * by the matching response class. The Create*Session methods must run first, then SendInitRequest,
 * which stores the session id that later requests carry, and SendAttachRequest, which stores the
 * context id used by backtrace and continue. Events are polled on a thread-pool task. The handler
 * forwards breaks, warnings and termination to the AD7Engine and queues the next poll for several
 * event kinds. _sequenceId is shared by the foreground requests and those polls.
 */
using HXEToolBox.SQLScriptDebugger.DebugEngine;
using HXEToolBox.SQLScriptDebugger.Dialog;
using HXEToolBox.SQLScriptDebugger.ServerProtocolMessages;
using Microsoft.VisualStudio.Debugger.Interop;
using Sap.Data.Hana;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace HXEToolBox.SQLScriptDebugger.Core
{
    public class HANADebugManager
    {
        /// <summary>
        /// Each Create*Session method opens a new connection from this string.
        /// </summary>
        private readonly string _connectionString;
        /// <summary>
        /// Carries the protocol requests sent through ExecuteDebugCommand, and also the
        /// parameter-metadata query in RequestParameters.
        /// </summary>
        private HanaConnection _debugConn;
        /// <summary>
        /// Runs the procedure under debug, through ExecuteDebugeeCommandAsync and
        /// PrepareDebugeeCommand.
        /// </summary>
        private HanaConnection _debugeeConn;
        /// <summary>
        /// Used only for the event-session init and the GetPendingEvent polls, which wait for a
        /// server event. This keeps those polls off _debugConn while the foreground keeps sending
        /// requests on it.
        /// </summary>
        private HanaConnection _eventConn;

        /// <summary>
        /// Server connection ids are read back right after each connection opens. The debuggee id
        /// is sent in attach requests and, parsed as an int, in continue requests.
        /// </summary>
        private string _debugConnId;
        private string _eventConnId;
        private string _debugeeConnId;

        /// <summary>
        /// _sessionId comes from the init reply and goes into every later request. _contextId is
        /// the first attach context and identifies the debuggee in backtrace and continue requests.
        /// </summary>
        private string _sessionId;
        private string _contextId;

        /// <summary>
        /// _sequenceId numbers outgoing requests. SendInitRequest resets it to 1 and uses 1 itself,
        /// so the next request gets 2. _breakpointId supplies SetBreakpoint handles and is also
        /// reset to 1 on init, so the first breakpoint gets handle 1.
        /// </summary>
        private int _sequenceId;
        private int _breakpointId;

        private FileLogger _logger;

        public string DebugeeConnID
        {
            get
            {
                return _debugeeConnId;
            }
        }
        /// <summary>
        /// Goes into both init requests. SendSetClientVersionRequest overwrites it with the version
        /// from the server reply, so it must run before SendInitRequest for that value to reach the
        /// init message.
        /// </summary>
        public int ClientVersion { get; set; }
        /// <summary>
        /// Receives the break, warning and program-destroyed callbacks raised from GetPendingEvent.
        /// </summary>
        public AD7Engine Ad7Engine {  get; set;  }

        /// <summary>
        /// Opens no connection. The log goes to DebugMessage.txt in the user's temp folder.
        /// </summary>
        public HANADebugManager(AD7Engine engine, string connectionString)
        {
            _connectionString = connectionString;
            Ad7Engine = engine;

            string fileName = "DebugMessage.txt";
            _logger = new FileLogger(System.IO.Path.GetTempPath() + fileName);
            isCleanedup = false;
        }

        /// <summary>
        /// Must run before any request that goes through ExecuteDebugCommand or RequestParameters,
        /// since those use _debugConn.
        /// </summary>
        public void CreateDebugSession()
        {
            _debugConn = new HanaConnection(_connectionString);
            _debugConn.Open();
            _debugConnId = RetrieveConnectionID(_debugConn);
        }

        /// <summary>
        /// Must run before SendInitRequestEventSession and any event poll.
        /// </summary>
        public void CreateEventSession()
        {
            _eventConn = new HanaConnection(_connectionString);
            _eventConn.Open();
            _eventConnId = RetrieveConnectionID(_eventConn);
        }

        /// <summary>
        /// Must run before SendAttachRequest, which attaches by this connection's id, and before
        /// SendContinueRequest, which parses that id.
        /// </summary>
        public void CreateDebugeeSession()
        {
            _debugeeConn = new HanaConnection(_connectionString);
            _debugeeConn.Open();
            _debugeeConnId = RetrieveConnectionID(_debugeeConn);
        }

        /// <summary>
        /// Closes the connection but keeps the object and its id. It expects CreateDebugSession to
        /// have run.
        /// </summary>
        public void DropDebugConnection()
        {
            _debugConn.Close();
        }

        public void DropEventConnection()
        {
            _eventConn.Close();
        }

        public void DropDebugeeConnection()
        {
            _debugeeConn.Close();
        }

        #region clean

        /// <summary>
        /// Only the constructor resets this flag, and nothing sets it back to false. Once Clean
        /// sets it, SendDeleteBreakpointRequest returns null without contacting the server.
        /// </summary>
        bool isCleanedup;

        /// <summary>
        /// Called from GetPendingEvent when the server reports onTerm.
        /// </summary>
        public void Clean()
        {
            isCleanedup = true;
        }
        #endregion

        /// <summary>
        /// Holds the poll that is currently outstanding. Each GetPendingEventAsync call replaces
        /// it, and ReadPendingEvent clears it.
        /// </summary>
        private Task<string> eventBackgroundTask = null;

        /// <summary>
        /// Takes the sequence number on the caller's thread, then runs the blocking poll on the
        /// thread pool. Several event handlers in GetPendingEvent call this again, so polling
        /// chains itself across events.
        /// </summary>
        public void GetPendingEventAsync()
        {
            int sequenceId = _sequenceId++;
            eventBackgroundTask = Task.Run(() => GetPendingEvent(this, _sessionId, sequenceId));
        }

        //
        // Use ReadPendingEvent when an event appears
        //
        public string ReadPendingEvent()
        {
            // This blocks on the background task's result if the event has not yet arrived. It
            // returns null when no poll is outstanding, and a result can be read only once; a next
            // poll that the event's handler has queued meanwhile stays outstanding.
            Task<string> task = eventBackgroundTask;
            if (task != null)
            {
                // Result waits for the poll to finish. If the poll threw, Result rethrows the
                // failure wrapped in an AggregateException.
                string rep = task.Result;
                Interlocked.CompareExchange(ref eventBackgroundTask, null, task);
                return rep;
            }
            return null;
        }

        /// <summary>
        /// This is async void, so callers cannot await completion. Failures are shown inside
        /// ExecuteDebugeeCommandAsync, which returns -1.
        /// </summary>
        public async void ExecuteProcedureAsync(List<string> parameters, string schema, string name)
        {
            // Entries are expected to be SQL literals or "?" as RequestParameters builds them. For
            // example, schema S, name P and entries 'a' and ? give CALL S.P('a',?).
            string strParams = string.Join(",", parameters);
            await ExecuteDebugeeCommandAsync(string.Format("CALL {0}.{1}({2})", schema, name, strParams));
        }

        /// <summary>
        /// Only prepares the CALL on the debuggee connection without running it. Any failure is
        /// shown in a message box and yields false.
        /// </summary>
        public bool PrepareProcedureExecution(List<string> parameters, string schema, string name)
        {
            string strParams = string.Join(",", parameters);
            string sql = string.Format("CALL {0}.{1}({2})", schema, name, strParams);
            return PrepareDebugeeCommand(sql);
        }

        /// <summary>
        /// Returns 0 with an empty list when the procedure has no parameters, and shows no dialog
        /// in that case. Returns -1 with an empty list on Cancel. Otherwise returns 0 with one
        /// entry per dialog output row.
        /// </summary>
        public int RequestParameters(out List<string> param, string schema, string name)
        {
            using ProcedureArgumentDialog dlg = new ProcedureArgumentDialog();
            DataTable dt = new DataTable();
            using (HanaCommand cmd = _debugConn.CreateCommand())
            {
                // The ? markers bind by position, schema first and then name. Ordering by POSITION
                // keeps the dialog rows in declaration order.
                cmd.CommandText = "SELECT PARAMETER_NAME,DATA_TYPE_NAME,PARAMETER_TYPE FROM PROCEDURE_PARAMETERS WHERE SCHEMA_NAME=? AND PROCEDURE_NAME=? ORDER BY POSITION";
                cmd.CommandType = CommandType.Text;

                HanaParameter schemaParam = cmd.CreateParameter();
                schemaParam.DbType = DbType.String;
                // A null schema or name is sent as an empty string rather than as a database NULL.
                schemaParam.Value = schema ?? string.Empty;
                cmd.Parameters.Add(schemaParam);

                HanaParameter nameParam = cmd.CreateParameter();
                nameParam.DbType = DbType.String;
                nameParam.Value = name ?? string.Empty;
                cmd.Parameters.Add(nameParam);

                var reader = cmd.ExecuteReader();
                dt.Load(reader);
            }

            if (dt.Rows.Count == 0)
            {
                param = new List<string>();
                return 0;
            }

            foreach (DataRow row in dt.Select().ToList())
            {
                dlg.AddParameterValue(row["PARAMETER_NAME"].ToString(), row["DATA_TYPE_NAME"].ToString(), row["PARAMETER_TYPE"].ToString());
            }
            // Called once, after every row has been added.
            dlg.DataBind();

            if (dlg.ShowDialog() == DialogResult.Cancel)
            {
                param = new List<string>();
                return -1;
            }

            List<string> ret = new List<string>();
            foreach (NameValue nv in dlg.GetParameterOutput())
            {
                // The parameter-type comparison ignores case. Only IN parameters become literals;
                // any other type, INOUT included, becomes a ? placeholder.
                if (nv.ParamType.ToUpper().Equals("IN"))
                {
                    // Single quotes are doubled inside the literal. For example, an NVARCHAR value
                    // it's becomes N'it''s', and an integer 5 becomes '5'. Any type name
                    // containing NVARCHAR gets the N prefix.
                    if (nv.IsNull)
                        ret.Add("NULL");
                    else if (nv.DataType.ToUpper().Contains("NVARCHAR"))
                        ret.Add(string.Format("N'{0}'", (nv.Value ?? string.Empty).Replace("'", "''")));
                    else
                        ret.Add(string.Format("'{0}'", (nv.Value ?? string.Empty).Replace("'", "''")));
                }
                else
                {
                    ret.Add("?");
                }
            }

            param = ret;
            return 0;
        }

        public ResponseInit SendInitRequest()
        {
            // Resets both counters so each new session numbers its requests and breakpoint handles
            // from 1.
            _sequenceId = 1;
            _breakpointId = 1;

            RequestInit request = new RequestInit(
                _sequenceId++,
                null,
                false,
                new ArrayList { "sql" },
                ClientVersion
                );

            _logger.Log(request);

            ResponseInit response = new ResponseInit(
                ExecuteDebugCommand(request.FormattedMessage)
                );
            // Every later request in this class carries this session id.
            _sessionId = response.SessionId;

            _logger.Log(response);

            return response;
        }

        /// <summary>
        /// Reuses the session id from SendInitRequest so the event connection joins the same
        /// session, so it must run after that call. The flag passed is true here, where
        /// SendInitRequest passes false.
        /// </summary>
        public ResponseInit SendInitRequestEventSession()
        {
            RequestInit request = new RequestInit(
                _sequenceId++,
                _sessionId,
                true,
                new ArrayList { "sql" },
                ClientVersion
                );

            _logger.Log(request);

            ResponseInit response = new ResponseInit(
                ExecuteEventCommand(request.FormattedMessage)
                );

            _logger.Log(response);

            return response;
        }

        /// <summary>
        /// Also called from GetPendingEvent on the pool thread when execution ends.
        /// </summary>
        public ResponseTerminate SendTerminateSessionRequest()
        {
            RequestTerminate term = new RequestTerminate(_sequenceId++, _sessionId);

            string json = term.FormattedMessage;
            _logger.Log(term);

            ResponseTerminate response = new ResponseTerminate(
                ExecuteDebugCommand(json)
                );

            _logger.Log(response);

            return response;

        }

        /// <summary>
        /// The name is split on '.', and only the first two pieces are used. For example, S.P gives
        /// schema S and procedure P. A name without a dot throws IndexOutOfRangeException. The
        /// returned handle is the local counter value; the server reply is not consulted.
        /// </summary>
        public int SetBreakpoint(string procFullName, int line)
        {
            string schema = procFullName.Split('.')[0];
            string procName = procFullName.Split('.')[1];
            SQLScriptBreakpoint bp = new SQLScriptBreakpoint(schema, procName, line);
            bp.handle = _breakpointId++;

            SendSetBreakpointRequest(bp);
            return bp.handle;
        }

        private ResponseSetBreakpoints SendSetBreakpointRequest(SQLScriptBreakpoint breakpoint)
        {
            RequestSetBreakpoints request = new RequestSetBreakpoints(
                _sequenceId++,
                new List<SQLScriptBreakpoint> { breakpoint },
                _sessionId
                );

            string json = request.FormattedMessage;
            _logger.Log(request);

            ResponseSetBreakpoints response = new ResponseSetBreakpoints(
                ExecuteDebugCommand(json)
                );

            _logger.Log(response);

            return response;
        }

        /// <summary>
        /// Attaches by the debuggee connection's server id. The first context in the reply becomes
        /// _contextId, so a reply with no contexts throws here.
        /// </summary>
        public void SendAttachRequest()
        {
            AttachConnection conn = new AttachConnection();
            conn.SetAttachType(AttachConnection.TYPE_CONNECTION_ID);
            conn.AddValue(_debugeeConnId);
            RequestAttach request = new RequestAttach(
                _sequenceId++,
                _sessionId,
                5,
                new List<AttachConnection> { conn },
                false
                );
            string json = request.FormattedMessage;
            _logger.Log(request);

            ResponseAttach response = new ResponseAttach(
                ExecuteDebugCommand(json)
                );

            _contextId = response.attachContexts[0].Id;
            _logger.Log(response);
        }

        public ResponseBacktrace SendBacktraceRequest()
        {
            RequestBacktrace request = new RequestBacktrace(_sequenceId++, _sessionId, _contextId);
            _logger.Log(request);

            ResponseBacktrace response = new ResponseBacktrace(
                ExecuteDebugCommand(request.FormattedMessage)
                );

            _logger.Log(response);
            return response;
        }

        /// <summary>
        /// Undefined in the continue request means run until the next breakpoint. The three step
        /// methods map to StepNext, StepIn and StepOut.
        /// </summary>
        public void Continue()
        {
            SendContinueRequest(ActionStep.Undefined);
        }

        public void StepOver()
        {
            SendContinueRequest(ActionStep.StepNext);
        }

        public void StepInto()
        {
            SendContinueRequest(ActionStep.StepIn);
        }

        public void StepOut()
        {
            SendContinueRequest(ActionStep.StepOut);
        }

        private ResponseContinue SendContinueRequest(ActionStep action)
        {
            // int.Parse throws if the debuggee id is not numeric or CreateDebugeeSession never
            // ran.
            RequestContinue request = new RequestContinue(
                _sequenceId++,
                "sql",
                int.Parse(_debugeeConnId),
                _sessionId,
                _contextId,
                action
                );
            string json = request.FormattedMessage;
            _logger.Log(request);

            ResponseContinue response = new ResponseContinue(
                ExecuteDebugCommand(json)
                );

            _logger.Log(response);
            return response;
        }

        public ResponseCompileForDebug SendCompileForDebugRequest(string schema, string name)
        {
            SQLScriptResource resource = new SQLScriptResource(schema, name, "none", "sql");

            RequestCompileForDebug request = new RequestCompileForDebug(
                _sequenceId++,
                new List<SQLScriptResource> { resource },
                false,
                _sessionId  );
            string json = request.FormattedMessage;
            _logger.Log(request);

            ResponseCompileForDebug response = new ResponseCompileForDebug(
                ExecuteDebugCommand(json)
                );
            _logger.Log(response);
            return response;
        }

        /// <summary>
        /// Returns null after Clean, so callers must allow a null reply.
        /// </summary>
        public ResponseDeleteBreakpoints SendDeleteBreakpointRequest(int bpHandle)
        {
            if (isCleanedup)
            {
                return null;
            }

            RequestDeleteBreakpoints request = new RequestDeleteBreakpoints(
                _sequenceId++,
                _sessionId,
                new List<int> { bpHandle }
                );
            _logger.Log(request);

            ResponseDeleteBreakpoints response = new ResponseDeleteBreakpoints(
                ExecuteDebugCommand(request.FormattedMessage)
                );

            _logger.Log(response);
            return response;
        }

        public ResponseEnableBreakpoints SendEnableBreakpointRequest(int bpHandle)
        {
            RequestEnableBreakpoints request = new RequestEnableBreakpoints(
                _sequenceId++,
                _sessionId,
                new List<int> { bpHandle }
                );
            _logger.Log(request);

            ResponseEnableBreakpoints response = new ResponseEnableBreakpoints(
                ExecuteDebugCommand(request.FormattedMessage)
                );

            _logger.Log(response);
            return response;
        }

        public ResponseDisableBreakpoints SendDisableBreakpointRequest(int bpHandle)
        {
            RequestDisableBreakpoints request = new RequestDisableBreakpoints(
                _sequenceId++,
                _sessionId,
                new List<int> { bpHandle }
                );
            _logger.Log(request);

            ResponseDisableBreakpoints response = new ResponseDisableBreakpoints(
                ExecuteDebugCommand(request.FormattedMessage)
                );

            _logger.Log(response);
            return response;
        }

        /// <summary>
        /// The _sessionId parameter shadows the field, and seq is the number GetPendingEventAsync
        /// reserved. The event call waits until the server has an event for this session.
        /// </summary>
        private string GetPendingEvent(HANADebugManager mgr, string _sessionId, int seq)
        {
            RequestGetPendingEvent request = new RequestGetPendingEvent(seq++, _sessionId);
            string cmd = request.FormattedMessage;

            string strEvent = mgr.ExecuteEventCommand(cmd);
            Event evt = new Event(strEvent);
            string evtName = evt.Name;
            _logger.Log(evt);

            // For onExecutionStart, onExecutionEnd, onCompileForDebugStart, onCompileForDebugEnd
            // and onToggleBreakpoints, a new poll is queued here. For onBreak, onWarning, onTerm
            // and unknown names, polling stops until a caller invokes GetPendingEventAsync again.
            switch (evtName)
            {
                case "onBreak":
                    EventOnBreak eventOnBreak = new EventOnBreak(strEvent);
                    Ad7Engine.OnBreakAtLine(eventOnBreak.lineNumber, eventOnBreak.cause, eventOnBreak.message);
                    break;
                case "onWarning":
                    EventOnWarning eventOnWarning = new EventOnWarning(strEvent);
                    Ad7Engine.OnWarning(eventOnWarning.type, eventOnWarning.message);
                    break;
                case "onExecutionStart":
                    EventOnExecutionStart eventOnExecutionStart = new EventOnExecutionStart(strEvent);
                    GetPendingEventAsync();
                    break;
                case "onExecutionEnd":
                    EventOnExecutionEnd eventOnExecutionEnd = new EventOnExecutionEnd(strEvent);
                    // Sends the terminate request on the debug connection from this pool thread,
                    // then polls again for the following event.
                    SendTerminateSessionRequest();
                    GetPendingEventAsync();
                    break;
                case "onCompileForDebugStart":
                    EventOnCompileForDebugStart eventOnCompileForDebugStart = new EventOnCompileForDebugStart();
                    GetPendingEventAsync();
                    break;
                case "onCompileForDebugEnd":
                    EventOnCompileForDebugEnd eventOnCompileForDebugEnd = new EventOnCompileForDebugEnd();
                    GetPendingEventAsync();
                    break;
                case "onTerm":
                    EventOnTerm eventOnTerm = new EventOnTerm(strEvent);
                    // Tells the debugger the program has ended, then marks this manager cleaned up
                    // so later breakpoint deletes are skipped.
                    Ad7Engine.engineCallback.ProgramDestroyed(0);
                    Clean();
                    break;
                case "onToggleBreakpoints":
                    EventOnToggleBreakpoints eventOnToggleBreakpoints = new EventOnToggleBreakpoints(strEvent);
                    GetPendingEventAsync();
                    break;
            }
            return strEvent;
        }

        private string RetrieveConnectionID(HanaConnection conn)
        {
            using HanaCommand cmd = conn.CreateCommand();
            // Asks the server for the id of the session this connection is bound to. The scalar is
            // cast to string.
            cmd.CommandText = "SELECT session_context('CONN_ID') from dummy";
            return (string)cmd.ExecuteScalar();
        }

        public ResponseVersion SendSetClientVersionRequest()
        {
            RequestVersion getVersionRequest = new RequestVersion(_sequenceId++, _sessionId);
            _logger.Log(getVersionRequest);

            ResponseVersion setVersionResponse = new ResponseVersion(ExecuteDebugCommand(getVersionRequest.FormattedMessage));
            // Stores the server version for the next init requests.
            ClientVersion = setVersionResponse.GetVersion();

            _logger.Log(setVersionResponse);
            return setVersionResponse;
        }

        public ResponseSetExceptionMode SendSetExceptionModeRequest(string mode)
        {
            RequestSetExceptionMode exceptionModeRequest = new RequestSetExceptionMode(_sequenceId++, _sessionId, mode);

            _logger.Log(exceptionModeRequest);
            ResponseSetExceptionMode setExceptionModeResponse = new ResponseSetExceptionMode(ExecuteDebugCommand(exceptionModeRequest.FormattedMessage));

            _logger.Log(setExceptionModeResponse);
            return setExceptionModeResponse;
        }

        /// <summary>
        /// The four public Set*InceptionMode wrappers are the only callers, each passing one
        /// ProtocolConstants break mode.
        /// </summary>
        private ResponseSetInceptionMode SendSetInceptionModeRequest(string breakMode)
        {
            RequestSetInceptionMode setInceptionModeRequest = new RequestSetInceptionMode(_sequenceId++, _sessionId, breakMode);
            string json = setInceptionModeRequest.FormattedMessage;
            _logger.Log(setInceptionModeRequest);

            ResponseSetInceptionMode response = new ResponseSetInceptionMode(
                ExecuteDebugCommand(json)
                );

            _logger.Log(response);
            return response;
        }

        public void SetAnonymousBlockInceptionMode()
        {
            SendSetInceptionModeRequest(ProtocolConstants.BREAK_MODE_ANONYMOUS_BLOCK);
        }

        public void SetExecutionStartInceptionMode()
        {
            SendSetInceptionModeRequest(ProtocolConstants.BREAK_MODE_AT_EXECUTION_START);
        }

        public void SetNestedExecutionStartInceptionMode()
        {
            SendSetInceptionModeRequest(ProtocolConstants.BREAK_MODE_AT_NESTED_EXECUTION_START);
        }

        public void SetDefaultInceptionMode()
        {
            SendSetInceptionModeRequest(ProtocolConstants.BREAK_MODE_DEFAULT);
        }

        /// <summary>
        /// These pass-throughs let callers send raw JSON on a chosen connection.
        /// </summary>
        public string ExecuteDebugSessionCommand(string jsonCmd)
        {
            return ExecuteDebugCommand(jsonCmd);
        }

        public string ExecuteEventSessionCommand(string jsonCmd)
        {
            return ExecuteEventCommand(jsonCmd);
        }

        public async Task<int> ExecuteDebugeeSessionCommand(string jsonCmd)
        {
            return await ExecuteDebugeeCommandAsync(jsonCmd);
        }

        private string ExecuteDebugCommand(string jsonCmd)
        {
            using HanaCommand cmd = _debugConn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            // The JSON is wrapped in brackets and placed inside a SQL string literal, so single
            // quotes are doubled. For example, {"a":"x'y"} becomes CALL SYS.DEBUG
            // ('[{"a":"x''y"}]', ?). A null command becomes '[]'.
            cmd.CommandText = string.Format("CALL SYS.DEBUG ('[{0}]', ?)", (jsonCmd ?? string.Empty).Replace("'", "''"));

            HanaParameter param = cmd.CreateParameter();
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Output;
            // The reply comes back through this output parameter, sized for up to 8192 characters.
            param.Size = 8192;
            cmd.Parameters.Add(param);

            cmd.ExecuteNonQuery();

            return param.Value.ToString();
        }

        private string ExecuteEventCommand(string jsonCmd)
        {
            using HanaCommand cmd = _eventConn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            // Same wrapping as ExecuteDebugCommand, but on the event connection, where
            // pending-event calls wait for the server.
            cmd.CommandText = string.Format("CALL SYS.DEBUG ('[{0}]', ?)", (jsonCmd ?? string.Empty).Replace("'", "''"));

            HanaParameter param = cmd.CreateParameter();
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Output;
            param.Size = 8192;
            cmd.Parameters.Add(param);

            cmd.ExecuteNonQuery();

            return param.Value.ToString();
        }

        private async Task<int> ExecuteDebugeeCommandAsync(string sql)
        {
            using HanaCommand cmd = _debugeeConn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = sql;

            try
            {
                // Runs the statement on a pool thread and returns the affected-row count. Errors
                // are shown in a message box and turned into -1, so callers never see the
                // exception.
                return await Task.Run(() => cmd.ExecuteNonQuery());
            }
            catch (HanaException he)
            {
                MessageBox.Show(he.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return -1;
            }
        }

        private bool PrepareDebugeeCommand(string sql)
        {
            using HanaCommand cmd = _debugeeConn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText = sql;

            try
            {
                // Prepare validates the statement against the server without running the
                // procedure.
                cmd.Prepare();
                return true;
            }
            catch (HanaException he)
            {
                MessageBox.Show(he.Message, "Illegal Parameters", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
