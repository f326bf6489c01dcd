// Stand-in for the Google Cloud client library DeploymentManager.v2: a project's deployments
// inserted, listed and deleted, as REST calls on the served Google.Apis base classes.
using System.Collections.Generic;
using Google.Apis.DeploymentManager.v2.Data;
using Google.Apis.Discovery;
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

        public abstract class DeploymentRequest<TResponse> : ClientServiceRequest<TResponse>
        {
            protected DeploymentRequest(IClientService service) : base(service) => InitParameters();

            [RequestParameter("project", RequestParameterType.Path)]
            public virtual string Project { get; set; }

            protected override void InitParameters()
            {
                base.InitParameters();
                RequestParameters.Add("project", new Parameter { Name = "project", IsRequired = true, ParameterType = "path" });
            }
        }

        public class InsertRequest : DeploymentRequest<Operation>
        {
            private readonly Deployment _body;

            public InsertRequest(IClientService service, Deployment body) : base(service) => _body = body;

            public override string MethodName => "insert";
            public override string HttpMethod => "POST";
            public override string RestPath => Path;

            protected override object GetBody() => _body;
        }

        public class ListRequest : DeploymentRequest<DeploymentsListResponse>
        {
            public ListRequest(IClientService service) : base(service) { }

            [RequestParameter("pageToken", RequestParameterType.Query)]
            public virtual string PageToken { get; set; }

            public override string MethodName => "list";
            public override string HttpMethod => "GET";
            public override string RestPath => Path;

            protected override void InitParameters()
            {
                base.InitParameters();
                RequestParameters.Add("pageToken", new Parameter { Name = "pageToken", IsRequired = false, ParameterType = "query" });
            }
        }

        public class DeleteRequest : DeploymentRequest<Operation>
        {
            public DeleteRequest(IClientService service) : base(service) { }

            [RequestParameter("deployment", RequestParameterType.Path)]
            public virtual string Deployment { get; set; }

            public override string MethodName => "delete";
            public override string HttpMethod => "DELETE";
            public override string RestPath => Path + "/{deployment}";

            protected override void InitParameters()
            {
                base.InitParameters();
                RequestParameters.Add("deployment", new Parameter { Name = "deployment", IsRequired = true, ParameterType = "path" });
            }
        }
    }
}

namespace Google.Apis.DeploymentManager.v2.Data
{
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

    public class Operation
    {
        [JsonProperty("name")]
        public virtual string Name { get; set; }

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
