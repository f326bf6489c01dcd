/*
 * Compile-end event holding a status code and message plus the handles that compiled or failed.
 * Both handle lists start empty, and Name is fixed.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class EventOnCompileForDebugEnd : Event
    {
        public int statusCode;
        public string statusMessage;
        public List<String> handlesWithSuccess = new List<String>();
        public List<String> handlesWithFailure = new List<String>();

        public EventOnCompileForDebugEnd() : base()
        {
            base.Name = "onCompileForDebugEnd";
        }
    }
}
