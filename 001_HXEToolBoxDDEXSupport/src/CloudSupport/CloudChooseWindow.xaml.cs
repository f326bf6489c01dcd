/*
 * Lets the user pick a cloud provider: each button opens that provider's provisioning window, 610
 * wide by 420 high, and then closes this chooser.
 */
using HXEToolBox.DDEXSupport.AzureSupport;
using HXEToolBox.DDEXSupport.GCPSupport;
using System.Windows;
using System.Windows.Controls;

namespace HXEToolBox.DDEXSupport.CloudSupport
{
    /// <summary>
    /// Interaction logic for CloudChooseWindow.xaml
    /// </summary>
    public partial class CloudChooseWindow : Window
    {
        public CloudChooseWindow()
        {
            InitializeComponent();
        }

        private void gcpButton_Click(object sender, RoutedEventArgs e)
        {
            GCPHanaInstanceManager gcpProvisionComponent = new GCPHanaInstanceManager()
            {
                Height = 420,
                Width = 610
            };
            gcpProvisionComponent.Show();
            // Show returns without waiting, so the chooser closes while the new window stays open.
            Close();
        }

        private void azureButton_Click(object sender, RoutedEventArgs e)
        {
            AzureHanaInstanceManager azureProvisionComponent = new AzureHanaInstanceManager()
            {
                Height = 420,
                Width = 610
            };
            azureProvisionComponent.Show();
            Close();
        }
    }
}
