/*
 * Defines the row type for the instance list and the window that drives the GCPDeployManager
 * calls. Choosing an account loads its projects, choosing a project loads its zones, and each such
 * choice clears every selection below it. The four _selected fields are the state that the buttons
 * check before they act. Refresh, New Instance and Terminate then list HANA express VMs for the
 * chosen zone, open the creation wizard, or delete a VM's whole deployment, and each turns a
 * failure into a message box.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace HXEToolBox.DDEXSupport.GCPSupport
{
    /// <summary>
    /// A row of the instance list view, filled only by GetGCPInstances. IpAddr and Type stay null
    /// when the VM has no external address or no recognisable machine type.
    /// </summary>
    public class GCPInstance
    {
        public string Name { get; set; }
        public string Status { get; set; }
        public string CreateTime { get; set; }
        public string IpAddr { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// Interaction logic for GCPHanaInstanceManager.xaml
    /// </summary>
    public partial class GCPHanaInstanceManager : Window
    {
        /// <summary>
        /// These fields mirror the current choices in the combo boxes and the list view. An
        /// upstream change nulls every field below it, so a non-null zone always belongs to the
        /// current project and account.
        /// </summary>
        GCPAccount _selectedAccount = null;
        GCPProject _selectedProject = null;
        GCPZone _selectedZone = null;
        GCPInstance _selectedInstance = null;
        /// <summary>
        /// Fills the account combo box from the account store as soon as the window is built.
        /// </summary>
        public GCPHanaInstanceManager()
        {
            InitializeComponent();
            RefreshProfileList();
        }

        /// <summary>
        /// Starts the browser sign-in before showing the notice, so the login can go ahead while
        /// the blocking message box is open. It awaits afterwards and shows any failure. The
        /// profile list is refreshed whether the sign-in succeeded or not.
        /// </summary>
        public async void buttonAddProfile_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;
            var task = GCPAccountManager.StartAddAccountFlowAsync();
            MessageBox.Show("A browser window has been open to login into your account!",
                                "Notice", MessageBoxButton.OK, MessageBoxImage.Information);
            try
            {
                await task;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            
            RefreshProfileList();
            this.Cursor = Cursors.Arrow;
        }

        public void buttonDeleteProfile_Click(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;
            if (_selectedAccount == null)
            {
                MessageBox.Show("Please select an account to delete!",
                                "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else
            {
                // The account is removed from the store before the list is rebound, so the
                // refreshed combo box no longer offers it. All four selections and the instance
                // rows are cleared with it.
                GCPAccountsStore.Instance.DeleteAccount(_selectedAccount);
                _selectedAccount = null;
                _selectedProject = null;
                _selectedZone = null;
                _selectedInstance = null;
                listViewInstance.ItemsSource = null;
                //refresh project when delete 
                RefreshProfileList();
                comboBoxProject.SelectedItem = null;
                comboBoxRegions.SelectedItem = null;
            }
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Shared selection handler for all four controls, dispatched on sender. Each branch acts
        /// only on a non-null selection, so clearing a control's SelectedItem elsewhere starts no
        /// reload. The finally block resets the cursor, including in branches that never set it to
        /// Wait.
        /// </summary>
        private void setProperty(object sender, RoutedEventArgs e)
        {
            try
            {
                if (sender == comboBoxProfiles && comboBoxProfiles.SelectedItem != null) //when select different Profile,refresh project list
                {
                    this.Cursor = Cursors.Wait;
                    _selectedAccount = comboBoxProfiles.SelectedItem as GCPAccount;
                    if (_selectedAccount != null)
                    {
                        //There's no free api for SAP to get project ID, use this to get 
                        List<GCPProject> projects = GCPDeployManager.GetGCPProjects(_selectedAccount.GetGoogleCredential());
                        comboBoxProject.ItemsSource = projects;
                    }
                    //reset region since change account
                    comboBoxRegions.ItemsSource = null;
                    _selectedProject = null;
                    _selectedZone = null;
                    _selectedInstance = null;
                    listViewInstance.ItemsSource = null;
                }

                if (sender == comboBoxProject && comboBoxProject.SelectedItem != null)
                {
                    this.Cursor = Cursors.Wait;
                    _selectedProject = comboBoxProject.SelectedItem as GCPProject;
                    if (_selectedProject != null)
                    {
                        List<GCPZone> zones = GCPDeployManager.GetGCPZones(_selectedAccount.GetGoogleCredential(), _selectedProject.ProjectId);
                        comboBoxRegions.ItemsSource = zones;
                    }
                    _selectedZone = null;
                    _selectedInstance = null;
                    listViewInstance.ItemsSource = null;
                }

                if (sender == comboBoxRegions && comboBoxRegions.SelectedItem != null)
                {
                    _selectedZone = comboBoxRegions.SelectedItem as GCPZone;
                }

                if (sender == listViewInstance && listViewInstance.SelectedItem != null)
                {
                    _selectedInstance = listViewInstance.SelectedItem as GCPInstance;
                }
            }
            catch (Exception ex)
            {
                // On failure the project and zone choices are cleared, and the account choice is
                // cleared only when the account combo box caused the error. The user must then
                // pick again from the top of the chain.
                comboBoxRegions.SelectedItem = null;
                comboBoxProject.SelectedItem = null;
                _selectedProject = null;
                _selectedZone = null;
                if (sender == comboBoxProfiles)
                {
                    comboBoxProfiles.SelectedItem = null;
                    _selectedAccount = null;
                }
                string msg;
                // A Google API error carries the service's own message in Error, which is shown in
                // place of the generic exception text.
                if (ex is Google.GoogleApiException)
                {
                    msg = ((Google.GoogleApiException)ex).Error.Message;
                }
                else
                {
                    msg = ex.Message;
                }
                MessageBox.Show(msg, "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }


        private void RefreshProfileList()
        {
            //No API exist for get detail profile project, just use manual always list all project
            IEnumerable<GCPAccount> profiles = GCPAccountsStore.Instance.AccountsList;
            comboBoxProfiles.ItemsSource = profiles;
        }

        /// <summary>
        /// Checks the account, project and zone in that order, and the first missing one becomes
        /// the message shown. The chosen objects are then handed to the wizard.
        /// </summary>
        private void buttonNewInstance_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Wait;
                if (_selectedAccount == null)
                {
                    throw new Exception("Please select a GCP account!");
                }
                if (_selectedProject == null)
                {
                    throw new Exception("Please select a GCP project!");
                }
                if (_selectedZone == null)
                {
                    throw new Exception("Please select a region!");
                }
                GCPNewHanaInstanceWizard wizard = new GCPNewHanaInstanceWizard(_selectedAccount, _selectedProject, _selectedZone);
                wizard.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                wizard.Height = 220;
                wizard.Width = 410;
                // Show opens the wizard without blocking, so this window stays usable and the
                // instance list is not reloaded when the wizard closes.
                wizard.Show();
            }
            catch (Exception ex)
            {
                string msg;
                if (ex is Google.GoogleApiException)
                {
                    msg = ((Google.GoogleApiException)ex).Error.Message;
                }
                else
                {
                    msg = ex.Message;
                }
                MessageBox.Show(msg, "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Requires the same three choices as New Instance. It then replaces the list view rows
        /// with the HANA express VMs of the chosen zone.
        /// </summary>
        private void buttonRefreshInstance_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Cursor = Cursors.Wait;
                if (_selectedAccount == null)
                {
                    throw new Exception("Please select a GCP account!");
                }
                if (_selectedProject == null)
                {
                    throw new Exception("Please select a GCP project!");
                }
                if (_selectedZone == null)
                {
                    throw new Exception("Please select a region!");
                }
                // GetGCPInstances shows its own errors and returns a list anyway, so an API
                // failure here usually ends as an empty or partial list rather than in the catch
                // block.
                List<GCPInstance> instances = GCPDeployManager.GetGCPInstances(_selectedAccount.GetGoogleCredential(), _selectedProject.ProjectId, _selectedZone.Name);
                listViewInstance.ItemsSource = instances;
            }
            catch (Exception ex)
            {
                string msg;
                if (ex is Google.GoogleApiException)
                {
                    msg = ((Google.GoogleApiException)ex).Error.Message;
                }
                else
                {
                    msg = ex.Message;
                }
                MessageBox.Show(msg, "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Only the instance choice is checked. A row can exist only after a refresh with an
        /// account and project chosen, and every upstream change clears _selectedInstance.
        /// </summary>
        private void buttonTerminateInstance_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (_selectedInstance == null)
                {
                    throw new Exception("Please select an instance to delete!");
                }
                MessageBoxResult confirmResult = MessageBox.Show(String.Format("Are you sure to delete instance: {0} ?", _selectedInstance.Name), "Comfirm", MessageBoxButton.YesNo, MessageBoxImage.Question);
                this.Cursor = Cursors.Wait;
                if (confirmResult == MessageBoxResult.Yes)
                {
                    // DeleteInstance removes the whole deployment named after the VM minus "-vm".
                    // The list is not refreshed afterwards, so the row stays until Refresh is
                    // pressed.
                    GCPDeployManager.DeleteInstance(_selectedAccount.GetGoogleCredential(), _selectedProject.ProjectId, _selectedInstance.Name);
                }
            }
            catch (Exception ex)
            {
                string msg;
                if (ex is Google.GoogleApiException)
                {
                    msg = ((Google.GoogleApiException)ex).Error.Message;
                }
                else
                {
                    msg = ex.Message;
                }
                MessageBox.Show(msg, "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }
    }

    
}
