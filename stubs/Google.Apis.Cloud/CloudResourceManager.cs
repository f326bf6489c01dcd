// Stand-in for the Google Cloud client library CloudResourceManager.v1: the projects list, as a
// REST call on the served Google.Apis base classes.
using System.Collections.Generic;
using Google.Apis.CloudResourceManager.v1.Data;
using Google.Apis.Discovery;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;
using Newtonsoft.Json;

namespace Google.Apis.CloudResourceManager.v1
{
    public class CloudResourceManagerService : BaseClientService
    {
        public CloudResourceManagerService(Initializer initializer) : base(initializer)
        {
            Projects = new ProjectsResource(this);
        }

        public override string Name => "cloudresourcemanager";
        public override string BaseUri => GetEffectiveUri(BaseUriOverride, "https://cloudresourcemanager.googleapis.com/");
        public override string BasePath => "";
        public override IList<string> Features => new string[0];

        public virtual ProjectsResource Projects { get; }
    }

    public class ProjectsResource
    {
        private readonly IClientService _service;

        public ProjectsResource(IClientService service) => _service = service;

        public virtual ListRequest List() => new ListRequest(_service);

        /// <summary>GET v1/projects: the projects the caller can see, a page at a time.</summary>
        public class ListRequest : ClientServiceRequest<ListProjectsResponse>
        {
            public ListRequest(IClientService service) : base(service) => InitParameters();

            /// <summary>
            /// Only pageToken is declared here; the library's list request also takes filter and
            /// pageSize query parameters.
            /// </summary>
            [RequestParameter("pageToken", RequestParameterType.Query)]
            public virtual string PageToken { get; set; }

            public override string MethodName => "list";
            public override string HttpMethod => "GET";
            public override string RestPath => "v1/projects";

            protected override void InitParameters()
            {
                base.InitParameters();
                RequestParameters.Add("pageToken", new Parameter { Name = "pageToken", IsRequired = false, ParameterType = "query" });
            }
        }
    }
}

namespace Google.Apis.CloudResourceManager.v1.Data
{
    /// <summary>
    /// Project carries only three fields here; the library's class also has others, such as
    /// lifecycleState, labels, parent and createTime.
    /// </summary>
    public class Project
    {
        [JsonProperty("name")]
        public virtual string Name { get; set; }

        [JsonProperty("projectId")]
        public virtual string ProjectId { get; set; }

        [JsonProperty("projectNumber")]
        public virtual long? ProjectNumber { get; set; }
    }

    public class ListProjectsResponse
    {
        [JsonProperty("projects")]
        public virtual IList<Project> Projects { get; set; }

        [JsonProperty("nextPageToken")]
        public virtual string NextPageToken { get; set; }
    }
}
