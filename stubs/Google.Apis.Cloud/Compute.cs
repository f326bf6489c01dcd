// Stand-in for the Google Cloud client library Compute.v1: zones, and the instances' list, read
// and metadata update, as REST calls on the served Google.Apis base classes.
using System.Collections.Generic;
using Google.Apis.Cloud;
using Google.Apis.Compute.v1.Data;
using Google.Apis.Requests;
using Google.Apis.Services;
using Google.Apis.Util;
using Newtonsoft.Json;

namespace Google.Apis.Compute.v1
{
    public class ComputeService : BaseClientService
    {
        public ComputeService(Initializer initializer) : base(initializer)
        {
            Zones = new ZonesResource(this);
            Instances = new InstancesResource(this);
        }

        public override string Name => "compute";
        public override string BaseUri => GetEffectiveUri(BaseUriOverride, "https://compute.googleapis.com/compute/v1/");
        public override string BasePath => "compute/v1/";
        public override IList<string> Features => new string[0];

        public virtual ZonesResource Zones { get; }
        public virtual InstancesResource Instances { get; }
    }

    public class ZonesResource
    {
        private readonly IClientService _service;

        public ZonesResource(IClientService service) => _service = service;

        public virtual ListRequest List(string project) => new ListRequest(_service) { Project = project };

        public class ListRequest : ProjectRequest<ZoneList>
        {
            public ListRequest(IClientService service) : base(service, "list", "GET", "projects/{project}/zones") { }

            /// <summary>
            /// The library's zone and instance list requests also take filter, maxResults and
            /// orderBy query parameters; here only pageToken is declared.
            /// </summary>
            [RequestParameter("pageToken", RequestParameterType.Query)]
            public virtual string PageToken { get; set; }
        }
    }

    public class InstancesResource
    {
        private readonly IClientService _service;

        public InstancesResource(IClientService service) => _service = service;

        public virtual ListRequest List(string project, string zone) => new ListRequest(_service) { Project = project, Zone = zone };

        public virtual GetRequest Get(string project, string zone, string instance) => new GetRequest(_service) { Project = project, Zone = zone, Instance = instance };

        public virtual SetMetadataRequest SetMetadata(Metadata body, string project, string zone, string instance)
            => new SetMetadataRequest(_service, body) { Project = project, Zone = zone, Instance = instance };

        public class ListRequest : ProjectRequest<InstanceList>
        {
            public ListRequest(IClientService service) : base(service, "list", "GET", "projects/{project}/zones/{zone}/instances") { }

            [RequestParameter("zone", RequestParameterType.Path)]
            public virtual string Zone { get; set; }

            [RequestParameter("pageToken", RequestParameterType.Query)]
            public virtual string PageToken { get; set; }
        }

        public class GetRequest : ProjectRequest<Instance>
        {
            public GetRequest(IClientService service) : base(service, "get", "GET", "projects/{project}/zones/{zone}/instances/{instance}") { }

            [RequestParameter("zone", RequestParameterType.Path)]
            public virtual string Zone { get; set; }

            [RequestParameter("instance", RequestParameterType.Path)]
            public virtual string Instance { get; set; }
        }

        /// <summary>
        /// The library's setMetadata request also takes an optional requestId query parameter,
        /// which this stub lacks.
        /// </summary>
        public class SetMetadataRequest : ProjectRequest<Operation>
        {
            public SetMetadataRequest(IClientService service, Metadata body) : base(service, "setMetadata", "POST", "projects/{project}/zones/{zone}/instances/{instance}/setMetadata", body) { }

            [RequestParameter("zone", RequestParameterType.Path)]
            public virtual string Zone { get; set; }

            [RequestParameter("instance", RequestParameterType.Path)]
            public virtual string Instance { get; set; }
        }
    }
}

namespace Google.Apis.Compute.v1.Data
{
    public class Zone
    {
        [JsonProperty("name")]
        public virtual string Name { get; set; }

        [JsonProperty("region")]
        public virtual string Region { get; set; }
    }

    public class ZoneList
    {
        [JsonProperty("items")]
        public virtual IList<Zone> Items { get; set; }

        [JsonProperty("nextPageToken")]
        public virtual string NextPageToken { get; set; }
    }

    /// <summary>
    /// Instance maps only these fields; the library's class has many more, such as id, zone, tags
    /// and labels.
    /// </summary>
    public class Instance
    {
        [JsonProperty("name")]
        public virtual string Name { get; set; }

        [JsonProperty("status")]
        public virtual string Status { get; set; }

        [JsonProperty("creationTimestamp")]
        public virtual string CreationTimestamp { get; set; }

        [JsonProperty("machineType")]
        public virtual string MachineType { get; set; }

        [JsonProperty("disks")]
        public virtual IList<AttachedDisk> Disks { get; set; }

        [JsonProperty("networkInterfaces")]
        public virtual IList<NetworkInterface> NetworkInterfaces { get; set; }

        [JsonProperty("metadata")]
        public virtual Metadata Metadata { get; set; }
    }

    public class InstanceList
    {
        [JsonProperty("items")]
        public virtual IList<Instance> Items { get; set; }

        [JsonProperty("nextPageToken")]
        public virtual string NextPageToken { get; set; }
    }

    public class AttachedDisk
    {
        [JsonProperty("licenses")]
        public virtual IList<string> Licenses { get; set; }
    }

    public class NetworkInterface
    {
        [JsonProperty("accessConfigs")]
        public virtual IList<AccessConfig> AccessConfigs { get; set; }
    }

    public class AccessConfig
    {
        [JsonProperty("natIP")]
        public virtual string NatIP { get; set; }
    }

    public class Metadata
    {
        [JsonProperty("fingerprint")]
        public virtual string Fingerprint { get; set; }

        [JsonProperty("items")]
        public virtual IList<ItemsData> Items { get; set; }

        public class ItemsData
        {
            [JsonProperty("key")]
            public virtual string Key { get; set; }

            [JsonProperty("value")]
            public virtual string Value { get; set; }
        }
    }

    /// <summary>
    /// Operation is empty here, so a setMetadata response keeps none of the fields the library's
    /// class has, such as name, status and error.
    /// </summary>
    public class Operation
    {
    }
}
