/*
 * Execution-start event: parsing is inherited, and Name is set to "onExecutionStart" after the
 * base constructor runs.
 */
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class EventOnExecutionStart : EventOnExecutionStartEnd
    {
        public EventOnExecutionStart(string jsonResponse) : base(jsonResponse)
        {
            base.Name = "onExecutionStart";
        }
    }
}
