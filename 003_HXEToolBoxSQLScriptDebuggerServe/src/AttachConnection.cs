/*
 * Describes one connection filter for an attach request: a type string plus a list of values. With
 * opt-in serialization, only the private type and values fields reach JSON, under those names. The
 * public TYPE_ strings are the values callers pass to SetAttachType.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    [JsonObject(MemberSerialization.OptIn)]
    public class AttachConnection
    {
        [JsonProperty]
        private string type;
        public string Type { get => type; set => type = value; }

        [JsonProperty]
        private List<string> values = new List<string>();

        public static String TYPE_DB_USER_NAME = "USER_NAME";
        public static String TYPE_APPLICATION_USER_NAME = "APPLICATION_USER_NAME";
        public static String TYPE_CONNECTION_ID = "CONNECTION_ID";
        public static String TYPE_DEBUG_TOKEN = "DEBUG_TOKEN";

        public AttachConnection()
        {
            this.Type = null;
        }

        public void SetAttachType(String attachType)
        {
            this.Type = attachType;
        }

        /// <summary>
        /// Returns the live list, so values added through it are serialized too.
        /// </summary>
        public List<String> GetValues()
        {
            return this.values;
        }

        public void AddValue(String value)
        {
            if (values != null) { 
                values.Add(value);
            }
        }
    }
}
