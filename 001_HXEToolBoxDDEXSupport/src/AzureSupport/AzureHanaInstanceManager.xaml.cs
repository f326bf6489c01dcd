/*
 * Drives an Azure deployment from one window, in a fixed order. Sign-in fills the account label
 * and the subscription list. Choosing a subscription sets it on the current account and loads the
 * locations. Deploy builds an AzureInstanceModel from the form and refuses to run without an
 * account, a selected subscription and a location. A model whose Deploy returns true is kept in
 * _model, and Status asks that model for its deployment's operations and lists each resource's
 * provisioning state. Sign-out clears the account and both lists but leaves _model set.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json.Linq;

namespace HXEToolBox.DDEXSupport.AzureSupport
{
    /// <summary>
    /// Signs in to Azure, takes the subscription, location, size and names of a new instance,
    /// deploys it and shows the state of the deployment's operations.
    /// </summary>
    public partial class AzureHanaInstanceManager : Window
    {
        /// <summary>
        /// The last deployment that started. It is null until a Deploy succeeds, and Status does
        /// nothing while it is null; a later successful Deploy replaces it.
        /// </summary>
        private AzureInstanceModel _model;

        public AzureHanaInstanceManager()
        {
            InitializeComponent();
        }

        private async void buttonSignIn_Click(object sender, RoutedEventArgs e)
        {
            // Fills the form only when AddAccount reports success, so a cancelled or failed
            // sign-in leaves the label and the list as they were.
            if (await AzureAccountManager.Instance().AddAccount())
            {
                labelAccount.Content = AzureAccountManager.Instance().CurrentAccount.Name;
                comboBoxSubscription.ItemsSource = AzureAccountManager.Instance().CurrentAccount.SubscriptionList;
            }
        }

        private void buttonSignOut_Click(object sender, RoutedEventArgs e)
        {
            AzureAccountManager.Instance().RemoveAccount();
            labelAccount.Content = null;
            comboBoxSubscription.ItemsSource = null;
            comboBoxLocation.ItemsSource = null;
        }

        private void comboBoxSubscription_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            AzureAccount account = AzureAccountManager.Instance().CurrentAccount;
            // A selection change with no account or no selected item, as when the list has just
            // been emptied, is ignored.
            if (account == null || comboBoxSubscription.SelectedItem == null)
            {
                return;
            }
            account.SelectedSubscription = (SubscriptionInfo)comboBoxSubscription.SelectedItem;
            comboBoxLocation.ItemsSource = AzureInstanceModel.GetLocationList();
        }

        private void buttonDeploy_Click(object sender, RoutedEventArgs e)
        {
            AzureAccount account = AzureAccountManager.Instance().CurrentAccount;
            if (account == null || account.SelectedSubscription == null || comboBoxLocation.SelectedItem == null)
            {
                MessageBox.Show("Please sign in and choose a subscription and a location!", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // IsChecked is a bool?, so comparing it with true treats an unset button as false.
            // Text fields are trimmed, but the size combo's text and the password are taken as
            // they are.
            var model = new AzureInstanceModel(radioServerOnly.IsChecked == true)
            {
                SubscriptionId = account.SelectedSubscription.SubscriptionId,
                ResourceGroup = new AzureResourceGroup { Name = textBoxResourceGroup.Text.Trim() },
                Location = (string)comboBoxLocation.SelectedItem,
                VmName = textBoxVmName.Text.Trim(),
                VmSize = comboBoxSize.Text,
                UserName = textBoxUserName.Text.Trim(),
                Pass = passwordBox.Password
            };
            // A false result leaves the earlier _model and the status text unchanged.
            if (model.Deploy())
            {
                _model = model;
                textBoxStatus.Text = "Deploying " + model.VmName + " into " + model.ResourceGroup.Name + "...";
            }
        }

        private void buttonStatus_Click(object sender, RoutedEventArgs e)
        {
            if (_model == null)
            {
                return;
            }
            try
            {
                // The status JSON's value array holds one entry per operation, and each entry
                // becomes a line such as "myvm: Succeeded". The ?. gives an empty name for an
                // operation without a targetResource; a missing properties or value object throws
                // and is caught below.
                JArray operations = (JArray)JObject.Parse(_model.GetDeployStatus())["value"];
                textBoxStatus.Text = string.Join(Environment.NewLine, operations.Select(operation =>
                    operation["properties"]["targetResource"]?["resourceName"] + ": " + operation["properties"]["provisioningState"]));
            }
            catch (Exception ex)
            {
                // Any failure, whether in the request or in the parsing, shows only its message in
                // the status box.
                textBoxStatus.Text = ex.Message;
            }
        }
    }
}
