/*
 * Implements the breakpoint side of the debug engine: a pending breakpoint per user request, the
 * single bound breakpoint it creates, and the document context the debugger shows for a stopped
 * line. Bind reads the requested file line, creates a bound breakpoint, hands it to the engine and
 * announces the binding through the engine callback. The bound breakpoint holds the server handle
 * obtained by Set, and -1 before that, so enable and delete changes made earlier only update local
 * flags and Set applies the disabled state later. Lines are counted from 1 here and from 0 in
 * TEXT_POSITION.
 */
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Debugger.Interop;
using System;
using System.Runtime.InteropServices;

namespace HXEToolBox.SQLScriptDebugger.DebugEngine
{
    /// <summary>
    /// A breakpoint the user set on a line of the procedure's script.
    /// </summary>
    public sealed class AD7PendingBreakpoint : IDebugPendingBreakpoint2
    {
        private readonly AD7Engine _engine;
        private readonly IDebugBreakpointRequest2 _request;
        /// <summary>
        /// Null until Bind succeeds; a later Bind replaces it, so this object reports at most one
        /// bound breakpoint.
        /// </summary>
        private AD7BoundBreakpoint _bound;
        /// <summary>
        /// Kept on the pending breakpoint so that a disable made before Bind is passed on to the
        /// bound breakpoint when it is created.
        /// </summary>
        private bool _enabled = true;

        public AD7PendingBreakpoint(AD7Engine engine, IDebugBreakpointRequest2 request)
        {
            _engine = engine;
            _request = request;
        }

        /// <summary>
        /// The line of a file-line request, counted from 1; 0 for any other kind of request.
        /// </summary>
        private int RequestedLine()
        {
            var info = new BP_REQUEST_INFO[1];
            // Only the location field is requested; any location type other than file-line gives
            // 0, which CanBind and Bind treat as not bindable.
            _request.GetRequestInfo(enum_BPREQI_FIELDS.BPREQI_BPLOCATION, info);
            if (info[0].bpLocation.bpLocationType != (uint)enum_BP_LOCATION_TYPE.BPLT_CODE_FILE_LINE)
                return 0;
            // For a file-line location the union member carries an interface pointer to the
            // document position, turned here into a managed object.
            var position = (IDebugDocumentPosition2)Marshal.GetObjectForIUnknown(info[0].bpLocation.unionmember2);
            var start = new TEXT_POSITION[1];
            var end = new TEXT_POSITION[1];
            position.GetRange(start, end);
            return (int)start[0].dwLine + 1;
        }

        public int CanBind(out IEnumDebugErrorBreakpoints2 ppErrorEnum)
        {
            ppErrorEnum = null;
            // S_FALSE reports that the request cannot bind, without an error enumerator.
            return RequestedLine() > 0 ? VSConstants.S_OK : VSConstants.S_FALSE;
        }

        public int Bind()
        {
            int line = RequestedLine();
            if (line == 0)
                return VSConstants.S_FALSE;
            // The bound breakpoint starts with the pending breakpoint's current enable flag.
            _bound = new AD7BoundBreakpoint(_engine, this, line, _enabled);
            // The engine keeps it in its list and sets it on the server at once if the session has
            // already started, otherwise when it starts.
            _engine.AddBreakpoint(_bound);
            _engine.engineCallback?.Send(new AD7BreakpointBoundEvent(this, _bound), null);
            return VSConstants.S_OK;
        }

        public int Enable(int fEnable)
        {
            _enabled = fEnable != 0;
            // The flag is stored even before binding, so a later Bind creates the bound breakpoint
            // in the same state.
            return _bound == null ? VSConstants.S_OK : _bound.Enable(fEnable);
        }

        public int Delete() => _bound == null ? VSConstants.S_OK : _bound.Delete();

        public int EnumBoundBreakpoints(out IEnumDebugBoundBreakpoints2 ppEnum)
        {
            ppEnum = new AD7BoundBreakpointEnum(_bound == null ? new IDebugBoundBreakpoint2[0] : new IDebugBoundBreakpoint2[] { _bound });
            return VSConstants.S_OK;
        }

        public int GetState(PENDING_BP_STATE_INFO[] pState)
        {
            // Only a bound breakpoint can be deleted; before Bind, Delete changes nothing and the
            // state stays enabled or disabled.
            pState[0].state = _bound != null && _bound.Deleted ? enum_PENDING_BP_STATE.PBPS_DELETED
                : _enabled ? enum_PENDING_BP_STATE.PBPS_ENABLED : enum_PENDING_BP_STATE.PBPS_DISABLED;
            return VSConstants.S_OK;
        }

        public int GetBreakpointRequest(out IDebugBreakpointRequest2 ppBPRequest)
        {
            ppBPRequest = _request;
            return VSConstants.S_OK;
        }

        public int Virtualize(int fVirtualize) => VSConstants.S_OK;
        public int SetCondition(BP_CONDITION bpCondition) => VSConstants.E_NOTIMPL;
        public int SetPassCount(BP_PASSCOUNT bpPassCount) => VSConstants.E_NOTIMPL;
        public int EnumErrorBreakpoints(enum_BP_ERROR_TYPE bpErrorType, out IEnumDebugErrorBreakpoints2 ppEnum) { ppEnum = null; return VSConstants.E_NOTIMPL; }
    }

    /// <summary>
    /// A breakpoint bound to a line of the procedure; on the server it has the handle the debug
    /// manager gave it.
    /// </summary>
    public sealed class AD7BoundBreakpoint : IDebugBoundBreakpoint2, IDebugBreakpointResolution2
    {
        private readonly AD7Engine _engine;
        private readonly AD7PendingBreakpoint _pending;
        /// <summary>
        /// -1 means not yet on the server; Enable and Delete check it before sending any request.
        /// </summary>
        private int _handle = -1;

