/*
 * Detach event whose Name is fixed to "onDetach" on construction.
 */
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class EventOnDetach : EventOnAttachDetach
    {
        public EventOnDetach() : base()
        {
            base.Name = "onDetach";
        }
    }
}
