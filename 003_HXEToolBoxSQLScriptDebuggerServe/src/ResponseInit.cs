using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

/// <summary>
/// ResponseInit is the response message for 'init'.
/// Its 'body' property contains the following attribute:
///  connectionType - the connection type the client has joined the session with.
/// </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class ResponseInit : Response
    {
        private String ConnectionType { get; set; }

        /// <summary>
        /// Constructor for handling a 'init' response, invoked when receive a response message from the server.
        /// </summary>
        /// <param name="jsonResponse">The 'init' response message from the server.</param>
        public ResponseInit(String jsonResponse) : base(jsonResponse)
        {
            // Name is fixed here, overriding the parsed 'command'.
            this.Name = "init";

            // strip off quotes
            if (jsonResponse[0].Equals('['))
            {
                jsonResponse = jsonResponse.Substring(1, jsonResponse.Length-2);
            }

            JObject responseObject = JObject.Parse(jsonResponse);
            // Body and connectionType are required; an error response without them throws here.
            JToken connectionTypeToken = responseObject[ProtocolConstants.BODY][ProtocolConstants.CONNECTION_TYPE];
            this.ConnectionType = connectionTypeToken.ToObject<String>();
        }
    }
}