        public AD7BoundBreakpoint(AD7Engine engine, AD7PendingBreakpoint pending, int line, bool enabled)
        {
            _engine = engine;
            _pending = pending;
            Line = line;
            Enabled = enabled;
        }

        public int Line { get; }
        public bool Enabled { get; private set; }
        public bool Deleted { get; private set; }

        /// <summary>
        /// Sets the breakpoint on the server, disabled there too if the user disabled it.
        /// </summary>
        internal void Set()
        {
            // Called by the engine under its breakpoint lock, either when the session starts or
            // when the breakpoint is added after that, so each bound breakpoint is set once.
            _handle = _engine.Manager.SetBreakpoint(_engine.Procedure, Line);
            // The server sets a breakpoint enabled, so a disabled one needs a separate request
            // right after.
            if (!Enabled)
                _engine.Manager.SendDisableBreakpointRequest(_handle);
        }

        public int Enable(int fEnable)
        {
            Enabled = fEnable != 0;
            // Not on the server yet: only the local flag changes, and Set applies it later.
            if (_handle < 0)
                return VSConstants.S_OK;
            if (Enabled)
                _engine.Manager.SendEnableBreakpointRequest(_handle);
            else
                _engine.Manager.SendDisableBreakpointRequest(_handle);
            return VSConstants.S_OK;
        }

        public int Delete()
        {
            Deleted = true;
            // Leaving the engine's list first means OnBreakAtLine no longer reports this
            // breakpoint as hit.
            _engine.RemoveBreakpoint(this);
            if (_handle >= 0)
                _engine.Manager.SendDeleteBreakpointRequest(_handle);
            return VSConstants.S_OK;
        }

        public int GetPendingBreakpoint(out IDebugPendingBreakpoint2 ppPendingBreakpoint)
        {
            ppPendingBreakpoint = _pending;
            return VSConstants.S_OK;
        }

        public int GetState(enum_BP_STATE[] pState)
        {
            // Deleted takes precedence over the enable flag.
            pState[0] = Deleted ? enum_BP_STATE.BPS_DELETED : Enabled ? enum_BP_STATE.BPS_ENABLED : enum_BP_STATE.BPS_DISABLED;
            return VSConstants.S_OK;
        }

        public int GetBreakpointResolution(out IDebugBreakpointResolution2 ppBPResolution)
        {
            ppBPResolution = this;
            return VSConstants.S_OK;
        }

        public int GetBreakpointType(enum_BP_TYPE[] pBPType)
        {
            pBPType[0] = enum_BP_TYPE.BPT_CODE;
            return VSConstants.S_OK;
        }

        public int GetResolutionInfo(enum_BPRESI_FIELDS dwFields, BP_RESOLUTION_INFO[] pBPResolutionInfo)
        {
            // Only the program field is filled; masking with the requested fields gives 0 when the
            // caller did not ask for it.
            pBPResolutionInfo[0].dwFields = enum_BPRESI_FIELDS.BPRESI_PROGRAM & dwFields;
            pBPResolutionInfo[0].pProgram = _engine;
            return VSConstants.S_OK;
        }

        public int GetHitCount(out uint pdwHitCount) { pdwHitCount = 0; return VSConstants.E_NOTIMPL; }
        public int SetHitCount(uint dwHitCount) => VSConstants.E_NOTIMPL;
        public int SetCondition(BP_CONDITION bpCondition) => VSConstants.E_NOTIMPL;
        public int SetPassCount(BP_PASSCOUNT bpPassCount) => VSConstants.E_NOTIMPL;
    }

    /// <summary>
    /// A line of the procedure's script, where the debuggee stands.
    /// </summary>
    public sealed class AD7DocumentContext : IDebugDocumentContext2
    {
        private readonly string _path;
        private readonly int _line;

        public AD7DocumentContext(string path, int line)
        {
            _path = path;
            _line = line;
        }

        public int GetName(enum_GETNAME_TYPE gnType, out string pbstrFileName)
        {
            pbstrFileName = _path;
            return VSConstants.S_OK;
        }

        public int GetStatementRange(TEXT_POSITION[] pBegPosition, TEXT_POSITION[] pEndPosition)
        {
            pBegPosition[0].dwLine = pEndPosition[0].dwLine = (uint)(_line - 1);
            pBegPosition[0].dwColumn = pEndPosition[0].dwColumn = 0;
            return VSConstants.S_OK;
        }

        public int GetSourceRange(TEXT_POSITION[] pBegPosition, TEXT_POSITION[] pEndPosition) => GetStatementRange(pBegPosition, pEndPosition);

        public int GetLanguageInfo(ref string pbstrLanguage, ref Guid pguidLanguage)
        {
            pbstrLanguage = "SQLScript";
            return VSConstants.S_OK;
        }

        public int GetDocument(out IDebugDocument2 ppDocument) { ppDocument = null; return VSConstants.E_NOTIMPL; }
        public int EnumCodeContexts(out IEnumDebugCodeContexts2 ppEnumCodeCxts) { ppEnumCodeCxts = null; return VSConstants.E_NOTIMPL; }
        public int Compare(enum_DOCCONTEXT_COMPARE Compare, IDebugDocumentContext2[] rgpDocContextSet, uint dwDocContextSetLen, out uint pdwDocContext) { pdwDocContext = 0; return VSConstants.E_NOTIMPL; }
        public int Seek(int nCount, out IDebugDocumentContext2 ppDocContext) { ppDocContext = null; return VSConstants.E_NOTIMPL; }
    }
}
