/*
 * Turns a break event's JSON into flat fields: resource namespace, name, id and version, line,
 * language, type, cause and message. The base constructor parses the header first; this
 * constructor then overrides Name, strips the brackets again and reads the body.
 */
#pragma warning disable IDE1006 // Naming Styles
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    using Newtonsoft.Json.Linq;
    using System;

    public class EventOnBreak : Event
    {
        public int handle;

        public int version;

        public int id;

        public string language;

        public string type;

        public string nameSpace;

        public string name;

        public int lineNumber;

        public string cause;

        public string message;

        /// <summary>
        /// body, type, language, location.line and the namespace and name of
        /// location.resourceIdentifier are required, and a missing one ends in a
        /// NullReferenceException. handle, cause, message, id and version are optional and stay at
        /// 0 or null when absent.
        /// </summary>
        public EventOnBreak(string jsonResponse) : base(jsonResponse)
        {
            // Replaces the name the base constructor read from the event key.
            Name = "onBreak";

            if (jsonResponse[0].Equals('['))
            {
                jsonResponse = jsonResponse.Substring(1, jsonResponse.Length - 2);
            }
            JObject eventJObj = JObject.Parse(jsonResponse);
            JToken bodyJSTok = eventJObj[ProtocolConstants.BODY];

            JToken handleJSTok = bodyJSTok.SelectToken(ProtocolConstants.HANDLE);
            if (handleJSTok != null)
            {
                this.handle = bodyJSTok[ProtocolConstants.HANDLE].ToObject<int>();
            }

            JToken causeJSTok = bodyJSTok.SelectToken(ProtocolConstants.CAUSE);
            if (causeJSTok != null)
            {
                this.cause = bodyJSTok[ProtocolConstants.CAUSE].ToObject<string>();
            }

            JToken messageJSTok = bodyJSTok.SelectToken(ProtocolConstants.MESSAGE);
            if (messageJSTok != null)
            {
                // A newline is appended, so "x" is stored as "x" followed by Environment.NewLine.
                this.message = bodyJSTok[ProtocolConstants.MESSAGE].ToObject<string>() + Environment.NewLine;
            }

            this.type   = bodyJSTok[ProtocolConstants.TYPE].ToObject<string>();

            this.language = bodyJSTok[ProtocolConstants.LANGUAGE].ToObject<string>();
            // location holds line and a nested resourceIdentifier object carrying namespace, name
            // and, optionally, id and version.
            JToken locationJSTok = bodyJSTok[ProtocolConstants.LOCATION];


            this.lineNumber = locationJSTok[ProtocolConstants.LINE].ToObject<int>();
            JToken resourceIdJSTok = locationJSTok[ProtocolConstants.RESOURCE_ID];

            this.nameSpace = resourceIdJSTok[ProtocolConstants.NAMESPACE].ToObject<string>();
            this.name = resourceIdJSTok[ProtocolConstants.NAME].ToObject<string>();

            JToken idJSTok = resourceIdJSTok.SelectToken(ProtocolConstants.ID);
            if (idJSTok != null)
            {
                this.id = resourceIdJSTok[ProtocolConstants.ID].ToObject<int>();
            }
            JToken versionJSTok = resourceIdJSTok.SelectToken(ProtocolConstants.VERSION);
            if (versionJSTok != null)
            { 
                this.version = resourceIdJSTok[ProtocolConstants.VERSION].ToObject<int>();
            }
        }
    }
}
