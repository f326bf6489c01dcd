/*
 * Reads a warning event: type comes straight from body, while language and message come from the
 * nested body.value object. The base constructor parses the header, then Name is overridden and
 * the JSON is reparsed for the body.
 */
using System;
using Newtonsoft.Json.Linq;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class EventOnWarning : Event
    {
        public string language;
        public string type;
        public string message;

        public EventOnWarning(string jsonResponse) : base(jsonResponse)
        {
            base.Name = "onWarning";

            if (jsonResponse[0].Equals('['))
            {
                jsonResponse = jsonResponse.Substring(1, jsonResponse.Length - 2);
            }
            // EventOnWarning
            JObject eventJObj = JObject.Parse(jsonResponse);
            JToken bodyJSTok = eventJObj[ProtocolConstants.BODY];

            JToken typeJSTok = bodyJSTok.SelectToken(ProtocolConstants.TYPE);
            if (typeJSTok != null)
            {
                this.type = bodyJSTok[ProtocolConstants.TYPE].ToObject<string>();
            }

            // body.value is required; type, language and message are each optional and stay null
            // when absent.
            JToken valueJSTok = bodyJSTok[ProtocolConstants.VALUE];
            if (valueJSTok.SelectToken(ProtocolConstants.LANGUAGE) != null)
            {
                this.language = valueJSTok[ProtocolConstants.LANGUAGE].ToObject<string>();
            }

            if (valueJSTok.SelectToken(ProtocolConstants.MESSAGE) != null)
            {
                this.message = valueJSTok[ProtocolConstants.MESSAGE].ToObject<string>();
            }
        }
    }
}
