using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Auth;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Util.Store;
using Newtonsoft.Json.Linq;

namespace HXEToolBox.DDEXSupport.GCPSupport
{
    /// <summary>
    /// A Google account signed in to through the browser; its refresh token gives the credential
    /// the cloud calls are made with.
    /// </summary>
    public class GCPAccount
    {
        public string Name { get; set; }

        public string RefreshToken { get; set; }

        public GoogleCredential GetGoogleCredential()
        {
            return GoogleCredential.FromJson(new JObject
            {
                ["type"] = "authorized_user",
                ["client_id"] = GCPAccountManager.ClientSecrets.ClientId,
                ["client_secret"] = GCPAccountManager.ClientSecrets.ClientSecret,
                ["refresh_token"] = RefreshToken,
            }.ToString());
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public static class GCPAccountManager
    {
        public static readonly ClientSecrets ClientSecrets = new ClientSecrets
        {
            ClientId = "<gcp-client-id>",
            ClientSecret = "<gcp-client-secret>"
        };

        private static readonly string[] Scopes = { "openid", "email", "https://www.googleapis.com/auth/cloud-platform" };

        /// <summary>
        /// Opens the browser to sign in; the signed-in account is added to the store under its
        /// e-mail address. No token is kept from an earlier sign-in, so each call signs in.
        /// </summary>
        public static async Task StartAddAccountFlowAsync()
        {
            string user = "account" + (GCPAccountsStore.Instance.AccountsList.Count + 1);
            UserCredential credential = await GoogleWebAuthorizationBroker.AuthorizeAsync(ClientSecrets, Scopes, user, CancellationToken.None, new NullDataStore());
            GoogleJsonWebSignature.Payload identity = await GoogleJsonWebSignature.ValidateAsync(credential.Token.IdToken);
            GCPAccountsStore.Instance.AddAccount(new GCPAccount { Name = identity.Email, RefreshToken = credential.Token.RefreshToken });
        }
    }

    /// <summary>
    /// The accounts signed in to in this session.
    /// </summary>
    public sealed class GCPAccountsStore
    {
        public static readonly GCPAccountsStore Instance = new GCPAccountsStore();

        private readonly List<GCPAccount> _accounts = new List<GCPAccount>();

        public List<GCPAccount> AccountsList
        {
            get { return new List<GCPAccount>(_accounts); }
        }

        public void AddAccount(GCPAccount account)
        {
            _accounts.RemoveAll(a => a.Name == account.Name);
            _accounts.Add(account);
        }

        public void DeleteAccount(GCPAccount account)
        {
            _accounts.Remove(account);
        }
    }
}
