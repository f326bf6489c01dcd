/*
 * Base for outgoing messages: it fixes DirectionType to "request", and SerializeMessage turns the
 * whole object into FormattedMessage. Trace parses that text, so SerializeMessage must have run
 * first.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class Request : Message
    {
        public Request() : base()
        {
            base.DirectionType = "request";
        }

        public virtual void SerializeMessage()
        {
            base.FormattedMessage = JsonConvert.SerializeObject(this);
        }

        public override void Trace(LoggerBase logger)
        {
            logger.Log(">>> " + DateTime.Now.ToString());
            logger.Log(">>> Request message sent:");
            logger.Log(JToken.Parse(base.FormattedMessage).ToString());
            logger.Log(Environment.NewLine);
        }
    }
}
