/*
 * Parses the body shared by execution start and end events into a language and a
 * SQLScriptResource. The base Event constructor has already read the header; this one strips the
 * brackets again and reads body.language and body.location.resourceIdentifier.
 */
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    using Newtonsoft.Json.Linq;
    using System;

    public class EventOnExecutionStartEnd : Event
    {
        public string Language { get; set; }

        public SQLScriptResource ScriptResource { get; set; }

        public EventOnExecutionStartEnd(string jsonResponse) : base(jsonResponse)
        {
            if (jsonResponse[0].Equals('['))
            {
                jsonResponse = jsonResponse.Substring(1, jsonResponse.Length - 2);
            }
            JObject jObject = JObject.Parse(jsonResponse);
            JToken bodyJSTok = jObject[ProtocolConstants.BODY];

            this.Language = bodyJSTok[ProtocolConstants.LANGUAGE].ToObject<string>();

            // Namespace, name, id and version are all required here; unlike EventOnBreak, a
            // missing id or version throws instead of staying 0.
            JToken resourceIdJSTok = bodyJSTok[ProtocolConstants.LOCATION][ProtocolConstants.RESOURCE_ID];

            this.ScriptResource = new SQLScriptResource();
            this.ScriptResource.resourceIdNamespace = resourceIdJSTok[ProtocolConstants.NAMESPACE].ToObject<string>();
            this.ScriptResource.resourceIdName      = resourceIdJSTok[ProtocolConstants.NAME].ToObject<string>();
            this.ScriptResource.id                  = resourceIdJSTok[ProtocolConstants.ID].ToObject<int>();
            this.ScriptResource.version             = resourceIdJSTok[ProtocolConstants.VERSION].ToObject<int>();
        }
    }
}
