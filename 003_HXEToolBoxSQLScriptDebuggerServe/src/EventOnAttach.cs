/*
 * Attach event whose Name is fixed to "onAttach" on construction.
 */
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class EventOnAttach : EventOnAttachDetach
    {
        public EventOnAttach() : base()
        {
            base.Name = "onAttach";
        }
    }
}
