/*
 * JSON key names and fixed protocol values shared by the message classes. These are static fields,
 * not constants, so any code can reassign them at runtime, and every parser indexing JSON with
 * them would follow the change. The Event subclasses use them to read incoming JSON, and the
 * Request subclasses use them as argument keys.
 */
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class ProtocolConstants
    {
        /// <summary>
        /// Header keys: Event requires type and seq, and reads requestSeq only when it is present.
        /// </summary>
        public static string TYPE = "type";
        public static string COMMAND = "command";
        public static string SEQUENCE = "seq";
        public static string REQUEST_SEQUENCE = "requestSeq";
        public static string ARGUMENTS = "arguments";
        public static string ID = "id";
        public static string CONNECTION = "connection";
        public static string CONNECTIONS = "connections";
        public static string HANDLES = "handles";
        /// <summary>
        /// namespace and name, with optional id and version, form a resourceIdentifier, as read by
        /// EventOnBreak and EventOnExecutionStartEnd and built by Location.
        /// </summary>
        public static string NAMESPACE = "namespace";
        public static string RESOURCE_ID = "resourceIdentifier";
        public static string LINE = "line";
        public static string CONDITION = "condition";
        public static string LANGUAGE = "language";
        public static string LOCATION = "location";
        public static string ATTRIBUTES = "attributes";
        /// <summary>
        /// breakpoints is the array that EventOnToggleBreakpoints walks; handle, type, status,
        /// line, code and message are the keys it reads from each element.
        /// </summary>
        public static string BREAKPOINTS = "breakpoints";
        public static string STATUS = "status";
        public static string CODE = "code";
        public static string MESSAGE = "message";
        public static string INTERNAL_CODE = "internalCode";
        public static string INTERNAL_MESSAGE = "internalMessage";
        public static string RUNNING = "running";
        /// <summary>
        /// body wraps the payload that the event subclasses read after the header is parsed.
        /// </summary>
        public static string BODY = "body";
        public static string SESSION_ID = "sessionId";
        public static string VERSION = "version";
        public static string LOCALS = "locals";
        public static string SCOPES = "scopes";
        public static string NAME = "name";
        public static string CATEGORY = "category";
        public static string VALUE = "value";
        public static string VALUES = "values";
        public static string HANDLE = "handle";
        public static string ACCESS = "access";
        public static string DATETIME = "datetime";
        /// <summary>
        /// event is the key whose value Event stores in Name.
        /// </summary>
        public static string EVENT = "event";
        public static string CAUSE = "cause";
        public static string SET = "set";
        public static string SQL = "sql";
        public static string ROW_COUNT = "rowCount";
        public static string TABLE_NAME = "table_name";
        public static string TABLE_SCHEMA = "table_schema";
        public static string FEATURES = "features";

        /// <summary>
        /// These two names match the two handle lists kept by EventOnCompileForDebugEnd.
        /// </summary>
        public static string HANDLES_WITH_SUCCESS = "handlesWithSuccess";
        public static string HANDLES_WITH_FAILURE = "handlesWithFailure";
        public static string CASCADE = "cascade";
        /// <summary>
        /// eventPerResource and resources are the two argument keys that RequestCompileForDebug
        /// sends.
        /// </summary>
        public static string EVENT_PER_RESOURCE = "eventPerResource";

        public static string RESOURCES = "resources";
        public static string ERROR = "error";
        public static string RESOURCE_TASKS = "resourceTasks";
        public static string CONTEXTS = "contexts";
        public static string CONNECTION_ID = "connectionId";
        public static string CONTEXT_ID = "contextId";
        public static string PHASE = "phase";
        public static string CONTEXT_SEQ = "contextSeq";
        public static string THREAD = "thread";
        public static string CALL_STACK = "callStack";
        public static string INDEX = "index";
        public static string TIMEOUT = "timeout";
        public static string CONNECTION_TYPE = "connectionType";

        /// <summary>
        /// LANG_SQLSCRIPT and LANG_DEFAULT both equal SQL's value "sql", so a comparison against
        /// one also matches the others.
        /// </summary>
        public static string MAIN   = "main";
        public static string LANG_SQLSCRIPT = "sql";
        public static string LANG_L = "l";
        public static string LANG_DEFAULT = "sql";
        /// <summary>
        /// RequestAttach sends maxConcurrentDebugContexts and detachPhase, choosing DETACH_EARLY
        /// when isToken is true and DETACH_LATE otherwise.
        /// </summary>
        public static string MAX_CONCURRENT_DEBUG_CONTEXTS = "maxConcurrentDebugContexts";
        public static string DETACH_PHASE = "detachPhase";
        public static string DETACH_EARLY = "early";
        public static string DETACH_LATE = "late";

        public static int CODE_LANG_MISMATCH    = 105;
        public static int CODE_LANG_NOT_ALLOWED = 109;

        public static string ALLOWED_LANGUAGES = "allowedLanguages";
        public static string CLIENT_VERSION = "clientVersion";
        /// <summary>
        /// fromFrame, toFrame and includeScopes are the argument keys RequestBacktrace sends.
        /// </summary>
        public static string FROM_FRAME = "fromFrame";
        public static string TO_FRAME = "toFrame";
        public static string INCLUDE_SCOPES = "includeScopes";
        public static string TOTAL_FRAMES = "totalFrames";
        public static string FRAMES = "frames";
        public static string DEBUG_COMPILED = "debugCompiled";
        

        public static string RESET_TIMEOUT = "resetTimeout";
        public static string OFFSET = "offset";
        public static string LENGTH = "length";
        public static string VARIABLES = "variables";

        /// <summary>
        /// RequestContinue adds stepAction only for a defined step, mapping StepIn, StepNext and
        /// StepOut to in, next and out.
        /// </summary>
        public static string STEP_ACTION = "stepAction";
        public static string STEPIN = "in";
        public static string STEPNEXT = "next";
        public static string STEPOUT = "out";

        public static string MODE = "mode";
        public static string BREAK_MODE_DEFAULT = "default";
        public static string BREAK_MODE_ANONYMOUS_BLOCK = "breakAtAnonymousBlock";
        public static string BREAK_MODE_AT_EXECUTION_START = "breakAtExecutionStart";
        public static string BREAK_MODE_AT_NESTED_EXECUTION_START = "breakAtNestedExecutionStart";

        /// <summary>
        /// EventOnBreak copies body.cause verbatim and does not check it against these values.
        /// </summary>
        public static string BREAK_CAUSE_BREAKPOINT = "breakpoint";
        public static string BREAK_CAUSE_EXCEPTION = "exception";
        public static string BREAK_CAUSE_EXESTART = "executionStart";
        public static string BREAK_CAUSE_STEPNEXT = "stepNext";
        public static string BREAK_CAUSE_STEPIN = "stepInto";
        public static string BREAK_CAUSE_STEPOUT = "stepOut";
        public static string BREAK_CAUSE_SUSPEND = "suspend";
    }
}
