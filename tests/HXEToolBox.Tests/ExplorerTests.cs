/*
 * Exercises the Server Explorer support through VsHost.DataExplorer on a schema D2_SHOP. The
 * constructor fills it with a keyed table carrying an index and a trigger, a view, two sequences,
 * two functions and a procedure. xUnit runs the constructor and Dispose around each test, so every
 * test starts on a fresh schema and a newly opened explorer. Nodes are found by slash-separated
 * caption paths: Captions shows each child as "caption type", and ScriptOf runs a context-menu
 * command, reads the script file it writes and deletes that file. The connection tests fill the
 * connection panel by control name and check the properties it sets.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HXEToolBox.DDEXSupport;
using Microsoft.VisualStudio.Data.Framework;
using Microsoft.VisualStudio.Data.Services.SupportEntities;
using VsHost;
using Xunit;

namespace HXEToolBox.Tests
{
    /// <summary>The Server Explorer provider as Visual Studio's data explorer creates and runs it (VsHost.DataExplorer).</summary>
    public class ExplorerTests : IDisposable
    {
        readonly DataExplorer _explorer;

        public ExplorerTests()
        {
            // TOUCH is created before the trigger because the trigger executes it.
            HanaStandIn.Execute("drop schema if exists d2_shop cascade; create schema d2_shop;"
                + " create table d2_shop.items (id int primary key, name varchar(10)); create index items_name on d2_shop.items (name);"
                + " create view d2_shop.item_names as select name from d2_shop.items; create sequence d2_shop.item_ids; create sequence d2_shop.item_codes;"
                + " create function d2_shop.twice(x int) returns int language sql as 'select x * 2';"
                + " create function d2_shop.touch() returns trigger language plpgsql as 'begin return new; end';"
                + " create trigger items_touch before insert on d2_shop.items for each row execute function d2_shop.touch();"
                + " create procedure d2_shop.add_item(in p_id int) language sql as 'insert into d2_shop.items values (p_id, null)'");
            _explorer = new DataExplorer(typeof(HXEToolBoxDDEXSupportPackage), HanaStandIn.ConnectionString);
            _explorer.Open();
        }

        /// <summary>
        /// Cascade removes everything the constructor made in a single statement.
        /// </summary>
        public void Dispose() => HanaStandIn.Execute("drop schema d2_shop cascade");

        string[] Captions(string path) => _explorer.Children(_explorer.Find(path)).Select(n => n.Caption + " " + n.TypeName).ToArray();

        string ScriptOf(string command, string path)
        {
            // Script returns the path of the file it wrote, not the script text.
            string file = _explorer.Script(command, path);
            string script = File.ReadAllText(file).Trim();
            File.Delete(file);
            return script;
        }

        [Fact]
        public void ObjectsOfEachTypeAreListed()
        {
            Assert.Contains("D2_SHOP Schema", Captions("Tables"));
            Assert.Equal(new[] { "ITEMS Table" }, Captions("Tables/D2_SHOP"));
            Assert.Equal(new[] { "ID TableColumn", "NAME TableColumn" }, Captions("Tables/D2_SHOP/ITEMS/Columns"));
            // The primary key adds ITEMS_PKEY next to the created index; the order of the two is
            // not fixed, so both sides are sorted.
            Assert.Equal(new[] { "ITEMS_NAME Index", "ITEMS_PKEY Index" }, Captions("Tables/D2_SHOP/ITEMS/Indexes").OrderBy(c => c));
            Assert.Equal(new[] { "ITEMS_PKEY UniqueKey" }, Captions("Tables/D2_SHOP/ITEMS/Keys"));
            Assert.Equal(new[] { "ITEMS_TOUCH Trigger" }, Captions("Tables/D2_SHOP/ITEMS/Triggers"));
            Assert.Equal(new[] { "ITEM_NAMES View" }, Captions("Views/D2_SHOP"));
            Assert.Equal(new[] { "NAME ViewColumn" }, Captions("Views/D2_SHOP/ITEM_NAMES/Columns"));
            // Procedures sit directly under their folder with the schema in the caption, while
            // tables, views, functions and sequences are grouped under schema nodes.
            Assert.Contains("D2_SHOP.ADD_ITEM Procedure", Captions("Procedures"));
            Assert.Equal(new[] { "TOUCH Function", "TWICE Function" }, Captions("Functions/D2_SHOP").OrderBy(c => c));
            Assert.Equal(new[] { "X FunctionParameters" }, Captions("Functions/D2_SHOP/TWICE"));
            // Other schemas may have sequences too, so exactly one D2_SHOP node is required, not
            // an exact list.
            Assert.Single(Captions("Sequences"), c => c.StartsWith("D2_SHOP "));
            Assert.Equal(new[] { "ITEM_CODES Sequence", "ITEM_IDS Sequence" }, Captions("Sequences/D2_SHOP").OrderBy(c => c));
            Assert.Contains("SYSTEM User", Captions("Users"));
        }

        [Fact]
        public void ContextMenuCommandsWriteScriptsForTheNode()
        {
            // CreateTable writes a template with a fixed table name and columns into the selected
            // schema.
            Assert.Equal("CREATE TABLE \"D2_SHOP\".\"TABLE1\" (K INT, V INT) ;", ScriptOf("CreateTable", "Tables/D2_SHOP"));
            Assert.Equal("DROP TABLE \"D2_SHOP\".\"ITEMS\" ;", ScriptOf("DropTable", "Tables/D2_SHOP/ITEMS"));
            Assert.Equal("ALTER TABLE \"D2_SHOP\".\"ITEMS\" DROP (\"NAME\") ;", ScriptOf("DropColumn", "Tables/D2_SHOP/ITEMS/Columns/NAME"));
            Assert.Equal("RENAME COLUMN \"D2_SHOP\".\"ITEMS\".\"NAME\" TO \"NEW_COLUMN_NAME\";", ScriptOf("Rename", "Tables/D2_SHOP/ITEMS/Columns/NAME"));
            Assert.Equal("DROP PROCEDURE D2_SHOP.ADD_ITEM ;", ScriptOf("DropProcedure", "Procedures/D2_SHOP.ADD_ITEM"));
            // An empty path addresses the root node of the connection.
            Assert.Equal("CREATE SCHEMA \"MYSCHEMA\" ;", ScriptOf("CreateSchema", ""));
            // A table command on a view node throws ArgumentException instead of writing a script.
            Assert.Throws<ArgumentException>(() => _explorer.Script("DropTable", "Views/D2_SHOP/ITEM_NAMES"));
        }

        [Fact]
        public void ProcedureCodeIsItsDefinition()
        {
            string code = ScriptOf("ViewCode", "Procedures/D2_SHOP.ADD_ITEM");
            Assert.Contains("insert into d2_shop.items values (p_id, null)", code);
        }

        [Fact]
        public void ConnectionPanelBuildsTheConnectionProperties()
        {
            var properties = _explorer.CreateObject<IVsDataConnectionUIProperties>();
            var panel = (DataConnectionUIControl)_explorer.CreateObject<IVsDataConnectionUIControl>();
            panel.Initialize(properties);
            panel.LoadProperties();
            // Sets the Text of the single control with this name anywhere in the panel, as typing
            // would.
            void Type(string box, string text) => panel.Controls.Find(box, true).Single().Text = text;

            Type("serverNameTextBox", "127.0.0.1");
            Type("instanceNumberTextBox", "90");
            Type("userNameTextBox", "SYSTEM");
            // Without a password the properties are not yet complete.
            Assert.False(properties.IsComplete);
            Type("passwordTextBox", "Manager1");
            Assert.True(properties.IsComplete);
            // Instance number 90 is expected to give port 39013 in the Server property.
            Assert.Equal("127.0.0.1:39013", properties["Server"]);
            ((RadioButton)panel.Controls.Find("tenantDatabaseRadioButton", true).Single()).Checked = true;
            // Once the tenant-database option is chosen, the database name box fills the Database
            // property.
            Type("databaseNameTextBox", "SHOP");
            Assert.Equal("SHOP", properties["Database"]);
        }

        [Fact]
        public void OdbcDataSourceGivesTheServer()
        {
            // The data source is registered for the current user under ODBC.INI, with a ServerNode
            // value the panel is expected to copy into Server.
            using (var sources = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\ODBC\ODBC.INI\ODBC Data Sources"))
                sources.SetValue("D1_SHOP", "HDBODBC");
            using (var source = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\ODBC\ODBC.INI\D1_SHOP"))
                source.SetValue("ServerNode", "shop-db:30015");
            try
            {
                var properties = _explorer.CreateObject<IVsDataConnectionUIProperties>();
                var panel = (DataConnectionUIControl)_explorer.CreateObject<IVsDataConnectionUIControl>();
                panel.Initialize(properties);
                panel.LoadProperties();
                var dataSources = (ComboBox)panel.Controls.Find("dataSourceComboBox", true).Single();
                ((RadioButton)panel.Controls.Find("odbcDSRadioButton", true).Single()).Checked = true;
                // Switching to the ODBC option and then selecting the source is what fills both
                // properties.
                dataSources.SelectedIndex = dataSources.Items.IndexOf("D1_SHOP");

                Assert.Equal("D1_SHOP", properties[HANAsqlConnectionProperties.DataSourceNameKey]);
                Assert.Equal("shop-db:30015", properties["Server"]);
            }
            finally
            {
                // The source's key and its entry in the data-source list are both removed, even
                // when an assertion fails.
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\ODBC\ODBC.INI\D1_SHOP");
                using (var sources = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\ODBC\ODBC.INI\ODBC Data Sources", true))
                    sources.DeleteValue("D1_SHOP");
            }
        }

        [Fact]
        public void ConnectionsToOneUserOfOneDatabaseAreTheSame()
        {
            var comparer = _explorer.CreateObject<IVsDataConnectionEquivalencyComparer>();
            IVsDataConnectionProperties Parse(string connectionString)
            {
                var properties = _explorer.CreateObject<IVsDataConnectionProperties>();
                properties.Parse(connectionString);
                return properties;
            }
            var system = Parse("Server=db:39013;Database=SYSTEMDB;UserName=SYSTEM;Password=a");
            // Host, database and user match with case ignored, and the password does not count, so
            // these two are equivalent.
            Assert.True(comparer.Equals(system, Parse("server=DB:39013;database=systemdb;username=system;password=b")));
            // A different port or database makes a different connection.
            Assert.False(comparer.Equals(system, Parse("Server=db:39015;Database=SYSTEMDB;UserName=SYSTEM")));
            Assert.False(comparer.Equals(system, Parse("Server=db:39013;Database=SHOP;UserName=SYSTEM")));
        }
    }
}
