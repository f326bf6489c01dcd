/*
 * Compile-start event with no payload beyond its fixed Name, "onCompileForDebugStart".
 */
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class EventOnCompileForDebugStart : Event
    {
        public EventOnCompileForDebugStart() : base()
        {
            base.Name = "onCompileForDebugStart";
        }
    }
}
