/*
 * Builds an incoming event from its raw JSON text and can log it. The string constructor keeps the
 * raw text in FormattedMessage, strips one surrounding pair of array brackets, then fills the
 * header fields from the resulting object. Several subclasses run this first and then reparse the
 * same text for their body. Trace pretty-prints FormattedMessage, so that text must be valid JSON.
 */
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    using Newtonsoft.Json.Linq;
    using System;

    public class Event : Response
    {
        public Event() : base()
        {
            base.DirectionType = "event";
        }

        public Event(string jsonResponse)
        {
            base.FormattedMessage = jsonResponse;

            // Substring drops the first and last characters, so "[{...}]" becomes "{...}"; an
            // empty string throws here.
            if (jsonResponse[0].Equals('['))
            {
                jsonResponse = jsonResponse.Substring(1, jsonResponse.Length - 2);
            }
            ParseEventHeader(jsonResponse);
        }

        public override void Trace(LoggerBase logger)
        {
            logger.Log(">>> " + DateTime.Now.ToString());
            logger.Log(">>> Event message received:");
            logger.Log(JToken.Parse(base.FormattedMessage).ToString());
            logger.Log(Environment.NewLine);
        }

        private void ParseEventHeader(string jsonResponse)
        {
            JObject jObject = JObject.Parse(jsonResponse);
            base.Name = jObject[ProtocolConstants.EVENT].ToObject<string>();

            // The type taken from the JSON replaces whatever DirectionType held.
            base.DirectionType = jObject[ProtocolConstants.TYPE].ToObject<string>();

            base.Sequence = jObject[ProtocolConstants.SEQUENCE].ToObject<int>();

            // requestSeq, sessionId and contextId are optional and keep their previous values when
            // absent; event, type and seq above are required and throw when missing.
            JToken reqJSTok = jObject.SelectToken(ProtocolConstants.REQUEST_SEQUENCE);
            if (reqJSTok != null)
            {
                base.RequestSequence = jObject[ProtocolConstants.REQUEST_SEQUENCE].ToObject<int>();
            }

            JToken sessionJSTok = jObject.SelectToken(ProtocolConstants.SESSION_ID);
            if (sessionJSTok != null)
            {
                base.SessionId = jObject[ProtocolConstants.SESSION_ID].ToObject<string>();
            }

            JToken ctxJSTok = jObject.SelectToken(ProtocolConstants.CONTEXT_ID);
            if (ctxJSTok != null)
            {
                base.ContextId = jObject[ProtocolConstants.CONTEXT_ID].ToObject<string>();
            }
        }
    }

#pragma warning restore IDE1006 // Naming Styles
}
