/*
 * Records where an import reads its data from: a client folder or a server path. setProperty,
 * wired to the controls, stores the chosen side and its trimmed path in the public properties and
 * enables only that side's inputs. The properties change only when setProperty runs. Picking a
 * folder fills the text box but does not update locationPath until setProperty fires again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace HXEToolBox.DDEXSupport.CommandWindows
{
    public partial class DataImportLocationPage : Page
    {
        public bool importFromClient
        {
            get;
            set;
        }

        public string locationPath
        {
            get;
            set;
        }

        public DataImportLocationPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both properties are set together from the same radio state, so locationPath always
        /// belongs to the side importFromClient names.
        /// </summary>
        private void setProperty(object sender, RoutedEventArgs e)
        {
            if (radioButtonImportFromClient.IsChecked == true)
            {
                locationPath = textBoxOnClientDirectory.Text.Trim();
                importFromClient = true;
            }
            else
            {
                locationPath = textBoxOnServerDirectory.Text.Trim();
                importFromClient = false;
            }

            textBoxOnClientDirectory.IsEnabled = importFromClient;
            buttonFileBrowser.IsEnabled = importFromClient;
            textBoxOnServerDirectory.IsEnabled = !importFromClient;
        }

        /// <summary>
        /// Cancelling leaves the current client path text unchanged.
        /// </summary>
        private void onButtonFileBrowserClicked(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            if (folderDialog.ShowDialog() == DialogResult.Cancel)
            {
                return;
            }

            string selectedPath = folderDialog.SelectedPath.Trim();
            textBoxOnClientDirectory.Text = selectedPath;
        }
    }
}
