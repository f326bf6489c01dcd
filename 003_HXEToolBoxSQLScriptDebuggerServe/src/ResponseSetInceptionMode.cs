using System;

/// <summary>
/// ResponseSetInceptionMode is the response message for 'setInceptionMode'.
/// It does not have any body.
/// </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class ResponseSetInceptionMode : Response
    {
        /// <summary>
        /// Constructor for handling a 'setInceptionMode' response, from the server.
        /// </summary>
        /// <param name="jsonResponse">The 'setInceptionMode' response message from the server.</param>
        public ResponseSetInceptionMode(String jsonResponse) : base(jsonResponse)
        {
            // No body is read; only the header and status from the base constructor are kept.
            this.Name = "setInceptionMode";
        }
    }
}
