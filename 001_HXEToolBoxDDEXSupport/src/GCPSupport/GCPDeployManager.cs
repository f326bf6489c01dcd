/*
 * Wraps the Google Cloud Resource Manager, Compute and Deployment Manager clients for one
 * caller-supplied credential, so it can list projects, zones and SAP HANA express VMs, create and
 * delete deployments, and manage an SSH key on a deployed VM. Each method builds its own service
 * client and pages through list results by copying NextPageToken back into the request until it
 * comes back null. The deployment name is the link between steps: DeployHANAToGCP creates a
 * deployment under that name, and the SSH, IP and delete helpers find the VM as that name plus
 * "-vm" or strip the suffix back off. GetGCPInstances and DeployHANAToGCP show their errors in a
 * message box, while DeployStatus turns them into null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Google.Apis.Compute.v1;
using Google.Apis.Compute.v1.Data;
using Google.Apis.Auth.OAuth2;
using Google.Apis.DeploymentManager.v2;
using Google.Apis.DeploymentManager.v2.Data;
using System.Windows;
using System.Text.RegularExpressions;
using Google.Apis.Services;
using Google.Apis.CloudResourceManager.v1;
using Google.Apis.CloudResourceManager.v1.Data;
using System.IO;

//Deploy manager use Google API
//https://developers.google.com/resources/api-libraries/documentation/compute/v1/csharp/latest/
//https://developers.google.com/resources/api-libraries/documentation/resourcemanager/v1/csharp/latest/
//https://developers.google.com/resources/api-libraries/documentation/deploymentmanager/v2/csharp/latest/
namespace HXEToolBox.DDEXSupport.GCPSupport
{
    /// <summary>
    /// Holds no per-call state. Calls share only the placeholder tokens declared below and the
    /// "-vm" naming convention between a deployment and its VM.
    /// </summary>
    public static class GCPDeployManager
    {
        /// <summary>
        /// Collects every project the credential can list, across all pages, and keeps just its
        /// name, ID and number. There is no try block, so an API failure reaches the caller, which
        /// is setProperty in the instance manager window.
        /// </summary>
        public static List<GCPProject> GetGCPProjects(GoogleCredential googleCredential)
        {
            List<GCPProject> ret = new List<GCPProject>();
            var initializer = new BaseClientService.Initializer();
            initializer.HttpClientInitializer = googleCredential;
            initializer.ApplicationName = "HANA-visualStudio-extension/0.1";
            CloudResourceManagerService service = new CloudResourceManagerService(initializer);
            var projectRequest = service.Projects.List();
            ListProjectsResponse projectsResponse;
            do
            {
                projectsResponse = projectRequest.Execute();
                // A page without projects still moves the page token on, so the next request
                // asks for the next page.
                if (projectsResponse.Projects != null)
                {
                    foreach (var project in projectsResponse.Projects)
                    {
                        GCPProject gcp = new GCPProject();
                        gcp.Name = project.Name;
                        gcp.ProjectId = project.ProjectId;
                        gcp.ProjectNumber = project.ProjectNumber;
                        ret.Add(gcp);
                    }
                }
                projectRequest.PageToken = projectsResponse.NextPageToken;
            } while (projectsResponse.NextPageToken != null);

            return ret;
        }

        /// <summary>
        /// Lists every zone of the given project across all pages. Failures propagate to the
        /// caller.
        /// </summary>
        public static List<GCPZone> GetGCPZones(GoogleCredential googleCredential, string projectId)
        {
            List<GCPZone> ret = new List<GCPZone>();
            var initializer = new BaseClientService.Initializer();
            initializer.HttpClientInitializer = googleCredential;
            initializer.ApplicationName = "HANA-visualStudio-extension/0.1";
            ComputeService service = new ComputeService(initializer);
            var zoneRequest = service.Zones.List(projectId);
            ZoneList zoneList;
            do
            {
                zoneList = zoneRequest.Execute();
                if (zoneList.Items != null)
                {
                    foreach (var zone in zoneList.Items)
                    {
                        GCPZone gcpZone = new GCPZone();
                        gcpZone.Name = zone.Name;
                        // Holds the region reference exactly as Compute returns it on the zone.
                        // DeployHANAToGCP later substitutes this same value for the {region}
                        // token.
                        gcpZone.RegionUrl = zone.Region;
                        ret.Add(gcpZone);
                    }
                }
                zoneRequest.PageToken = zoneList.NextPageToken;
            } while (zoneList.NextPageToken != null);

            return ret;
        }

        /// <summary>
        /// Returns only the VMs in one zone that carry one of the two HANA express licenses on any
        /// attached disk. An exception is shown to the user and the list is returned as far as it
        /// got, so rows from pages read before the failure are kept.
        /// </summary>
        public static List<GCPInstance> GetGCPInstances(GoogleCredential googleCredential, string projectId, string zone)
        {
            List<GCPInstance> ret = new List<GCPInstance>();
            try
            {
                var initializer = new BaseClientService.Initializer();
                initializer.HttpClientInitializer = googleCredential;
                initializer.ApplicationName = "HANA-visualStudio-extension/0.1";
                ComputeService service = new ComputeService(initializer);
                var instanceRequest = service.Instances.List(projectId, zone);
                InstanceList instanceList;
                do
                {
                    instanceList = instanceRequest.Execute();
                    if (instanceList.Items != null)
                    {
                        foreach (var instance in instanceList.Items)
                        {
                            bool isHXEInstance = false;
                            // The break only leaves the license loop of the current disk. The disk
                            // loop keeps running, but once a match is found the flag stays true. A
                            // disk with no license list is treated as an empty one.
                            foreach (AttachedDisk ad in instance.Disks)
                            {
                                foreach (string license in ad.Licenses ?? new List<string>())
                                {
                                    if (license.Equals("https://www.googleapis.com/compute/v1/projects/sap-public/global/licenses/sap-hana-express")) //Server only HXE license
                                    {
                                        isHXEInstance = true;
                                        break;
                                    }
                                    else if (license.Equals("https://www.googleapis.com/compute/v1/projects/sap-public/global/licenses/sap-hanaexpress-serverinclapps")) //full HXE license
                                    {
                                        isHXEInstance = true;
                                        break;
                                    }
                                }
                            }
                            if (isHXEInstance)
                            {
                                GCPInstance gcpInstance = new GCPInstance();
                                gcpInstance.Name = instance.Name;
                                gcpInstance.Status = instance.Status;
                                gcpInstance.CreateTime = instance.CreationTimestamp;
                                // Only the first access config of the first interface is read;
                                // with no access config or no external address IpAddr stays null
                                // and the column shows empty.
                                if (instance.NetworkInterfaces[0].AccessConfigs?[0].NatIP != null)
                                {
                                    gcpInstance.IpAddr = instance.NetworkInterfaces[0].AccessConfigs[0].NatIP;
                                }
                                Regex regex = new Regex("machineTypes/");
                                string inputStr = instance.MachineType;
                                if (regex.IsMatch(inputStr))
                                {
                                    // "machineTypes/" is 13 characters long, so the substring
                                    // starts just after its slash. For example,
                                    // ".../zones/us-central1-a/machineTypes/n1-standard-4" yields
                                    // "n1-standard-4". When the pattern is absent, Type stays
                                    // null.
                                    string type = inputStr.Substring(regex.Match(inputStr).Index + 13);
                                    gcpInstance.Type = type;
                                }
                                ret.Add(gcpInstance);
                            }
                        }
                    }
                    instanceRequest.PageToken = instanceList.NextPageToken;
                } while (instanceList.NextPageToken != null);
            }
            catch (Exception ex)
            {
                // Any failure, including a rejected credential or a missing project, ends up here.
                // The caller still gets a list back, possibly empty, and no exception.
                MessageBox.Show(ex.Message, "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            return ret;
        }

        /// <summary>
        /// Literal tokens searched for in every template line. Each occurrence of a token is
        /// replaced by the matching DeployHANAToGCP argument.
        /// </summary>
        private static string instanceNameKey = "{machine_name}";
        private static string projectIDKey = "{project_id}";
        private static string zoneKey = "{zone}";
        private static string regionKey = "{region}";
        private static string typeKey = "{type}";

        /// <summary>
        /// Builds a Deployment Manager config from one of two fixed templates and submits it as a
        /// new deployment. The instanceName argument becomes the deployment name, which the other
        /// helpers turn into the VM name by adding "-vm". It returns false after showing the error
        /// when building or sending the request fails.
        /// </summary>
        public static bool DeployHANAToGCP(GoogleCredential googleCredential, string instanceName, string projectId, string instanceType, string zoneName, string regionUrl, bool isServerOnlyImage)
        {
            try
            {
                var initializer = new BaseClientService.Initializer();
                initializer.HttpClientInitializer = googleCredential;
                initializer.ApplicationName = "HANA-visualStudio-extension/0.1";
                DeploymentManagerService service = new DeploymentManagerService(initializer);
                string[] content;
                //Prepare template
                if (isServerOnlyImage)
                {
                    content = GCPServerOnlyImageTemplate.content;
                }
                else
                {
                    content = GCPFullImageTemplate.content;
                }
                StringBuilder sbContent = new StringBuilder();
                //Transform to string
                foreach (string line in content)
                {
                    // The replacements run in the order written. A value that itself contained a
                    // later token, such as "{zone}", would be replaced again by that later step.
                    sbContent.Append(line.Replace(instanceNameKey, instanceName).Replace(projectIDKey, projectId).Replace(zoneKey, zoneName).Replace(regionKey, regionUrl).Replace(typeKey, instanceType));
                    // Lines are joined with "\n" only. The last line also ends with one.
                    sbContent.Append("\n");
                }
                //Prepare configure file
                TargetConfiguration targetConfig = new TargetConfiguration();
                targetConfig.Config = new ConfigFile()
                {
                    Content = sbContent.ToString()
                };
                //Prepare deployment
                Deployment deployment = new Deployment();
                // Deployment names must be unique within the project, so inserting a name that
                // already exists fails and lands in the catch block.
                deployment.Name = instanceName;
                deployment.Target = targetConfig;
                //Execute deployment
                DeploymentsResource.InsertRequest request = service.Deployments.Insert(deployment, projectId);
                // Deployment Manager insert starts an operation and returns. True therefore means
                // the request was accepted, not that the VM is running, and DeployStatus is how
                // the progress can be checked afterwards.
                request.Execute();
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
        }

        /// <summary>
        /// Puts the GCPSshInfo public key on the VM named deployName plus "-vm", then writes the
        /// matching private key to a local file. It is the counterpart of EraseDeploySSHKey. Errors
        /// from the Get or SetMetadata calls propagate to the caller.
        /// </summary>
        public static void DeploySSHKey(GoogleCredential googleCredential, string projectId, string zone, string deployName)
        {
            string instanceName = deployName + "-vm";
            var initializer = new BaseClientService.Initializer();
            initializer.HttpClientInitializer = googleCredential;
            initializer.ApplicationName = "HANA-visualStudio-extension/0.1";
            ComputeService service = new ComputeService(initializer);
            //Get finger print
            var instanceRequest = service.Instances.Get(projectId, zone, instanceName);
            Instance instance = instanceRequest.Execute();
            // The fingerprint read here is sent back with SetMetadata. Compute uses it to reject
            // the update if the instance metadata changed in between, so the Get must come first.
            string fingerPrint = instance.Metadata.Fingerprint;
            //Prepare SSH content
            string content = GCPSshInfo.UserName + ":ssh-rsa " + GCPSshInfo.PublicKey + " " + GCPSshInfo.UserName;
            //Deploy SSH key
            Metadata metadata = new Metadata()
            {
                Fingerprint = fingerPrint,
                Items = new List<Metadata.ItemsData>()
            };
            // The list holds only this one entry, and setMetadata treats the items sent as the
            // instance's whole item set. Any other metadata keys on the VM are therefore not kept.
            metadata.Items.Add(new Metadata.ItemsData() { Key = "ssh-keys", Value = content });
            var request = service.Instances.SetMetadata(metadata, projectId, zone, instanceName);
            request.Execute();
            //Save privatekey as file
            if (File.Exists(GCPSshInfo.privateKeyFileName))
            {
                // Removing the old file first means the file written next holds only the current
                // private key.
                File.Delete(GCPSshInfo.privateKeyFileName);
            }
            StreamWriter fs = new StreamWriter(GCPSshInfo.privateKeyFileName);
            fs.Write(GCPSshInfo.PrivateKey);
            fs.Close();
        }

        /// <summary>
        /// Looks up the VM named deployName plus "-vm" and returns the first non-null external NAT
        /// address it finds. It walks every interface and every access config, unlike the list
        /// view, which reads only the first ones. It returns null when the VM has no external
        /// address.
        /// </summary>
        public static string GetInstanceIP(GoogleCredential googleCredential, string projectId, string zone, string deployName)
        {
            string instanceName = deployName + "-vm";
            var initializer = new BaseClientService.Initializer();
            initializer.HttpClientInitializer = googleCredential;
            initializer.ApplicationName = "HANA-visualStudio-extension/0.1";
            ComputeService service = new ComputeService(initializer);
            var instanceRequest = service.Instances.Get(projectId, zone, instanceName);
            Instance instance = instanceRequest.Execute();
            foreach (var networkInterface in instance.NetworkInterfaces)
            {
                foreach (var accessConfig in networkInterface.AccessConfigs ?? new List<AccessConfig>())
                {
                    if (accessConfig.NatIP != null)
                    {
                        return accessConfig.NatIP;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Undoes DeploySSHKey by sending an empty metadata item list with the current fingerprint,
        /// which drops the ssh-keys entry. It then deletes the local private key file.
        /// </summary>
        public static void EraseDeploySSHKey(GoogleCredential googleCredential, string projectId, string zone, string deployName)
        {
            string instanceName = deployName + "-vm";
            var initializer = new BaseClientService.Initializer();
            initializer.HttpClientInitializer = googleCredential;
            initializer.ApplicationName = "HANA-visualStudio-extension/0.1";
            ComputeService service = new ComputeService(initializer);
            //Get finger print
            var instanceRequest = service.Instances.Get(projectId, zone, instanceName);
            Instance instance = instanceRequest.Execute();
            string fingerPrint = instance.Metadata.Fingerprint;
            //Remove SSH key
            Metadata metadata = new Metadata()
            {
                Fingerprint = fingerPrint,
                Items = new List<Metadata.ItemsData>()
            };
            // An empty Items list clears every metadata item on the instance, not only ssh-keys.
            var request = service.Instances.SetMetadata(metadata, projectId, zone, instanceName);
            request.Execute();
            //Remove privatekey as file
            if (File.Exists(GCPSshInfo.privateKeyFileName))
            {
                File.Delete(GCPSshInfo.privateKeyFileName);
            }
        }


        /// <summary>
        /// Pages through all deployments of the project and returns the first one whose name
        /// matches exactly. A null result can mean either that no deployment has that name or that
        /// a request failed, because the catch block hides the error.
        /// </summary>
        public static Deployment DeployStatus(GoogleCredential googleCredential, string projectId, string deploymentName)
        {
            try
            {
                var initializer = new BaseClientService.Initializer();
                initializer.HttpClientInitializer = googleCredential;
                initializer.ApplicationName = "HANA-visualStudio-extension/0.1";
                DeploymentManagerService service = new DeploymentManagerService(initializer);
                //Get all deployment and find fit one, can't find direct way to get specific deployment
                var request = service.Deployments.List(projectId);
                DeploymentsListResponse listResponse;
                do
                {
                    listResponse = request.Execute();
                    if (listResponse.Deployments != null)
                    {
                        foreach (var dp in listResponse.Deployments)
                        {
                            if (dp.Name == deploymentName)
                            {
                                return dp;
                            }
                        }
                    }
                    request.PageToken = listResponse.NextPageToken;
                } while (listResponse.NextPageToken != null);
            }
            catch (Exception)
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// Deletes the whole deployment behind a VM, which removes every resource the template
        /// created and not just the VM. The instance name must end in the three-character "-vm"
        /// suffix. Errors propagate to the caller.
        /// </summary>
        public static void DeleteInstance(GoogleCredential googleCredential, string projectId, string instanceName)
        {
            var initializer = new BaseClientService.Initializer();
            initializer.HttpClientInitializer = googleCredential;
            initializer.ApplicationName = "HANA-visualStudio-extension/0.1";
            DeploymentManagerService service = new DeploymentManagerService(initializer);
            //Because HANA create more resources, instanceName = deploymentName + "-vm", get deploymentName to delete whole deployment
            var request = service.Deployments.Delete(projectId, instanceName.Substring(0, instanceName.Length - 3));
            request.Execute();
        }
    }
}
