namespace hdbEditorToolbar
{
  using EnvDTE;
  using EnvDTE80;
  using hdbEditorToolbar.HdbsqlAnalyzer;
  using Microsoft.VisualStudio;
  using Microsoft.VisualStudio.ComponentModelHost;
  using Microsoft.VisualStudio.Editor;
  using Microsoft.VisualStudio.OLE.Interop;
  using Microsoft.VisualStudio.Shell;
  using Microsoft.VisualStudio.Shell.Interop;
  using Microsoft.VisualStudio.TextManager.Interop;
  using Sap.Data.Hana;
  using System;
  using System.Runtime.InteropServices;
  using System.IO;
  using System.Collections.Generic;
  using Microsoft.VisualStudio.Text.Editor;
  using Microsoft.VisualStudio.Text;
  using System.Windows.Controls;
  using HXEToolBox.Utils;

  /// <summary>
  ///     This is the class that implements the package exposed by this assembly.
  /// </summary>
  /// <remarks>
  ///     <para>
  ///         The minimum requirement for a class to be considered a valid package for Visual Studio
  ///         is to implement the IVsPackage interface and register itself with the shell. This package uses
  ///         the helper classes defined inside the Managed Package Framework (MPF) to do it:
  ///         it derives from the Package class that provides the implementation of the
  ///         IVsPackage interface and uses the registration attributes defined in the framework to
  ///         register itself and its components with the shell. These attributes tell the pkgdef creation
  ///         utility what data to put into .pkgdef file.
  ///     </para>
  ///     <para>
  ///         To get loaded into VS, the package must be referred by &lt;Asset Type="Microsoft.VisualStudio.VsPackage" ...&gt; in .vsixmanifest file.
  ///     </para>
  /// </remarks>
  [PackageRegistration(UseManagedResourcesOnly = true)]
  [InstalledProductRegistration("#110", "#112", "1.0", IconResourceID = 400)]
  [ProvideMenuResource("Menus.ctmenu", 1)]
  [ProvideAutoLoad(Microsoft.VisualStudio.Shell.Interop.UIContextGuids.NoSolution)]
  [ProvideAutoLoad(Microsoft.VisualStudio.Shell.Interop.UIContextGuids.SolutionExists)]
  [ProvideAutoLoad(EditorMenuPackage.UIContextGuid)]
  [ProvideUIContextRule(EditorMenuPackage.UIContextGuid,
    name: "Auto Load",
    expression: "DotHDBSQL",
    termNames: new[] { "DotHDBSQL" },
    termValues: new[] { "ActiveEditorContentType:HDBSQL" }
  )]
  [Guid(EditorMenuPackage.PackageGuidString)]
  [ProvideToolWindow(typeof(HdbsqlResultWindow),
  MultiInstances = true,Style = VsDockStyle.MDI)]
  public sealed class EditorMenuPackage : Package
  {
    /// <summary>
    ///     EditorMenuPackage GUID string.
    /// </summary>
    public const string PackageGuidString = "c6fc088c-a53c-460f-ab05-5998648d7626";
    // Identifies the UI context that the rule above switches on while the active editor holds
    // HDBSQL content. The package also auto-loads with or without an open solution.
    public const string UIContextGuid = "F0FC1BBD-848A-45C3-A3E1-9504D833A0BD";

    // Set by RegisterUIContext. TurnOnUIContext depends on this field and the cookie below, so it
    // must not run before Initialize has reached that call.
    private IVsMonitorSelection m_monitorService;
    private uint m_UIContextCookie = 0;

    /// <summary>
    ///     Initializes a new instance of the <see cref="EditorMenuPackage"/> class.
    /// </summary>
    public EditorMenuPackage()
    {
      // Inside this method you can place any initialization code that does not require
      // any Visual Studio service because at this point the package object is created but
      // not sited yet inside Visual Studio environment. The place to do all the other
      // initialization is the Initialize method.
    }

    // helper instance
    public static EditorMenuPackage _instance;

    #region Package Members

