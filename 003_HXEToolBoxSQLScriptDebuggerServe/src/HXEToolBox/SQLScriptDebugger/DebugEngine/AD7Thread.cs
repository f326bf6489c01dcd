/*
 * Exposes a paused SQLScript procedure call to the Visual Studio debugger as one thread with its
 * frames, locals and watch expressions. AD7Thread reports a single thread with id 1, named after
 * the engine's procedure, and holds the Frames list, which callers fill or replace. Each
 * AD7StackFrame wraps a CrossFireFrame from the server and serves both its locals, as AD7Property
 * values, and the context for watch expressions. ParseText turns watch text into an AD7Expression
 * through the ExpEvaluator parser, and EvaluateSync later runs it over that same frame's variable
 * list. Both results and evaluation errors come back as read-only AD7Property values.
 */
using HXEToolBox.SQLScriptDebugger.ServerProtocolMessages;
using HXEToolBox.SQLScriptDebugger.Parser;
using Antlr4.Runtime;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Debugger.Interop;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HXEToolBox.SQLScriptDebugger.DebugEngine
{
    /// <summary>
    /// The debuggee connection: the one thread of the program, with the frames of its last break.
    /// </summary>
    public sealed class AD7Thread : IDebugThread2
    {
        /// <summary>
        /// The engine supplies the procedure name used in the thread name, and is handed back as
        /// the owning program.
        /// </summary>
        private readonly AD7Engine _engine;

        public AD7Thread(AD7Engine engine)
        {
            _engine = engine;
        }

        /// <summary>
        /// Enumeration follows the order of this list; it starts empty, so EnumFrameInfo before any
        /// frames are set gives an empty enumeration.
        /// </summary>
        public List<AD7StackFrame> Frames { get; set; } = new List<AD7StackFrame>();

        public int EnumFrameInfo(enum_FRAMEINFO_FLAGS dwFieldSpec, uint nRadix, out IEnumDebugFrameInfo2 ppEnum)
        {
            // Each frame's FRAMEINFO is built at this call from dwFieldSpec and placed in a new
            // array; nRadix is not used.
            ppEnum = new AD7FrameInfoEnum(Frames.Select(frame => frame.Info(dwFieldSpec)).ToArray());
            return VSConstants.S_OK;
        }

        public int GetName(out string pbstrName)
        {
            // A procedure named P1 gives "CALL P1"; a null Procedure gives "CALL ".
            pbstrName = "CALL " + _engine.Procedure;
            return VSConstants.S_OK;
        }

        public int GetProgram(out IDebugProgram2 ppProgram)
        {
            ppProgram = _engine;
            return VSConstants.S_OK;
        }

        public int GetThreadId(out uint pdwThreadId)
        {
            // Fixed at 1, the same id GetThreadProperties reports.
            pdwThreadId = 1;
            return VSConstants.S_OK;
        }

        public int GetThreadProperties(enum_THREADPROPERTY_FIELDS dwFields, THREADPROPERTIES[] ptp)
        {
            // Only the id and name are marked valid, whatever dwFields asks for; only the first
            // element of ptp is written, so the caller must pass at least one.
            ptp[0].dwFields = enum_THREADPROPERTY_FIELDS.TPF_ID | enum_THREADPROPERTY_FIELDS.TPF_NAME;
            ptp[0].dwThreadId = 1;
            // Reusing GetName keeps this name identical to the one GetName reports.
            GetName(out ptp[0].bstrName);
            return VSConstants.S_OK;
        }

        public int SetThreadName(string pszName) => VSConstants.E_NOTIMPL;
        /// <summary>
        /// S_FALSE tells the caller the next statement can't be moved; setting it, suspending and
        /// resuming are not supported.
        /// </summary>
        public int CanSetNextStatement(IDebugStackFrame2 pStackFrame, IDebugCodeContext2 pCodeContext) => VSConstants.S_FALSE;
        public int SetNextStatement(IDebugStackFrame2 pStackFrame, IDebugCodeContext2 pCodeContext) => VSConstants.E_NOTIMPL;
        public int Suspend(out uint pdwSuspendCount) { pdwSuspendCount = 0; return VSConstants.E_NOTIMPL; }
        public int Resume(out uint pdwSuspendCount) { pdwSuspendCount = 0; return VSConstants.E_NOTIMPL; }
        public int GetLogicalThread(IDebugStackFrame2 pStackFrame, out IDebugLogicalThread2 ppLogicalThread) { ppLogicalThread = null; return VSConstants.E_NOTIMPL; }
    }

    /// <summary>
    /// A frame of the backtrace: the procedure at a line of its script, with its variables, and
    /// the context that watch expressions are evaluated in.
    /// </summary>
    public sealed class AD7StackFrame : IDebugStackFrame2, IDebugExpressionContext2
    {
        private readonly AD7Engine _engine;
        /// <summary>
        /// Line, name and variables are read from this server frame on every access rather than
        /// copied.
        /// </summary>
        private readonly CrossFireFrame _frame;

        public AD7StackFrame(AD7Engine engine, CrossFireFrame frame)
        {
            _engine = engine;
            _frame = frame;
        }

        public int Line => _frame.Location.line;

        /// <summary>
        /// This gives the frame's own list, not a copy, and expressions parsed in this frame keep
        /// the same reference.
        /// </summary>
        public List<CrossFireVariable> Variables => _frame.localVariables;

        /// <summary>
        /// All four members are filled, but dwValidFields is masked by the requested flags: asking
        /// only for FIF_FUNCNAME marks only the name valid.
        /// </summary>
        internal FRAMEINFO Info(enum_FRAMEINFO_FLAGS fields)
        {
            var info = new FRAMEINFO();
            GetName(out info.m_bstrFuncName);
            info.m_bstrLanguage = "SQLScript";
            // Pointing back to this object lets the debugger later ask this frame for its locals
            // and expression context.
            info.m_pFrame = this;
            info.m_fHasDebugInfo = 1;
            info.m_dwValidFields = (enum_FRAMEINFO_FLAGS.FIF_FUNCNAME | enum_FRAMEINFO_FLAGS.FIF_LANGUAGE | enum_FRAMEINFO_FLAGS.FIF_FRAME | enum_FRAMEINFO_FLAGS.FIF_DEBUGINFO) & fields;
            return info;
        }

        public int GetInfo(enum_FRAMEINFO_FLAGS dwFieldSpec, uint nRadix, FRAMEINFO[] pFrameInfo)
        {
            // Only the first element of pFrameInfo is written; nRadix is not used.
            pFrameInfo[0] = Info(dwFieldSpec);
            return VSConstants.S_OK;
        }

        public int GetName(out string pbstrName)
        {
            pbstrName = string.Format("{0}.{1} Line {2}", _frame.Location.resourceIdentifierNamespace, _frame.Location.resourceIdentifierName, Line);
            return VSConstants.S_OK;
        }

        public int GetDocumentContext(out IDebugDocumentContext2 ppCxt)
        {
            // Every frame uses the engine's single ScriptPath, so the frames differ only by line.
            ppCxt = new AD7DocumentContext(_engine.ScriptPath, Line);
            return VSConstants.S_OK;
        }

        public int EnumProperties(enum_DEBUGPROP_INFO_FLAGS dwFields, uint nRadix, ref Guid guidFilter, uint dwTimeout, out uint pcelt, out IEnumDebugPropertyInfo2 ppEnum)
        {
            // Each variable becomes a non-error property whose info is masked by dwFields;
            // guidFilter, nRadix and dwTimeout are not used.
            DEBUG_PROPERTY_INFO[] locals = Variables.Select(v => new AD7Property(v.Name, v.Type, v.Value, false).Info(dwFields)).ToArray();
            pcelt = (uint)locals.Length;
            ppEnum = new AD7PropertyInfoEnum(locals);
            return VSConstants.S_OK;
        }

        public int GetExpressionContext(out IDebugExpressionContext2 ppExprCxt)
        {
            // The frame is its own expression context, so parsed expressions see this frame's
            // variables.
            ppExprCxt = this;
            return VSConstants.S_OK;
        }

        /// <summary>
        /// Parses a watch expression; a syntax error is given back with its position.
        /// </summary>
        public int ParseText(string pszCode, enum_PARSEFLAGS dwFlags, uint nRadix, out IDebugExpression2 ppExpr, out string pbstrError, out uint pichError)
        {
            // A new lexer and parser are built for each call, so no parse state carries over
            // between watches.
            var parser = new ExpEvaluatorParser(new CommonTokenStream(new ExpEvaluatorLexer(new AntlrInputStream(pszCode))));
            parser.ErrorHandler = new ExpEvaluatorErrorStrategy();
            // Only a RecognitionException reaching this point is turned into a syntax error; any
            // other exception propagates to the caller.
            try
            {
                // Parsing starts at the expr rule; the expression keeps the Variables list itself,
                // so it is evaluated against that list as it stands when EvaluateSync runs.
                ppExpr = new AD7Expression(pszCode, parser.expr(), Variables);
                pbstrError = null;
                pichError = 0;
                return VSConstants.S_OK;
            }
            catch (RecognitionException e)
            {
                ppExpr = null;
                // If the offending token of "x y" is "y", the message reads "Syntax error in x y
                // at 'y'"; with no token, the position part is left out.
                pbstrError = "Syntax error in " + pszCode + (e.OffendingToken == null ? "" : " at '" + e.OffendingToken.Text + "'");
                // The error position is the token's start offset in pszCode; with no token, or a
                // negative offset, it falls back to 0.
                pichError = (uint)Math.Max(0, e.OffendingToken?.StartIndex ?? 0);
                return VSConstants.E_FAIL;
            }
        }

        public int GetThread(out IDebugThread2 ppThread)
        {
            ppThread = _engine.Thread;
            return VSConstants.S_OK;
        }

        public int GetLanguageInfo(ref string pbstrLanguage, ref Guid pguidLanguage)
        {
            // Only the name is given; pguidLanguage is left as the caller passed it.
            pbstrLanguage = "SQLScript";
            return VSConstants.S_OK;
        }

        public int GetCodeContext(out IDebugCodeContext2 ppCodeCxt) { ppCodeCxt = null; return VSConstants.E_NOTIMPL; }
        public int GetPhysicalStackRange(out ulong paddrMin, out ulong paddrMax) { paddrMin = paddrMax = 0; return VSConstants.E_NOTIMPL; }
        public int GetDebugProperty(out IDebugProperty2 ppProperty) { ppProperty = null; return VSConstants.E_NOTIMPL; }
    }

    /// <summary>
    /// A watch expression, evaluated over the frame's variables.
    /// </summary>
    public sealed class AD7Expression : IDebugExpression2
    {
        private readonly string _text;
        private readonly ExpEvaluatorParser.ExprContext _tree;
        /// <summary>
        /// This is the same list object as the frame's Variables, not a copy.
        /// </summary>
        private readonly List<CrossFireVariable> _variables;

        public AD7Expression(string text, ExpEvaluatorParser.ExprContext tree, List<CrossFireVariable> variables)
        {
            _text = text;
            _tree = tree;
            _variables = variables;
        }

        /// <summary>
        /// An evaluation error, such as an unknown variable, becomes the value, marked as an error.
        /// </summary>
        public int EvaluateSync(enum_EVALFLAGS dwFlags, uint dwTimeout, IDebugEventCallback2 pExprCallback, out IDebugProperty2 ppResult)
        {
            try
            {
                // A new visitor walks the stored parse tree on each evaluation, so repeated
                // evaluations do not share visitor state.
                ParsingValue value = new ExpEvaluatorVisitorImpl(_variables).Visit(_tree);
                // Formatting with the invariant culture keeps the text independent of the user's
                // locale: 1.5 shows as "1.5", not "1,5".
                ppResult = new AD7Property(_text, value.Type, Convert.ToString(value.Value, System.Globalization.CultureInfo.InvariantCulture), false);
            }
            catch (Exception e)
            {
                // Any exception from evaluation becomes the shown value: the text stays the name,
                // the type is null, and the error flag is set.
                ppResult = new AD7Property(_text, null, e.Message, true);
            }
            // S_OK is returned even on failure, so the debugger displays the error message as the
            // expression's value.
            return VSConstants.S_OK;
        }

        public int EvaluateAsync(enum_EVALFLAGS dwFlags, IDebugEventCallback2 pExprCallback) => VSConstants.E_NOTIMPL;
        public int Abort() => VSConstants.E_NOTIMPL;
    }

    /// <summary>
    /// A variable of a frame or the value of an expression.
    /// </summary>
    public sealed class AD7Property : IDebugProperty2
    {
        /// <summary>
        /// All four values are fixed at construction and never change; setting a value is not
        /// supported.
        /// </summary>
        private readonly string _name, _type, _value;
        private readonly bool _error;

        public AD7Property(string name, string type, string value, bool error)
        {
            _name = name;
            _type = type;
            _value = value;
            _error = error;
        }

        internal DEBUG_PROPERTY_INFO Info(enum_DEBUGPROP_INFO_FLAGS fields)
        {
            // The valid-field mask follows the requested flags; a null value shows as "NULL";
            // every property is read-only, and an evaluation error is also marked with the error
            // attribute.
            return new DEBUG_PROPERTY_INFO
            {
                dwFields = (enum_DEBUGPROP_INFO_FLAGS.DEBUGPROP_INFO_FULLNAME | enum_DEBUGPROP_INFO_FLAGS.DEBUGPROP_INFO_NAME | enum_DEBUGPROP_INFO_FLAGS.DEBUGPROP_INFO_TYPE
                    | enum_DEBUGPROP_INFO_FLAGS.DEBUGPROP_INFO_VALUE | enum_DEBUGPROP_INFO_FLAGS.DEBUGPROP_INFO_ATTRIB | enum_DEBUGPROP_INFO_FLAGS.DEBUGPROP_INFO_PROP) & fields,
                bstrFullName = _name,
                bstrName = _name,
                bstrType = _type,
                bstrValue = _value ?? "NULL",
                pProperty = this,
                dwAttrib = enum_DBG_ATTRIB_FLAGS.DBG_ATTRIB_VALUE_READONLY | (_error ? enum_DBG_ATTRIB_FLAGS.DBG_ATTRIB_VALUE_ERROR : 0),
            };
        }

        public int GetPropertyInfo(enum_DEBUGPROP_INFO_FLAGS dwFields, uint dwRadix, uint dwTimeout, IDebugReference2[] rgpArgs, uint dwArgCount, DEBUG_PROPERTY_INFO[] pPropertyInfo)
        {
            // Only the first element of pPropertyInfo is written; the radix, timeout and arguments
            // are not used.
            pPropertyInfo[0] = Info(dwFields);
            return VSConstants.S_OK;
        }

        public int EnumChildren(enum_DEBUGPROP_INFO_FLAGS dwFields, uint dwRadix, ref Guid guidFilter, enum_DBG_ATTRIB_FLAGS dwAttribFilter, string pszNameFilter, uint dwTimeout, out IEnumDebugPropertyInfo2 ppEnum)
        {
            // Properties are flat values, so the child enumeration is always empty.
            ppEnum = new AD7PropertyInfoEnum(new DEBUG_PROPERTY_INFO[0]);
            return VSConstants.S_OK;
        }

        public int SetValueAsString(string pszValue, uint dwRadix, uint dwTimeout) => VSConstants.E_NOTIMPL;
        public int SetValueAsReference(IDebugReference2[] rgpArgs, uint dwArgCount, IDebugReference2 pValue, uint dwTimeout) => VSConstants.E_NOTIMPL;
        /// <summary>
        /// S_FALSE signals that there is no parent property.
        /// </summary>
        public int GetParent(out IDebugProperty2 ppParent) { ppParent = null; return VSConstants.S_FALSE; }
        public int GetDerivedMostProperty(out IDebugProperty2 ppDerivedMost) { ppDerivedMost = null; return VSConstants.E_NOTIMPL; }
        public int GetMemoryBytes(out IDebugMemoryBytes2 ppMemoryBytes) { ppMemoryBytes = null; return VSConstants.E_NOTIMPL; }
        public int GetMemoryContext(out IDebugMemoryContext2 ppMemory) { ppMemory = null; return VSConstants.E_NOTIMPL; }
        public int GetSize(out uint pdwSize) { pdwSize = 0; return VSConstants.E_NOTIMPL; }
        public int GetReference(out IDebugReference2 ppReference) { ppReference = null; return VSConstants.E_NOTIMPL; }
        public int GetExtendedInfo(ref Guid guidExtendedInfo, out object pExtendedInfo) { pExtendedInfo = null; return VSConstants.E_NOTIMPL; }
    }
}
