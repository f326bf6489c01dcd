using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// ResponseAttach is the response message for 'attach', with the following attributes:
///  
///  status - the status of the response. If the status code is not 0 at attach, then the debugger client should terminate.
///  
///  body - an object with the following attributes:
///    contexts - an array that contains the data about the previously created debuggee contexts.
/// </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class ResponseAttach : Response
    {
        public List<AttachResponseContexts> attachContexts = new List<AttachResponseContexts>();

        /// <summary>
        /// Constructor for handling a 'attach' response, invoked when receive a response message from the server.
        /// </summary>
        /// <param name="jsonResponse">The 'attach' response message from the server.</param>
        public ResponseAttach(String jsonResponse) : base(jsonResponse)
        {
            // The base constructor has already parsed the header and set Name from 'command'; this
            // overrides it.
            this.Name = "attach";

            // strip off quotes
            if (jsonResponse[0].Equals('['))
            {
                jsonResponse = jsonResponse.Substring(1, jsonResponse.Length - 2);
            }

            JObject responseObject = JObject.Parse(jsonResponse);


            // A missing body or contexts array throws; an empty array leaves attachContexts empty.
            foreach (JToken contextToken in responseObject[ProtocolConstants.BODY][ProtocolConstants.CONTEXTS].Children().ToList())
            {
                AttachResponseContexts context = contextToken.ToObject<AttachResponseContexts>();

                attachContexts.Add(context);
            }
        }
    }
}
