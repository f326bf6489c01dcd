/*
 * Logger whose Log(Message) hands the message to its own Trace, which calls back into Log(string)
 * for each line.
 */
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class ConsoleLogger : LoggerBase
    {
        public ConsoleLogger()
        { }

        public override void Log(Message msg)
        {
            msg.Trace(this);
        }

        public override void Log(string text)
        {
            return;
        }
    }
}
