/*
 * Defines message pieces for the debugger protocol, serialized with Newtonsoft.Json in opt-in mode
 * so that only members marked JsonProperty reach the JSON: language, cascade and
 * resourceIdentifier for a resource, and Code for a status. The remaining fields hold local state
 * such as the handle and error text. Type holds the three message kind strings.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
  [JsonObject(MemberSerialization.OptIn)]
  public class SQLScriptResource
  {
    [JsonProperty]
    public String language;

    [JsonProperty]
    public String cascade;

    [JsonProperty]
    public Dictionary<String, Object> resourceIdentifier { get; set; }

    public String resourceIdNamespace;
    public String resourceIdName;
    public int handle;

    public int id;

    public int version;

    public int code;

    public String message;

    public SQLScriptResource()
    {
      language = ProtocolConstants.LANG_DEFAULT;
      resourceIdNamespace = SQLScriptDbgConstants.EMPTY_STRING;
      resourceIdName = SQLScriptDbgConstants.EMPTY_STRING;
      code = SQLScriptDbgConstants.SQLDBG_INVALID_INDEX;
      message = SQLScriptDbgConstants.EMPTY_STRING;
      handle = SQLScriptDbgConstants.SQLDBG_INVALID_HANDLE;
      resourceIdentifier = new Dictionary<string, Object>();
    }

    /// <summary>
    /// Unlike the default constructor, this one leaves handle and code at 0 and message null,
    /// rather than -1 and the empty string.
    /// </summary>
    public SQLScriptResource(String nameSpace, String name, String cascade, String language)
    {
      this.language = language;
      resourceIdNamespace = nameSpace;
      resourceIdName = name;
      this.cascade = cascade;
      resourceIdentifier = new Dictionary<string, Object>();
      // The dictionary stores the current strings, so later changes to resourceIdNamespace or
      // resourceIdName do not reach the serialized identifier.
      resourceIdentifier.Add("namespace", resourceIdNamespace);
      resourceIdentifier.Add("name", resourceIdName);
    }
  }

  [JsonObject(MemberSerialization.OptIn)]
  public class Status
  {
    [JsonProperty]
    public int Code { get; set; }

    int InternalCode { get; set; }

    String Message { get; set; }

    String InternalMessage { get; set; }

    public Boolean Running { get; set; }

    public Status(int code, int internalCode, String message, String internalMessage, Boolean running)
    {
      Code = code;
      InternalCode = internalCode;
      Message = message;
      InternalMessage = internalMessage;
      Running = running;
    }
  }

  public class Type
  {
    public const string REQUEST = "request";

    public const string RESPONSE = "response";

    public const string EVENT = "event";
  }
}
