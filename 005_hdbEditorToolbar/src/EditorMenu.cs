/*
 * Drives the toolbar of a Visual Studio SQL editor for SAP HANA: it registers the toolbar
 * commands, runs or syntax-checks the statements in the active editor, and shows results, errors
 * and connection status. Execute and Verify collect statements from the active view, check the
 * connection, and then work on a background STA thread. That thread sends marker and adornment
 * updates back to the UI dispatcher with blocking Invoke calls, then opens one result tool window
 * per statement that returned rows. A run and the next clear share state through executingThread,
 * resultGuids and resultFrameCount, so ClearOutputsAndResultViews must run before each new run to
 * undo the previous one. The status icons and the Enabled flags on Execute and Verify are switched
 * together by SetConnectionStatusMenuIcon.
 */
namespace hdbEditorToolbar
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Diagnostics;
    using System.Diagnostics.Eventing.Reader;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using hdbEditorToolbar.GUI;
    using hdbEditorToolbar.Providers;
    using Microsoft.VisualStudio;
    using Microsoft.VisualStudio.Editor;
    using Microsoft.VisualStudio.Shell;
    using Microsoft.VisualStudio.Shell.Interop;
    using Microsoft.VisualStudio.TextManager.Interop;
    using Microsoft.VisualStudio.Data.Services;
    using Microsoft.VisualStudio.PlatformUI;
    using Microsoft.VisualStudio.Text;
    using Microsoft.VisualStudio.Text.Editor;
    using System.Windows.Forms;
    using Task = System.Threading.Tasks.Task;
    using Window = System.Windows.Window;
    using Sap.Data.Hana;
    using static hdbEditorToolbar.SapDataHanaExtension;


    /// <summary>
    /// Command handler
    /// </summary>
    internal sealed partial class EditorMenu
    {
        /// <summary>
        /// Fixed pane id that ShowMessageInOutputWindow uses for the "HANA Server Output" pane;
        /// ClearOutputsAndResultViews clears this pane and does not delete it.
        /// </summary>
        public Guid outputWindowGuid = new Guid("457CDB17-2CBA-4C1D-9044-0A98037532DC");

        /// <summary>
        /// Each id is combined with CommandSet in RegisterCommand and is also the key that
        /// GetMenuItem uses to find the button later.
        /// </summary>
        public const int ExecuteCommandId = 0x0100;
        public const int ConnectionCommandId = 0x0110;
        public const int CreateCommandId = 0x0104;
        public const int VerifyCommandId = 0x0103;
        public const int CancelCommandId = 0x0101;
        public const int GreyCommandId = 0x0107;
        public const int GreenCommandId = 0x0108;
        public const int RedCommandId = 0x0109;
        public const int IntellisenseCommandId = 0x1052;
        /// <summary>
        /// Command menu group (command set GUID).
        /// </summary>
        public static readonly Guid CommandSet = new Guid("5fdceca2-e057-4e68-a23e-de9d9d140ac9");
        /// <summary>
        /// Fetched once in the constructor; if it is null, ShowMessageInOutputWindow writes
        /// nothing.
        /// </summary>
        private IVsOutputWindow _outputWindowService;
        /// <summary>
        /// Holds the GUIDs of panes that ShowMessageInOutputWindow created under any name other
        /// than the server output pane; the next ClearOutputsAndResultViews pops and deletes them
        /// all.
        /// </summary>
        private Stack<Guid> resultGuids = new Stack<Guid>();



        internal OleMenuCommandService CommandService;
        /// <summary>
        /// VS Package that provides this command, not null.
        /// </summary>
        private readonly Package package;
        /// <summary>
        /// The thread of the latest Execute run; CheckStatusOK refuses a new run while it is alive,
        /// and Cancel aborts it.
        /// </summary>
        private Thread executingThread;
        /// <summary>
        /// Result windows numbered by the last run, gaps included, for ClearOutputsAndResultViews.
        /// </summary>
        private int resultFrameCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="EditorMenu"/> class.
        /// Adds our command handlers for menu (commands must exist in the command table file)
        /// </summary>
        /// <param name="package">Owner package, not null.</param>
        private EditorMenu(Package package)
        {
            if (package == null)
            {
                throw new ArgumentNullException("package");
            }

            this.package = package;

            // Fetched before the command registration below, so output can be written as soon as
            // any command fires.
            _outputWindowService = ServiceProvider.GetService(typeof(SVsOutputWindow)) as IVsOutputWindow;

            CommandService = this.ServiceProvider.GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
            if (CommandService != null)
            {
                // Execute and Verify start disabled and Cancel starts hidden;
                // SetConnectionStatusMenuIcon enables the first two once a connection is open, and
                // a run swaps Cancel with Execute.
                RegisterCommand(ExecuteCommandId, this.ExecuteMenuItemCallback, CommandService).Enabled = false;
                RegisterCommand(ConnectionCommandId, this.ConnectionMenuItemCallback, CommandService);
                RegisterCommand(CreateCommandId, this.CreateMenuItemCallback, CommandService);
                RegisterCommand(VerifyCommandId, this.VerifyMenuItemCallback, CommandService).Enabled = false;
                RegisterCommand(CancelCommandId, this.CancelMenuItemCallback, CommandService).Visible = false;
                // All three status buttons share one handler; only one of them is visible at a
                // time, and the grey one shows until a status is known.
                RegisterCommand(GreyCommandId, this.StatusMenuItemCallback, CommandService);
                RegisterCommand(GreenCommandId, this.StatusMenuItemCallback, CommandService).Visible = false;
                RegisterCommand(RedCommandId, this.StatusMenuItemCallback, CommandService).Visible = false;
            }

            m_instance = this;
        }

        internal void SetCurrentConnection(HanaConnection connection)
        {
            //There is no document open, open a default file
            if (EditorMenuPackage._instance.GetActiveWpfView() == null)
            {
                string tmpDir = Path.GetTempPath();
                // Path.GetTempPath ends with a directory separator, so appending the file name
                // gives a full path in the temp folder.
                HdbToolbarCommandsProvider.GlobalProvider().OpenFileWithConnection(tmpDir + "Script.hdbsql", new string[0], connection);
            }
            else
            {
                // With an editor already open, only the provider's current connection changes and
                // no file is opened.
                HdbToolbarCommandsProvider.GlobalProvider().CurrentConnection = connection;
            }
        }

        //kill execute thread
        private void CancelMenuItemCallback(object sender, EventArgs e)
        {
            if (executingThread != null)
            {

                // Only a thread whose state is exactly Running is aborted; any other state, such
                // as WaitSleepJoin while the thread waits on the dispatcher, leaves the thread and
                // the buttons as they are.
                if (executingThread.ThreadState == System.Threading.ThreadState.Running)
                {
                    executingThread.Abort();
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
                    ((MenuCommand)sender).Visible = false;
                    // Puts the toolbar back to the idle layout with Execute shown and Cancel
                    // hidden, the same state ExecuteStatements sets when it finishes normally.
                    HdbToolbarCommandsProvider.GlobalProvider().GetMenuItem(ExecuteCommandId).Visible = true;
                }
            }
        }

        /// <summary>
        /// Gets the instance of the command.
        /// </summary>
        public static EditorMenu Instance
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the service provider from the owner package.
        /// </summary>
        private IServiceProvider ServiceProvider
        {
            get
            {
                return this.package;
            }
        }

        private MenuCommand RegisterCommand(int CommandId, EventHandler callback, OleMenuCommandService commandService)
        // Register execute command
        {
            // CommandSet plus the id must match an entry in the command table, or the button never
            // reaches this callback.
            CommandID execCommandId = new CommandID(CommandSet, CommandId);
            OleMenuCommand execCommand = new OleMenuCommand(callback, execCommandId);
            // Storing the command with the provider under its id lets other methods change Visible
            // and Enabled later through GetMenuItem.
            HdbToolbarCommandsProvider.GlobalProvider().AddMenuItem(execCommand, CommandId);
            commandService.AddCommand(execCommand);
            // Returned so the constructor can set the starting Enabled or Visible state in the
            // same expression.
            return execCommand;
        }
        private EditorMenu m_instance;
        /// <summary>
        /// Initializes the singleton instance of the command.
        /// </summary>
        /// <param name="package">Owner package, not null.</param>
        public static void Initialize(Package package)
        {
            EditorMenu.Instance = new EditorMenu(package);
        }

        /// <summary>
        /// This function is the callback used to execute a command when the a menu item is clicked.
        /// See the constructor to see how the menu item is associated with this function using
        /// OleMenuCommandService service and MenuCommand class.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void ExecuteMenuItemCallback(object sender, EventArgs e)
        {
            var connection = HdbToolbarCommandsProvider.GlobalProvider().WorkerConnection;
            var editorInstance = package as EditorMenuPackage;
            var view = editorInstance.GetActiveWpfView();

            // The view is activated before it is checked, so a null view is passed on to
            // ActivateTextView as it is.
            ActivateTextView(view);
            if (view == null || !CheckStatusOK(connection, view))
            {
                return;
            }
            // Clearing must come before the new run: it reads resultFrameCount and resultGuids
            // from the previous run to close its windows and panes.
            ClearOutputsAndResultViews();

            List<HdbsqlAnalyzer.HanaStatementStruc> commands = editorInstance.GetCurrentCommands();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            HdbToolbarCommandsProvider.GlobalProvider().GetMenuItem(CancelCommandId).Visible = true;
            // Cancel and Execute trade places for the length of the run; ExecuteStatements swaps
            // them back when its loop ends.
            HdbToolbarCommandsProvider.GlobalProvider().GetMenuItem(ExecuteCommandId).Visible = false;
            executingThread = new System.Threading.Thread(
                delegate ()
                {
                    // The thread reads WorkerConnection again when it starts, rather than using
                    // the local value that CheckStatusOK just checked.
                    ExecuteStatements(HdbToolbarCommandsProvider.GlobalProvider().WorkerConnection, commands, view);

                });
            // The worker is a plain STA thread, so every editor and window change inside it goes
            // through Application.Current.Dispatcher.
            executingThread.SetApartmentState(ApartmentState.STA);
            executingThread.Start();
        }

        private bool CheckStatusOK(HanaConnection conn, IWpfTextView view)
        {
            // The checks run in a fixed order, busy thread first, then connection, then view, so a
            // missing view is only reported after the first two pass, and it is reported silently.
            if (executingThread != null && executingThread.IsAlive)
            {
                System.Windows.Forms.MessageBox.Show("Statements still under processing");
                return false;
            }
            // A null connection does not count as failed, so it passes this check and
            // ConnectionString is never read on it.
            if (CheckConnectionFailed(conn))
            {
                // The regex replaces everything from "password=" to the end of the string, so
                // "server=h:30015;password=abc;user=x" is shown as
                // "server=h:30015;password=********" and the keys after it are dropped as well.
                System.Windows.Forms.MessageBox.Show("Connection " + Regex.Replace(conn.ConnectionString, @"(password\s*=\s*).*", "$1********", RegexOptions.IgnoreCase) + " not available");

                return false;
            }
            if (view == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Execute the statement on the cursor
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        internal void ExecuteSingleMenuItemCallback(object sender, EventArgs e)
        {

            var connection = HdbToolbarCommandsProvider.GlobalProvider().WorkerConnection;
            var editorInstance = package as EditorMenuPackage;
            var view = editorInstance.GetActiveWpfView();

            // Unlike the full Execute, this path does not activate the view first; a null view is
            // only caught inside CheckStatusOK.
            if (!CheckStatusOK(connection, view))
            {
                return;
            }
            ClearOutputsAndResultViews();

            List<HdbsqlAnalyzer.HanaStatementStruc> commands = new List<HdbsqlAnalyzer.HanaStatementStruc>();

            // Exactly one statement is run, the one at the caret, through the same
            // ExecuteStatements path as a full run.
            commands.Add(editorInstance.GetCurrentCommandUnderCaret());

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            HdbToolbarCommandsProvider.GlobalProvider().GetMenuItem(CancelCommandId).Visible = true;
            HdbToolbarCommandsProvider.GlobalProvider().GetMenuItem(ExecuteCommandId).Visible = false;
            executingThread = new System.Threading.Thread(
                delegate ()
                {
                    ExecuteStatements(HdbToolbarCommandsProvider.GlobalProvider().WorkerConnection, commands, view);

                });
            executingThread.SetApartmentState(ApartmentState.STA);
            executingThread.Start();
        }

        private void ExecuteStatements(HanaConnection connection, IEnumerable<HdbsqlAnalyzer.HanaStatementStruc> commands, IWpfTextView view)
        {
            // Looked up once and reused for every statement's marker in this run.
            var adornmentLayer = view.GetAdornmentLayer("hdbEditorTextAdornment");
            List<object[]> resultViews = new List<object[]>();
            Stopwatch sw = new Stopwatch();

            sw.Start();
            foreach (var command in commands)
            {
                // Each update to the editor and the markers goes through this dispatcher because
                // this method runs on the worker thread.
                var mainThreadDispatcher = System.Windows.Application.Current.Dispatcher;
                var lines = HdbToolbarCommandsProvider.GlobalProvider().GetVsTextBuffer();

                try
                {
                    string curCommand = command.Statement;

                    ShowMessageInOutputWindow(string.Format("Executing statement '{0}'", curCommand));
                    // Shows "No" when RecordsAffected is 0 or negative; for example, 3 rows
                    // updated reads "3 records affected", while a query reading rows reads "No
                    // records affected".
                    string records = "No";
                    // Restarted for each statement, so the time shown and passed to SetupMarker is
                    // that statement's own time, not the total.
                    sw.Restart();
                    HanaDataReader resultReader = HdbsqlExecutor.ExecuteRead(connection, curCommand, false);
                    sw.Stop();
                    if (resultReader.RecordsAffected > 0)
                        records = Convert.ToString(resultReader.RecordsAffected);

                    // Entry layout: [0] the statement on a single line for the window caption, [1]
                    // the open reader, [2] a slot that starts null and is later read back as the
                    // lineMarker for the result frame.
                    resultViews.Add(new object[] { curCommand.Replace('\n', ' '), resultReader, null });

                    // Invoke blocks until the marker is set on the UI thread, and SetupMarker
                    // receives resultViews including the entry just added.
                    mainThreadDispatcher.Invoke(() =>
                    {
                        ((EditorMenuPackage)package).SetupMarker(lines, command, adornmentLayer, sw.ElapsedMilliseconds, resultViews);
                    });

                    ShowMessageInOutputWindow(new string[] {"Statement '"+command+"'\n successfully executed",
                    records+" records affected", "Processing time "+ sw.ElapsedMilliseconds+" ms\n"}, false);
                }
                catch (HanaException ex)
                {
                    // The stopwatch was restarted but not stopped when ExecuteRead threw, so the
                    // time passed below is still growing and includes this error handling.
                    var errmsg = new HdbsqlErrorHelpMessage(command.BeginIndex, command.Statement, view, ex.NativeError, ex.Message, ex, ex.HelpLink);
                    mainThreadDispatcher.Invoke(() =>
                    {
                        ((EditorMenuPackage)package).SetupMarker(lines, command, adornmentLayer, sw.ElapsedMilliseconds, errmsg);
                    });

                    ShowMessageInOutputWindow("Statement '" + command.Statement + "' failed:\n" + ex.Message + "\n");
                }
                catch (Exception ext)
                {
                    // Exceptions other than HanaException are only written to the output pane; no
                    // marker or error message is placed in the editor.
                    ShowMessageInOutputWindow("Statement '" + command.Statement + "' failed:\n" + ext.Message + "\n");
                }
            }
            // The idle toolbar is restored before the result windows are built, so Execute is
            // shown again while frames are still opening.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
            HdbToolbarCommandsProvider.GlobalProvider().GetMenuItem(CancelCommandId).Visible = false;
            HdbToolbarCommandsProvider.GlobalProvider().GetMenuItem(ExecuteCommandId).Visible = true;

            for (int frameID = 0; frameID < resultViews.Count; frameID++)
            {
                // The window id is the statement's index in the run, so a statement without rows
                // leaves a gap; for example, statements 0 and 2 with rows give windows 0 and 2 and
                // no window 1.
                PrepareResultWindowFrame(resultViews[frameID][1] as HanaDataReader, resultViews[frameID][0] as string, frameID, resultViews[frameID][2] as lineMarker);
            }
            // Saved for the next ClearOutputsAndResultViews, which scans window ids up to this
            // count, gaps included.
            resultFrameCount = resultViews.Count;
            ShowMessageInOutputWindow(new string[] { "\nExecution Finished\n" }, true);
        }

        private void PrepareResultWindowFrame(IDataReader reader, string command, int frameID, lineMarker marker)
        {
            DataTable resultTable;
            // A reader that yields no table goes to the else branch, so it is closed right away
            // instead of being handed to a window.
            if (ReadTableFromReader(reader, out resultTable))
            {
                ToolWindowPane window = null;
                System.Windows.Application.Current.Dispatcher.Invoke(() =>
                {
                    // Created on the UI thread with create set to true, so an id already in use
                    // from an earlier run gets its existing window back.
                    window = this.package.FindToolWindow(typeof(HdbsqlResultWindow), frameID, true);
                    if (window == null || window.Frame == null)
                    {
                        throw new NotSupportedException("Cannot create tool window");
                    }
                    // For example, frame 1 for "select * from t" gets the caption "[1] Result
                    // View: select * from t".
                    window.Caption = string.Format("[{0}] Result View: {1}", frameID, command);
                    IVsWindowFrame windowFrame = (IVsWindowFrame)window.Frame;
                    if (windowFrame != null)
                    {
                        // ShowNoActivate shows the window without taking focus away from the
                        // editor.
                        ErrorHandler.ThrowOnFailure(windowFrame.ShowNoActivate());
                    }

                    var myControl = (HdbsqlResultWindowControl)window.Content;
                    if (myControl != null)
                    {
                        // The control receives the reader as well as the table built from it, so
                        // the reader stays open after this method returns.
                        myControl.FillContents(command, resultTable, reader, "");
                        // Stores the frame on the marker so the marker for that statement is
                        // linked to its result window.
                        marker.windowFrame = windowFrame;
                    }
                });
            }
            else
            {
                // No window keeps this reader, so it is closed here.
                reader?.Close();
            }
        }

        private bool ReadTableFromReader(IDataReader reader, out DataTable tableView)
        {
            List<string> columns;
            List<string[]> rows;
            // At most 1000 rows are read into the table, however many rows the reader holds.
            int rowlimit = 1000;
            bool ok = DataTableHelper.ReadFromReader(reader, out columns, out rows, rowlimit);

            // Returns false when reading fails or when there are no columns or no rows; a DML
            // statement has no columns, so it produces no window.
            if (ok && columns.Count != 0 && rows.Count != 0)
            {
                tableView = DataTableHelper.ToDataTable(columns, rows);
                return true;
            }
            tableView = null;
            return false;
        }

        private void ClearOutputsAndResultViews()
        {
            // With no active editor the method returns before anything is cleared, and the panes,
            // windows and markers of the last run all stay.
            var view = ((EditorMenuPackage)package).GetActiveWpfView();
            if (view == null)
                return;
            ClearAdornments(view);

            var outputWindow = ServiceProvider.GetService(typeof(SVsOutputWindow)) as IVsOutputWindow;
            if (outputWindow != null)
            {
                // Removing the result panes and clearing the server output pane
                while (resultGuids.Count != 0)
                {
                    Guid resultGuid = resultGuids.Pop();
                    outputWindow.DeletePane(ref resultGuid);
                }
                Guid mainGuid = outputWindowGuid;
                // The server output pane is only cleared and brought forward, never deleted, so
                // later runs reuse it under the same GUID.
                if (outputWindow.GetPane(ref mainGuid, out IVsOutputWindowPane mainPane) == VSConstants.S_OK)
                {
                    mainPane.Clear();
                    mainPane.Activate();
                }
            }

            // Closing all result frame
            int frameID = 0;

            // Result windows are numbered by statement, so a statement without rows leaves a gap;
            // the loop goes on past gaps up to the last run's count, then stops at the first id
            // that has no window.
            while (true)
            {
                // The post-increment means the break test below compares the next id with the
                // count. For example, with resultFrameCount 3 and windows 0 and 2 open, window 0
                // closes, id 1 is missing but 2 < 3 so the loop goes on, window 2 closes, and at
                // id 3 the counter is 4 >= 3 so it stops.
                ToolWindowPane window = package.FindToolWindow(typeof(HdbsqlResultWindow), frameID++, false);

                if (window != null)
                {
                    IVsWindowFrame frame = (IVsWindowFrame)window.Frame;
                    // The frame is hidden before the pane closes; create is false in the lookup
                    // above, so no new window is made here.
                    frame.Hide();
                    ((IVsWindowPane)window).ClosePane();
                }
                else if (frameID >= resultFrameCount)
                {
                    break;
                }
            }

            var errorHelper = new ErrorListHelper();
            // The Error List is cleared together with the editor markers, so entries from the last
            // Verify or Execute do not survive into the new run.
            errorHelper.ClearErrors();
            var lines = (IVsTextLines)HdbToolbarCommandsProvider.GlobalProvider().GetVsTextBuffer();

            // Every compile error marker from line 0 to the end of the buffer is removed, not
            // just those set by the last run.
            lines.GetLastLineIndex(out int iEndLine, out int iEndPos);
            lines.EnumMarkers(0, 0, iEndLine, iEndPos, (int)MARKERTYPE.MARKER_COMPILE_ERROR, (uint)ENUMMARKERFLAGS.EM_CONTAINED, out IVsEnumLineMarkers markerEnum);
            while (true)
            {
                if (markerEnum.Next(out IVsTextLineMarker curMarker) != VSConstants.S_OK || curMarker == null)
                    break;
                // Each marker is detached from its client before it is invalidated.
                curMarker.UnadviseClient();
                curMarker.Invalidate();
            }
        }
        private void ClearAdornments(IWpfTextView view)
        {
            // The layer name must match the one used by ExecuteStatements and VerifyStatements,
            // because adornments are removed only from that layer.
            var layer = view.GetAdornmentLayer("hdbEditorTextAdornment");
            if (layer != null)
            {
                layer.RemoveAllAdornments();
            }
        }

        private bool ShowMessageInOutputWindow(string message, string paneName = "HANA Server Output")
        {
            if (_outputWindowService != null)
            {
                Guid guid;
                // Only the default name maps to the fixed GUID; every other name makes a new pane
                // with a fresh GUID on each call, even when the name repeats.
                if (paneName.Equals("HANA Server Output"))
                {
                    guid = outputWindowGuid;
                }
                else
                {
                    guid = Guid.NewGuid();
                    // Pushed so the next ClearOutputsAndResultViews can delete the pane; panes on
                    // this stack are the only ones it deletes.
                    resultGuids.Push(guid);
                }

                if (_outputWindowService.GetPane(ref guid, out IVsOutputWindowPane pane) != VSConstants.S_OK)
                {
                    // In CreatePane the two 1 flags ask for the pane to be visible at first and to
                    // be cleared along with the solution.
                    _outputWindowService.CreatePane(ref guid, paneName, 1, 1);
                }
                if (_outputWindowService.GetPane(ref guid, out pane) == VSConstants.S_OK)
                {
                    pane.OutputString(message + "\n");
                }
                else
                {
                    // False only when the pane still cannot be fetched after creation; a missing
                    // output service counts as success, with nothing written.
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Verify (parse) all commands.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void VerifyMenuItemCallback(object sender, EventArgs e)
        {
            // Outputs are cleared even if there turns out to be no view or no connection below.
            ClearOutputsAndResultViews();
            if (package is EditorMenuPackage editorPackage)
            {

                var view = editorPackage.GetActiveWpfView();
                ActivateTextView(view);
                if (view == null)
                    return;
                List<HdbsqlAnalyzer.HanaStatementStruc> commands = editorPackage.GetCurrentCommands();

                var workerConnection = HdbToolbarCommandsProvider.GlobalProvider().WorkerConnection;
                if (CheckConnectionFailed(workerConnection))
                {
                    System.Windows.Forms.MessageBox.Show("Connection " + Regex.Replace(workerConnection.ConnectionString, @"(password\s*=\s*).*", "$1********", RegexOptions.IgnoreCase) + " not available");
                    return;
                }
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                // Verification runs on its own local thread and not on executingThread, so
                // CheckStatusOK does not see it and Cancel cannot abort it.
                Thread thread = new System.Threading.Thread(
                    delegate ()
                    {
                        VerifyStatements(HdbToolbarCommandsProvider.GlobalProvider().WorkerConnection, commands, view, editorPackage);

                    });
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                // The Error List is brought forward as soon as the thread starts, before any
                // results have been found.
                HdbToolbarCommandsProvider.GlobalProvider().ActivateErrorListWindow();
            }
            // The wait cursor covers only the setup; it is reset right after the thread starts,
            // not when verification ends.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Arrow;
        }

        private void VerifyStatements(HanaConnection workerConnection, List<HdbsqlAnalyzer.HanaStatementStruc> commands, IWpfTextView view, EditorMenuPackage editorPackage)
        {
            var adornmentLayer = view.GetAdornmentLayer("hdbEditorTextAdornment");
            var lines = HdbToolbarCommandsProvider.GlobalProvider().GetVsTextBuffer();
            Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
            foreach (var cmd in commands)
            {
                // Ends every statement with exactly one semicolon: "select 1;;" and "select 1"
                // both become "select 1;".
                string curCommand = cmd.Statement.TrimEnd(';') + ";";

                // An empty statement becomes ";" with length 1 and is skipped, so it gets neither
                // a marker nor a parse.
                if (curCommand.Length >= 2)
                {

                    // ParseSyntax returns the parse error as a HanaException instead of throwing
                    // it; null means the statement parsed.
                    HanaException ex = HdbToolbarCommandsProvider.GlobalProvider().ParseSyntax(curCommand);
                    if (ex == null)
                    {
                        dispatcher.Invoke(() =>
                        {
                            // A statement that parses gets a marker with time 0 and no error
                            // message; a failed one gets time -1 with the error message.
                            editorPackage.SetupMarker(lines, cmd, adornmentLayer, 0, (HdbsqlErrorHelpMessage)null);
                        });
                    }
                    else
                    {
                        var errmsg = new HdbsqlErrorHelpMessage(cmd.BeginIndex, cmd.Statement, view, ex.NativeError, ex.Message, ex, ex.HelpLink);
                        dispatcher.Invoke(() =>
                        {
                            editorPackage.SetupMarker(lines, cmd, adornmentLayer, -1, errmsg);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when a non-null connection is still not open after one attempt to open
        /// it; null counts as not failed.
        /// </summary>
        private bool CheckConnectionFailed(HanaConnection conn)
        {
            if (conn == null)
                return false;
            if (conn.State != ConnectionState.Open)
            {
                try
                {
                    // Any exception from Open is dropped; the State check below decides the
                    // result.
                    conn.Open();
                }

                catch
                {

                }
            }
            if (conn.State == ConnectionState.Open)
                return false;
            return true;
        }

        internal void SetConnectionInfo(string text = "")
        {

            var btn = HdbToolbarCommandsProvider.GlobalProvider().GetMenuItem(ConnectionCommandId);

            if (text == "")
            {
                // An empty argument means "look it up", so an explicit empty string and no
                // argument behave the same way.
                text = HdbsqlConnectionProvider.GetInstance().GetConnectionInfo();
            }
            if (text == null || text == "")
            {
                btn.Text = "No Connection";
                SetConnectionStatusMenuIcon(0);
            }
            else
            {
                btn.Text = text;
                // The icon follows CurrentConnection, while Execute and Verify check
                // WorkerConnection.
                if (HdbToolbarCommandsProvider.GlobalProvider().CurrentConnection.State == ConnectionState.Open)
                    SetConnectionStatusMenuIcon(1);
                else
                    SetConnectionStatusMenuIcon(-1);
            }

        }

        private void ConnectionMenuItemCallback(object sender, EventArgs e)
        {
            var window = new Window();
            window.Title = "Connection Selector";
            var externalControl = new ConnectionSelector();
            window.Content = externalControl;
            window.Height = 310;
            window.Width = 300;
            // ShowDialog is modal, so this callback does not return until the selector window is
            // closed.
            window.ShowDialog();
        }

        private void SetConnectionStatusMenuIcon(int v)
        {
            // All three icons are hidden first so that exactly one is visible afterwards. Positive
            // means open (green, commands enabled), zero means no connection (grey), and negative
            // means not open (red); both non-positive cases disable Execute and Verify.
            var provider = HdbToolbarCommandsProvider.GlobalProvider();
            provider.GetMenuItem(GreyCommandId).Visible = false;
            provider.GetMenuItem(GreenCommandId).Visible = false;
            provider.GetMenuItem(RedCommandId).Visible = false;
            if (v > 0)
            {
                provider.GetMenuItem(ExecuteCommandId).Enabled = true;
                provider.GetMenuItem(VerifyCommandId).Enabled = true;
                provider.GetMenuItem(GreenCommandId).Visible = true;
            }
            else if (v == 0)
            {
                provider.GetMenuItem(ExecuteCommandId).Enabled = false;
                provider.GetMenuItem(VerifyCommandId).Enabled = false;
                provider.GetMenuItem(GreyCommandId).Visible = true;

            }
            else
            {
                provider.GetMenuItem(ExecuteCommandId).Enabled = false;
                provider.GetMenuItem(VerifyCommandId).Enabled = false;
                provider.GetMenuItem(RedCommandId).Visible = true;
            }
        }

        /// <summary>
        /// This function adds new file in the project
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void CreateMenuItemCallback(object sender, EventArgs e)
        {

            ((EditorMenuPackage)package).CreateTextView();

        }

        private void StatusMenuItemCallback(object sender, EventArgs e)
        {
            // Clicking any status icon retries the connection on a background STA thread, so the
            // UI does not block while Open waits on the server.
            Thread t = new Thread(
                () =>
                {
                    var conn = HdbToolbarCommandsProvider.GlobalProvider().WorkerConnection;
                    if (conn != null && conn.State != ConnectionState.Open)
                    {
                        try
                        {
                            conn.Open();
                        }
                        catch (Exception ex)
                        {
                            // A failed open is reported in a message box, and the status refresh
                            // below still runs.
                            System.Windows.Forms.MessageBox.Show("Connection is unavailable.\n Message:\n" + ex.Message);
                        }
                    }
                    // Runs whether or not the open worked, so the icon always reflects the
                    // connection state after the retry.
                    HdbsqlConnectionProvider.GetInstance().RefreshConnectionStatus();
                });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();

        }

    }
}
