/*
 * Runs a three-page wizard that imports one exported table into a HANA database, either from a
 * folder on this machine or from a path on the server. Next on the location page builds the table
 * list, by scanning the local folder tree for create.sql files or by running IMPORT SCAN on the
 * server. Next on the selection page requires a chosen table, and Finish builds the IMPORT
 * statement with the option page's clauses. For a local folder, the table's files are first
 * uploaded into a session temporary table and imported from there.
 */
using HXEToolBox.Utils;
using Sap.Data.Hana;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace HXEToolBox.DDEXSupport.CommandWindows
{
    /// <summary>
    /// Interaction logic for DataImportWindow.xaml
    /// </summary>
    public partial class DataImportWindow : Window
    {
        /// <summary>
        /// Pages are created as the wizard advances: selectionPage on the first Next and optionPage
        /// on the second, which Finish and addOptionsToImportCmd then read.
        /// </summary>
        private DataImportLocationPage locationPage;
        private DataImportSelectionPage selectionPage;
        private DataImportOptionPage optionPage;
        /// <summary>
        /// Folder and file names are matched exactly, case included.
        /// </summary>
        static string FOLDER_INDEX = "index";
        static string FOLDER_EXPORT = "export";
        static string CREATE_SQL_FILE = "create.sql";

        private string _connectionString;
        private string _filePath;
        private List<ImportTable> _tableList;

        public DataImportWindow(string connectionString)
        {
            InitializeComponent();
            _connectionString = connectionString;
            locationPage = new DataImportLocationPage();
            displayPage.Content = locationPage;
        }
        /// <summary>
        /// Going back keeps the existing page objects, so the table selection survives. Moving
        /// forward again builds a new option page, so options set earlier are not kept.
        /// </summary>
        private void buttonBack_Click(object sender, RoutedEventArgs e)
        {
            Cursor = Cursors.Wait;
            if (displayPage.Content is DataImportSelectionPage)
            {
                displayPage.Content = locationPage;
                buttonBack.IsEnabled = false;
                Cursor = Cursors.Arrow;
            } else if (displayPage.Content is DataImportOptionPage)
            {
                displayPage.Content = selectionPage;
                buttonFinish.IsEnabled = false;
                buttonNext.IsEnabled = true;
                Cursor = Cursors.Arrow;
            }
        }

        private void buttonNext_Click(object sender, RoutedEventArgs e)
        {
            Cursor = Cursors.Wait;
            if (displayPage.Content is DataImportLocationPage)
            {
                try
                {
                    // On failure the message is shown and the wizard stays on the location page.
                    getTableList();
                    // A new selection page on each pass discards any earlier choice.
                    selectionPage = new DataImportSelectionPage();
                    selectionPage.updateTableList(_tableList);
                    displayPage.Content = selectionPage;
                    buttonBack.IsEnabled = true;
                } catch (Exception mes)
                {
                    MessageBox.Show(mes.Message, "Error!");
                }
                Cursor = Cursors.Arrow;
            } else if (displayPage.Content is DataImportSelectionPage)
            {
                try
                {
                    if (selectionPage.selectedTable == null)
                    {
                        throw new Exception("Please select a table!");
                    }
                    optionPage = new DataImportOptionPage();
                    displayPage.Content = optionPage;
                    buttonNext.IsEnabled = false;
                    buttonFinish.IsEnabled = true;
                } catch (Exception mes)
                {
                    MessageBox.Show(mes.Message, "Error!");
                }
                Cursor = Cursors.Arrow;
            }
        }

        private void buttonFinish_Click(object sender, RoutedEventArgs e)
        {
            Cursor = Cursors.Wait;
            bool imported = false;
            bool isClient = locationPage.importFromClient;
            // The # prefix goes with the LOCAL TEMPORARY TABLE created below, and the suffix is
            // the current millisecond, 0 to 999, giving for example #CLIENT_EXPORT_437.
            string tempTableName = "#CLIENT_EXPORT_" + DateTime.Now.Millisecond;
            ImportTable table = selectionPage.selectedTable;
            try
            {
                if (table == null)
                {
                    throw new Exception("Please select a table to import!");
                }
                using (HanaConnection hanaConnection = new HanaConnection(_connectionString))
                {
                    hanaConnection.Open();
                    if (isClient)
                    {
                        string createTable = "CREATE LOCAL TEMPORARY TABLE " + tempTableName + " (FILENAME VARCHAR(64), PATH VARCHAR(255), CONTENT BLOB)";
                        // Each statement runs only when FortifyCheck.checkSQLParams accepts the
                        // names concatenated into it.
                        if (!FortifyCheck.checkSQLParams(new string[] { tempTableName }))
                        {
                            throw new Exception(string.Format("SQL command: {0} is invalid!", createTable));
                        }
                        HanaCommand command = new HanaCommand(createTable, hanaConnection);
                        command.Prepare();
                        command.ExecuteNonQuery();
                        DirectoryInfo tableDir = new DirectoryInfo(table.tablePath);
                        DirectoryInfo rootDir = new DirectoryInfo(table.rootPath);
                        // Only files directly inside the table folder are uploaded, one row per
                        // file.
                        foreach (FileInfo fileInTable in tableDir.GetFiles())
                        {
                            byte[] fileContent = File.ReadAllBytes(fileInTable.FullName);
                            string fileName = fileInTable.Name;
                            // Path of the table folder relative to the root; the +1 skips the
                            // separator. For example, root C:\exp and table folder
                            // C:\exp\export\S\X\T give export\S\X\T.
                            string pathName = tableDir.FullName.Substring(rootDir.FullName.Length + 1);
                            string insertFileToSQL = string.Format("INSERT INTO {0} VALUES (?, ?, ?)", tempTableName);
                            if (!FortifyCheck.checkSQLParams(new string[] { tempTableName }))
                            {
                                throw new Exception(string.Format("SQL command: {0} is invalid!", insertFileToSQL));
                            }
                            command.CommandText = insertFileToSQL;
                            // Cleared before each insert so the three values do not pile up across
                            // files.
                            command.Parameters.Clear();
                            command.Parameters.Add(new HanaParameter() { HanaDbType = HanaDbType.VarChar, Value = fileName });
                            command.Parameters.Add(new HanaParameter() { HanaDbType = HanaDbType.VarChar, Value = pathName });
                            // The file's bytes are passed through as they are, binary data included.
                            command.Parameters.Add(new HanaParameter() { HanaDbType = HanaDbType.Blob, Value = fileContent });
                            command.Prepare();
                            command.ExecuteNonQuery();
                        }
                        command.Parameters.Clear();
                        // WITH REPLACE lets the import overwrite an existing table of that name;
                        // addOptionsToImportCmd appends its clauses after it.
                        string importFromTempTableSql = string.Format("IMPORT {0} FROM {1} WITH REPLACE", table.tableName, tempTableName);
                        importFromTempTableSql = addOptionsToImportCmd(importFromTempTableSql);
                        if (!FortifyCheck.checkSQLParams(new string[] { table.tableName, tempTableName }))
                        {
                            throw new Exception(string.Format("SQL command: {0} is invalid!", importFromTempTableSql));
                        }
                        command.CommandText = importFromTempTableSql;
                        command.Prepare();
                        command.ExecuteNonQuery();
                        // The temporary table is dropped only on success. After an error it stays
                        // until the connection closes, since a local temporary table belongs to
                        // its session.
                        command.CommandText = "DROP TABLE " + tempTableName;
                        command.Prepare();
                        command.ExecuteNonQuery();
                    } else
                    {
                        // Here rootPath is the server path the user typed, quoted so that single
                        // quotes in it stay inside the literal.
                        string importFromServerSql = "IMPORT " + table.tableName + " FROM " + quoteLiteral(table.rootPath) + " WITH REPLACE";
                        importFromServerSql = addOptionsToImportCmd(importFromServerSql);
                        if (!FortifyCheck.checkSQLParams(new string[] { table.tableName, table.rootPath }))
                        {
                            throw new Exception(string.Format("SQL command: {0} is invalid!", importFromServerSql));
                        }
                        HanaCommand command = new HanaCommand(importFromServerSql, hanaConnection);
                        command.Prepare();
                        command.ExecuteNonQuery();
                    }
                    // imported is set only after every statement has succeeded, so the window
                    // closes only on a full import and stays open after any error.
                    imported = true;
                    hanaConnection.Close();
                }
            } catch (Exception e1)
            {
                MessageBox.Show(e1.Message, "Error!");
                imported = false;
            } finally
            {
                Cursor = Cursors.Arrow;
                if (imported)
                {
                    Close();
                }
            }
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Wraps a name in double quotes and doubles any inner ones, so my"tab becomes "my""tab"
        /// and the name's case is kept.
        /// </summary>
        private static string quoteIdentifier(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// Doubles single quotes, so it's becomes 'it''s'.
        /// </summary>
        private static string quoteLiteral(string value)
        {
            return "'" + value.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Appends clauses from the option page. With data off, dependencies on and 4 threads, the
        /// command ends in WITH REPLACE CATALOG ONLY THREADS 4; a thread count of 1 or less adds
        /// nothing.
        /// </summary>
        private string addOptionsToImportCmd(string originCmd)
        {
            int threadNum = optionPage.parallelThreadNum;
            Boolean importData = optionPage.includingData;
            Boolean importDepen = optionPage.includingDepen;
            string cmd = originCmd;
            if (!importData)
            {
                cmd = cmd + " CATALOG ONLY";
            }
            if (!importDepen)
            {
                cmd = cmd + " NO DEPENDENCIES";
            }
            if (threadNum > 1)
            {
                cmd = cmd + " THREADS " + threadNum;
            }
            return cmd;
        }

        /// <summary>
        /// Fills _tableList from the location page's path. Both missing-folder cases throw, and
        /// buttonNext_Click shows the message.
        /// </summary>
        private void getTableList()
        {
            _filePath = locationPage.locationPath;
            _tableList = new List<ImportTable>();
            if (locationPage.importFromClient)
            {
                if (Directory.Exists(_filePath))
                {
                    DirectoryInfo rootPath = new DirectoryInfo(_filePath);
                    DirectoryInfo[] subDir = rootPath.GetDirectories();
                    int importFolders = 0;
                    foreach (DirectoryInfo item in subDir)
                    {
                        // When both export and index exist, each is scanned and their tables are
                        // appended to the same list.
                        if (item.Name.Equals(FOLDER_EXPORT) || item.Name.Equals(FOLDER_INDEX))
                        {
                            getTableFromRootPath(item.FullName);
                            importFolders++;
                        }
                    }
                    if (importFolders == 0)
                    {
                        throw new Exception(String.Format("Folder \"index\" or folder \"export\" cannot be found in {0}", _filePath));
                    }
                }
                else
                {
                    throw new Exception(String.Format("Expect folder {0} does not exist", _filePath));
                }
            } else
            {
                using (HanaConnection hanaConnection = new HanaConnection(_connectionString))
                {
                    hanaConnection.Open();
                    HanaCommand command = hanaConnection.CreateCommand();
                    // IMPORT SCAN fills the session table #IMPORT_SCAN_RESULT, so the SELECT below
                    // must use the same connection. Its first two columns are read as schema and
                    // table name.
                    string scanCmd = string.Format("IMPORT SCAN {0}", quoteLiteral(_filePath));
                    if (!FortifyCheck.checkSQLParams(new string[] {_filePath}))
                    {
                        throw new Exception(string.Format("SQL command: {0} is invalid!", scanCmd));
                    }
                    command.CommandText = scanCmd;
                    command.Prepare();
                    command.ExecuteNonQuery();
                    command.CommandText = "SELECT * FROM #IMPORT_SCAN_RESULT";
                    command.Prepare();
                    HanaDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        // Server entries leave tablePath unset; only the local-folder import reads
                        // it.
                        _tableList.Add(new ImportTable()
                        {
                            tableName = quoteIdentifier(reader.GetString(0)) + "." + quoteIdentifier(reader.GetString(1)),
                            rootPath = _filePath
                        });
                    }
                    reader.Close();
                    hanaConnection.Close();
                }
            }
        }

        /// <summary>
        /// Expects the layout root/schema/container/table/create.sql, so export/S/X/T/create.sql
        /// yields "S"."T". rootPath is the folder above export or index, and the upload measures
        /// relative paths from it.
        /// </summary>
        private void getTableFromRootPath(string rootPath)
        {
            DirectoryInfo path = new DirectoryInfo(rootPath);
            DirectoryInfo[] schemas = path.GetDirectories();
            foreach (DirectoryInfo schema in schemas)
            {
                DirectoryInfo[] dataTypeContainers = schema.GetDirectories();
                foreach (DirectoryInfo dataTypeContainer in dataTypeContainers)
                {
                    DirectoryInfo[] tables = dataTypeContainer.GetDirectories();
                    foreach (DirectoryInfo table in tables)
                    {
                        FileInfo[] files = table.GetFiles();
                        foreach (FileInfo file in files)
                        {
                            if (file.Name.Equals(CREATE_SQL_FILE))
                            {
                                _tableList.Add(new ImportTable()
                                {
                                    tableName = quoteIdentifier(schema.Name) + "." + quoteIdentifier(table.Name),
                                    tablePath = table.FullName,
                                    rootPath = path.Parent.FullName
                                });
                                // Stops at the first create.sql so each table folder is listed
                                // once.
                                break;
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// One importable table: the quoted schema.table name, its local folder, and the root that the
    /// folder is measured from.
    /// </summary>
    public class ImportTable
    {
        public string tableName { get; set; }
        public string tablePath { get; set; }
        public string rootPath { get; set; }
    }
}
