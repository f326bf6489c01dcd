/*
 * Lets the user pick a data explorer connection for the editor. The constructor fills the
 * connection_list box with every connection whose provider GUID equals one fixed value. The button
 * handler borrows the chosen HanaConnection from the locked provider object, tries to open it,
 * unlocks it, and passes it to EditorMenu.Instance.SetCurrentConnection. It does this at once if
 * the test passed, or after the user accepts a warning if it failed. The hosting Window is reached
 * through Parent, and its title reports the test's progress and result.
 */
using Microsoft.VisualStudio.Data.Services;
using Sap.Data.Hana;
using System;
using System.Collections.Generic;
using System.Windows;


namespace hdbEditorToolbar.GUI
{
    /// <summary>
    /// Interaction logic for ConnectionSelector.xaml
    /// </summary>
    public partial class ConnectionSelector
    {
        /// <summary>
        /// Filled only by the constructor; it holds wrappers so that the list box shows each
        /// connection's key through ToString.
        /// </summary>
        List<DDEXConnection> Connections = new List<DDEXConnection>();

        public ConnectionSelector()
        {
            InitializeComponent();
            // Any failure here, such as a missing list box or service, is swallowed, which leaves
            // the list partly or wholly empty.
            try
            {
                var list = FindName("connection_list") as System.Windows.Controls.ListBox;
                IVsDataExplorerConnectionManager connectionManager = Providers.VsServiceProvider.GetDataExplorerService();
                Connections.Clear();
                foreach (var conn in connectionManager.Connections)
                {
                    // Only connections from this one provider are kept; every other data explorer
                    // connection is skipped.
                    if (conn.Value.Provider.Equals(new Guid("4E22A574-D973-4A04-966E-0485A122B409")))
                    {
                        Connections.Add(
                            new DDEXConnection(conn.Key, conn.Value)
                            );
                    }
                }
                foreach (DDEXConnection conn in Connections)
                {
                    list.Items.Add(conn);
                }
            }
            catch { }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected, the click does nothing.
            object item = (FindName("connection_list") as System.Windows.Controls.ListBox).SelectedItem;
            if (item != null)
            {
                // The cast yields null when the provider object is not a HanaConnection.
                // TryOpenConnection catches failures from Open, so the unlock below is reached
                // after a failed test too.
                HanaConnection connection = (item as DDEXConnection).Connection.Connection.GetLockedProviderObject() as HanaConnection;
                Exception exception = TryOpenConnection(connection);
                (item as DDEXConnection).Connection.Connection.UnlockProviderObject();
                // A null result covers a connection that opened, one that was already open, and a
                // null connection; all of them are set as current without asking.
                if (exception == null)
                {
                    EditorMenu.Instance.SetCurrentConnection(connection);
                    (this.Parent as Window).Close();
                }
                else if (System.Windows.MessageBox.Show("Selected Connection is unavailable at this time, use this connection anyway?\n Message:\n" + exception.Message, "Unavailable connection",
                    System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Exclamation, MessageBoxResult.No, MessageBoxOptions.None) == MessageBoxResult.Yes)
                {
                    // Answering Yes keeps the unavailable connection as current; answering No
                    // leaves the dialog open for another choice.
                    EditorMenu.Instance.SetCurrentConnection(connection);
                    (this.Parent as Window).Close();
                }
            }
        }

        /// <summary>
        /// Returns the exception thrown by Open, or null when the connection opened, was already
        /// open or was null.
        /// </summary>
        private Exception TryOpenConnection(HanaConnection connection)
        {
            (this.Parent as Window).Title = "Testing connection, please be patient...";
            if (connection != null)
            {
                if (connection.State != System.Data.ConnectionState.Open)
                {
                    try
                    {
                        connection.Open();
                        (this.Parent as Window).Title = "Connection Available";
                    }
                    catch(Exception exception)
                    {
                        (this.Parent as Window).Title = "Connection unavailable";
                        return exception;
                    }
                    return null;
                }
                else
                    return null;
            }
            return null;
        }

        /// <summary>
        /// Pairs the data explorer's key for a connection with the connection itself; the key is
        /// the text the list box shows.
        /// </summary>
        internal class DDEXConnection
        {
            internal DDEXConnection(string n, IVsDataExplorerConnection c)
            {
                this.Name = n;
                this.Connection = c;
            }

            string Name { get; set; }
            internal IVsDataExplorerConnection Connection { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }
    }
}
