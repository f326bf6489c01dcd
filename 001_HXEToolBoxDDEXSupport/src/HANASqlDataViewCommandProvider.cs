/*
 * Adds HANA-specific commands to the Visual Studio Server Explorer context menu and supplies the
 * DDEX objects a HANA data connection needs. CreateCommand turns each known command ID into a
 * HANAsqlMenuCommand that carries the clicked explorer node, its string parameters and one private
 * handler. Most handlers read schema and table captions by walking up from that node and fill them
 * into a SQL template. They pass the lines, plus a HanaConnection built from the explorer
 * connection's connection string, to launchHdbsqlEditor, which opens them as a new temp .hdbsql
 * script. The stored-procedure handlers instead read the procedure definition from SYS.PROCEDURES,
 * and the debug handler also starts a debugger session. HANAsqlProviderObjectFactory answers DDEX
 * requests for connection, source, object and view support objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;

using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Data.Framework;
using Microsoft.VisualStudio.Data.Framework.AdoDotNet;
using Microsoft.VisualStudio.Data.Services;
using Microsoft.VisualStudio.Data.Services.SupportEntities;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;

using Sap.Data.Hana;
using hdbEditorToolbar;
using System.IO;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using HXEToolBox.DDEXSupport.CommandWindows;

namespace HXEToolBox.DDEXSupport
{
    /// <summary>
    /// Command provider for the HANA data view. Its only override is CreateCommand; every action
    /// lives in a private handler that is bound to a menu command there and receives that command
    /// back as its sender.
    /// </summary>
    internal class HANASqlDataViewCommandProvider : DataViewCommandProvider
    {
        /// <summary>
        /// Looks up the explorer node for itemId once, when the command is created, and stores it
        /// in the command. Every handler therefore acts on that node and never searches the tree
        /// again. For example, cmdidCreateTable bound to a schema node gives a command whose
        /// handler opens a CREATE TABLE template for that schema.
        /// </summary>
        protected override MenuCommand CreateCommand(int itemId, CommandID commandId, object[] parameters)
        {
            MenuCommand menuCommand = null;
            // FindNode maps the menu's item id to the node that was right-clicked. The same node
            // object is handed to whichever case matches below.
            IVsDataExplorerNode selectedNode = base.Site.ExplorerConnection.FindNode(itemId);
            switch (commandId.ID)
            {
                case PkgCmdIDList.cmdidCreateTable:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, createTableHandler);
                    break;
                case PkgCmdIDList.cmdidCreateView:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, createViewHandler);
                    break;
                case PkgCmdIDList.cmdidCreateStoreProcedure:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, createStoredProcedureHandler);
                    break;
                case PkgCmdIDList.cmdidCreateFunction:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, createFunctionHandler);
                    break;
                case PkgCmdIDList.cmdidCreateSynonym:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, createSynonymHandler);
                    break;
                case PkgCmdIDList.cmdidCreateSequence:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, createSequenceHandler);
                    break;
                case PkgCmdIDList.cmdidCreateColumn:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, createColumnHandler);
                    break;
                case PkgCmdIDList.cmdidCreateUniqueKey:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, createUniqueKeyHandler);
                    break;
                case PkgCmdIDList.cmdidCreateForeignKey:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, createForeignKeyHandler);
                    break;
                case PkgCmdIDList.cmdidCreateIndex:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, createIndexHandler);
                    break;
                case PkgCmdIDList.cmdidCreateUser:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, createUserHandler);
                    break;
                case PkgCmdIDList.cmdidCreateRole:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, createRoleHandler);
                    break;
                case PkgCmdIDList.cmdidCreateSchema:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, createSchemaHandler);
                    break;
                case PkgCmdIDList.cmdidCreateTrigger:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, createTriggerHandler);
                    break;
                case PkgCmdIDList.cmdidDropObjects:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, dropObjectHandler);
                    break;
                case PkgCmdIDList.cmdidStartDebuggingStoreProcedure:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, startDebuggingStoreProcedureHandler);
                    break;
                case PkgCmdIDList.cmdidViewCodeStoreProcedure:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, viewCodeStoreProcedureHandler);
                    break;
                case PkgCmdIDList.cmdidGlobalNewHdbsqlFile:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, newHdbsqlFileHandler);
                    break;
                case PkgCmdIDList.cmdidExportData:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, exportTableHandler);
                    break;
                case PkgCmdIDList.cmdidImportData:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, importTableHandler);
                    break;
                case PkgCmdIDList.cmdidRename:
                    menuCommand = new HANAsqlMenuCommand(itemId, commandId, selectedNode, parameters, renameHandler);
                    break;
            }
            // If no case matches the command ID, menuCommand is still null, and that null is
            // returned.
            return menuCommand;
        }


        /// <summary>
        /// Locks the connection's provider object, copies its connection string into a new
        /// HanaConnection, and unlocks it again. The caller gets a separate connection object,
        /// never the shared provider object. Returns null when the sender is not a
        /// HANAsqlMenuCommand or the provider object is not a DbConnection. Several handlers call
        /// this more than once and get a new object each time.
        /// </summary>
        private HanaConnection getHANAConnFromSender(Object sender)
        {
            HANAsqlMenuCommand menuCmd = sender as HANAsqlMenuCommand;
            HanaConnection hc = null;
            if (menuCmd != null)
            {
                IVsDataExplorerNode node = menuCmd.nodeInformation;
                // GetLockedProviderObject is paired with the UnlockProviderObject call below. The
                // object is only held long enough to read its ConnectionString.
                DbConnection dbc = node.ExplorerConnection.Connection.GetLockedProviderObject() as DbConnection;
                if (dbc != null)
                {
                    hc = new HanaConnection(dbc.ConnectionString);
                    if (hc != null)
                        node.ExplorerConnection.Connection.UnlockProviderObject();
                }
            }
            return hc;
        }


        /// <summary>
        /// Climbs Parent links until it reaches a node with no parent, the connection root, and
        /// returns its caption. The node passed in must not be null.
        /// </summary>
        private string getConnectionNodeName(IVsDataExplorerNode node)
        {
            for (; node.Parent != null; node = node.Parent) { }
            return node.Caption;
        }

        /// <summary>
        /// Walks from the node itself up through its ancestors and stops at the first node whose
        /// object type is Schema, SynonymSchema or SequenceSchema. It returns that caption in
        /// double quotes, so caption SALES gives "SALES". If no such ancestor exists it returns
        /// null. Callers pass that null straight into string.Format, which renders it as empty
        /// text.
        /// </summary>
        private string getNodeSchema(IVsDataExplorerNode node)
        {
            for (; node != null; node = node.Parent)
            {
                // Nodes without a data object are skipped, but the walk still continues upward
                // past them.
                if (node.Object != null)
                {
                    string nodeTypeName = node.Object.Type.Name;
                    if (nodeTypeName.Equals("Schema") || nodeTypeName.Equals("SynonymSchema") || nodeTypeName.Equals("SequenceSchema"))
                    {
                        // Quoting keeps the caption's exact case and any special characters when
                        // it is used as a SQL identifier.
                        return "\"" + node.Caption + "\"";
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a schema-qualified, quoted table name from the nearest Table node at or above the
        /// given node. A column node under table ORDERS in schema SALES gives "SALES"."ORDERS". If
        /// no Table node is found, only the quoted schema is returned. If no schema is found, null
        /// is returned.
        /// </summary>
        private string getTableName(IVsDataExplorerNode node)
        {
            string strResult = getNodeSchema(node);
            if (strResult == null)
                return null;

            // The walk starts again from the original node; the call to getNodeSchema above did
            // not change this local parameter.
            for (; node != null; node = node.Parent)
            {
                if (node.Object != null)
                {
                    string nodeTypeName = node.Object.Type.Name;
                    if (nodeTypeName.Equals("Table"))
                    {
                        strResult = strResult + ".\"" + node.Caption + "\"";
                        // Stops at the nearest Table ancestor, so only one table segment is ever
                        // appended.
                        break;
                    }
                }
            }
            return strResult;
        }


        /// <summary>
        /// Picks the first name ScriptN.hdbsql, counting N from 1, that does not yet exist in the
        /// user's temp folder. If Script1 and Script2 exist, Script3 is used. This method does not
        /// create the file itself; it only checks File.Exists and then passes the path, the lines
        /// and the connection to the hdbsql editor provider.
        /// </summary>
        private void launchHdbsqlEditor(string[] sqlCmds, HanaConnection conn, string connectionNodeName)
        {
            int fileCounter = 1;
            String hdbsqlPath = System.IO.Path.GetTempPath() + "Script" + fileCounter + ".hdbsql";
            while (File.Exists(hdbsqlPath))
            {
                fileCounter++;
                hdbsqlPath = System.IO.Path.GetTempPath() + "Script" + fileCounter + ".hdbsql";
            }

            // A null command array is replaced by one empty line, which is how
            // newHdbsqlFileHandler gets an empty script. A non-null array, even an empty one, is
            // passed on unchanged.
            if (sqlCmds != null)
            {
                HdbToolbarCommandsProvider.GlobalProvider().OpenFileWithConnection(hdbsqlPath, sqlCmds, conn, "");
            }
            else
            {
                HdbToolbarCommandsProvider.GlobalProvider().OpenFileWithConnection(hdbsqlPath, new string[] { "" }, conn, "");
            }
        }

        /// <summary>
        /// Creates a CREATE TABLE template inside the schema of the clicked node. The cast assumes
        /// the sender is the HANAsqlMenuCommand built in CreateCommand; any other sender throws
        /// InvalidCastException.
        /// </summary>
        private void createTableHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;
            // With schema caption SALES this gives CREATE TABLE "SALES"."TABLE1" (K INT, V INT) ;
            String hdbsqlCmd = string.Format("CREATE TABLE {0}.\"TABLE1\" (K INT, V INT) ;", this.getNodeSchema(selectedNode));
            string[] sqlCmds = { hdbsqlCmd };
            this.launchHdbsqlEditor(sqlCmds, getHANAConnFromSender(sender), this.getConnectionNodeName(selectedNode));
        }

        private void createViewHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;
            // Same pattern as the table template, with a fixed SELECT body over M_DATABASE.
            String hdbsqlCmd = string.Format("CREATE VIEW {0}.\"VIEW1\" AS SELECT * FROM M_DATABASE ;", this.getNodeSchema(selectedNode));
            string[] sqlCmds = { hdbsqlCmd };
            this.launchHdbsqlEditor(sqlCmds, getHANAConnFromSender(sender), this.getConnectionNodeName(selectedNode));
        }

        private void createStoredProcedureHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;
            // Unlike the other templates, this one adds no schema prefix to the procedure name, so
            // the selected node only determines the connection.
            string[] sqlCmds = { "CREATE PROCEDURE \"PROCEDURE1\"",
                                 "LANGUAGE SQLSCRIPT AS",
                                 "BEGIN",
                                 "    SELECT * FROM M_DATABASE;",
                                 "END;"
                               };
            
            this.launchHdbsqlEditor(sqlCmds, getHANAConnFromSender(sender), this.getConnectionNodeName(selectedNode));
        }

        private void createFunctionHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;
            // Only the first line uses the node's schema; the other strings hold the function
            // body, one array element each.
            string[] sqlCmds = { string.Format("CREATE FUNCTION {0}.\"FUNC_ADD\" (X INT, Y INT)", this.getNodeSchema(selectedNode)),
                                 "RETURNS RESULT_ADD INT",
                                 "LANGUAGE SQLSCRIPT AS",
                                 "BEGIN",
                                 "    RESULT_ADD := :X + :Y ;",
                                 "END;"
                               };

            this.launchHdbsqlEditor(sqlCmds, getHANAConnFromSender(sender), this.getConnectionNodeName(selectedNode));
        }

        private void createSynonymHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;
            // Two statements are generated: a helper table and a synonym on it. The {0}
            // placeholder appears twice in the second format, so the same quoted schema qualifies
            // both names.
            string[] sqlCmds = { string.Format("CREATE TABLE {0}.\"SYNONYM_TABLE\" (A INT PRIMARY KEY, B INT);",this.getNodeSchema(selectedNode)),
                                 string.Format("CREATE SYNONYM {0}.\"SYNONYM1\" FOR {0}.\"SYNONYM_TABLE\";", this.getNodeSchema(selectedNode))
                               };

            this.launchHdbsqlEditor(sqlCmds, getHANAConnFromSender(sender), this.getConnectionNodeName(selectedNode));
        }

        private void createSequenceHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;
            String hdbsqlCmd = string.Format("CREATE SEQUENCE {0}.\"SEQUENCE1\"", this.getNodeSchema(selectedNode));
            string[] sqlCmds = { hdbsqlCmd };
            this.launchHdbsqlEditor(sqlCmds, getHANAConnFromSender(sender), this.getConnectionNodeName(selectedNode));
        }

        private void createColumnHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;
            //The argument is the tree item on which the context menu was clicked on, in this case is the table name or column name
            String tablename = this.getTableName(selectedNode);
            // Fixed column name and type for the template; the table name comes from the node
            // above.
            String columnName = "NEW_COLUMN_NAME", columnType = "VARCHAR(100)";
            // For table ORDERS in schema SALES this gives ALTER TABLE "SALES"."ORDERS" ADD
            // (NEW_COLUMN_NAME VARCHAR(100)) ;
            String sqlCmd = String.Format("ALTER TABLE {0} ADD ({1} {2}) ;", tablename, columnName, columnType);

            string[] sqlCmds = { sqlCmd };
            
            this.launchHdbsqlEditor(sqlCmds, getHANAConnFromSender(sender), this.getConnectionNodeName(selectedNode));
        }

        private void createUniqueKeyHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;
            //The argument is the tree item on which the context menu was clicked on, in this case is the table
            String tablename = this.getTableName(selectedNode);
            // The constraint name is the literal COLUMN_NAME_CONSTRAINT; it is not derived from
            // the node.
            String columnName = "COLUMN_NAME", constraintName = "COLUMN_NAME" + "_CONSTRAINT";
            // The template adds a PRIMARY KEY constraint on the placeholder column of the node's
            // table.
            String sqlCmd = String.Format("ALTER TABLE {0} ADD CONSTRAINT {1} PRIMARY KEY ({2}) ;", tablename, constraintName, columnName);

            string[] sqlCmds = { sqlCmd};
            
            this.launchHdbsqlEditor(sqlCmds, getHANAConnFromSender(sender), this.getConnectionNodeName(selectedNode));
        }

        private void createForeignKeyHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;
            //The argument is the tree item on which the context menu was clicked on, in this case is the table name or column name
            String tablename = this.getTableName(selectedNode);
            String columnName = "TABLE_COLUMN", constraintName = "FOREIGN_KEY_NAME",
                refTable = "FOREIGN_TABLE_NAME", refColumn = "FOREIGN_TABLE_COLUMN_NAME";

            // The constrained table comes from the node; the referenced table and column are fixed
            // text.
            String sqlCmd = String.Format("ALTER TABLE {0} ADD CONSTRAINT {1} FOREIGN KEY ({2}) REFERENCES {3} ({4}) ;",
                tablename, constraintName, columnName, refTable, refColumn);

            string[] sqlCmds = { sqlCmd};
            
            this.launchHdbsqlEditor(sqlCmds, getHANAConnFromSender(sender), this.getConnectionNodeName(selectedNode));
        }

        private void createIndexHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;
            //The argument is the tree item on which the context menu was clicked on, in this case is the table name or column name
            String tablename = this.getTableName(selectedNode);
            // The index name becomes COLUMN_NAME_IDX.
            String columnName = "COLUMN_NAME", indexName = "COLUMN_NAME" + "_IDX";
            String schema = this.getNodeSchema(selectedNode);

            // The index is qualified with the schema and the table with schema and table. For
            // SALES.ORDERS this gives CREATE INDEX "SALES"."COLUMN_NAME_IDX" ON "SALES"."ORDERS"
            // (COLUMN_NAME) ;
            String sqlCmd = String.Format("CREATE INDEX {0}.\"{1}\" ON {2} ({3}) ;", schema, indexName, tablename, columnName);

            string[] sqlCmds = { sqlCmd};

            this.launchHdbsqlEditor(sqlCmds, getHANAConnFromSender(sender), this.getConnectionNodeName(selectedNode));
        }

        private void createUserHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;

            // Fixed template text; no data from the selected node goes into it.
            string[] sqlCmds = { "CREATE USER MYUSER PASSWORD Password123 ;" };

            this.launchHdbsqlEditor(sqlCmds, getHANAConnFromSender(sender), this.getConnectionNodeName(selectedNode));
        }

        private void createRoleHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;

            // The role and schema templates below are also fixed text, so the node only supplies
            // the connection.
            string[] sqlCmds = { "CREATE ROLE \"MYROLE\" ;" };

            this.launchHdbsqlEditor(sqlCmds, getHANAConnFromSender(sender), this.getConnectionNodeName(selectedNode));
        }

        private void createSchemaHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;

            string[] sqlCmds = { "CREATE SCHEMA \"MYSCHEMA\" ;" };

            this.launchHdbsqlEditor(sqlCmds, getHANAConnFromSender(sender), this.getConnectionNodeName(selectedNode));
        }


        private void createTriggerHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;

            // The trigger is qualified with the node's schema, and the ON clause names the node's
            // table. If the node has no Table ancestor, the ON clause receives only the quoted
            // schema.
            string[] sqlCmds = { 
                string.Format("CREATE TRIGGER {0}.\"TRIGGER1\"", this.getNodeSchema(selectedNode)),
                string.Format("AFTER INSERT ON {0}", this.getTableName(selectedNode)),
                "BEGIN",
                "INSERT INTO SAMPLE_TABLE VALUES (9) ;",
                "END;"
            };

            this.launchHdbsqlEditor(sqlCmds, getHANAConnFromSender(sender), this.getConnectionNodeName(selectedNode));
        }


        /// <summary>
        /// Builds a DROP statement from the node type passed as the first command parameter;
        /// nothing happens when no parameter was given. Each type expects the node at a fixed
        /// depth. Table, View, Function, Synonym and Sequence read the schema from the direct
        /// parent. Column, Index, UniqueKey, ForeignKey and Trigger read the table from the
        /// grandparent and the schema from the great-grandparent. The statement is only opened in
        /// the editor, not run.
        /// </summary>
        private void dropObjectHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;
            List<String> pars = ((HANAsqlMenuCommand)sender).parameters;
            if (pars.Count > 0)
            {
                String nodeType = pars[0];

                List<String> sqlCmdList = new List<String>();
                switch (nodeType)
                {
                    case "Table":
                        // Schema SALES and table ORDERS give DROP TABLE "SALES"."ORDERS" ;
                        sqlCmdList.Add(String.Format("DROP TABLE \"{0}\".\"{1}\" ;", selectedNode.Parent.Caption, selectedNode.Caption));
                        break;
                    case "View":
                        sqlCmdList.Add(String.Format("DROP VIEW \"{0}\".\"{1}\" ;", selectedNode.Parent.Caption, selectedNode.Caption));
                        break;
                    case "Procedure":
                        // The procedure caption is used unquoted and without a parent schema. The
                        // view and debug handlers treat such captions as SCHEMA.NAME text.
                        sqlCmdList.Add(String.Format("DROP PROCEDURE {0} ;", selectedNode.Caption));
                        break;
                    case "Function":
                        sqlCmdList.Add(String.Format("DROP FUNCTION \"{0}\".\"{1}\" ;", selectedNode.Parent.Caption, selectedNode.Caption));
                        break;
                    case "Synonym":
                        sqlCmdList.Add(String.Format("DROP SYNONYM \"{0}\".\"{1}\" ;", selectedNode.Parent.Caption, selectedNode.Caption));
                        break;
                    case "Sequence":
                        sqlCmdList.Add(String.Format("DROP SEQUENCE \"{0}\".\"{1}\" ;", selectedNode.Parent.Caption, selectedNode.Caption));
                        break;
                    case "Column":
                        // For schema S, table T and column C this gives ALTER TABLE "S"."T" DROP
                        // ("C") ;
                        sqlCmdList.Add(String.Format("ALTER TABLE \"{0}\".\"{1}\" DROP (\"{2}\") ;",
                                                selectedNode.Parent.Parent.Parent.Caption, selectedNode.Parent.Parent.Caption, selectedNode.Caption));
                        break;
                    case "Index":
                        sqlCmdList.Add(String.Format("DROP INDEX \"{0}\".\"{1}\" ;", selectedNode.Parent.Parent.Parent.Caption, selectedNode.Caption));
                        break;
                    case "UniqueKey":
                    case "ForeignKey":
                        // Unique and foreign keys share one form, because both are dropped by
                        // constraint name from their table.
                        sqlCmdList.Add(String.Format("ALTER TABLE \"{0}\".\"{1}\" DROP CONSTRAINT \"{2}\" ;",
                                                selectedNode.Parent.Parent.Parent.Caption, selectedNode.Parent.Parent.Caption, selectedNode.Caption));
                        break;
                    case "Trigger":
                        sqlCmdList.Add(String.Format("DROP TRIGGER \"{0}\".\"{1}\" ;", selectedNode.Parent.Parent.Parent.Caption, selectedNode.Caption));
                        break;
                    case "User":
                        // User names are not quoted, unlike roles below, so their case follows the
                        // database's rules for unquoted identifiers.
                        sqlCmdList.Add(String.Format("DROP USER {0} ;", selectedNode.Caption));
                        break;
                    case "Role":
                        sqlCmdList.Add(String.Format("DROP ROLE \"{0}\" ;", selectedNode.Caption));
                        break;
                    case "Schema":
                        // CASCADE drops the schema together with every object it contains.
                        sqlCmdList.Add(String.Format("DROP SCHEMA \"{0}\" CASCADE ;", selectedNode.Caption));
                        break;
                    default:
                        // Any unlisted node type leaves without opening an editor.
                        return;
                }
                
                this.launchHdbsqlEditor(sqlCmdList.ToArray(), getHANAConnFromSender(sender), this.getConnectionNodeName(selectedNode));
            }
        }

        /// <summary>
        /// Opens the export window for the node's table. Only the table name and the connection
        /// string are passed to it, not the connection object itself.
        /// </summary>
        private void exportTableHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;
            HanaConnection connection = getHANAConnFromSender(sender);
            //The argument is the tree item on which the context menu was clicked on, in this case is the table name or column name
            String tableName = this.getTableName(selectedNode);

            // The window gets a fixed size and is shown; the handler then returns.
            DataExportWindow exportWindow = new DataExportWindow(tableName, connection.ConnectionString);
            exportWindow.Height = 400;
            exportWindow.Width = 420;
            exportWindow.Show();
        }

        private void importTableHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;
            
            // The import window receives only the connection string; the selected node is read but
            // plays no part in it.
            DataImportWindow importWindow = new DataImportWindow(getHANAConnFromSender(sender).ConnectionString);
            importWindow.Height = 420;
            importWindow.Width = 420;
            importWindow.Show();
        }

        /// <summary>
        /// Expects the node caption to have the form SCHEMA.PROCEDURE. It fetches the stored
        /// definition and opens it in the hdbsql editor. Caption SALES.P1 gives schema SALES and
        /// procedure P1. A caption without a dot makes the [1] index throw
        /// IndexOutOfRangeException, and any text after a second dot is ignored.
        /// </summary>
        private void viewCodeStoreProcedureHandler(Object sender, EventArgs e)
        {
            //The argument is the tree item on which the context menu was clicked on, in this case is the table name or column name
            String nodeName = ((HANAsqlMenuCommand)sender).nodeInformation.Caption;
            String connectionString = getHANAConnFromSender(sender).ConnectionString;
            String schema = nodeName.Split('.')[0];
            String storedProc = nodeName.Split('.')[1];

            String definition = null;
            // A separate connection is opened here just for this lookup, and the using block
            // closes it again.
            using (HanaConnection aConnection = new HanaConnection(connectionString))
            {
                aConnection.Open();
                using (HanaCommand aCommand = aConnection.CreateCommand())
                {
                    // The ? markers are positional, so the schema parameter must be added before
                    // the procedure parameter.
                    aCommand.CommandText = "SELECT DEFINITION FROM SYS.PROCEDURES WHERE SCHEMA_NAME=? AND PROCEDURE_NAME=?";
                    aCommand.CommandType = CommandType.Text;
                    HanaParameter schemaParam = aCommand.CreateParameter();
                    schemaParam.Value = schema;
                    aCommand.Parameters.Add(schemaParam);
                    HanaParameter procParam = aCommand.CreateParameter();
                    procParam.Value = storedProc;
                    aCommand.Parameters.Add(procParam);
                    // ExecuteScalar returns the first column of the first row, or null if no row
                    // matches. In that case the editor receives a single null line.
                    definition = (String)aCommand.ExecuteScalar();
                }
            }

            String[] hdbsqlCmds = { definition };
            // The file is named after the procedure, for example SALES.P1.hdbsql in the temp
            // folder. Opening the same procedure again reuses the same path, unlike the ScriptN
            // names in launchHdbsqlEditor.
            String hdbsqlPath = System.IO.Path.GetTempPath() + String.Format("{0}.{1}.hdbsql", schema, storedProc);

            // A further call to getHANAConnFromSender builds yet another HanaConnection object to
            // hand to the editor.
            HdbToolbarCommandsProvider.GlobalProvider().OpenFileWithConnection(hdbsqlPath, hdbsqlCmds, getHANAConnFromSender(sender), "");
        }

        /// <summary>
        /// Does the same fetch and open as viewCodeStoreProcedureHandler, then asks the Visual
        /// Studio debugger to launch a target for the procedure. Launch failures other than a
        /// cancellation are shown in a message box.
        /// </summary>
        private void startDebuggingStoreProcedureHandler(Object sender, EventArgs e)
        {
            String nodeName = ((HANAsqlMenuCommand)sender).nodeInformation.Caption;
            String connectionString = getHANAConnFromSender(sender).ConnectionString;
            String schema = nodeName.Split('.')[0];
            String storedProc = nodeName.Split('.')[1];

            String definition = null;
            using (HanaConnection aConnection = new HanaConnection(connectionString))
            {
                aConnection.Open();
                using (HanaCommand aCommand = aConnection.CreateCommand())
                {
                    aCommand.CommandText = "SELECT DEFINITION FROM SYS.PROCEDURES WHERE SCHEMA_NAME=? AND PROCEDURE_NAME=?";
                    aCommand.CommandType = CommandType.Text;
                    HanaParameter schemaParam = aCommand.CreateParameter();
                    schemaParam.Value = schema;
                    aCommand.Parameters.Add(schemaParam);
                    HanaParameter procParam = aCommand.CreateParameter();
                    procParam.Value = storedProc;
                    aCommand.Parameters.Add(procParam);
                    definition = (String)aCommand.ExecuteScalar();
                }
            }

            String[] hdbsqlCmds = { definition };
            String hdbsqlPath = System.IO.Path.GetTempPath() + String.Format("{0}.{1}.hdbsql", schema, storedProc);

            HdbToolbarCommandsProvider.GlobalProvider().OpenFileWithConnection(hdbsqlPath, hdbsqlCmds, getHANAConnFromSender(sender), "");

            // Gets the shell debugger service through the package's global service provider.
            IVsDebugger vsDebugInterface = (IVsDebugger)Package.GetGlobalService(typeof(SVsShellDebugger));

            var dbgTargetInfo = new VsDebugTargetInfo();
            // cbSize must hold the marshalled size of the struct; it is also used for the
            // unmanaged allocation below.
            dbgTargetInfo.cbSize = (uint)Marshal.SizeOf(dbgTargetInfo);
            dbgTargetInfo.dlo = DEBUG_LAUNCH_OPERATION.DLO_CreateProcess;
            // The procedure caption, the script path and the connection string go in the exe,
            // argument and environment fields. These are the values the debug engine named by
            // clsidCustom receives.
            dbgTargetInfo.bstrExe = nodeName; 
            dbgTargetInfo.bstrArg = hdbsqlPath;
            dbgTargetInfo.bstrEnv = connectionString;
            dbgTargetInfo.bstrRemoteMachine = null;
            dbgTargetInfo.fSendStdoutToOutputWindow = 0;
            dbgTargetInfo.clsidCustom = new Guid("{150D46C8-D8A4-401A-A29A-397E5EDFB61F}");
            dbgTargetInfo.grfLaunch = 0;

            // LaunchDebugTargets takes a pointer, so the struct is copied into COM task memory.
            // The finally block frees that memory whether the launch succeeds, is cancelled or
            // throws.
            IntPtr pDebugTargetInfo = Marshal.AllocCoTaskMem((int)dbgTargetInfo.cbSize);
            Marshal.StructureToPtr(dbgTargetInfo, pDebugTargetInfo, false);
            try
            {
                // One target is passed; hr is zero on success.
                var hr = vsDebugInterface.LaunchDebugTargets(1, pDebugTargetInfo);
                // E_ABORT means the launch was cancelled and is left silent. Any other HRESULT
                // raises an exception, which the catch below shows to the user.
                if (hr != 0)
                {
                    if (hr == VSConstants.E_ABORT)
                        return;
                    else
                        throw new ApplicationException("COM error " + hr);
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message, "Error!"); }
            finally
            {
                if (pDebugTargetInfo != System.IntPtr.Zero)
                    Marshal.FreeCoTaskMem(pDebugTargetInfo);
            }
        }


        /// <summary>
        /// Passing null makes launchHdbsqlEditor open a new script containing one empty line.
        /// </summary>
        private void newHdbsqlFileHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;

            this.launchHdbsqlEditor(null, getHANAConnFromSender(sender), this.getConnectionNodeName(selectedNode));
        }


        /// <summary>
        /// Opens a RENAME template chosen by the node's own object type. For types other than
        /// Table, TableColumn and Index the list stays empty, and an empty array is still sent to
        /// the editor.
        /// </summary>
        private void renameHandler(Object sender, EventArgs e)
        {
            IVsDataExplorerNode selectedNode = ((HANAsqlMenuCommand)sender).nodeInformation;
            List<String> sqlCmdList = new List<String>();

            switch (selectedNode.Object.Type.Name)
            {
                case "Table":
                    {
                        string tableName = this.getTableName(selectedNode);
                        string newName = "\"NEW_TABLE_NAME\"";
                        // For SALES.ORDERS this gives RENAME TABLE "SALES"."ORDERS" TO
                        // "NEW_TABLE_NAME";
                        sqlCmdList.Add(String.Format("RENAME TABLE {0} TO {1};", tableName, newName));
                        break;
                    }
                case "TableColumn":
                    {
                        // The column is qualified as schema.table.column, for example
                        // "SALES"."ORDERS"."ID".
                        string tableColumn = this.getTableName(selectedNode) + ".\"" + selectedNode.Caption + "\"";
                        string newName = "\"NEW_COLUMN_NAME\"";
                        sqlCmdList.Add(String.Format("RENAME COLUMN {0} TO {1};", tableColumn, newName));
                        break;
                    }
                case "Index":
                    {
                        // Indexes are qualified by schema only, with no table segment.
                        string indexName = this.getNodeSchema(selectedNode) + ".\"" + selectedNode.Caption + "\"";
                        string newName = "\"NEW_INDEX_NAME\"";
                        sqlCmdList.Add(String.Format("RENAME INDEX {0} TO {1};", indexName, newName));
                        break;
                    }
            }

            this.launchHdbsqlEditor(sqlCmdList.ToArray(), getHANAConnFromSender(sender), this.getConnectionNodeName(selectedNode));
        }
    }

    /// <summary>
    /// Menu command that carries the clicked node and the command's string parameters. Handlers
    /// reach them by casting the sender back to this type.
    /// </summary>
    internal class HANAsqlMenuCommand : DataViewMenuCommand
    {
        public IVsDataExplorerNode nodeInformation
        {
            get;
        }

        public List<String> parameters
        {
            get;
        }

        /// <summary>
        /// Stores the node and copies each command parameter into the list as a string. A
        /// non-string parameter throws InvalidCastException. A null array gives an empty list, so
        /// dropObjectHandler can check Count without a null test.
        /// </summary>
        public HANAsqlMenuCommand(int itemId, CommandID commandId, IVsDataExplorerNode selectedNode, Object[] commandParameters, EventHandler handler) : base(itemId, commandId, handler)
        {
            this.nodeInformation = selectedNode;
            this.parameters = new List<String>();
            if (commandParameters != null)
            {
                foreach (object parameter in commandParameters)
                {
                    this.parameters.Add((String)parameter);
                }
            }
        }
    }

    /// <summary>
    /// DDEX provider object factory; the Guid attribute and the Guid constant hold the same value.
    /// CreateObject returns a new support object for each requested interface type and null for any
    /// type not listed here.
    /// </summary>
    [Guid("A12A4747-C7EC-499B-8F4A-E22101B733CB")]
    internal class HANAsqlProviderObjectFactory : DataProviderObjectFactory
    {
        internal const string Guid = "A12A4747-C7EC-499B-8F4A-E22101B733CB";

        public override object CreateObject(Type objType)
        {
            if (objType == typeof(IVsDataConnectionSupport))
            {
                // Connection support uses the framework's generic ADO.NET implementation.
                return new AdoDotNetConnectionSupport();
            }
            
            // One class serves both the connection properties interface and the UI properties
            // interface, with a new instance per request.
            if (objType == typeof(IVsDataConnectionProperties) || objType == typeof(IVsDataConnectionUIProperties))
                return new HANAsqlConnectionProperties();

            if (objType == typeof(IVsDataConnectionUIControl))
            {
                return new HANAsqlConnectionUIControl();
            }

            // The Site is passed as an IVsDataConnection; the as cast yields null if the site is
            // not one.
            if (objType == typeof(IVsDataSourceInformation))
                return new HANAsqlSourceInformation(Site as IVsDataConnection);

            if (objType == typeof(IVsDataObjectSupport))
                return new DataObjectSupport(string.Format("{0}.HANAsqlDataObjectSupport", GetType().Namespace), System.Reflection.Assembly.GetExecutingAssembly());

            if (objType == typeof(IVsDataViewSupport))
                return new DataViewSupport(string.Format("{0}.HANAsqlDataViewSupport", GetType().Namespace), System.Reflection.Assembly.GetExecutingAssembly());
            
            if (objType == typeof(IVsDataConnectionEquivalencyComparer))
            {
                return new HANAsqlConnectionEquivalencyComparer();
            }
            return null;
        }
    }
}
