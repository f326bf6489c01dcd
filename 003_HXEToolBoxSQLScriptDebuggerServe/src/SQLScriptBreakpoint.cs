using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Breakpoint is the class used for breakpoint handling in SQLScriptDebugger. It can be sent to the server.
/// A breakpoint has the following attributes:
///  handle - the unique id of the breakpoint, assigned by the server.
///  editorLineNumber - the editor line number of the breakpoint.
///  condition - not used for SQLScriptDebugger.
///  serverLineNumber - the line number the server used. This number equals to editorLineNumber for SQLScriptDebugger.
/// </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    /// <summary>
    /// Only handle, language, type, location and attributes are serialized into requests; all other
    /// fields are client-side or read from responses.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public sealed class SQLScriptBreakpoint
    {
        /// <summary>
        /// Marker for a line that has no valid line number.
        /// </summary>
        public const int SQLDBG_INVALID_LINE_NUM = -1;

        [JsonProperty]
        public int handle;      //Required

        [JsonProperty]
        public String language; //Required

        [JsonProperty]
        public String type; //Required

        [JsonProperty]
        public Location location;   //Required, includes ResourceIdentifier(namespace, name, id, version) and target source line

        /// <summary>
        /// Holds the schema, or resource namespace, of the procedure.
        /// </summary>
        public String nameSpace;

        public String name;             //name of procedure of definition text object for this line

        public int editorLineNumber;

        /// <summary>
        /// May differ from editorLineNumber once the server reports its own line for the
        /// breakpoint.
        /// </summary>
        public int serverLineNumber;    //actual line number on the server side, when a package 'create or replace' is executed, there will be an offset on the


        //Optional:
        public String condition;

        [JsonProperty]
        public Dictionary<string, object> attributes { get; set; }         //Required

        //-------Optional: returned status code after the response.---------
        public String status;

        public String message;

        public int code;

        public String sourceVersion;

        public String cause;

        public String set;

        //id & version is the id and version of the resource, retrieved from server side
        //each resource is assigned with an id on the server side.
        public int id;
        public int version;

        //line numbers in the sample package source code file are currently different from the num in server side
        //use this attribute in package debug
        public int deltaLine;

        public String systemHostName;


        //constructor
        public SQLScriptBreakpoint()
        {
        }

        /// <summary>
        /// Builds a client-side breakpoint to send to the server; the handle stays 0 until the
        /// server assigns one.
        /// </summary>
        public SQLScriptBreakpoint(String procSchema, String procName, int line)
        {
            //key attributes
            nameSpace = procSchema;
            name = procName;
            //line store as editor line number, server format
            serverLineNumber = line;
            editorLineNumber = line; //we don't want to maintain the editor line number at client level
            language = SQLScriptDbgConstants.SQL;
            type = ProtocolConstants.LINE;

            //optional attributes
            condition = null;

            //create the location object
            location = new Location(procSchema, procName, line);

            //new attributes dictionary
            attributes = new Dictionary<string, object>();
        }

        /// <summary>
        /// Fills the fields from a server breakpoint entry; 'handle' is required and throws if
        /// absent, and other fields stay unchanged when their key is missing.
        /// </summary>
        public void InitWithJson(JToken breakpointToken)
        {
            this.handle = breakpointToken[ProtocolConstants.HANDLE].ToObject<int>();
            if (breakpointToken.SelectToken(ProtocolConstants.LANGUAGE) != null)
            {
                this.language = breakpointToken[ProtocolConstants.LANGUAGE].ToObject<String>();
            }
            if (breakpointToken.SelectToken(ProtocolConstants.TYPE) != null)
            {
                this.type = breakpointToken[ProtocolConstants.TYPE].ToObject<String>();
            }

            if (breakpointToken.SelectToken(ProtocolConstants.STATUS) != null)
            {
                this.code = breakpointToken[ProtocolConstants.STATUS][ProtocolConstants.CODE].ToObject<int>();
                if (breakpointToken[ProtocolConstants.STATUS].SelectToken(ProtocolConstants.MESSAGE) != null)
                {
                    this.message = breakpointToken[ProtocolConstants.STATUS][ProtocolConstants.MESSAGE].ToObject<String>();
                }
            }
            if (breakpointToken.SelectToken(ProtocolConstants.CAUSE) != null)
            {
                this.cause = breakpointToken[ProtocolConstants.CAUSE].ToObject<String>();
            }
            if (breakpointToken.SelectToken(ProtocolConstants.SET) != null)
            {
                this.set = breakpointToken[ProtocolConstants.SET].ToObject<String>();
            }

            // serverLineNumber changes here but editorLineNumber does not, so the two can differ
            // after a response.
            if (breakpointToken.SelectToken(ProtocolConstants.LOCATION) != null)
            {
                this.serverLineNumber = breakpointToken[ProtocolConstants.LOCATION][ProtocolConstants.LINE].ToObject<int>();
                this.nameSpace = breakpointToken[ProtocolConstants.LOCATION][ProtocolConstants.RESOURCE_ID][ProtocolConstants.NAMESPACE].ToObject<string>();
                this.name = breakpointToken[ProtocolConstants.LOCATION][ProtocolConstants.RESOURCE_ID][ProtocolConstants.NAME].ToObject<string>();
                if (breakpointToken[ProtocolConstants.LOCATION][ProtocolConstants.RESOURCE_ID].SelectToken(ProtocolConstants.ID) != null)
                {
                    this.id = breakpointToken[ProtocolConstants.LOCATION][ProtocolConstants.RESOURCE_ID][ProtocolConstants.ID].ToObject<int>();
                }
                if (breakpointToken[ProtocolConstants.LOCATION][ProtocolConstants.RESOURCE_ID].SelectToken(ProtocolConstants.VERSION) != null)
                {
                    this.version = breakpointToken[ProtocolConstants.LOCATION][ProtocolConstants.RESOURCE_ID][ProtocolConstants.VERSION].ToObject<int>();
                }
            }

            //only the server side will set the following attributes:
            if (breakpointToken.SelectToken(ProtocolConstants.ATTRIBUTES) != null)
            {
                // When attributes are present their status is required; condition is optional.
                this.status = breakpointToken[ProtocolConstants.ATTRIBUTES][ProtocolConstants.STATUS].ToObject<String>();
                if (breakpointToken[ProtocolConstants.ATTRIBUTES].SelectToken(ProtocolConstants.CONDITION) != null)
                {
                    this.condition = breakpointToken[ProtocolConstants.ATTRIBUTES][ProtocolConstants.CONDITION].ToObject<String>();
                }
            }
        }
    }
}
