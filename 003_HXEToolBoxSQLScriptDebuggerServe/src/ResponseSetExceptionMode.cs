using System;

/// <summary>
/// ResponseSetExceptionMode is the response message for 'setExceptionMode'.
/// It does not have any body.
/// </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class ResponseSetExceptionMode : Response
    {
        /// <summary>
        /// Constructor for handling a 'setExceptionMode' response, from the server.
        /// </summary>
        /// <param name="jsonResponse">The 'setExceptionMode' response message from the server.</param>
        public ResponseSetExceptionMode(String jsonResponse) : base(jsonResponse)
        {
            // No body is read; only the header and status from the base constructor are kept.
            this.Name = "setExceptionMode";
        }
    }
}
