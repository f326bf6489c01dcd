/*
 * Posts messages to the Visual Studio Error List and opens a document at a given line and column
 * when an entry is activated. The helper is its own service provider and answers through the
 * global package services. One static ErrorListProvider is shared by every helper instance, so
 * Write and ClearErrors work on the same list.
 */
using System;
using Microsoft.VisualStudio.Shell;

namespace hdbEditorToolbar
{
  using Microsoft.VisualStudio;
  using Microsoft.VisualStudio.Shell.Interop;
  using Microsoft.VisualStudio.TextManager.Interop;
  using System.ComponentModel.Design;
  using Task = Microsoft.VisualStudio.Shell.TaskListItem;

  class ErrorListHelper : IServiceProvider
  {
    /// <summary>
    /// Created lazily by GetErrorListProvider with the first helper that asks; later instances
    /// reuse it.
    /// </summary>
    private static ErrorListProvider _instance;

    public object GetService(Type serviceType)
    {
      return Package.GetGlobalService(serviceType);
    }

    public ErrorListProvider GetErrorListProvider()
    {
      if (_instance == null)
        _instance = new Microsoft.VisualStudio.Shell.ErrorListProvider(this);

      return _instance;
    }

    /// <summary>
    /// The code is stored as HelpKeyword. A Navigate handler is attached only when a document path
    /// is given, so entries without one do not lead into a file.
    /// </summary>
    public void Write(TaskCategory category, TaskErrorCategory errorCategory, string context, string text, string document, int line, int column, string code)
    {
      var task = new ErrorTask
      {
        Text = text,
        ErrorCategory = errorCategory,
        Line = line,
        Column = column,
        Document = document,
        Category = category,
        HelpKeyword = code
      };

      if (!String.IsNullOrEmpty(document))
        task.Navigate += NavigateDocument;

      GetErrorListProvider().Tasks.Add(task);
    }
    private void NavigateDocument(object sender, EventArgs e)
    {
      var task = sender as Task;

      // Only TaskListItem senders carry the document, line and column needed to navigate.
      if (task == null) throw new ArgumentException("sender");

      OpenDocumentAndNavigateTo(task.Document, task.Line, task.Column);
    }

    public static void OpenDocumentAndNavigateTo(string path, int line, int column)
    {
      IVsUIShellOpenDocument openDoc = Package.GetGlobalService(typeof(IVsUIShellOpenDocument)) as IVsUIShellOpenDocument;
      if (openDoc == null)
        return;

      Guid view = VSConstants.LOGVIEWID_Code;

      IVsWindowFrame frame;
      if (ErrorHandler.Failed(openDoc.OpenDocumentViaProject(path, ref view, out Microsoft.VisualStudio.OLE.Interop.IServiceProvider sp, out IVsUIHierarchy hier, out uint itemid, out frame)) || frame == null)
        return;

      object docData;
      frame.GetProperty((int)__VSFPROPID.VSFPROPID_DocData, out docData);

      // The doc data may be the buffer itself or an object that provides it; if the provided lines
      // are not a VsTextBuffer, navigation is dropped.
      VsTextBuffer buffer = docData as VsTextBuffer;
      if (buffer == null)
      {
        IVsTextBufferProvider bufferProvider = docData as IVsTextBufferProvider;
        if (bufferProvider != null)
        {
          IVsTextLines lines;
          ErrorHandler.ThrowOnFailure(bufferProvider.GetTextBuffer(out lines));
          buffer = lines as VsTextBuffer;
          if (buffer == null)
            return;
        }
      }

      IVsTextManager textManager = Package.GetGlobalService(typeof(VsTextManagerClass)) as IVsTextManager;
      if (textManager == null)
        return;

      // Start and end are the same position, so the caret is placed without selecting any text.
      textManager.NavigateToLineAndColumn(buffer, ref view, line, column, line, column);
    }

    public void ClearErrors()
    {
      GetErrorListProvider().Tasks.Clear();
      GetErrorListProvider().Refresh();
    }
  }
}
