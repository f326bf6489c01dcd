/*
 * Static SSH user name, key pair strings, and a private key file path under the temp directory.
 */
using System.IO;

namespace HXEToolBox.DDEXSupport.GCPSupport {
    class GCPSshInfo
    {
        public static string UserName = "hana_vs_deploy_user";

        public static string PublicKey = "<SSH_PUBLIC_KEY>";

        public static string PrivateKey = "<SSH_PRIVATE_KEY>";

        public static string privateKeyFileName = Path.GetTempPath()+"vs_hana_extension_gcp_pk";
    }
}
