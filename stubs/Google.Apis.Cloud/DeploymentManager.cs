// Stand-in for the Google Cloud client library DeploymentManager.v2: a project's deployments
// inserted, listed and deleted, as REST calls on the served Google.Apis base classes.
using System.Collections.Generic;
using Google.Apis.Cloud;
using Google.Apis.DeploymentManager.v2.Data;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;
using Newtonsoft.Json;

namespace Google.Apis.DeploymentManager.v2
{
    public class DeploymentManagerService : BaseClientService
    {
        public DeploymentManagerService(Initializer initializer) : base(initializer)
        {
            Deployments = new DeploymentsResource(this);
        }

        public override string Name => "deploymentmanager";
        public override string BaseUri => GetEffectiveUri(BaseUriOverride, "https://deploymentmanager.googleapis.com/");
        public override string BasePath => "";
        public override IList<string> Features => new string[0];

        public virtual DeploymentsResource Deployments { get; }
    }

    public class DeploymentsResource
    {
        private const string Path = "deploymentmanager/v2/projects/{project}/global/deployments";
        private readonly IClientService _service;

        public DeploymentsResource(IClientService service) => _service = service;

        public virtual InsertRequest Insert(Deployment body, string project) => new InsertRequest(_service, body) { Project = project };

        public virtual ListRequest List(string project) => new ListRequest(_service) { Project = project };

        public virtual DeleteRequest Delete(string project, string deployment) => new DeleteRequest(_service) { Project = project, Deployment = deployment };

        /// <summary>
        /// The library's insert request also takes preview and createPolicy query parameters; none
        /// is declared here, nor deletePolicy on delete.
        /// </summary>
        public class InsertRequest : ProjectRequest<Operation>
        {
            public InsertRequest(IClientService service, Deployment body) : base(service, "insert", "POST", Path, body) { }
        }

        public class ListRequest : ProjectRequest<DeploymentsListResponse>
        {
            public ListRequest(IClientService service) : base(service, "list", "GET", Path) { }

            [RequestParameter("pageToken", RequestParameterType.Query)]
            public virtual string PageToken { get; set; }
        }

        public class DeleteRequest : ProjectRequest<Operation>
        {
            public DeleteRequest(IClientService service) : base(service, "delete", "DELETE", Path + "/{deployment}") { }

            [RequestParameter("deployment", RequestParameterType.Path)]
            public virtual string Deployment { get; set; }
        }
    }
}

namespace Google.Apis.DeploymentManager.v2.Data
{
    /// <summary>
    /// Deployment maps only name, target and operation; the library's class also has id,
    /// description, fingerprint, manifest, labels and more.
    /// </summary>
    public class Deployment
    {
        [JsonProperty("name")]
        public virtual string Name { get; set; }

        [JsonProperty("target")]
        public virtual TargetConfiguration Target { get; set; }

        [JsonProperty("operation")]
        public virtual Operation Operation { get; set; }
    }

    public class TargetConfiguration
    {
        [JsonProperty("config")]
        public virtual ConfigFile Config { get; set; }
    }

    public class ConfigFile
    {
        [JsonProperty("content")]
        public virtual string Content { get; set; }
    }

    public class DeploymentsListResponse
    {
        [JsonProperty("deployments")]
        public virtual IList<Deployment> Deployments { get; set; }

        [JsonProperty("nextPageToken")]
        public virtual string NextPageToken { get; set; }
    }

    /// <summary>
    /// Only status and error are mapped; the library's Operation also has name, operationType,
    /// progress and more, which are dropped here.
    /// </summary>
    public class Operation
    {
        [JsonProperty("status")]
        public virtual string Status { get; set; }

        [JsonProperty("error")]
        public virtual ErrorData Error { get; set; }

        public class ErrorData
        {
            [JsonProperty("errors")]
            public virtual IList<ErrorsData> Errors { get; set; }

            public class ErrorsData
            {
                [JsonProperty("message")]
                public virtual string Message { get; set; }
            }
        }
    }
}
