/*
 * Command and event names as compile-time constants, which referencing code copies in at build
 * time. The event subclasses set Name to literals matching the ON_ values, such as "onBreak", so
 * editing a string here does not change those classes.
 */
using System;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class ProtocolCommand
    {
        /// <summary>
        /// Request command names; each matches the Name its Request subclass sets, for example
        /// "attach" and "continue".
        /// </summary>
        public const String BACKTRACE = "backtrace";
        public const String CONTINUE = "continue";
        public const String DELETE_BREAKPOINTS = "deleteBreakpoints";
        public const String GET_BREAKPOINTS = "getBreakpoints";
        public const String SET_BREAKPOINTS = "setBreakpoints";
        public const String ENABLE_BREAKPOINTS = "enableBreakpoints";
        public const String DISABLE_BREAKPOINTS = "disableBreakpoints";
        public const String VERSION = "version";

        public const String INIT = "init";
        public const String ATTACH = "attach";
        public const String ENABLE_TABLE_ACCESS = "enableTablesAccess";
        
        public const String STATUS = "status";

        public const String GET_PENDING_EVENT = "getPendingEvents";

        public const String TERMINATE = "term";

        public const String ERROR = "error";

        public const String SET_COMPILE_FOR_DEBUG = "compileForDebug";


        public const String ENABLE_DEBUG_MODE = "enableDebugMode";
        public const String PING = "ping";

        public const String GET_SCALAR_VALUES = "getScalarValues";
        
        public const String SET_INCEPTION_MODE = "setInceptionMode";
        public const String SET_EXCEPTION_MODE = "setExceptionMode";

        /////////////////////////////////
        // EVENTS
        /////////////////////////////////
        public const String ON_ATTACH = "onAttach";
        /// <summary>
        /// Event names from here on are values of an incoming message's event key, which Event
        /// reads into Name.
        /// </summary>
        public const String ON_DETACH = "onDetach";
        public const String ON_BREAK = "onBreak";

        public const String ON_WARNING = "onWarning";
        public const String ON_ERROR = "onError";

        public const String ON_TOGGLE_BREAKPOINTS = "onToggleBreakpoints";

        public const String ON_SESSION_END = "onSessionEnd";
        public const String ON_TERM = "onTerm";

        public const String ON_EXECUTION_START = "onExecutionStart";
        public const String ON_EXECUTION_END = "onExecutionEnd";

        /// <summary>
        /// The START and END values equal the Names that EventOnCompileForDebugStart and
        /// EventOnCompileForDebugEnd set.
        /// </summary>
        public const String ON_COMPILE_FOR_DEBUG_START = "onCompileForDebugStart";
        public const String ON_COMPILE_FOR_DEBUG_STEP  = "onCompileForDebugStep";
        public const String ON_COMPILE_FOR_DEBUG_END   = "onCompileForDebugEnd";
    }
}
