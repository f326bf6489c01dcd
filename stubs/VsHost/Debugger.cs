using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using HXEToolBox.SQLScriptDebugger.Dialog;
using Microsoft.VisualStudio.Debugger.Interop;

// Stand-in for Visual Studio's debugger (its session debug manager), part of the host: it creates
// the debug engine that a launch names by CLSID, launches it with the values the extension puts in
// VsDebugTargetInfo, binds line breakpoints when the program has loaded, answers the procedure's
// argument dialog, and on each stop reads the frame, its locals and watch expressions and lets the
// caller continue or step.
namespace VsHost
{
    public sealed class Debugger : IDebugEventCallback2
    {
        private readonly IDebugEngine2 _engine;
        private readonly List<int> _lines = new List<int>();
        private readonly Dictionary<int, IDebugPendingBreakpoint2> _breakpoints = new Dictionary<int, IDebugPendingBreakpoint2>();
        private IDebugProgram2 _program;

        public Debugger(Guid engineId)
        {
            // The engine's registration (its .pkgdef) names the assembly that holds the class of that CLSID.
            Type engine = System.Reflection.Assembly.Load("HXEToolBox.SQLScriptDebugger").GetTypes().First(t => t.GUID == engineId && typeof(IDebugEngine2).IsAssignableFrom(t));
            _engine = (IDebugEngine2)Activator.CreateInstance(engine);
        }

        /// <summary>What to do at a stop: null continues, a step kind steps.</summary>
        public Func<Stop, enum_STEPKIND?> OnStop { get; set; } = stop => null;

