/// <summary>
/// ResponseContinue is the response message for 'continue'.
/// It does not have any body.
/// </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class ResponseContinue : Response
    {
        /// <summary>
        /// Constructor for handling a 'continue' response, invoked when receive a response message from the server.
        /// </summary>
        /// <param name="jsonResponse">The 'continue' response message from the server.</param>
        public ResponseContinue(string jsonResponse) : base(jsonResponse)
        {
            // No body is read; only the header and status parsed by the base constructor are kept.
            this.Name = "continue";
        }
    }
}
