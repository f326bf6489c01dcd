/*
 * Logger contract: one overload takes a whole message, the other single text lines.
 */
using System;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public abstract class LoggerBase
    {
        public abstract void Log(Message msg);
        public abstract void Log(String text);
    }
}
