// Part of the stand-in for the Google Cloud client libraries: the REST request on a path of a
// project that Compute.v1 and DeploymentManager.v2 make, on the served Google.Apis base class.
using System.Text.RegularExpressions;
using Google.Apis.Discovery;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;

namespace Google.Apis.Cloud
{
    /// <summary>
    /// A request on a path such as projects/{project}/zones: each {name} of the path is a required
    /// path parameter, and a list (a GET whose path ends in a collection) takes a page token.
    /// </summary>
    public abstract class ProjectRequest<TResponse> : ClientServiceRequest<TResponse>
    {
        private readonly string _method, _httpMethod, _path;
        private readonly object _body;

        protected ProjectRequest(IClientService service, string method, string httpMethod, string path, object body = null) : base(service)
        {
            _method = method;
            _httpMethod = httpMethod;
            _path = path;
            _body = body;
            InitParameters();
        }

        [RequestParameter("project", RequestParameterType.Path)]
        public virtual string Project { get; set; }

        public override string MethodName => _method;
        public override string HttpMethod => _httpMethod;
        public override string RestPath => _path;

        protected override object GetBody() => _body;

        protected override void InitParameters()
        {
            base.InitParameters();
            foreach (Match name in Regex.Matches(_path, @"\{(\w+)\}"))
                RequestParameters.Add(name.Groups[1].Value, new Parameter { Name = name.Groups[1].Value, IsRequired = true, ParameterType = "path" });
            if (_httpMethod == "GET" && !_path.EndsWith("}"))
                RequestParameters.Add("pageToken", new Parameter { Name = "pageToken", IsRequired = false, ParameterType = "query" });
        }
    }
}
