/*
 * Builds a continue request for a session and context, optionally asking for one step. The
 * constructor stores connection data and the step, fills arguments, then serializes. With the
 * default ActionStep.Undefined, arguments stays empty and serializes as an empty object.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using static HXEToolBox.SQLScriptDebugger.ServerProtocolMessages.ProtocolConstants;

namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class RequestContinue : Request
    {
        public String connectionType;
        public int connectionId;

        public ActionStep stepAction;

        [JsonProperty]
        public Dictionary<String, Object> arguments { get; set; }

        public RequestContinue(int newSeq, String connectionType, int connectionId, String sessionId, String contextId, ActionStep action = ActionStep.Undefined) : base()
        {
            base.Name = "continue";

            base.Sequence = newSeq;

            base.SessionId = sessionId;
            base.ContextId = contextId;

            this.connectionType = connectionType;
            this.connectionId = connectionId;

            this.stepAction = action;

            AddArguments();
            SerializeMessage();
        }

        public void AddArguments()
        {
            this.arguments = new Dictionary<string, object>();

            // For example, ActionStep.StepNext adds stepAction "next", while Undefined adds
            // nothing.
            if (this.stepAction != ActionStep.Undefined )
                this.arguments.Add(ProtocolConstants.STEP_ACTION, GetStepAction(this.stepAction));
        }

        /// <summary>
        /// Maps the three step values to their wire strings and returns null for any other value,
        /// which would then be sent as a null stepAction.
        /// </summary>
        private String GetStepAction(ActionStep action)
        {
            if (action == ActionStep.StepIn)
                return ProtocolConstants.STEPIN;
            if (action == ActionStep.StepNext)
                return ProtocolConstants.STEPNEXT;
            if (action == ActionStep.StepOut)
                return ProtocolConstants.STEPOUT;
            return null;

        }
    }
}
