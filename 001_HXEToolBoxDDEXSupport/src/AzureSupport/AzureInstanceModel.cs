/*
 * Builds and submits an Azure Resource Manager deployment from values a wizard assigns to the
 * public properties. Deploy checks that the resource group is new, loads the JSON template chosen
 * by the serverOnly flag and the shared parameter file, and fills their placeholder tokens. It
 * then creates the group, polls until the group exists and posts the deployment. GetDeployStatus
 * reads that deployment's operations by the name Deploy stored, and GetLocationList lists regions
 * for the selected subscription. Every request uses the access token of AzureAccountManager's
 * current account, so a signed-in account is required.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows;

namespace HXEToolBox.DDEXSupport.AzureSupport
{
    public class AzureInstanceModel
    {
        //Params Wizard
        public String SubscriptionId { get; set; }
        /// <summary>
        /// Only Name is read here: it names the group to create and seeds the virtual network and
        /// storage account names.
        /// </summary>
        public AzureResourceGroup ResourceGroup { get; set; }
        public String Location { get; set; }
        public String VmName { get; set; }
        public String VmSize { get; set; }
        public String UserName { get; set; }
        public String Pass { get; set; }

        //constant arrays
        static String RESOURCE_GROUP_PH = "{resource-group}";
        /// <summary>
        /// This token and those below it are replaced only in the parameter file text; a token the
        /// file lacks leaves the text unchanged.
        /// </summary>
        static String LOCATION_PH = "{location}";
        static String VM_NAME_PH = "{vm-name}";
        static String VM_SIZE_PH = "{vm-size}";
        static String USER_NAME_PH = "{user-name}";
        static String PASS_PH = "{pass}";
        static String VIRTUAL_NETWORK_PH = "{virtual-network}";
        static String NETWORK_INTERFACE_PH = "{network-interface}";
        static String NETWORK_SG_PH = "{network-sg}";
        static String STORAGE_ACCOUNT_PH = "{storage-account}";
        static String PUBLIC_IP_PH = "{public-ip}";
        /// <summary>
        /// Relative to the folder of this assembly, since getJsonFileContents combines them with
        /// it.
        /// </summary>
        static String TEMPLATE_SERVER_FILE = "AzureSupport/ServerOnlyTemplate.json";
        static String TEMPLATE_FULL_FILE = "AzureSupport/FullImageTemplate.json";
        static String PARAM_FILE = "AzureSupport/DeployParam.json";

        private Boolean serverOnly;
        private String templateString;
        private String paramString;
        /// <summary>
        /// Set by Deploy; before that, GetDeployStatus formats null as an empty deployment name in
        /// its URL.
        /// </summary>
        private String deploymentName;

        public AzureInstanceModel(Boolean serverOnly)
        {
            this.serverOnly = serverOnly;
        }

        public String GetDeployStatus()
        {
            return RESTUtils.HTTPGet(
                String.Format("https://management.azure.com/subscriptions/{0}/", SubscriptionId) +
                String.Format("resourcegroups/{0}/providers/Microsoft.Resources/", ResourceGroup.Name) +
                String.Format("deployments/{0}/operations?api-version=2018-02-01", deploymentName),
                AzureAccountManager.Instance().CurrentAccount.AccessToken);
        }

        public Boolean Deploy()
        {
            //Now we can start building our JSON stings for the Deployment
            try
            {
                // A successful GET means the group exists, so deployment stops before anything is
                // created. Non-404 errors from the check also land in the catch below.
                if(checkResourceGroup() == true)
                {
                    throw new Exception(String.Format("The resource group: {0} has existed, please input a new resource group name!", ResourceGroup.Name));
                }

                //Parse the Deployment Template
                if (serverOnly)
                {
                    // The template gets only the resource group token, by plain text replacement
                    // without the JSON escaping that replaceParam applies.
                    templateString = getJsonFileContents(TEMPLATE_SERVER_FILE)
                        .Replace(RESOURCE_GROUP_PH, ResourceGroup.Name);
                    deploymentName = "sap.hanaexpressserveronly";
                } else { 
                    templateString = getJsonFileContents(TEMPLATE_FULL_FILE)
                        .Replace(RESOURCE_GROUP_PH, ResourceGroup.Name);
                    deploymentName = "sap.hanaexpressserverinclapps";
                }

                //Parse the Params
                paramString = getJsonFileContents(PARAM_FILE);
                // Each value is escaped as JSON string content, so quotes or backslashes in a
                // value keep the JSON structure.
                replaceParam(LOCATION_PH, Location);
                replaceParam(VM_NAME_PH, VmName);
                replaceParam(VM_SIZE_PH, VmSize);
                replaceParam(USER_NAME_PH, UserName);
                replaceParam(PASS_PH, Pass);
                replaceParam(VIRTUAL_NETWORK_PH, ResourceGroup.Name+ "-vnet");
                // getRandomNum(1) always seeds Random with 1, so this suffix is the same
                // three-digit number on each call.
                replaceParam(NETWORK_INTERFACE_PH, VmName + getRandomNum(1));
                replaceParam(NETWORK_SG_PH, VmName + "-nsg");
                // A storage account name takes only lower-case letters and digits, 24 at most. For
                // example, My_rg-1 becomes myrg1 followed by a three-digit number.
                string storageName = Regex.Replace(ResourceGroup.Name.ToLower(), "[^a-z0-9]", "");
                // At most 21 characters are kept so that, with the three-digit suffix, the name is
                // at most 24 characters. A 30-character name keeps its first 21, and a name with
                // no letters or digits yields only the suffix.
                replaceParam(STORAGE_ACCOUNT_PH, storageName.Substring(0, Math.Min(storageName.Length, 21)) + getRandomNum(9));
                replaceParam(PUBLIC_IP_PH, VmName + "-ip");

                //After all the preparation we can start deploy the instance
                //1. Create resource group
                //2. Check if successed
                //3. Deploy instance
                createResourceGroup();

                //Check if resource group has been created
                while (checkResourceGroup() == false)
                {
                    // Polls once a second on the calling thread until the group's GET succeeds. A
                    // non-404 error ends the loop by throwing into the catch below.
                    System.Threading.Thread.Sleep(1000);
                }
                startDeployment();
            } catch (Exception ex)
            {
                // Any failure, including one after createResourceGroup, is shown and reported as
                // false; a group created before the failure is left in place.
                MessageBox.Show(ex.Message, "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the signed-in account's selected subscription rather than SubscriptionId, and
        /// returns the name field of each entry in the response's value array, in response order.
        /// </summary>
        public static List<String> GetLocationList()
        {
            List<String> locations = new List<String>();
            String responseString = RESTUtils.HTTPGet("https://management.azure.com/subscriptions/" +
                String.Format("{0}/locations?api-version=2016-06-01", AzureAccountManager.Instance().CurrentAccount.SelectedSubscription.SubscriptionId),
                AzureAccountManager.Instance().CurrentAccount.AccessToken);
            JObject jsonLocations = JObject.Parse(responseString);
            JArray locationArray = (JArray) jsonLocations["value"];
            foreach (JToken item in locationArray)
            {
                locations.Add(((JValue)item["name"]).ToString());
            }
            return locations;
        }

        /// <summary>
        /// Sends a body of the form {properties:{template, mode, parameters}}. Incremental mode
        /// leaves resources in the group that are absent from the template untouched.
        /// </summary>
        private void startDeployment()
        {
            String deployConfigUri = String.Format("https://management.azure.com/subscriptions/{0}/", SubscriptionId) + 
                String.Format("resourcegroups/{0}/providers/Microsoft.Resources/", ResourceGroup.Name) +
                String.Format("deployments/{0}?api-version=2015-01-01", deploymentName);

            JObject propertiesJson = new JObject();
            propertiesJson["template"] = JObject.Parse(templateString);
            propertiesJson["mode"] = "Incremental";
            // The parameter file needs a top-level parameters key, and JObject.Parse throws if the
            // replaced text is no longer valid JSON.
            propertiesJson["parameters"] = JObject.Parse(paramString)["parameters"];

            //Generate the Request Body
            JObject requestBodyJson = new JObject();
            requestBodyJson["properties"] = propertiesJson;

            // Make the request
            string requestBodyString = JsonConvert.SerializeObject(requestBodyJson);
            RESTUtils.HTTPPost(deployConfigUri, requestBodyString, AzureAccountManager.Instance().CurrentAccount.AccessToken);
        }

        /// <summary>
        /// Parses the file as a JSON object and returns it re-serialized, so the file must hold a
        /// valid object. Every placeholder in it must therefore sit inside a JSON string, which is
        /// why replaceParam inserts escaped text without quotes.
        /// </summary>
        private String getJsonFileContents(String pathToJson)
        {
            //Read the existing template
            JObject rtnObj = new JObject();
            // The path is relative to the add-in folder, whatever the host's working directory.
            using (StreamReader r = System.IO.File.OpenText(Path.Combine(Path.GetDirectoryName(typeof(AzureInstanceModel).Assembly.Location), pathToJson)))
            {
                using (JsonTextReader reader = new JsonTextReader(r))
                {
                    rtnObj = (JObject)JObject.ReadFrom(reader);
                }
            }
            return rtnObj.ToString();
        }

        /// <summary>
        /// Only a 404 from the GET means the group does not exist; network or authentication
        /// errors are thrown to the caller.
        /// </summary>
        private Boolean checkResourceGroup()
        {
            String deployConfigUri = String.Format("https://management.azure.com/subscriptions/{0}", SubscriptionId) +
                String.Format("/resourcegroups/{0}?api-version=2018-02-01",ResourceGroup.Name);
            try
            {
                RESTUtils.HTTPGet(deployConfigUri,AzureAccountManager.Instance().CurrentAccount.AccessToken);
            }
            catch (WebException ex) when ((ex.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
            {
                return false;
            }
            return true;
        }

        private void createResourceGroup()
        {
            String deployConfigUri = String.Format("https://management.azure.com/subscriptions/{0}/resourcegroups/{1}?api-version=2015-01-01",
                SubscriptionId, ResourceGroup.Name);
         
            // Doubled braces are literal braces, so a Location of westus gives { "location":
            // "westus" }.
            String jsonContent = String.Format("{{ \"location\": \"{0}\" }}",Location);
            RESTUtils.HTTPPost(deployConfigUri, jsonContent, AzureAccountManager.Instance().CurrentAccount.AccessToken);
        }

        /// <summary>
        /// JsonConvert.ToString returns a quoted JSON literal: the value a"b becomes "a\"b", and
        /// trimming the outer quotes leaves a\"b. That text replaces every occurrence of the token
        /// inside the quotes already in the file.
        /// </summary>
        private void replaceParam(String key, String value)
        {
            string quoted = JsonConvert.ToString(value);
            paramString = paramString.Replace(key, quoted.Substring(1, quoted.Length - 2));
        }

        /// <summary>
        /// Random.Next excludes its upper bound, so the result lies between 100 and 998 and always
        /// has three digits. The same seed gives the same number on each call.
        /// </summary>
        private String getRandomNum(int seed)
        {
            Random deviceNum = new Random(seed);
            int maxRandomNum = 999;
            int minRandomNum = 100;
            return deviceNum.Next(minRandomNum, maxRandomNum).ToString().Trim();
        }
    }
}
