/*
 * Runs a query and returns its reader, opening the connection first when it is not open, and
 * checks that the HANA client library can be loaded.
 */
using System;
using Sap.Data.Hana;

namespace hdbEditorToolbar
{
    public class HdbsqlExecutor
    {

        /// <summary>
        /// Returns null for a null connection, or after a message box when opening fails. A
        /// HanaException from the query is rethrown unless ignoreException is set, in which case
        /// null is returned. The connection is left open for the reader.
        /// </summary>
        public static HanaDataReader ExecuteRead(HanaConnection conn, string statement, bool ignoreException = false)
        {
            if (conn == null)
                return null;
            if (conn.State != System.Data.ConnectionState.Open)
            {
                try
                {
                    conn.Open();
                }
                catch (Exception ae)
                {
                    // The regex masks everything from the password value to the end of the string:
                    // "server=h;password=x;user=u" is shown as "server=h;password=********".
                    System.Windows.Forms.MessageBox.Show("Cannot open connection to " + System.Text.RegularExpressions.Regex.Replace(conn.ConnectionString, "(password\\s*=\\s*).*", "$1********", System.Text.RegularExpressions.RegexOptions.IgnoreCase) + "\n" + ae.Message);
                    return null;
                }
            }
            try
            {
                return new HanaCommand(statement, conn).ExecuteReader();
            }
            catch (HanaException exc)
            {
                Console.WriteLine(exc.Message);
                if (!ignoreException)
                    throw exc;
                return null;
            }
        }

        /// <summary>
        /// Constructing a HanaConnection fails when the client assembly cannot be loaded; the catch
        /// offers to open a help page in the browser and returns false.
        /// </summary>
        internal static bool CheckHanaClientInstallation()
        {
            try
            {
                var conn = new HanaConnection();
                return true;
            }
            catch 
            {
                if (System.Windows.Forms.MessageBox.Show("Client package(32-bit) not installed properly, click OK to check for help.\n ", "Client Package missing", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                {
                    System.Diagnostics.Process.Start("https://help.sap.com/viewer/e7e79e15f5284474b965872bf0fa3d63/2.0.01/en-US/bc5b63411b584e9dbe13037c2322a234.html");
                }
                return false;
            }
        }
    }
}
