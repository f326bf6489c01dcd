using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// ResponseCompileForDebug is the response message for 'compileForDebug'.
/// Its 'body' attribute contains the following attribute:
///  resources - information on the request contained within this compileForDebug request.
///  resourceTasks - the number of resources that were compiled and breakpoints have been set. (When the number is 0, it means the compilation is done.)
/// </summary>
namespace HXEToolBox.SQLScriptDebugger.ServerProtocolMessages
{
    /// <summary>
    /// The response is parsed even when the status is not zero, so body and resourceTasks must be
    /// present or parsing throws.
    /// </summary>
    public class ResponseCompileForDebug : Response
    {
        public List<SQLScriptResource> resources;

        /// <summary>
        /// Zero means compilation is done; callers can use this to know when to stop waiting.
        /// </summary>
        public int resourceTask;

        /// <summary>
        /// Constructor for constructing a ResponseCompileForDebug instance. The following body attributes will be created when receiving a response message:
        /// resources, an array of Resource, and resourceTask.
        /// </summary>
        /// <param name="jsonResponse">The compileForDebug response from the server.</param>
        public ResponseCompileForDebug(String jsonResponse) : base(jsonResponse)
        {
            this.Name = "compileForDebug";
            resources = new List<SQLScriptResource>();

            // strip off quotes
            if (jsonResponse[0].Equals('['))
            {
                jsonResponse = jsonResponse.Substring(1, jsonResponse.Length - 2);
            }

            JObject responseObject = JObject.Parse(jsonResponse);


            // Read before the resources list; a missing body or resourceTasks key throws.
            JToken resourceTaskToken = responseObject[ProtocolConstants.BODY][ProtocolConstants.RESOURCE_TASKS];
            this.resourceTask = resourceTaskToken.ToObject<int>();

            foreach (JToken resourceToken in responseObject[ProtocolConstants.BODY][ProtocolConstants.RESOURCES].Children().ToList())
            {
                SQLScriptResource resource = new SQLScriptResource();

                // Every resource field is optional; absent ones keep their default value, 0 or
                // null.
                if (resourceToken.SelectToken(ProtocolConstants.HANDLE) != null)
                {
                    resource.handle = resourceToken[ProtocolConstants.HANDLE].ToObject<int>();
                }
                if (resourceToken.SelectToken(ProtocolConstants.LANGUAGE) != null)
                {
                    resource.language = resourceToken[ProtocolConstants.LANGUAGE].ToObject<String>();
                }
                if (resourceToken.SelectToken(ProtocolConstants.STATUS) != null)
                {
                    // When status is present its code is required, and only its message is
                    // optional.
                    resource.code = resourceToken[ProtocolConstants.STATUS][ProtocolConstants.CODE].ToObject<int>();
                    if (resourceToken[ProtocolConstants.STATUS].SelectToken(ProtocolConstants.MESSAGE) != null)
                    {
                        resource.message = resourceToken[ProtocolConstants.STATUS][ProtocolConstants.MESSAGE].ToObject<String>();
                    }
                }
                if (resourceToken.SelectToken(ProtocolConstants.RESOURCE_ID) != null)
                {
                    // When a resource id is present its numeric id is required, while namespace,
                    // name and version are optional.
                    resource.id = resourceToken[ProtocolConstants.RESOURCE_ID][ProtocolConstants.ID].ToObject<int>();
                    if (resourceToken[ProtocolConstants.RESOURCE_ID].SelectToken(ProtocolConstants.NAMESPACE) != null)
                    {
                        resource.resourceIdNamespace = resourceToken[ProtocolConstants.RESOURCE_ID][ProtocolConstants.NAMESPACE].ToObject<String>();
                    }
                    if (resourceToken[ProtocolConstants.RESOURCE_ID].SelectToken(ProtocolConstants.NAME) != null)
                    {
                        resource.resourceIdName = resourceToken[ProtocolConstants.RESOURCE_ID][ProtocolConstants.NAME].ToObject<String>();
                    }
                    if (resourceToken[ProtocolConstants.RESOURCE_ID].SelectToken(ProtocolConstants.VERSION) != null)
                    {
                        resource.version = resourceToken[ProtocolConstants.RESOURCE_ID][ProtocolConstants.VERSION].ToObject<int>();
                    }
                }

                resources.Add(resource);
            }
        }
    }
}
