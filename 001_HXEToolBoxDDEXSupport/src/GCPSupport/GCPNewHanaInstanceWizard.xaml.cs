/*
 * Starts a deployment from the entered name, the machine type and the server-only choice, then
 * polls its status every five seconds until its operation reports DONE. The account, project and
 * zone are fixed at construction. _deploymentName, set by Deploy, is what each poll and the later
 * SSH-key and address calls use. After a successful start the deploy button is disabled, so one
 * window follows one deployment.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Google.Apis.DeploymentManager.v2.Data;

namespace HXEToolBox.DDEXSupport.GCPSupport
{
    /// <summary>
    /// Deploys a new instance in the chosen project and zone, follows the deployment until it is
    /// done, then puts the SSH key on the machine and shows its address.
    /// </summary>
    public partial class GCPNewHanaInstanceWizard : Window
    {
        private readonly GCPAccount _account;
        private readonly GCPProject _project;
        private readonly GCPZone _zone;
        /// <summary>
        /// A DispatcherTimer ticks on the UI thread, so ShowStatus can set the text block directly;
        /// each tick makes its cloud calls synchronously on that thread.
        /// </summary>
        private readonly DispatcherTimer _statusTimer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(5) };
        private string _deploymentName;

        public GCPNewHanaInstanceWizard(GCPAccount account, GCPProject project, GCPZone zone)
        {
            InitializeComponent();
            _account = account;
            _project = project;
            _zone = zone;
            // Hooked once here; the Start call in Deploy begins the polling.
            _statusTimer.Tick += (sender, e) => ShowStatus();
        }

        private void buttonDeploy_Click(object sender, RoutedEventArgs e)
        {
            _deploymentName = textBoxName.Text.Trim();
            // The name is trimmed first, so a name made only of spaces is refused.
            if (_deploymentName.Length == 0)
            {
                MessageBox.Show("Please give the instance a name!", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            if (GCPDeployManager.DeployHANAToGCP(_account.GetGoogleCredential(), _deploymentName, _project.ProjectId, comboBoxType.Text, _zone.Name, _zone.RegionUrl, radioServerOnly.IsChecked == true))
            {
                buttonDeploy.IsEnabled = false;
                textBlockStatus.Text = "Deploying " + _deploymentName + "...";
                _statusTimer.Start();
            }
        }

        private void ShowStatus()
        {
            Deployment deployment = GCPDeployManager.DeployStatus(_account.GetGoogleCredential(), _project.ProjectId, _deploymentName);
            // A missing result, a missing operation or any status other than DONE just waits for
            // the next tick; the timer keeps running until a poll sees DONE.
            if (deployment == null || deployment.Operation == null || deployment.Operation.Status != "DONE")
            {
                return;
            }
            _statusTimer.Stop();
            // A DONE operation can still carry errors. Their messages are joined with spaces, and
            // no key is deployed.
            if (deployment.Operation.Error != null)
            {
                textBlockStatus.Text = "Deployment failed: " + string.Join(" ", deployment.Operation.Error.Errors.Select(error => error.Message));
                return;
            }
            // The key goes on the machine before the address is shown, because the message tells
            // the user to sign in with that key. The machine is reported as the deployment name
            // followed by "-vm".
            GCPDeployManager.DeploySSHKey(_account.GetGoogleCredential(), _project.ProjectId, _zone.Name, _deploymentName);
            string ip = GCPDeployManager.GetInstanceIP(_account.GetGoogleCredential(), _project.ProjectId, _zone.Name, _deploymentName);
            textBlockStatus.Text = string.Format("{0}-vm is running at {1}. Sign in as {2} with the private key in {3}.",
                _deploymentName, ip, GCPSshInfo.UserName, GCPSshInfo.privateKeyFileName);
        }
    }
}
