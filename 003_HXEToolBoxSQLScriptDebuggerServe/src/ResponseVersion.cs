using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;

/// <summary>
/// ResponseVersion is the response message for 'version'.
/// Its 'body' property contains the following attributes:
///  protocols - the version of supported protocols. For SQLScriptDbg, this value is "2".
///  features -  a list of supported features and their corresponding versions are NOT supported. (Please use breakpoing attributes instead)
///  pendingEventFlag - if this response is to receive 'version' on the event connection.
/// </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class ResponseVersion : Response
    {
        private int version;
        /// <summary>
        /// Filled from the body's features array even though the type summary says features are not
        /// supported.
        /// </summary>
        private Dictionary<string, int> features;                    //key-value pair of name and version of supported features.

        /// <summary>
        /// Constructor for handling a 'version' response, invoked when receive a response message from the server.
        /// </summary>
        /// <param name="jsonResponse">The 'version' response message from the server.</param>
        public ResponseVersion(String jsonResponse) : base(jsonResponse)
        {
            this.Name = "version";
            this.features = new Dictionary<string,int>();

            // strip off quotes
            if (jsonResponse[0].Equals('['))
            {
                jsonResponse = jsonResponse.Substring(1, jsonResponse.Length - 2);
            }

            JObject responseObject = JObject.Parse(jsonResponse);
            // The body's 'version' field is required; a missing body or field throws.
            JToken versionToken = responseObject[ProtocolConstants.BODY][ProtocolConstants.VERSION];
            this.version = versionToken.ToObject<int>();

            foreach (JToken featureToken in responseObject[ProtocolConstants.BODY][ProtocolConstants.FEATURES].Children().ToList())
            {
                // Entries missing either a name or a version are skipped quietly.
                if (featureToken.SelectToken(ProtocolConstants.NAME) != null && featureToken.SelectToken(ProtocolConstants.VERSION) != null)
                {
                    String featureName = featureToken[ProtocolConstants.NAME].ToObject<String>();
                    int featureVersion = featureToken[ProtocolConstants.VERSION].ToObject<int>();

                    // Dictionary.Add throws on a duplicate feature name, so the server must not
                    // repeat one.
                    this.features.Add(featureName, featureVersion);
                }
            }
        }

        public int GetVersion()
        {
            return this.version;
        }

        public void SetVersion(int version)
        {
            this.version = version;
        }
    }
}
