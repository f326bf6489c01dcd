/*
 * Builds an attach request from connection filters and serializes it at the end of construction.
 * The constructor sets the header and chooses the detach phase from isToken. It then packs detach
 * phase, context limit and connection list into the arguments dictionary before serializing.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using static HXEToolBox.SQLScriptDebugger.ServerProtocolMessages.ProtocolConstants;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class RequestAttach : Request
    {
        public String connectionType;
        public int connectionId;

        /// <summary>
        /// Starts at 1, but the constructor always overwrites it with its argument.
        /// </summary>
        public int maxConcurrentDebugContexts = 1;

        public List<AttachConnection> connections = new List<AttachConnection>();

        private String detachPhase;

        [JsonProperty]
        public Dictionary<String, Object> arguments { get; set; }

        public RequestAttach(int newSeq, String protocolSessionId, int maxConcurrentDebugContexts, List<AttachConnection> connections, bool isToken) : base()
        {
            base.Name = "attach";

            base.Sequence = newSeq;
            base.SessionId = protocolSessionId;
            this.connectionType = null;
            this.connectionId = -1;

            this.maxConcurrentDebugContexts = maxConcurrentDebugContexts;

            this.connections = connections;
            // Must run before AddConnections, which copies detachPhase into arguments; in the
            // other order, that argument would be null.
            SetDetachPhase(isToken);
            AddConnections(connections);

            SerializeMessage();
        }



        private void AddConnections(List<AttachConnection> connections)
        {
            this.arguments = new Dictionary<string, object>();

            // Values are copied in at this moment, so a later SetDetachPhase call changes
            // detachPhase but not arguments or FormattedMessage.
            this.arguments.Add(ProtocolConstants.DETACH_PHASE, this.detachPhase);
            this.arguments.Add(ProtocolConstants.MAX_CONCURRENT_DEBUG_CONTEXTS, this.maxConcurrentDebugContexts);
            this.arguments.Add(ProtocolConstants.CONNECTIONS, connections);
        }

        public String GetDetachPhase()
        {
            return this.detachPhase;
        }

        public void SetDetachPhase(bool isToken)
        {
            if (isToken)
            { 
                this.detachPhase = DETACH_EARLY;
            } else
            {
                this.detachPhase = DETACH_LATE;
            }
        }

    }
}
