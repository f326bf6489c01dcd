/*
 * Signs a user in to Azure Active Directory through ADAL and keeps one account, with its access
 * token and subscription list, in a single shared manager. Instance creates that manager on its
 * first call and returns the same object afterwards, so every caller sees the same CurrentAccount.
 * AddAccount must succeed before code such as AzureInstanceModel reads CurrentAccount.AccessToken.
 * Until then, and again after RemoveAccount, the account is null.
 */
using Microsoft.IdentityModel.Clients.ActiveDirectory;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System.Windows;

namespace HXEToolBox.DDEXSupport.AzureSupport
{
    internal class AzureAccount
    {
        public String Name { get; set; }
        public String AccessToken { get; set; }
        /// <summary>
        /// AddAccount leaves this unset, and GetLocationList in AzureInstanceModel reads its
        /// SubscriptionId, so it must be assigned before that call.
        /// </summary>
        public SubscriptionInfo SelectedSubscription { get; set; }
        public List<SubscriptionInfo> SubscriptionList { get; set; }
    }

    internal class SubscriptionInfo
    {
        public String SubscriptionName { get; set; }
        public String SubscriptionId { get; set; }
    }

    internal sealed class AzureAccountManager
    {
        // Configuration Values for authentication
        private static String clientId = "<azure-client-id>";
        private static String resourceId = "https://management.azure.com/";
        private Uri redirectUri = new Uri("https://hanavsidesupport");

        private AuthenticationContext _authContext;
        private AzureAccount _account;
        private static AzureAccountManager _accountManager;

        private AzureAccountManager()
        {
            _account = null;
        }

        public static AzureAccountManager Instance()
        {
            if (_accountManager == null)
            {
                _accountManager = new AzureAccountManager();
            }
            return _accountManager;
        }

        /// <summary>
        /// Null until AddAccount succeeds, after a failed AddAccount, and after RemoveAccount.
        /// </summary>
        public AzureAccount CurrentAccount
        {
            get { return _account; }
        }

        /// <summary>
        /// Returns false only when token acquisition fails. Errors from the subscription request or
        /// its parsing are not caught here, so they reach the caller with the account still null.
        /// </summary>
        public async Task<Boolean> AddAccount()
        {
            // Cleared first so a failed sign-in does not leave the previous account in place.
            _account = null;
            _authContext = new AuthenticationContext("https://login.windows.net/common/oauth2/authorize");
            
            //Ask the user to log in and get the access token.
            AuthenticationResult accountInfo;
            try
            {
                // PromptBehavior.Auto shows the sign-in dialog only when ADAL has no usable cached
                // token for this client and resource.
                accountInfo = await _authContext.AcquireTokenAsync(resourceId, clientId, redirectUri, new PlatformParameters(PromptBehavior.Auto));
            } catch (Exception ex)
            {
                ShowErrorMessage(ex.Message);
                return false;
            }

            // The response must be a JSON object whose value key holds a list of objects; a
            // missing value key throws KeyNotFoundException.
            IDictionary<String, List<IDictionary<String, Object>>> obj = JsonConvert.DeserializeObject<IDictionary<String, List<IDictionary<String, Object>>>>(
                RESTUtils.HTTPGet("https://management.azure.com/subscriptions?api-version=2017-05-10", accountInfo.AccessToken));

            //List of subscriptions
            List<SubscriptionInfo> subList = new List<SubscriptionInfo>();
            foreach (IDictionary<String, Object> item in obj["value"])
            {
                // The casts need subscriptionId and displayName to be JSON strings, and a missing
                // key throws.
                String id = (String)item["subscriptionId"];
                String name = (String)item["displayName"];
                subList.Add(new SubscriptionInfo(){
                    SubscriptionId = id,
                    SubscriptionName = name
                });
            }

            // Save the account with its access token and subscriptions
            _account = new AzureAccount()
            {
                Name = accountInfo.UserInfo.DisplayableId,
                AccessToken = accountInfo.AccessToken,
                SubscriptionList = subList
            };

            return true;
        }

        public void RemoveAccount()
        {
            _account = null;
            _authContext = null;
        }

        /// <summary>
        /// Sends an unauthenticated GET for the subscription and reads the 401 reply. From the
        /// WWW-Authenticate header it takes the first comma-separated part, the segment after its
        /// first '=', and then the 36 characters that follow the last '/'. Any other outcome,
        /// including a successful response, returns null.
        /// </summary>
        private async static Task<string> GetDirectoryForSubscription(string subscriptionId)
        {
            String directoryId = null;
            // Make a dummy request to get the tenant Id
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(String.Format("https://management.azure.com/subscriptions/{0}?api-version=2014-04-01", subscriptionId));
            request.Method = "GET";
            request.UserAgent = "http://www.toolbox.example/cloudstack";

            try
            {
                await request.GetResponseAsync();
            }
            catch (WebException e)
            {
                if (e.Response != null && ((HttpWebResponse)e.Response).StatusCode == HttpStatusCode.Unauthorized)
                {
                    // Find the auth URL to find our Tenant ID
                    string url = e.Response.Headers["WWW-Authenticate"].Split(',')[0].Split('=')[1];

                    //Extract the directory ID
                    directoryId = url.Substring(url.LastIndexOf('/') + 1, 36);
                }
            }

            return directoryId;
        }

        private void ShowErrorMessage(String errMes)
        {
            MessageBox.Show(errMes, "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
