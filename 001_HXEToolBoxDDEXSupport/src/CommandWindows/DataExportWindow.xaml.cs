/*
 * Exports one HANA table, as CSV or binary, either to a local folder or to a path the database
 * server writes to. OnButtonOKClicked validates the path and thread count, builds an EXPORT
 * statement from the form options and runs it on a new connection. For a client export it goes
 * through a session temporary table: it creates the table, exports into it, streams each row's
 * bytes into files under the chosen folder, then drops the table. The radio-button handler sets
 * _exportToClient, which both picks the path box and picks the branch. The folder browser only
 * fills the client path box.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using Sap.Data.Hana;
using System.Windows.Input;
using System.Diagnostics;
using HXEToolBox.Utils;

namespace HXEToolBox.DDEXSupport.CommandWindows
{
    public partial class DataExportWindow : Window
    {
        /// <summary>
        /// Stored from the constructor and used to open a fresh connection on every OK click.
        /// </summary>
        private string _connectionString;
        /// <summary>
        /// Set only inside the export attempt; the finally block reads it to decide whether the
        /// window closes.
        /// </summary>
        private bool _isComplete;
        /// <summary>
        /// Starts true to match the initial client choice; OnRadioButtonClicked keeps it in step
        /// with the radio buttons.
        /// </summary>
        private bool _exportToClient;

        public DataExportWindow(string tableName, string connectionString)
        {
            InitializeComponent();
            comboBoxTableFormat.SelectedItem = comboBoxTableFormatItemCSV;
            textBoxTableName.Text = tableName;
            _connectionString = connectionString;
            _isComplete = false;
            _exportToClient = true;
        }

        private void OnButtonOKClicked(object sender, RoutedEventArgs e)
        {
            this.Cursor = Cursors.Wait;
            string tableName = textBoxTableName.Text.Trim();
            // Only the box for the currently selected side is read, so stale text in the disabled
            // box has no effect.
            string exportPath = _exportToClient ? textBoxOnClientDirectory.Text.Trim(): textBoxOnServerDirectory.Text.Trim();
            if (!FortifyCheck.checkPathName(exportPath))
            {
                MessageBox.Show("Invalid export path: " + exportPath, "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                this.Cursor = Cursors.Arrow;
                return;
            }

            // A leading # marks a local temporary table in HANA, visible only to this connection.
            // Millisecond ranges 0 to 999, so the name is, for example, #CLIENT_EXPORT_37.
            string tempTableName = "#CLIENT_EXPORT_" + DateTime.Now.Millisecond;
            int threadNum;
            // If parsing fails, threadNum is left at 0, so non-numeric input is rejected by the
            // range check below.
            int.TryParse(threadNumber.Text.Trim(), out threadNum);
            if (threadNum < 1 || threadNum > 20)
            {
                MessageBox.Show("The input thread number is invalid! it must be in 1 ~ 20", "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                this.Cursor = Cursors.Arrow;
                return;
            }

            // Declared outside the try so the finally block can close a file left open when a
            // write or check throws mid-row.
            FileStream fs = null;

            string exportFormat;
            if (comboBoxTableFormat.SelectedItem == comboBoxTableFormatItemCSV)
            {
                exportFormat = "CSV";
            }
            else
            {
                exportFormat = "BINARY";
            }

            bool includeData = checkBoxIncludingData.IsChecked.Value;
            bool includeDependency = checkBoxIncludingDepen.IsChecked.Value;

            // The using block disposes the connection even if a MessageBox or Close in finally
            // throws.
            using (HanaConnection conn = new HanaConnection(_connectionString))
            {
                try
                {
                    conn.Open();
                    if (_exportToClient)
                    {
                        // The three columns match what the read loop below expects: a file name, a
                        // relative directory and the file bytes.
                        string sqlText = "CREATE LOCAL TEMPORARY TABLE " + tempTableName + " (FILENAME VARCHAR(64), PATH VARCHAR(255), CONTENT BLOB)";
                        if (!FortifyCheck.checkSQLParams(tempTableName))
                        {
                            throw new Exception(string.Format("SQL command: {0} is invalid!", tempTableName));
                        }

                        HanaCommand command = new HanaCommand(sqlText, conn);
                        command.Prepare();
                        command.ExecuteNonQuery();

                        // Unchecked options add restrictions. No data gives CATALOG ONLY and no
                        // dependencies gives NO DEPENDENCIES. THREADS is added only above 1, since
                        // 1 is the server's single-threaded case.
                        sqlText = "EXPORT " + tableName + " AS " + exportFormat + " INTO " + tempTableName + " WITH REPLACE";
                        if (!includeData)
                        {
                            sqlText += " CATALOG ONLY";
                        }
                        if (!includeDependency)
                        {
                            sqlText += " NO DEPENDENCIES";
                        }
                        if (threadNum > 1)
                        {
                            sqlText += " THREADS " + threadNum;
                        }

                        if (!FortifyCheck.checkSQLParams(tableName,exportFormat,tempTableName))
                        {
                            throw new Exception(string.Format("SQL command: {0} is invalid!", sqlText));
                        }

                        command.CommandText = sqlText;
                        command.Prepare();
                        command.ExecuteNonQuery();

                        // Each row read here becomes one file on disk, placed at
                        // exportPath\PATH\FILENAME.
                        sqlText = "SELECT \"FILENAME\",\"PATH\",\"CONTENT\" FROM " + tempTableName;
                        if (!FortifyCheck.checkSQLParams(tempTableName))
                        {
                            throw new Exception(string.Format("SQL command: {0} is invalid!", sqlText));
                        }

                        command.CommandText = sqlText;
                        command.Prepare();
                        HanaDataReader reader = command.ExecuteReader();
                        // Blobs are copied in 100-byte chunks through this one reused buffer.
                        int bufferSize = 100; // Size of the bytes buffer
                        byte[] outbyte = new byte[bufferSize];
                        while (reader.Read())
                        {
                            string fileName = reader.GetString(0);
                            string filePath = reader.GetString(1);

                            // The directory is checked before anything is created, so a PATH value
                            // with .. segments that climb out of exportPath throws before
                            // CreateDirectory runs.
                            string absolutePath = exportPath+"\\"+filePath;
                            if (!FortifyCheck.checkPathName(absolutePath) || !IsWithinDirectory(exportPath, absolutePath))
                            {
                                throw new Exception(string.Format("File path: {0} is invalid!",absolutePath));
                            }

                            if (!Directory.Exists(exportPath+"\\"+filePath))
                            {
                                Directory.CreateDirectory(exportPath+"\\"+filePath);
                            }

                            // The check is repeated with the file name appended, because the name
                            // alone could also leave the export folder.
                            absolutePath = exportPath + "\\" + filePath + "\\" + fileName;
                            if (!FortifyCheck.checkPathName(absolutePath) || !IsWithinDirectory(exportPath, absolutePath))
                            {
                                throw new Exception(string.Format("File path: {0} is invalid!",absolutePath));
                            }

                            fs = new FileStream(absolutePath, FileMode.Create, FileAccess.Write);
                            long readOffset = 0;
                            long readLength;
                            // A full 100-byte read means more may follow. For a 250-byte blob the
                            // reads return 100, 100, then 50, and the loop exits. For a 200-byte
                            // blob the third read returns 0.
                            while ((readLength = reader.GetBytes(2, readOffset, outbyte, 0, bufferSize)) == bufferSize) 
                            { // reading
                                readOffset += readLength;
                                WriteBufToFile(fs, (int)readLength, outbyte);
                            }
                            // Writes the last partial chunk (50 or 0 bytes in the examples above)
                            // that ended the loop.
                            WriteBufToFile(fs, (int)readLength, outbyte);
                            fs.Close();
                        }
                        reader.Close();

                        // The temporary table is dropped only after every file has been written;
                        // on an exception it is left until the connection ends.
                        sqlText = "DROP TABLE "+tempTableName;
                        if (!FortifyCheck.checkSQLParams(tempTableName))
                        {
                            throw new Exception(string.Format("SQL command: {0} is invalid!", sqlText));
                        }

                        command.CommandText = sqlText;
                        command.Prepare();
                        command.ExecuteNonQuery();

                        // Opens the export folder through the shell once the export succeeds.
                        Process.Start(exportPath);
                    }
                    else
                    {
                        // The server path is a quoted literal written by the server itself; the
                        // format and the data and dependency options apply as on the client.
                        string sqlCommand = "EXPORT " + tableName + " AS " + exportFormat + " INTO '" + exportPath + "' WITH REPLACE";
                        if (!includeData)
                        {
                            sqlCommand += " CATALOG ONLY";
                        }
                        if (!includeDependency)
                        {
                            sqlCommand += " NO DEPENDENCIES";
                        }
                        if (threadNum > 1)
                        {
                            sqlCommand += " THREADS " + threadNum;
                        }

                        if (!FortifyCheck.checkSQLParams(tableName,exportPath))
                        {
                            throw new Exception(string.Format("SQL command: {0} is invalid!", sqlCommand));
                        }

                        HanaCommand command = new HanaCommand(sqlCommand, conn);
                        command.Prepare();
                        command.ExecuteNonQuery();
                    }

                    // Reached only if every step above succeeded; any throw skips it and leaves
                    // the window open for another try.
                    _isComplete = true;
                }
                catch (Exception error)
                {
                    MessageBox.Show(error.Message, "Error!", MessageBoxButton.OK, MessageBoxImage.Error);
                    _isComplete = false;
                }
                finally
                {
                    // The connection is closed before the window closes, and the cursor is reset
                    // on every path out of the export.
                    conn.Close();
                    if (fs != null)
                    {
                        fs.Close();
                    }
                    if (_isComplete)
                    {
                        this.Close();
                    }
                    this.Cursor = Cursors.Arrow;
                }
            }
        }

        /// <summary>
        /// Resolves both paths with GetFullPath so that .. segments are collapsed before comparing.
        /// The trailing backslashes mean C:\out itself matches, while C:\out2 does not match the
        /// prefix C:\out\. A path such as C:\out\..\x resolves to C:\x and fails. The comparison
        /// ignores case.
        /// </summary>
        private static bool IsWithinDirectory(string baseDirectory, string path)
        {
            string basePath = Path.GetFullPath(baseDirectory + "\\");
            string fullPath = Path.GetFullPath(path);
            return (fullPath + "\\").StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Copies only the first length bytes, so leftover bytes from an earlier, fuller chunk are
        /// never written.
        /// </summary>
        private void WriteBufToFile(FileStream fs, int length, byte[] buf)
        {
            for (int i = 0; i < length; i++)
            {
                fs.WriteByte(buf[i]);
            }
        }

        private void OnButtonCancelClicked(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void OnButtonFileBrowserClicked(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.FolderBrowserDialog folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            string selectedPath = folderDialog.SelectedPath.Trim();
            textBoxOnClientDirectory.Text = selectedPath;
        }

        /// <summary>
        /// Enables only the inputs of the chosen side, so the path read on OK always comes from an
        /// editable box.
        /// </summary>
        private void OnRadioButtonClicked(object sender, RoutedEventArgs e)
        {
            if (radioButtonExportToClient.IsChecked == true)
            {
                _exportToClient = true;
            }
            else
            {
                _exportToClient = false;
            }

            textBoxOnClientDirectory.IsEnabled = _exportToClient;
            buttonFileBrowser.IsEnabled = _exportToClient;
            textBoxOnServerDirectory.IsEnabled = !_exportToClient;
        }
    }
}
