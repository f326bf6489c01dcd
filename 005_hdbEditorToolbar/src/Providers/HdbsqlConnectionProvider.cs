/*
 * Maps each text view to the HANA connection chosen for it and reports the active view's
 * connection to the toolbar as user@host, plus ":database" when one is set. One static instance
 * holds the map. Setting ActiveView adds the view with no connection if it is new, then refreshes
 * the toolbar. RegisterConnection binds a connection to a given view, or by default to ActiveView,
 * which is filled from the package's active editor view only while it is null. A null connection
 * never replaces an existing binding.
 */
using System.Collections.Generic;
using Microsoft.VisualStudio.Data.Services;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Text.Editor;
using Sap.Data.Hana;

namespace hdbEditorToolbar.Providers
{
    public class HdbsqlConnectionProvider
    {
        private Dictionary<IWpfTextView, HanaConnection> ViewConnectionDictionary = new Dictionary<IWpfTextView, HanaConnection>();
        private static HdbsqlConnectionProvider s_instance = new HdbsqlConnectionProvider(); // Singleton

        private IWpfTextView m_view;
        /// <summary>
        /// Once set, it stays until assigned again, so lookups and default registrations use this
        /// stored view rather than whichever view is active now.
        /// </summary>
        public IWpfTextView ActiveView
        {
            get
            {
                return m_view;
            }
            set
            {
                m_view = value;
                AddViewToConnection(value, null);
                RefreshConnectionStatus();
            }
        }

        internal void RefreshConnectionStatus()
        {
            EditorMenu.Instance.SetConnectionInfo(GetConnectionInfo());
        }

        public static HdbsqlConnectionProvider GetInstance()
        {
            return s_instance;
        }

        /// <summary>
        /// A new view is added even with a null connection, so GetConnectionForView can return true
        /// with a null result.
        /// </summary>
        private void AddViewToConnection(IWpfTextView view, HanaConnection connection)
        {
            if (ViewConnectionDictionary.ContainsKey(view))
            {
                if (connection != null)
                    ViewConnectionDictionary[view] = connection; //replace existing connection associtation
                return;
            }

            ViewConnectionDictionary.Add(view, connection);
        }

        public void DropViewConnection(IWpfTextView view)
        {
            if (ViewConnectionDictionary.ContainsKey(view))
            {
                ViewConnectionDictionary.Remove(view);
            }
        }

        private bool GetConnectionForView(IWpfTextView view, out HanaConnection connection)
        {
            if (ViewConnectionDictionary.ContainsKey(view))
            {
                connection = ViewConnectionDictionary[view];
                return true;
            }

            connection = null;
            return false;
        }

        internal bool GetConnectionFromCurrentView(out HanaConnection connection)
        {
            if(ActiveView == null)
                ActiveView = EditorMenuPackage._instance.GetActiveWpfView();
            return GetConnectionForView(ActiveView, out connection);
        }

        public void RegisterConnection(HanaConnection connection, IWpfTextView view = null)
        {
            if (view == null)
            {
                if (ActiveView == null)
                    ActiveView = EditorMenuPackage._instance.GetActiveWpfView();
                AddViewToConnection(ActiveView, connection);
                return;
            }
            AddViewToConnection(view, connection);
        }

        /// <summary>
        /// With UserName SYSTEM, Server hana1:30015 and Database HXE, the result is
        /// "SYSTEM@hana1:30015:HXE"; an empty database drops the ":HXE" part.
        /// </summary>
        internal string GetConnectionInfo(HanaConnection conn = null)
        {
            if (conn == null && GetConnectionFromCurrentView(out conn) == false)
                    return null;
            // Covers a view registered with null, where the lookup succeeds but gives no
            // connection.
            if (conn == null)
                return null;

            HanaConnectionStringBuilder builder = new HanaConnectionStringBuilder(conn.ConnectionString);
            string username = builder.UserName;
            string hostname = builder.Server;
            string databaseName = builder.Database;
            if (databaseName == "")
            {
                return username + "@" + hostname;
            }
            return username + "@" + hostname + ":" + databaseName;
        }
    }
}
