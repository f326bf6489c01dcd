/*
 * Collects values shared across the debugger: version thresholds, -1 sentinels, resource and
 * property keys, file suffixes, debug mode names, server feature names and launch configuration
 * keys. Every member is a public static field without readonly, so it is read through the class
 * name and could be reassigned at run time. The private constructor prevents instances.
 */
using System;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class SQLScriptDbgConstants
    {
        public static int LATEST_CLIENT_VERSION = 10;
        public static int SQLDBG_IDENT_FACTOR = 2;
        /// <summary>
        /// Sentinel for an index that is not set; SQLScriptResource's default constructor stores it
        /// in code.
        /// </summary>
        public static int SQLDBG_INVALID_INDEX = -1;
        /// <summary>
        /// Sentinel for no handle, and the default of SQLScriptResource.handle.
        /// </summary>
        public static int SQLDBG_INVALID_HANDLE = -1;
        public static int SQLDBG_ZERO = 0;
        /// <summary>
        /// Evaluates to 5000.
        /// </summary>
        public static int SQLDBG_DATA_PREVIEW_RECOMMENDED_LIMIT = 5 * 1000;
        /// <summary>
        /// Minimum version numbers at which each named feature is available.
        /// </summary>
        public static int SUPPORT_FEATURE_NEW_ATTACH_MINIMUM_VERSION = 2;
        public static int SUPPORT_FEATURE_DEBUG_TOKEN_MINIMUM_VERSION = 3;
        public static int SUPPORT_FEATURE_LLANG_BREAKPOINTS_MINIMUM_VERSION = 1;
        public static int SUPPORT_FEATURE_CALL_STACK = 2;

        public static String ATTR_SQLDBG_PROGRAM = "SQLScript Debugger";

        public static String ID_SQLSCRIPT_DEBUG_MODEL = "com.sap.ndb.studio.sqlscript.debugger.model";
        public static String PROCEDURE = "procedure";
        public static String HDBPROCEDURE = "hdbprocedure";
        public static String SQL = "sql";
        /// <summary>
        /// The model identifier with .invalid appended.
        /// </summary>
        public static String INVALID = "com.sap.ndb.studio.sqlscript.debugger.model.invalid";
        /// <summary>
        /// Boolean values written as text.
        /// </summary>
        public static String SQLDBG_TRUE = "true";
        public static String SQLDBG_FALSE = "false";
        public static String HANDLE = "handle";
        public static String SQLDBG_TABLE_TYPE = "table";
        public static String INITIAL_STATUS = "initial status";
        public static String NAMESPACE = "namespace";
        public static String NAME = "name";
        public static String DEFAULT_NAMESPACE = "_SYS_BIC";
        /// <summary>
        /// Default for the resource name, namespace and message fields of SQLScriptResource.
        /// </summary>
        public static String EMPTY_STRING = "";
        public static String SLASH = "/";
        public static String DOT = ".";
        /// <summary>
        /// Holds one double-quote character.
        /// </summary>
        public static String DOUBLE_APOSTROPHE = "\"";
        public static String DOUBLE_COLON = "::";
        public static String DELTA_LINE = "delta_line";
        public static String FILE_NAME = "file_name";
        public static String PROJECT_NAME = "project_name";
        public static string SYSTEM_ID = "system_id";
        public static string SYSTEM_HOST_NAME = "system_host_name";
        public static String SQL_BLANK = " ";
        public static String LEFT_BRACKET = "(";
        public static String RIGHT_BRACKET = ")";
        public static String SQLDBG_NEW_LINE = "\n";
        /// <summary>
        /// Each suffix includes its leading dot, so it can be appended to or matched against a
        /// whole file name.
        /// </summary>
        public static String PROCEDURE_SUFFIX = ".procedure";
        public static String HDBPROCEDURE_SUFFIX = ".hdbprocedure";
        public static String RTPROCEDURE_SUFFIX = ".rtprocedure";
        public static String RTPROCEDURE_HOME_DIR = ".HanaStudioSystemProject";
        /// <summary>
        /// Holds the platform's directory separator as a string: backslash on Windows, slash on
        /// Unix-like systems. Concatenating with the empty literal turns the char into a string.
        /// </summary>
        public static String DOUBLE_BACKSLASH = "" + System.IO.Path.DirectorySeparatorChar;

        // Debug mode constants
        public static String DEBUG_MODE_FULL = "full";
        public static String DEBUG_MODE_NONE = "none";
        public static String DEBUG_MODE_INTERNAL_PROC = "internal";
        public static String DEBUG_MODE_EXTERNAL_SESSION = "external";
        public static String DEBUG_MODE_CATALOG_SESSION = "catalog";

        /// <summary>
        /// Lowercase keywords, kept separate from the debug mode names above.
        /// </summary>
        public static String EXTERNAL_DEBUG_MODE_USERS = "users";
        public static String EXTERNAL_DEBUG_MODE_DB_USER = "dbuser";
        public static String EXTERNAL_DEBUG_MODE_APP_USER = "appuser";
        public static String EXTERNAL_DEBUG_MODE_CONNECTION = "connection";

        // Feature name on server side for debug service finding.
        public static string M_FEATURES_FULL_DEBUG_MODE = "FULL DEBUG MODE";
        /// <summary>
        /// Spelled in uppercase with spaces, as the server names its features.
        /// </summary>
        public static string M_FEATURES_ATTACH = "ATTACH TO SQL SESSION";
        public static string M_FEATURES_INIT = "INIT DEBUGGING SESSION";
        public static string M_FEATURES_VERSION = "VERSION";
        /// <summary>
        /// Text marker that includes its parentheses.
        /// </summary>
        public static string OPTIMIZED = "(Optimized)";
        public static string M_FEATURES_PING = "GET STATUS";

        // Debug launch configuration constants
        public static string SQLDBG_LAUNCH_ATTR_PROC_ARGS_VALUES = "SQLDBG_LAUNCH_ATTR_PROC_ARGS_VALUES";
        /// <summary>
        /// Each key's value is its own name, so the key reads the same in code and in stored launch
        /// data.
        /// </summary>
        public static string SQLDBG_LAUNCH_ATTR_PROC_ARGS_TYPES = "SQLDBG_LAUNCH_ATTR_PROC_ARGS_TYPES";
        public static string SQLDBG_LAUNCH_ATTR_PROC_ARGS_NAMES = "SQLDBG_LAUNCH_ATTR_PROC_ARGS_NAMES";
        public static string SQLDBG_LAUNCH_ATTR_PROC_ARGS_PARAMETER_TYPE = "SQLDBG_LAUNCH_ATTR_PROC_ARGS_PARAMETER_TYPE";
        public static string SQLDBG_LAUNCH_ATTR_PROC_NAME = "SQLDBG_LAUNCH_ATTR_PROC_NAME";
        public static string SQLDBG_LAUNCH_ATTR_PROC_FULL_NAME = "SQLDBG_LAUNCH_ATTR_PROC_FULL_NAME";
        public static string SQLDBG_LAUNCH_ATTR_PROC_ARGS_EXEC_PLAN = "SQLDBG_LAUNCH_ATTR_PROC_ARGS_EXEC_PLAN";

        public static string SQLDBG_LAUNCH_ATTR_DEBUG_MODE = "SQLDBG_LAUNCH_ATTR_DEBUG_MODE";
        public static string SQLDBG_LAUNCH_ATTR_CATALOG_MODE = "SQLDBG_LAUNCH_ATTR_CATALOG_MODE";
        public static string SQLDBG_LAUNCH_ATTR_EXTERNAL_DEBUG = "SQLDBG_LAUNCH_ATTR_EXTERNAL_DEBUG";
        public static string SQLDBG_LAUNCH_ATTR_EXTERNAL_DEBUG_DB_USER = "SQLDBG_LAUNCH_ATTR_EXTERNAL_DEBUG_DB_USER";
        public static string SQLDBG_LAUNCH_ATTR_EXTERNAL_DEBUG_APP_USER = "SQLDBG_LAUNCH_ATTR_EXTERNAL_DEBUG_APP_USER";
        public static string SQLDBG_LAUNCH_ATTR_SAP_SYSTEM = "SQLDBG_LAUNCH_ATTR_SAP_SYSTEM";
        public static string SQLDBG_LAUNCH_ATTR_SAP_SYSTEM_CATALOG = "SQLDBG_LAUNCH_ATTR_SAP_SYSTEM_CATALOG";
        public static string SQLDBG_LAUNCH_DEBUG_SERVICE = "SQLDBG_LAUNCH_DEBUG_SERVICE";
        /// <summary>
        /// Name and value match character for character, as with the other launch keys.
        /// </summary>
        public static string SQLDBG_LUNCH_ATTR_SHEMA_NAME_FOR_CATALOG = "SQLDBG_LUNCH_ATTR_SHEMA_NAME_FOR_CATALOG";
        public static string LANGUAGE = "language";
        public static string BREAKPOINT_STATUS_INVALID = "invalid";

        // language for UI
        public static string LANG_LLANG_FOR_UI = "LLANG";
        /// <summary>
        /// Uppercase labels, unlike the lowercase language key above.
        /// </summary>
        public static string LANG_SQLSCRIPT_FOR_UI = "SQLSCRIPT";

        private SQLScriptDbgConstants()
        {
        }
    }
}
