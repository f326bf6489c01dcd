/*
 * Gives the toolbar commands one shared object for reaching the HANA connection of the active
 * editor view, opening generated files in the editor, and reporting syntax errors. Connection
 * state is not kept here: CurrentConnection reads and writes through HdbsqlConnectionProvider,
 * which keys connections by text view. OpenFileWithConnection writes lines to disk, opens the
 * document, then hands the connection to that provider. Files under the temp folder are remembered
 * so that CleanTempFile can delete them. ParseSyntax prepares a statement on the current
 * connection to surface errors, and MarkSyntaxError posts such an error to the Error List and
 * marks it in the buffer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using hdbEditorToolbar.Providers;
using Microsoft;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.TextManager.Interop;
using Sap.Data.Hana;

namespace hdbEditorToolbar
{
    public class HdbToolbarCommandsProvider
    {
        /// <summary>
        /// Created by the first GlobalProvider call and reused after that; the null check takes no
        /// lock.
        /// </summary>
        private static HdbToolbarCommandsProvider _instance;
        /// <summary>
        /// Set by UpdateCurrentTextView and used as the lookup key in CurrentStatements.
        /// </summary>
        internal IWpfTextView _lastOpenedTextView;
        // record last used temp file path to kill it in case of connection switch
        private string m_lastUsedTempFile;

        /// <summary>
        /// Set by OpenFileWithConnection and used as the file name of Error List entries in
        /// MarkSyntaxError.
        /// </summary>
        internal string m_currentFileName;

        /// <summary>
        /// Empty until the singleton is first built, when the constructor fills it with the install
        /// root.
        /// </summary>
        public static string vsixLocation = "";

        /// <summary>
        /// A string the HanaConnection constructor rejects is ignored, because the exception is
        /// swallowed; an accepted string goes through the CurrentConnection setter, so it is opened
        /// and registered there.
        /// </summary>
        public string CurrentConnectionString
        {
            get => CurrentConnection.ConnectionString;
            set
            {
                try
                {
                    if (value == null)
                        CurrentConnection = null;
                    else
                        CurrentConnection = new HanaConnection(value);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// The getter returns null when the provider has no connection for its active view,
        /// including a view that was registered with null.
        /// </summary>
        public HanaConnection CurrentConnection
        {
            get => 
                HdbsqlConnectionProvider.GetInstance().GetConnectionFromCurrentView(out var hanaConnection) ? hanaConnection : null;
            // Opens a closed connection before registering it, so the view always holds an open
            // connection. An open error is shown; registration errors, such as no active view, are
            // swallowed, and the toolbar status is still refreshed whenever registration succeeds.
            set
            {
                try
                {
                    var hanaConnection = value;
                    // A null value skips opening but is still passed to RegisterConnection.
                    if (hanaConnection?.State == ConnectionState.Closed)
                    {
                        hanaConnection.Open();
                    }

                    var instance = HdbsqlConnectionProvider.GetInstance();
                    instance.RegisterConnection(hanaConnection);
                    // Refreshing after registration makes the toolbar show the user and host of
                    // the connection just bound.
                    instance.RefreshConnectionStatus();
                }
                catch (Exception e) when (value != null && value.State != ConnectionState.Open)
                {
                    System.Windows.Forms.MessageBox.Show(e.Message, "Connection");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Each call builds a new, unopened connection from the current connection string, so work
        /// on it does not share the view's connection; null when the view has none.
        /// </summary>
        public HanaConnection WorkerConnection => 
            CurrentConnection != null ? new HanaConnection(CurrentConnection.ConnectionString) : null;

        /// <summary>
        /// Command objects keyed by command id; a duplicate id overwrites the stored entry.
        /// </summary>
        private Dictionary<int, OleMenuCommand> _items = new Dictionary<int, OleMenuCommand>();

        // store the error message and spans of each text view
        public Dictionary<IWpfTextView, List<string>> _statements = new Dictionary<IWpfTextView, List<string>>();

        /// <summary>
        /// Private, so GlobalProvider is the only way to get an instance; the install root is
        /// worked out once here.
        /// </summary>
        private HdbToolbarCommandsProvider()
        {
            // The install root is the path up to, but not including, the first segment named
            // "HDBSQL" (case-insensitive). For C:\x\HDBSQL\bin\a.dll this gives C:\x. With no such
            // segment, rootSegments ends at the last index, so everything except the file name is kept.
            var prefixPath = new Uri(this.GetType().Assembly.CodeBase, UriKind.Absolute).LocalPath.Split('\\');
            // Starts at -1 so that, after each increment, it equals the index of the segment being
            // checked.
            int rootSegments = -1;
            foreach (var p in prefixPath)
            {
                rootSegments++;
                if (p.ToUpper().Equals("HDBSQL"))
                    break;
            }
            vsixLocation = string.Join("\\", prefixPath, 0, rootSegments);
            // User scope writes the variable to the user's persistent environment; this call does
            // not change the current process's own environment block.
            Environment.SetEnvironmentVariable("HDBSQLVSIXPATH", vsixLocation, EnvironmentVariableTarget.User);
        }

        /// <summary>
        /// Deletes the file recorded by OpenFileWithConnection. If the delete throws, for example
        /// because the file is still locked, the path is kept so that a later call can try again.
        /// </summary>
        public void CleanTempFile()
        {
            if (m_lastUsedTempFile == null || m_lastUsedTempFile.Length <= 0)
                return;
            try
            {
                File.Delete(m_lastUsedTempFile);
                m_lastUsedTempFile = null;
            }
            catch (Exception _)
            {
            }
        }

        public static HdbToolbarCommandsProvider GlobalProvider()
        {
            if (_instance == null)
            {
                _instance = new HdbToolbarCommandsProvider();
            }

            return _instance;
        }

        /// <summary>
        /// Always stores the item; returns true for a new id and false when an existing entry was
        /// replaced.
        /// </summary>
        public bool AddMenuItem(OleMenuCommand item, int id)
        {
            if (_items.Keys.Contains(id))
            {
                _items[id] = item;
                return false;
            }

            _items.Add(id, item);
            return true;
        }

        public OleMenuCommand GetMenuItem(int id)
        {
            if (_items.ContainsKey(id))
            {
                return _items[id];
            }

            return null;
        }

        /// <summary>
        /// Overwrites filepath with content, one element per line, then opens it in the editor and
        /// binds conn through the CurrentConnection setter.
        /// </summary>
        public void OpenFileWithConnection(string filepath, string[] content, HanaConnection conn, string suffix = "")
        {
            // create temp file and write to it
            m_currentFileName = filepath;
            // Written before OpenDocument so that the editor loads the new content.
            WriteToFile(filepath, content);

            // display that file
            IVsUIHierarchy hierarchy;
            uint itemInd;
            IVsWindowFrame windowFrame;
            IVsTextView textView;
            VsShellUtilities.OpenDocument(new ServiceProvider((Microsoft.VisualStudio.OLE.Interop.IServiceProvider) Microsoft.VisualStudio.Shell.Package.GetGlobalService(typeof(SDTE))), filepath, Guid.Empty, out hierarchy,
                out itemInd, out windowFrame, out textView);

            // register new connection 
            CurrentConnection = conn;
            // The setter refreshes only when registration succeeds; this call refreshes the status
            // even when the setter swallowed an error.
            HdbsqlConnectionProvider.GetInstance().RefreshConnectionStatus();

            // record to kill later
            if (filepath.StartsWith(Path.GetTempPath()))
            {
                // Only paths under the temp folder are recorded, so CleanTempFile deletes only
                // such files; a new path replaces the old one without deleting it.
                m_lastUsedTempFile = filepath;
            }
        }

        /// <summary>
        /// GetProperty throws when the active view's buffer has no ITextDocument property.
        /// </summary>
        public ITextDocument GetTextDocumentForActiveView() =>
            EditorMenuPackage._instance.GetActiveWpfView().TextBuffer.Properties
                .GetProperty<ITextDocument>(typeof(ITextDocument));

        public bool DocumentIsOpen(string fullpath)
        {
            IVsUIHierarchy hierarchy;
            uint itemInd;
            IVsWindowFrame windowFrame;
            return VsShellUtilities.IsDocumentOpen(new ServiceProvider(
                    (Microsoft.VisualStudio.OLE.Interop.IServiceProvider)
                    Package.GetGlobalService(typeof(SDTE))),
                fullpath, Guid.Empty, out hierarchy,
                out itemInd, out windowFrame);
        }

        /// <summary>
        /// StreamWriter creates or truncates the file and writes a line break after every element,
        /// so the file ends with a newline; an empty array leaves an empty file.
        /// </summary>
        private void WriteToFile(string filepath, string[] content)
        {
            using (var writetext = new StreamWriter(filepath))
            {
                foreach (var line in content)
                {
                    writetext.WriteLine(line);
                }
            }
        }

        /// <summary>
        /// The connection state is read before the try. Prepare has the server compile the
        /// statement without running it, so a syntax error comes back as a returned HanaException
        /// instead of a thrown one. Null means the statement prepared cleanly, and exceptions of
        /// other types propagate.
        /// </summary>
        public HanaException ParseSyntax(string statement)
        {
            var state = CurrentConnection.State;
            try
            {
                if (state == ConnectionState.Closed)
                    CurrentConnection.Open();
                using HanaCommand cmd = new HanaCommand(statement, CurrentConnection);
                cmd.Prepare();
            }
            catch (HanaException e)
            {
                return e;
            }

            return null;
        }

        /// <summary>
        /// Throws KeyNotFoundException unless UpdateCurrentTextView has registered the last view
        /// first.
        /// </summary>
        internal List<string> CurrentStatements()
        {
            return _statements[_lastOpenedTextView];
        }


        /// <summary>
        /// Adds an empty list the first time a view is seen and returns true in every case.
        /// </summary>
        public bool UpdateCurrentTextView(IWpfTextView view)
        {
            if (!_statements.ContainsKey(view))
                _statements.Add(view, new List<string>());
            _lastOpenedTextView = view;
            return true;
        }

        public IVsTextManager GetVsTextManager()
        {
            return Microsoft.VisualStudio.Shell.Package.GetGlobalService(typeof(SVsTextManager)) as IVsTextManager;
        }

        /// <summary>
        /// The 0 means the view need not have focus; with buffer null, GetActiveView takes the
        /// active view whatever its buffer, and a given buffer limits the search to views on it.
        /// </summary>
        public IVsTextLines GetVsTextBuffer(IVsTextBuffer buffer = null)
        {
            IVsTextManager textMgr = GetVsTextManager();
            IVsTextView textView;
            textMgr.GetActiveView(0, buffer, out textView);

            IVsTextLines pBuffer;
            textView.GetBuffer(out pBuffer);

            return pBuffer;
        }

        internal void ActivateErrorListWindow()
        {
            IVsErrorList errorWindow = Microsoft.VisualStudio.Shell.Package.GetGlobalService(typeof(SVsErrorList)) as IVsErrorList;
            errorWindow.ForceShowErrors();
            errorWindow.BringToFront();
        }

        /// <summary>
        /// The error goes to the Error List first, with the error code turned into a string. A
        /// compile-error marker then spans OccurLine from span.Start to span.End + 1; the end index
        /// is exclusive, so the + 1 includes the character at span.End. For example, Start 4 and
        /// End 9 mark columns 4 through 9.
        /// </summary>
        internal void MarkSyntaxError(IVsTextLines lines, HdbsqlErrorHelpMessage errmsg, ErrorListHelper eh, IVsTextMarkerClient client = null)
        {
            // report to error list too
            eh.Write(TaskCategory.BuildCompile, TaskErrorCategory.Error, errmsg.ErrorMessage, errmsg.ErrorMessage ?? "", m_currentFileName, errmsg.OccurLine, errmsg.OccurColumn, string.Empty + errmsg.ErrorCode);

            var span = errmsg.RelatedSpan;
            var errortype = (int)MARKERTYPE.MARKER_COMPILE_ERROR;
            lines.CreateLineMarker(errortype, errmsg.OccurLine, span.Start, errmsg.OccurLine, span.End + 1, client, null);
        }


        /// <summary>
        /// Reads the path first through IVsUserData, keyed by that interface's GUID, then falls
        /// back to IPersistFileFormat.GetCurFile when that gives nothing. The result is null or
        /// empty when neither gives a path.
        /// </summary>
        internal static string GetFilePathInternal(object obj)
        {
            string text = null;
            if (obj is IVsUserData vsUserData)
            {
                Guid rguidPersistenceSlot = typeof(IVsUserData).GUID;
                if (ErrorHandler.Succeeded(vsUserData.GetData(ref rguidPersistenceSlot, out object pvtData)) && pvtData != null)
                {
                    text = pvtData.ToString();
                }
            }

            if (string.IsNullOrEmpty(text) && obj is IPersistFileFormat persistFileFormat)
            {
                persistFileFormat.GetCurFile(out text, out uint _);
            }

            return text;
        }

    }
}