    /// <summary>
    ///     Initialization of the package; this method is called right after the package is sited, so this is the place
    ///     where you can put all the initialization code that rely on services provided by VisualStudio.
    /// </summary>
    protected override void Initialize()
    {
      EditorMenu.Initialize(this);
      base.Initialize();

      // Static handle to the package, set only after base.Initialize, so the package is already
      // sited when this is read.
      _instance = this;

      HdbsqlResultWindowCommand.Initialize(this);

      //load snippets
      CodeSnippetLoader.GetInstance();

      // contextMenu Handler
      hdbEditorToolbar.HdbsqlAnalyzer.HdbsqlContextMenuHandler.Initialize(this);

      // Done last, once commands and handlers are set up, so the context comes on with everything
      // above in place.
      RegisterUIContext(EditorMenuPackage.UIContextGuid);
    }

    #endregion

    // Activates the context only when the cookie lookup returns S_OK. Otherwise the context stays
    // off and the cookie stays 0.
    void RegisterUIContext(string guidString)
    {
      m_monitorService = GetService(typeof(SVsShellMonitorSelection)) as IVsMonitorSelection;
      var contextGuid = new Guid(guidString);
      if (m_monitorService.GetCmdUIContextCookie(ref contextGuid, out m_UIContextCookie) == VSConstants.S_OK)
        TurnOnUIContext(1);
    }

    // A status of 1 activates the context and 0 deactivates it.
    public void TurnOnUIContext(int status)
    {
      m_monitorService.SetCmdUIContext(m_UIContextCookie, status);
    }
    // Returns null when no editor view is active. It also edits the document: if the text does not
    // end in ';', one is appended to the last line so the final statement is terminated before
    // splitting.
    public List<HanaStatementStruc> GetCurrentCommands()
    {
      var wpftxtView = GetActiveWpfView();
      if (wpftxtView == null) return null;

      // Only spaces are trimmed here. A trailing tab still counts as an ending other than ';'.
      var text = wpftxtView.TextSnapshot.GetText().TrimEnd(new[] { ' ' });
      if (!text.TrimSuffix(Environment.NewLine, StringComparison.OrdinalIgnoreCase).EndsWith(";"))
      {
        // The last line follows the final line break. For "select 1\r\n" that line is empty, so it
        // becomes ";" on its own line.
        var line = wpftxtView.TextSnapshot.GetLineFromLineNumber(wpftxtView.TextSnapshot.LineCount - 1);
        line.Snapshot.TextBuffer.Replace(Span.FromBounds(line.Start, line.End), line.GetText() + ";");
      }

      // TextSnapshot is read again here, so it already holds the ';' added above. Every line goes
      // through AnalyzeLine in order before the list is read.
      var cmds = HdbsqlStatementsList.GetCurrentList(wpftxtView, true);
      foreach (var line in wpftxtView.TextSnapshot.Lines)
        cmds.AnalyzeLine(line);

      return cmds.GetHanaCmdList();
    }

    internal HanaStatementStruc GetCurrentCommandUnderCaret()
    {
      var wpftxtView = GetActiveWpfView();
      if (wpftxtView != null)
      {
        // The caret line is 0-based and is checked against each statement's inclusive
        // BeginIndex..EndIndex. The first statement that matches wins.
        int caretLine = wpftxtView.TextSnapshot.GetLineNumberFromPosition(wpftxtView.Caret.Position.BufferPosition);
        var cmds = GetCurrentCommands();
        foreach (HanaStatementStruc cmd in cmds)
        {
          if (cmd.BeginIndex <= caretLine && cmd.EndIndex >= caretLine)
            return cmd;
        }
      }
      return null;
    }

    // A null buffer accepts any active view. A given buffer limits the search to views on it.
    // Returns null when no view is active.
    internal IWpfTextView GetActiveWpfView(IVsTextBuffer buffer = null)
    {
      var textManager = (IVsTextManager)GetService(typeof(SVsTextManager));
      var editorAdapter = ((IComponentModel)GetService(typeof(SComponentModel)))
                          .GetService<IVsEditorAdaptersFactoryService>();
      IVsTextView activeView;
      textManager.GetActiveView(0, buffer, out activeView);
      if (activeView == null)
        return null;
      return editorAdapter.GetWpfTextView(activeView);
    }

