using hdbEditorToolbar;
using hdbEditorToolbar.Providers;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Text.Editor;
using Sap.Data.Hana;
using VsHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HXEToolBox.Tests
{
    /// <summary>
    /// The toolbar package as Visual Studio starts it, on the HANA stand-in server
    /// (stubs/hana/start), with a .hdbsql view bound to a connection as opening a file binds it.
    /// </summary>
    static class HanaStandIn
    {
        public const string ConnectionString = "Server=127.0.0.1:39013;UserName=SYSTEM;Password=Manager1";
        static EditorMenuPackage s_package;

        public static IWpfTextView OpenView(string text, int caret = 0)
        {
            if (s_package == null)
            {
                s_package = new EditorMenuPackage();
                EditorMenu.Initialize(s_package);
            }
            var view = PlainText.CreateView(text, caret);
            HdbsqlConnectionProvider.GetInstance().ActiveView = view;
            HdbToolbarCommandsProvider.GlobalProvider().UpdateCurrentTextView(view);
            HdbToolbarCommandsProvider.GlobalProvider().CurrentConnection = new HanaConnection(ConnectionString);
            return view;
        }

        public static int Execute(string sql)
        {
            using (var connection = new HanaConnection(ConnectionString))
            {
                connection.Open();
                return new HanaCommand(sql, connection).ExecuteNonQuery();
            }
        }
    }
}
