/// <summary>
/// ResponseTerm is the response message for 'term'.
/// It does not have any body.
/// </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class ResponseTerminate : Response
    {
        /// <summary>
        /// Constructor for handling a 'terminate' response, invoked when receive a response message from the server.
        /// </summary>
        /// <param name="jsonResponse">The 'terminate' response message from the server.</param>
        public ResponseTerminate(string jsonResponse) : base(jsonResponse)
        {
            // Name is fixed as "term" to match the request name, whatever 'command' the server
            // sent.
            this.Name = "term";
        }
    }
}
