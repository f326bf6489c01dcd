using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// A Response for a request. Type is set to 'response'.
/// All responses have the following attributes:
///   newSeq - the sequence number of the response.
///   request_seq - the sequence number of the request.
///   command - the command being executed.
///   request - the original request if the client wishes to trace it when this response is received.
///   status - the status of the execution, which includes error code and message.
/// </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class Response : Message
    {
        public int RequestSequence
        {
            get;
            set;
        }

        public Status Status
        {
            get;
            set;
        }

        public Response()
        {
            // Only this constructor sets the direction type; the parsing constructor takes it from
            // the message's 'type' field.
            this.DirectionType = "response";
        }

        public Response(String jsonResponse)
        {
            // The raw text, brackets included, is kept for tracing before any stripping.
            this.FormattedMessage = jsonResponse;

            // strip off quotes
            if (jsonResponse[0].Equals('['))
            {
                jsonResponse = jsonResponse.Substring(1, jsonResponse.Length-2);
            }

            // Command, type and seq are required and throw if absent; request_seq, session id and
            // context id are optional.
            ParseResponseHeader(jsonResponse);
            ParseResponseStatus(jsonResponse);
        }

        public override void Trace(LoggerBase logger)
        {
            logger.Log(">>> " + System.DateTime.Now.ToString());
            logger.Log(">>> Response message received:");
            // Re-parsing reformats the stored JSON with indentation for the log; malformed text
            // throws here.
            logger.Log(JToken.Parse(this.FormattedMessage).ToString());
            logger.Log(Environment.NewLine);
        }

        protected void ParseResponseHeader(String jsonResponse)
        {
            JObject responseObject = JObject.Parse(jsonResponse);
            this.Name = responseObject[ProtocolConstants.COMMAND].ToObject<String>();
            this.DirectionType = responseObject[ProtocolConstants.TYPE].ToObject<String>();
            this.Sequence = responseObject[ProtocolConstants.SEQUENCE].ToObject<int>();

            if (responseObject.SelectToken(ProtocolConstants.REQUEST_SEQUENCE) != null)
            {
                this.RequestSequence = responseObject[ProtocolConstants.REQUEST_SEQUENCE].ToObject<int>();
            }
            if (responseObject.SelectToken(ProtocolConstants.SESSION_ID) != null)
            {
                this.SessionId = responseObject[ProtocolConstants.SESSION_ID].ToObject<String>();
            }
            if (responseObject.SelectToken(ProtocolConstants.CONTEXT_ID) != null)
            {
                this.ContextId = responseObject[ProtocolConstants.CONTEXT_ID].ToObject<String>();
            }
        }

        protected void ParseResponseStatus(String jsonResponse)
        {
            JObject responseObject = JObject.Parse(jsonResponse);
            if (responseObject.SelectToken(ProtocolConstants.STATUS) != null)
            {
                // A missing status leaves Status null, so callers must check before reading it.
                this.Status = responseObject[ProtocolConstants.STATUS].ToObject<Status>();
            }
        }
    }
}
