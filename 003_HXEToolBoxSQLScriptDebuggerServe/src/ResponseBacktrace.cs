using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// ResponseBacktrace is the response message for 'backtrace'.
/// Its 'body' attribute contains the following attributes:
///  frames - an array that contains information on the current active frames. Each frame contains 'scopes'.
///  totalFrames - the total number of frames.
///  fromFrame - the index of the first frame in the frames array.
///  toFrame - the index of the last frame in the frames array.
///  locationUrlMain and locationUrlSub - not used in this context.
///  locationLine - the line where the session is currently suspended on.
///  type - not used in this context.
///  language - not userd in this context.
/// </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    public class ResponseBacktrace : Response
    {
        public int totalFrames;

        public int fromFrame;

        public int toFrame;

        //the following are contained in the Response.Body message.

        //not used for SQLScriptDbg
        public int locationLine;            //The line the execution is currently suspended on

        //not used for SQLScriptDbg
        public String language;

        //not used for SQLScriptDbg
        public String type;

        //not used for SQLScriptDbg.
        public String locationUrlMain;


        //not used for SQLScriptDbg.
        public String locationUrlSub;

        //object variables are grouped according to their categories, represented here as categoryStart and categoryEnd
        //contains 'self', package and procedure variables
        public List<CrossFireVariable> objectVariables = new List<CrossFireVariable>();

        //contains block variables
        public List<CrossFireVariable> localVariables = new List<CrossFireVariable>();

        //each frame is the top frame, we are only interested in the top frame variables, namely objectVariables and localVariables.
        //and the line number where the execution is currently suspended on.
        public List<CrossFireFrame> frames = new List<CrossFireFrame>();

        /// <summary>
        /// Construtor for constructing a ResponseBacktrace instance. The following body attributes will be created when receiving a response message:
        /// frames, an array of CrossFireFrame, totalFrames, fromFrame, toFrame, and locationLine.
        /// Please note that for SQLScriptDbg, only the locale variables, package variables, and self variables under the top frame are grouped into
        /// the dictionary. The objectVariables and localVariables, along with the locationLine are initialized upon creation of the instance.
        /// </summary>
        /// <param name="jsonResponse">The backtrace response from the server.</param>
        public ResponseBacktrace(String jsonResponse) : base(jsonResponse)
        {
            // The name is fixed here regardless of the 'command' value parsed by the base
            // constructor.
            this.Name = "backtrace";

            // strip off quotes
            if (jsonResponse[0].Equals('['))
            {
                jsonResponse = jsonResponse.Substring(1, jsonResponse.Length-2);
            }

            JObject responseObject = JObject.Parse(jsonResponse);

            //check status, process only if status code is sucess.
            int statusCode = responseObject[ProtocolConstants.STATUS][ProtocolConstants.CODE].ToObject<int>();
            // On any non-zero status the frame fields stay 0 and the frames list stays empty; a
            // missing status object throws on the line above.
            if (statusCode != 0)
            {
                return;
            }

            JToken totalFramesToken = responseObject[ProtocolConstants.BODY][ProtocolConstants.TOTAL_FRAMES];
            this.totalFrames = totalFramesToken.ToObject<int>();

            JToken fromFrameToken = responseObject[ProtocolConstants.BODY][ProtocolConstants.FROM_FRAME];
            this.fromFrame = fromFrameToken.ToObject<int>();

            JToken toFrameToken = responseObject[ProtocolConstants.BODY][ProtocolConstants.TO_FRAME];
            this.toFrame = toFrameToken.ToObject<int>();

            // Every frame is read, not only the top one, and each keeps its own variable list.
            foreach (JToken frameToken in responseObject[ProtocolConstants.BODY][ProtocolConstants.FRAMES].Children().ToList())
            {
                CrossFireFrame newFrame = new CrossFireFrame();

                newFrame.Index = frameToken[ProtocolConstants.INDEX].ToObject<int>();
                newFrame.IsDebugCompiled = frameToken[ProtocolConstants.DEBUG_COMPILED].ToObject<bool>();
                newFrame.Language = frameToken[ProtocolConstants.LANGUAGE].ToObject<String>();
                newFrame.Type = frameToken[ProtocolConstants.TYPE].ToObject<String>();

                // Location and resource id are required on every frame; a missing one throws.
                String locationNameSpace = frameToken[ProtocolConstants.LOCATION][ProtocolConstants.RESOURCE_ID][ProtocolConstants.NAMESPACE].ToObject<String>();
                String locationName = frameToken[ProtocolConstants.LOCATION][ProtocolConstants.RESOURCE_ID][ProtocolConstants.NAME].ToObject<String>();
                int locationLine = frameToken[ProtocolConstants.LOCATION][ProtocolConstants.LINE].ToObject<int>();

                Location location = new Location(locationNameSpace, locationName, locationLine);
                newFrame.Location = location;
                
                // All scope entries, whatever their category, go into the frame's localVariables;
                // the class-level objectVariables and localVariables are not filled here.
                foreach (JToken scopeToken in frameToken[ProtocolConstants.SCOPES].Children().ToList())
                {
                    CrossFireVariable variable = new CrossFireVariable();
                    variable.Name = scopeToken[ProtocolConstants.NAME].ToObject<String>();
                    variable.Type = scopeToken[ProtocolConstants.TYPE].ToObject<String>();
                    variable.Category = scopeToken[ProtocolConstants.CATEGORY].ToObject<String>();

                    // Value, handle and row count are optional; when absent they are left unset on
                    // the variable.
                    if (scopeToken.SelectToken(ProtocolConstants.VALUE) != null)
                    {
                        variable.Value = scopeToken[ProtocolConstants.VALUE].ToObject<String>();
                    }
                    if (scopeToken.SelectToken(ProtocolConstants.HANDLE) != null)
                    {
                        variable.Handle = scopeToken[ProtocolConstants.HANDLE].ToObject<String>();
                    }
                    if (scopeToken.SelectToken(ProtocolConstants.ROW_COUNT) != null)
                    {
                        variable.RowCount = scopeToken[ProtocolConstants.ROW_COUNT].ToObject<String>();
                    }

                    newFrame.localVariables.Add(variable);
                }

                frames.Add(newFrame);
            }
        }
    }
}
