/*
 * Execution-end event: parsing is inherited, and Name is set to "onExecutionEnd" after the base
 * constructor runs.
 */
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class EventOnExecutionEnd : EventOnExecutionStartEnd
    {
        public EventOnExecutionEnd(string jsonResponse) : base(jsonResponse)
        {
            base.Name = "onExecutionEnd";
        }
    }
}
