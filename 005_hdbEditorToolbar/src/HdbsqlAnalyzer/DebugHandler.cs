/*
 * Starts the debugger on a stored procedure whose schema and name are taken from the active
 * script's file name. Debug first looks the pair up in SYS.PROCEDURES over a fresh connection
 * built from the current connection string, and stops quietly when nothing matches. Otherwise
 * InvokeSQLDebugger fills one launch record for a custom debug engine and passes it to the shell
 * debugger through unmanaged memory.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Text;
using Sap.Data.Hana;

namespace hdbEditorToolbar.HdbsqlAnalyzer
{
    class DebugHandler
    {
        internal string GetSQLScriptFilePath()
        {
            return EditorMenuPackage._instance.GetActiveWpfView().TextBuffer.Properties
                .GetProperty<ITextDocument>(typeof(ITextDocument)).FilePath;
        }

        internal void Debug()
        {
            var connString = HdbToolbarCommandsProvider.GlobalProvider().CurrentConnection.ConnectionString;
            var filePath = GetSQLScriptFilePath();
            // For C:\work\MYSCHEMA.MYPROC.sql, fileName is MYSCHEMA.MYPROC.sql, giving schema
            // MYSCHEMA and name MYPROC; a file name with no dot makes Split('.')[1] throw
            // IndexOutOfRangeException.
            var fileName = filePath.Substring(filePath.LastIndexOf('\\') + 1);
            var procschema = fileName.Split('.')[0];
            var procname = fileName.Split('.')[1];

            HanaDataReader reader = null;
            // call the procedure to see if that one already existed
            using (var conn = new HanaConnection(connString))
            {
                // Single quotes are doubled so that each name stays inside its SQL string literal.
                string str = $"SELECT * FROM SYS.PROCEDURES WHERE SCHEMA_NAME='{procschema.Replace("'", "''")}' AND PROCEDURE_NAME='{procname.Replace("'", "''")}'";
                reader = HdbsqlExecutor.ExecuteRead(conn, str);
                // A null reader comes from a failed open; no rows means the procedure does not
                // exist, and in either case no debugger is launched.
                if (reader == null || !reader.HasRows)
                    return;
            }

            InvokeSQLDebugger(connString, filePath, procschema, procname);

        }

        internal void InvokeSQLDebugger(string connectionString, string filePath, string procschema, string procname)
        {
            IVsDebugger vsDebugger = (IVsDebugger)Microsoft.VisualStudio.Shell.Package.GetGlobalService(typeof(SVsShellDebugger));

            VsDebugTargetInfo info = new VsDebugTargetInfo();
            // cbSize must hold the marshalled size of the struct before the struct is copied to
            // unmanaged memory.
            info.cbSize = (uint)Marshal.SizeOf(info);

            info.dlo = DEBUG_LAUNCH_OPERATION.DLO_CreateProcess;
            // the procedure to debug
            info.bstrExe = procschema + "." + procname;

            info.bstrCurDir = null;
            // the script file to debug
            info.bstrArg = filePath;
            // the connection used by the debug engine
            info.bstrEnv = connectionString;
            info.bstrOptions = null;
            // debug on the local machine
            info.bstrRemoteMachine = null;
            info.fSendStdoutToOutputWindow = 0;
            // the custom debug engine
            info.clsidCustom = new Guid("{150D46C8-D8A4-401A-A29A-397E5EDFB61F}");
            info.grfLaunch = 0;

            // LaunchDebugTargets takes a pointer to an array of records, here an array of one, so
            // the struct is copied into COM task memory; the finally frees that memory on every
            // path.
            IntPtr infoPtr = Marshal.AllocCoTaskMem((int)info.cbSize);
            Marshal.StructureToPtr(info, infoPtr, false);
            
            // launch the debugger
            try
            {
                int hr = vsDebugger.LaunchDebugTargets(1, infoPtr);
                // E_ABORT is accepted like S_OK; any other HRESULT is thrown and caught below,
                // which shows it in a message box.
                if (hr != VSConstants.S_OK && hr != VSConstants.E_ABORT)
                {
                    throw new System.ApplicationException("COM error " + hr);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error!");
            }
            finally
            {
                if (infoPtr != System.IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(infoPtr);
                }
            }
        }
    }
}