    // Returns false when GetActiveView reports S_FALSE or when the adapter yields no WPF view for
    // the active one.
    internal bool GetWpfView(out IWpfTextView view)
    {
      var textManager = (IVsTextManager)GetService(typeof(SVsTextManager));
      var editorAdapter = ((IComponentModel)GetService(typeof(SComponentModel)))
                          .GetService<IVsEditorAdaptersFactoryService>();
      IVsTextView activeView;
      var result = textManager.GetActiveView(0, null, out activeView) != VSConstants.S_FALSE;
      if (!result)
      {
        view = null;
        return false;
      }
      view = editorAdapter.GetWpfTextView(activeView);
      return view != null;
    }
    // With errmsg, the marker shows the code and message, takes style -1, and the error is also
    // sent to the error list. Without it, the marker is empty and styled by elapsed milliseconds.
    internal lineMarker SetupMarker(IVsTextLines lines, HanaStatementStruc cmd, IAdornmentLayer layer, long elapsedMilliseconds, HdbsqlErrorHelpMessage errmsg = null)
    {
      lineMarker marker;
      if (errmsg != null)
      {
        marker = new lineMarker($"Error code: {errmsg.ErrorCode}\n{errmsg.ErrorMessage}");
        marker.updateStatement(cmd);
        marker.setStyle(-1);
        HdbToolbarCommandsProvider.GlobalProvider().MarkSyntaxError(lines, errmsg, new ErrorListHelper(), marker);
      }
      else
      {
        marker = new lineMarker("");
        marker.updateStatement(cmd);
        marker.setStyle(elapsedMilliseconds);
      }

      // The adornment is placed only when the statement has Geometry, 10 px right of its left
      // bound. The marker is returned either way.
      if (cmd.Geometry != null)
      {
        Canvas.SetLeft(marker, cmd.Geometry.Bounds.Left + 10);
        Canvas.SetTop(marker, cmd.Geometry.Bounds.Top);
        layer.AddAdornment(AdornmentPositioningBehavior.TextRelative, cmd.MarkerSpan, null, marker, null);
      }
      return marker;
    }
    // Stores the marker in slot 2 of the last result-view entry. Nothing is stored when the list
    // is null or empty.
    internal void SetupMarker(IVsTextLines lines, HanaStatementStruc cmd, IAdornmentLayer layer, long elapsedMilliseconds, List<object[]> resultViews)
    {
      var marker = SetupMarker(lines, cmd, layer, elapsedMilliseconds, (HdbsqlErrorHelpMessage)null);
      if (resultViews != null && resultViews.Count > 0)
        resultViews[resultViews.Count - 1][2] = marker;
    }

    // Returns the text view only while filePath is open, otherwise null. Guid.Empty matches any
    // logical view.
    internal IVsTextView GetIVsTextView(string filePath)
    {
      IVsUIHierarchy uiHierarchy;
      uint itemID;
      IVsWindowFrame windowFrame;
      if (VsShellUtilities.IsDocumentOpen(new ServiceProvider(GetGlobalService(typeof(SDTE)) as Microsoft.VisualStudio.OLE.Interop.IServiceProvider), filePath, Guid.Empty, out uiHierarchy, out itemID, out windowFrame))
        return VsShellUtilities.GetTextView(windowFrame);
      return null;
    }
    // Opens test.hdbsql in the temp folder with two sample statements on a new connection.
    internal void CreateTextView()
    {
      var conn = new HanaConnection("Server=hana-dev.example:39013;UserName=system;Password=<password>;");
      string[] command = new string[]
      {
        "select 'hello, world' from dummy;",
        "select 'hello, world!' from dummy;"
      };

      HdbToolbarCommandsProvider.GlobalProvider().OpenFileWithConnection(Path.GetTempPath() + "test.hdbsql",
                                                                          command, conn, "");
    }
  }
}
