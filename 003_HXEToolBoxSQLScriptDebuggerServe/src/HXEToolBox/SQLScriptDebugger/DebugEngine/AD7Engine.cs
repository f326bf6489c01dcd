/*
 * Runs one debug session for a SQLScript procedure, from the debugger's launch to its end.
 * LaunchSuspended stores the launch values and gets the current process from the port;
 * ResumeProcess registers the program node, the debugger calls Attach, which sends the create and
 * load-complete events, and continuing from load-complete calls StartSession. StartSession opens
 * and initialises the Manager's sessions, sets breakpoints bound so far, compiles, attaches and
 * executes the procedure; the Manager then reports stops and warnings through OnBreakAtLine and
 * OnWarning, and the resume methods start the next wait for a server event. _breakpoints and
 * _started are shared between debugger calls and the session under one lock.
 */
using HXEToolBox.SQLScriptDebugger.Core;
using HXEToolBox.SQLScriptDebugger.ServerProtocolMessages;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Debugger.Interop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace HXEToolBox.SQLScriptDebugger.DebugEngine
{
    /// <summary>
    /// The Visual Studio debug engine for SQLScript procedures. It is launched with the procedure
    /// as SCHEMA.PROC in the executable field, the script of its definition as the argument and
    /// the connection string as the environment. The session runs through a HANADebugManager on
    /// the debugger server: the program is the procedure's CALL on the debuggee connection, and
    /// that connection is its only thread.
    /// </summary>
    [ComVisible(true)]
    [Guid(Id)]
    public sealed class AD7Engine : IDebugEngine2, IDebugEngineLaunch2, IDebugProgram2, IDebugProgramNode2
    {
        public const string Id = "150D46C8-D8A4-401A-A29A-397E5EDFB61F";

        /// <summary>
        /// Every access in this class locks the list, because breakpoints are bound, removed and
        /// matched on different calls from session start and server events.
        /// </summary>
        private readonly List<AD7BoundBreakpoint> _breakpoints = new List<AD7BoundBreakpoint>();
        private string _procedure;
        private string _connectionString;
        private IDebugPort2 _port;
        private Guid _programId;
        /// <summary>
        /// Set under the breakpoint lock, so a breakpoint added while the session starts is set
        /// either by StartSession's loop or by AddBreakpoint, exactly once.
        /// </summary>
        private bool _started;
        /// <summary>
        /// True while the debuggee is meant to run and a wait for the next server event is
        /// outstanding; Terminate uses it to decide whether it must start that wait itself.
        /// </summary>
        private bool _running;

        public AD7Engine()
        {
            // The single thread object for the whole program; its frames are replaced on each
            // stop.
            Thread = new AD7Thread(this);
        }

        public EngineCallback engineCallback { get; private set; }
        public HANADebugManager Manager { get; private set; }
        public IDebugProcess2 Process { get; private set; }
        public AD7Thread Thread { get; }
        public string ScriptPath { get; private set; }

        #region IDebugEngineLaunch2

        public int LaunchSuspended(string pszServer, IDebugPort2 pPort, string pszExe, string pszArgs, string pszDir, string bstrEnv, string pszOptions, enum_LAUNCH_FLAGS dwLaunchFlags, uint hStdInput, uint hStdOutput, uint hStdError, IDebugEventCallback2 pCallback, out IDebugProcess2 ppProcess)
        {
            // Expected as SCHEMA.PROC; StartSession splits it.
            _procedure = pszExe;
            ScriptPath = pszArgs;
            // Trailing NUL characters of the environment block are removed so only the connection
            // string remains.
            _connectionString = bstrEnv.TrimEnd('\0');
            _port = pPort;
            engineCallback = new EngineCallback(this, pCallback);
            // The session runs in this process, which holds the connections to the server.
            var id = new AD_PROCESS_ID { ProcessIdType = (uint)enum_AD_PROCESS_ID.AD_PROCESS_ID_SYSTEM, dwProcessId = (uint)System.Diagnostics.Process.GetCurrentProcess().Id };
            // The port's HRESULT is returned as is, and whatever process the port gives becomes
            // the engine's Process.
            int hr = pPort.GetProcess(id, out ppProcess);
            Process = ppProcess;
            return hr;
        }

        public int ResumeProcess(IDebugProcess2 pProcess)
        {
            ((IDebugDefaultPort2)_port).GetPortNotify(out IDebugPortNotify2 notify);
            // Adding the engine as a program node on the port is what leads the debugger to call
            // Attach.
            return notify.AddProgramNode(this);
        }

        public int CanTerminateProcess(IDebugProcess2 pProcess) => VSConstants.S_OK;

        public int TerminateProcess(IDebugProcess2 pProcess) => Terminate();

        #endregion

        #region IDebugEngine2

        public int Attach(IDebugProgram2[] rgpPrograms, IDebugProgramNode2[] rgpProgramNodes, uint celtPrograms, IDebugEventCallback2 pCallback, enum_ATTACH_REASON dwReason)
        {
            // Only the first program's id is kept; the engine is the one program it reports.
            rgpPrograms[0].GetProgramId(out _programId);
            // Replaces the callback made at launch with the one given on attach.
            engineCallback = new EngineCallback(this, pCallback);
            engineCallback.Send(new AD7EngineCreateEvent(this), null);
            engineCallback.Send(new AD7ProgramCreateEvent(), null);
            // Load-complete is synchronous: the debugger binds the breakpoints, then calls
            // ContinueFromSynchronousEvent with this event.
            engineCallback.Send(new AD7LoadCompleteEvent(), Thread);
            return VSConstants.S_OK;
        }

        public int CreatePendingBreakpoint(IDebugBreakpointRequest2 pBPRequest, out IDebugPendingBreakpoint2 ppPendingBP)
        {
            ppPendingBP = new AD7PendingBreakpoint(this, pBPRequest);
            return VSConstants.S_OK;
        }

        /// <summary>
        /// The session starts once the debugger has bound the breakpoints after the load.
        /// </summary>
        public int ContinueFromSynchronousEvent(IDebugEvent2 pEvent)
        {
            // Any other synchronous event is just acknowledged.
            if (pEvent is AD7LoadCompleteEvent)
                StartSession();
            return VSConstants.S_OK;
        }

        public int GetEngineId(out Guid pguidEngine)
        {
            pguidEngine = new Guid(Id);
            return VSConstants.S_OK;
        }

        public int DestroyProgram(IDebugProgram2 pProgram) => VSConstants.S_OK;
        public int EnumPrograms(out IEnumDebugPrograms2 ppEnum) { ppEnum = null; return VSConstants.E_NOTIMPL; }
        public int SetException(EXCEPTION_INFO[] pException) => VSConstants.S_OK;
        public int RemoveSetException(EXCEPTION_INFO[] pException) => VSConstants.S_OK;
        public int RemoveAllSetExceptions(ref Guid guidType) => VSConstants.S_OK;
        public int SetLocale(ushort wLangID) => VSConstants.S_OK;
        public int SetRegistryRoot(string pszRegistryRoot) => VSConstants.S_OK;
        public int SetMetric(string pszMetric, object varValue) => VSConstants.S_OK;
        public int CauseBreak() => VSConstants.E_NOTIMPL;

        #endregion

        #region the session

        private void StartSession()
        {
            // For "S.P" schema is S and name is P; text after a second dot is not used.
            string schema = _procedure.Split('.')[0];
            string name = _procedure.Split('.')[1];
            Manager = new HANADebugManager(this, _connectionString);
            // The three sessions are created and initialised before any breakpoint is set or the
            // procedure is compiled.
            Manager.CreateDebugSession();
            Manager.CreateEventSession();
            Manager.CreateDebugeeSession();
            Manager.SendSetClientVersionRequest();
            Manager.SendInitRequest();
            Manager.SendInitRequestEventSession();
            lock (_breakpoints)
            {
                _started = true;
                foreach (AD7BoundBreakpoint breakpoint in _breakpoints)
                    breakpoint.Set();
            }
            // Compile and attach come after the breakpoints are set on the server.
            Manager.SendCompileForDebugRequest(schema, name);
            Manager.SendAttachRequest();
            Manager.SetDefaultInceptionMode();

            // Set before the first event wait, so Terminate called during execution does not start
            // a second wait.
            _running = true;
            // If the parameters cannot be read (a nonzero result) or execution cannot be prepared,
            // the session is ended instead of run, and the event wait still starts so the server's
            // reply to the termination is received.
            if (Manager.RequestParameters(out List<string> parameters, schema, name) != 0 || !Manager.PrepareProcedureExecution(parameters, schema, name))
            {
                Manager.SendTerminateSessionRequest();
                Manager.GetPendingEventAsync();
                return;
            }
            // The wait starts before execution so the first stop is not missed.
            Manager.GetPendingEventAsync();
            Manager.ExecuteProcedureAsync(parameters, schema, name);
        }

        /// <summary>
        /// A breakpoint is set on the server now if the session runs, else when it starts.
        /// </summary>
        internal void AddBreakpoint(AD7BoundBreakpoint breakpoint)
        {
            lock (_breakpoints)
            {
                _breakpoints.Add(breakpoint);
                if (_started)
                    breakpoint.Set();
            }
        }

        internal void RemoveBreakpoint(AD7BoundBreakpoint breakpoint)
        {
            lock (_breakpoints)
                _breakpoints.Remove(breakpoint);
        }

        internal string Procedure => _procedure;

        /// <summary>
        /// The debuggee stopped at a line: its frames come from the backtrace, and the debugger
        /// hears of a breakpoint hit or of a finished step.
        /// </summary>
        public void OnBreakAtLine(int line, string cause, string message)
        {
            // Stopped: no event wait is outstanding until a resume or Terminate starts one.
            _running = false;
            ResponseBacktrace backtrace = Manager.SendBacktraceRequest();
            // Frames are rebuilt from the server's backtrace at every stop.
            Thread.Frames = backtrace.frames.Select(frame => new AD7StackFrame(this, frame)).ToList();
            List<AD7BoundBreakpoint> hit;
            lock (_breakpoints)
                hit = _breakpoints.Where(b => b.Line == line && b.Enabled).ToList();
            // A breakpoint stop with no enabled breakpoint left on the line, or any other cause,
            // is reported as a finished step, so the debugger stops either way.
            if (cause == ProtocolConstants.BREAK_CAUSE_BREAKPOINT && hit.Count > 0)
                engineCallback.Send(new AD7BreakpointEvent(hit), Thread);
            else
                engineCallback.Send(new AD7StepCompleteEvent(), Thread);
        }

        public void OnWarning(string type, string message)
        {
            // Written to the output as "type: message"; the debuggee has not stopped, so the next
            // event wait starts at once.
            engineCallback.Send(new AD7OutputStringEvent(type + ": " + message + Environment.NewLine), Thread);
            Manager.GetPendingEventAsync();
        }

        private int Resume(Action action)
        {
            // Frames are cleared before resuming so the last stop's frames are not shown while
            // running.
            Thread.Frames = new List<AD7StackFrame>();
            _running = true;
            // The action is sent first, then the wait for the event it leads to starts.
            action();
            Manager.GetPendingEventAsync();
            return VSConstants.S_OK;
        }

        /// <summary>
        /// Drops the session's connections once the server has ended it.
        /// </summary>
        internal void Close()
        {
            // All three connections are dropped: debuggee, event and debug.
            Manager.DropDebugeeConnection();
            Manager.DropEventConnection();
            Manager.DropDebugConnection();
        }

        #endregion

        #region IDebugProgram2

        /// <summary>
        /// Continue and Execute both send the same continue request.
        /// </summary>
        public int Continue(IDebugThread2 pThread) => Resume(Manager.Continue);

        public int Execute() => Resume(Manager.Continue);

        public int Step(IDebugThread2 pThread, enum_STEPKIND sk, enum_STEPUNIT Step)
        {
            // The step unit is ignored; every step kind other than into and out steps over.
            switch (sk)
            {
                case enum_STEPKIND.STEP_INTO:
                    return Resume(Manager.StepInto);
                case enum_STEPKIND.STEP_OUT:
                    return Resume(Manager.StepOut);
                default:
                    return Resume(Manager.StepOver);
            }
        }

        /// <summary>
        /// Ends the session; the server answers with onTerm, which destroys the program.
        /// </summary>
        public int Terminate()
        {
            // Before StartSession there is no session to end.
            if (Manager == null)
                return VSConstants.S_OK;
            Manager.SendTerminateSessionRequest();
            // When stopped no wait is outstanding, so one starts to receive the server's answer;
            // while running, the outstanding wait receives it.
            if (!_running)
                Manager.GetPendingEventAsync();
            _running = true;
            return VSConstants.S_OK;
        }

        public int EnumThreads(out IEnumDebugThreads2 ppEnum)
        {
            // The debuggee connection is the only thread.
            ppEnum = new AD7ThreadEnum(new IDebugThread2[] { Thread });
            return VSConstants.S_OK;
        }

        public int GetName(out string pbstrName)
        {
            pbstrName = _procedure;
            return VSConstants.S_OK;
        }

        public int GetProgramName(out string pbstrProgramName) => GetName(out pbstrProgramName);

        public int GetProcess(out IDebugProcess2 ppProcess)
        {
            ppProcess = Process;
            return VSConstants.S_OK;
        }

        public int GetProgramId(out Guid pguidProgramId)
        {
            pguidProgramId = _programId;
            return VSConstants.S_OK;
        }

        public int GetEngineInfo(out string pbstrEngine, out Guid pguidEngine)
        {
            pbstrEngine = "SQLScript";
            pguidEngine = new Guid(Id);
            return VSConstants.S_OK;
        }

        public int GetHostPid(AD_PROCESS_ID[] pHostProcessId)
        {
            pHostProcessId[0].ProcessIdType = (uint)enum_AD_PROCESS_ID.AD_PROCESS_ID_SYSTEM;
            // The host is this process, the same id LaunchSuspended gives the port.
            pHostProcessId[0].dwProcessId = (uint)System.Diagnostics.Process.GetCurrentProcess().Id;
            return VSConstants.S_OK;
        }

        public int Attach(IDebugEventCallback2 pCallback) => VSConstants.E_NOTIMPL;
        /// <summary>
        /// S_FALSE reports that the program cannot be detached.
        /// </summary>
        public int CanDetach() => VSConstants.S_FALSE;
        public int Detach() => VSConstants.E_NOTIMPL;
        public int GetDebugProperty(out IDebugProperty2 ppProperty) { ppProperty = null; return VSConstants.E_NOTIMPL; }
        public int EnumCodeContexts(IDebugDocumentPosition2 pDocPos, out IEnumDebugCodeContexts2 ppEnum) { ppEnum = null; return VSConstants.E_NOTIMPL; }
        public int GetMemoryBytes(out IDebugMemoryBytes2 ppMemoryBytes) { ppMemoryBytes = null; return VSConstants.E_NOTIMPL; }
        public int GetDisassemblyStream(enum_DISASSEMBLY_STREAM_SCOPE dwScope, IDebugCodeContext2 pCodeContext, out IDebugDisassemblyStream2 ppDisassemblyStream) { ppDisassemblyStream = null; return VSConstants.E_NOTIMPL; }
        public int EnumModules(out IEnumDebugModules2 ppEnum) { ppEnum = null; return VSConstants.E_NOTIMPL; }
        public int GetENCUpdate(out object ppUpdate) { ppUpdate = null; return VSConstants.E_NOTIMPL; }
        public int EnumCodePaths(string pszHint, IDebugCodeContext2 pStart, IDebugStackFrame2 pFrame, int fSource, out IEnumCodePaths2 ppEnum, out IDebugCodeContext2 ppSafety) { ppEnum = null; ppSafety = null; return VSConstants.E_NOTIMPL; }
        public int WriteDump(enum_DUMPTYPE DUMPTYPE, string pszDumpUrl) => VSConstants.E_NOTIMPL;

        #endregion

        #region IDebugProgramNode2

        public int GetHostName(enum_GETHOSTNAME_TYPE dwHostNameType, out string pbstrHostName) { pbstrHostName = null; return VSConstants.E_NOTIMPL; }
        public int GetHostMachineName_V7(out string pbstrHostMachineName) { pbstrHostMachineName = null; return VSConstants.E_NOTIMPL; }
        public int Attach_V7(IDebugProgram2 pMDMProgram, IDebugEventCallback2 pCallback, uint dwReason) => VSConstants.E_NOTIMPL;
        public int DetachDebugger_V7() => VSConstants.E_NOTIMPL;

        #endregion
    }
}
