/*
 * Common header for every protocol message, requests and events alike. Only the private fields
 * marked JsonProperty are serialized, under the keys type, command, seq, sessionId and contextId.
 * The public properties give them other names, such as Name for command. FormattedMessage holds
 * the JSON text and is not itself serialized.
 */
using Newtonsoft.Json;
using System;
using static HXEToolBox.SQLScriptDebugger.ServerProtocolMessages.ProtocolConstants;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class Message
    {
        public String FormattedMessage { get; set; }

        [JsonProperty]
        private String type;

        [JsonProperty]
        private String command;

        [JsonProperty]
        private int seq;

        [JsonProperty]
        private String sessionId;

        [JsonProperty]
        private String contextId;

        public String Name
        {
            get { return this.command; }
            set { this.command = value; }
        }

        public String DirectionType
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public int Sequence
        {
            get { return this.seq; }
            set { this.seq = value; }
        }

        public String SessionId
        {
            get { return this.sessionId; }
            set { this.sessionId = value; }
        }

        public String ContextId
        {
            get { return this.contextId; }
            set { this.contextId = value; }
        }

        /// <summary>
        /// Json.NET calls ShouldSerialize plus the member name before writing sessionId. The field
        /// is left out when it is empty, or when the exact runtime type is named RequestInit.
        /// </summary>
        public bool ShouldSerializesessionId()
        {
            return !this.GetType().Name.Equals("RequestInit")  // Don't send session
                    && !String.IsNullOrEmpty(this.sessionId);
        }

        public bool ShouldSerializecontextId()
        {
            return !String.IsNullOrEmpty(this.contextId);
        }

        public abstract void Trace(LoggerBase logger);
    }
}