        /// <summary>The values typed into the argument dialog by parameter name; a missing or null value ticks NULL.</summary>
        public Dictionary<string, string> Arguments { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public ManualResetEventSlim Ended { get; } = new ManualResetEventSlim();

        public List<string> Output { get; } = new List<string>();

        /// <summary>Launches SCHEMA.PROC with its script and connection, as the extension's launch does.</summary>
        public void Launch(string procedure, string script, string connectionString, IEnumerable<int> lines)
        {
            _lines.AddRange(lines);
            IDebugProcess2 process = PlainText.Stand.Of<IDebugProcess2>((name, args) => 0);
            // Adding the program node makes the debugger attach the engine to the program.
            var program = PlainText.Stand.Of<IDebugProgram2>((name, args) => { args[0] = Guid.NewGuid(); return 0; });
            IDebugPortNotify2 notify = PlainText.Stand.Of<IDebugPortNotify2>((name, args) => name != "AddProgramNode" ? 0
                : _engine.Attach(new[] { program }, new[] { (IDebugProgramNode2)args[0] }, 1, this, enum_ATTACH_REASON.ATTACH_REASON_LAUNCH));
            IDebugDefaultPort2 port = PlainText.Stand.Of<IDebugDefaultPort2>((name, args) =>
            {
                args[args.Length - 1] = name == "GetProcess" ? (object)process : name == "GetPortNotify" ? notify : null;
                return 0;
            });
            var answer = new System.Windows.Forms.Timer { Interval = 100 };
            answer.Tick += (sender, e) => AnswerArgumentDialog();
            answer.Start();
            var launch = (IDebugEngineLaunch2)_engine;
            launch.LaunchSuspended(null, port, procedure, script, null, connectionString, null, 0, 0, 0, 0, this, out process);
            launch.ResumeProcess(process);
            answer.Dispose();
        }

        /// <summary>Enables or disables the breakpoint at a line, as the Breakpoints window does.</summary>
        public void Enable(int line, bool enable) => _breakpoints[line].Enable(enable ? 1 : 0);

        public void Delete(int line) => _breakpoints[line].Delete();

        private void AnswerArgumentDialog()
        {
            ProcedureArgumentDialog dialog = Application.OpenForms.OfType<ProcedureArgumentDialog>().FirstOrDefault();
            if (dialog == null)
                return;
            foreach (DataGridViewRow row in ((DataGridView)dialog.Controls.Find("parameterGrid", true).Single()).Rows)
            {
                Arguments.TryGetValue((string)row.Cells["Name"].Value, out string value);
                row.Cells["Value"].Value = value;
                row.Cells["IsNull"].Value = value == null;
            }
            dialog.DialogResult = DialogResult.OK;
        }

        public int Event(IDebugEngine2 pEngine, IDebugProcess2 pProcess, IDebugProgram2 pProgram, IDebugThread2 pThread, IDebugEvent2 pEvent, ref Guid riidEvent, uint dwAttrib)
        {
            _program = pProgram;
            switch (pEvent)
            {
                case IDebugLoadCompleteEvent2 loaded:
                    foreach (int line in _lines)
                    {
                        _engine.CreatePendingBreakpoint(new LineRequest(line), out IDebugPendingBreakpoint2 breakpoint);
                        breakpoint.Bind();
                        _breakpoints[line] = breakpoint;
                    }
                    _engine.ContinueFromSynchronousEvent(pEvent);
                    break;
                case IDebugBreakpointEvent2 _:
                case IDebugStepCompleteEvent2 _:
                    var stop = new Stop(pThread, pEvent is IDebugBreakpointEvent2 ? "breakpoint" : "step");
                    enum_STEPKIND? step = OnStop(stop);
                    if (step == null)
                        _program.Continue(pThread);
                    else
                        _program.Step(pThread, step.Value, enum_STEPUNIT.STEP_LINE);
                    break;
                case IDebugOutputStringEvent2 output:
                    output.GetString(out string text);
                    Output.Add(text);
                    break;
                case IDebugProgramDestroyEvent2 _:
                    Ended.Set();
                    break;
            }
            return 0;
        }

        /// <summary>Where the program stopped: the line, the frame, its locals, and watch expressions.</summary>
        public sealed class Stop
        {
            private readonly IDebugStackFrame2 _frame;

            internal Stop(IDebugThread2 thread, string cause)
            {
                Cause = cause;
                thread.EnumFrameInfo(enum_FRAMEINFO_FLAGS.FIF_FUNCNAME | enum_FRAMEINFO_FLAGS.FIF_FRAME, 10, out IEnumDebugFrameInfo2 frames);
                var info = new FRAMEINFO[1];
                uint fetched = 0;
                frames.Next(1, info, ref fetched);
                _frame = info[0].m_pFrame;
                Frame = info[0].m_bstrFuncName;
                _frame.GetDocumentContext(out IDebugDocumentContext2 document);
                document.GetName(enum_GETNAME_TYPE.GN_FILENAME, out string file);
                File = file;
                var start = new TEXT_POSITION[1];
                document.GetStatementRange(start, new TEXT_POSITION[1]);
                Line = (int)start[0].dwLine + 1;
                Guid all = Guid.Empty;
                _frame.EnumProperties(enum_DEBUGPROP_INFO_FLAGS.DEBUGPROP_INFO_STANDARD, 10, ref all, 0, out uint count, out IEnumDebugPropertyInfo2 properties);
                var locals = new DEBUG_PROPERTY_INFO[count];
                properties.Next(count, locals, out fetched);
                Locals = locals.ToDictionary(l => l.bstrName, l => l.bstrValue);
            }

            public string Cause { get; }
            public string Frame { get; }
            public string File { get; }
            public int Line { get; }
            public Dictionary<string, string> Locals { get; }

            /// <summary>The value of an expression over the frame's variables, or the error it gives.</summary>
            public string Evaluate(string expression)
            {
                _frame.GetExpressionContext(out IDebugExpressionContext2 context);
                if (context.ParseText(expression, 0, 10, out IDebugExpression2 parsed, out string error, out uint position) != 0)
                    return error;
                parsed.EvaluateSync(0, 0, null, out IDebugProperty2 value);
                var info = new DEBUG_PROPERTY_INFO[1];
                value.GetPropertyInfo(enum_DEBUGPROP_INFO_FLAGS.DEBUGPROP_INFO_VALUE, 10, 0, null, 0, info);
                return info[0].bstrValue;
            }
        }

        /// <summary>A breakpoint request at a line of the script, as the editor's margin makes one.</summary>
        private sealed class LineRequest : IDebugBreakpointRequest2, IDebugDocumentPosition2
        {
            private readonly int _line;

            public LineRequest(int line) => _line = line;

            public int GetLocationType(enum_BP_LOCATION_TYPE[] pBPLocationType)
            {
                pBPLocationType[0] = enum_BP_LOCATION_TYPE.BPLT_CODE_FILE_LINE;
                return 0;
            }

            public int GetRequestInfo(enum_BPREQI_FIELDS dwFields, BP_REQUEST_INFO[] pBPRequestInfo)
            {
                pBPRequestInfo[0].dwFields = enum_BPREQI_FIELDS.BPREQI_BPLOCATION;
                pBPRequestInfo[0].bpLocation.bpLocationType = (uint)enum_BP_LOCATION_TYPE.BPLT_CODE_FILE_LINE;
                pBPRequestInfo[0].bpLocation.unionmember2 = Marshal.GetIUnknownForObject(this);
                return 0;
            }

            public int GetRange(TEXT_POSITION[] pBegPosition, TEXT_POSITION[] pEndPosition)
            {
                pBegPosition[0].dwLine = pEndPosition[0].dwLine = (uint)(_line - 1);
                return 0;
            }

            public int GetFileName(out string pbstrFileName) { pbstrFileName = null; return 1; }
            public int GetDocument(out IDebugDocument2 ppDoc) { ppDoc = null; return 1; }
            public int IsPositionInDocument(IDebugDocument2 pDoc) => 1;
        }
    }
}
