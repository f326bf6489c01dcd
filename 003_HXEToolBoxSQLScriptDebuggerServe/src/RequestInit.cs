using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// RequestInit is the request message for 'init'.
/// Its 'arguments' property contains a dictionary with the following key/value pairs:
///  sessionId - if the field is empty, this init request is to create a new session.
///              if the field is not empty, this request is to join an existing DB session.
///  timeout - the client's timeout value on the client side.
///  connectionType - the connection the client uses to interact with DB session.
///  allowedLanguages - the allowed meta data languages.
///  clientVersion - the client's protocol version.
///  
/// Please note that the BO version of DB session only supports the 'sessionId', 'connectionType', and 'allowedLanguages'
/// properties. The 'timeout' and 'clientVersion' will be ignored by the BO version.
/// </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    /// <summary>
    /// Opt-in serialization means only members marked JsonProperty, plus whatever the base class
    /// marks, reach the wire; ConnectionType, timeout, allowedLanguages and clientVersion travel
    /// only through 'arguments'.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class RequestInit : Request
    {
        /// <summary>
        /// Timeout value sent with a new-session init; 1800 is sent as-is, with no unit conversion
        /// done here.
        /// </summary>
        public static readonly int SESSION_DEFAULT_TIMEOUT = 1800;

        public String ConnectionType { get; set; }

        public int timeout;

        public ArrayList allowedLanguages;

        private int clientVersion;

        [JsonProperty]
        public Dictionary<string, object> arguments { get; set; }

        /// <summary>
        /// Constructor for creating an 'init' request message.
        /// </summary>
        /// <param name="newSeq">One of the 'init' attributes.</param>
        /// <param name="sessionId">If the field is not empty, this request is to join an existing DB session.</param>
        /// <param name="languages">The languages supported by the debugger client.</param>
        /// <param name="version">The protocol version of the debugger client.</param>
        public RequestInit(int newSeq, String sessionId, Boolean pendingEventFlag, ArrayList languages, int version)
        {
            this.Name = "init";
            this.Sequence = newSeq;
            this.SessionId = sessionId;

            // A pending-event client opens the event connection; every other init opens the main
            // connection.
            if (pendingEventFlag == true)
            {
                this.ConnectionType = ProtocolConstants.EVENT;
            }
            else
            {
                this.ConnectionType = ProtocolConstants.MAIN;
            }

            this.timeout = SESSION_DEFAULT_TIMEOUT;
            // The caller's list is stored by reference, so later changes to it before AddArguments
            // runs would be serialized.
            this.allowedLanguages = languages;

            //if the client didn't supply the allowed languages, use the default 'none'.
            if (this.allowedLanguages == null)
            {
                this.allowedLanguages = new ArrayList();
                this.allowedLanguages.Add(ProtocolConstants.LANG_DEFAULT);
            }
            this.clientVersion = version;

            // Arguments must be built before SerializeMessage, because serialization reads the
            // 'arguments' dictionary.
            AddArguments();
            SerializeMessage();
        }

        private void AddArguments()
        {
            this.arguments = new Dictionary<string, object>();

            // Timeout is sent only when creating a new session; a join request leaves it out, so
            // null and empty session ids both mean "new session".
            if (String.IsNullOrEmpty(this.SessionId))
            {
                this.arguments.Add(ProtocolConstants.TIMEOUT, this.timeout);
            }

            // Insertion order here sets key order in the JSON: clientVersion, connectionType,
            // allowedLanguages, then sessionId when joining.
            this.arguments.Add(ProtocolConstants.CLIENT_VERSION, this.clientVersion);
            this.arguments.Add(ProtocolConstants.CONNECTION_TYPE, this.ConnectionType);
            this.arguments.Add(ProtocolConstants.ALLOWED_LANGUAGES, this.allowedLanguages);

            // The session id goes into the arguments only for a join; it is never sent there
            // together with a timeout.
            if (!String.IsNullOrEmpty(this.SessionId))
            {
                this.arguments.Add(ProtocolConstants.SESSION_ID, this.SessionId);
            }
        }

        public int GetClientVersion()
        {
            return this.clientVersion;
        }

        /// <summary>
        /// Changing the version after construction does not alter the already serialized message.
        /// </summary>
        public void SetClientVersion(int clientVersion)
        {
            this.clientVersion = clientVersion;
        }
    }
}
