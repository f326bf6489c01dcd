/*
 * Shared shape of attach and detach events: phase, connection id and context sequence, with PHASE_
 * strings for the two phase values.
 */
using System;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class EventOnAttachDetach : Event
    {
        public static String PHASE_EARLY = "early";
        public static String PHASE_LATE = "late";

        public String Phase { get; set; }

        public String ConnectionId { get; set; }

        public int ContextSeq { get; set; }

        public EventOnAttachDetach()
        {
        }
    }
}
