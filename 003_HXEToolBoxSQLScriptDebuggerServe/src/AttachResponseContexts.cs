/*
 * Holds one context entry from an attach response: its id, sequence, connection id and status. The
 * parameterless constructor leaves every field unset, with Seq at -1 and the references null. The
 * other constructor fills all four.
 */
using System;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class AttachResponseContexts
    {
        public String Id { get; set; }

        public int Seq { get; set; }

        public String ConnectionId { get; set; }

        public Status Status { get; set; }

        public AttachResponseContexts()
        {
            this.Id = null;
            this.Seq = -1;
            this.ConnectionId = null;
            this.Status = null;
        }

        public AttachResponseContexts(String id, int seq, String connectionId, Status status)
        {
            this.Id = id;
            this.Seq = seq;
            this.ConnectionId = connectionId;
            this.Status = status;
        }
    }
}
