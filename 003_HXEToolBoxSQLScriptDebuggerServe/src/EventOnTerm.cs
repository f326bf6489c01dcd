/*
 * Termination event: the header comes from Event, and Name is then fixed to "onTerm".
 */
using Newtonsoft.Json.Linq;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class EventOnTerm : Event
    {
        public string sessionId;

        public EventOnTerm(string jsonResponse) : base(jsonResponse)
        {
            base.Name = "onTerm";
        }
    }
}
