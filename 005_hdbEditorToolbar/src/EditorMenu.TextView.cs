namespace hdbEditorToolbar
{
    using System;
    using hdbEditorToolbar.Providers;
    using Microsoft.VisualStudio;
    using Microsoft.VisualStudio.Shell.Interop;
    using Microsoft.VisualStudio.Text.Editor;

    internal sealed partial class EditorMenu
    {
        /// <summary>
        /// Makes the view the one the toolbar acts on: its connection and its statements. A null
        /// view leaves the current one in place.
        /// </summary>
        private void ActivateTextView(IWpfTextView view)
        {
            if (view == null)
                return;
            HdbToolbarCommandsProvider.GlobalProvider().UpdateCurrentTextView(view);
            HdbsqlConnectionProvider.GetInstance().ActiveView = view;
        }

        /// <summary>
        /// Writes each line to the server output pane; activate brings the pane to the front
        /// afterwards.
        /// </summary>
        private bool ShowMessageInOutputWindow(string[] lines, bool activate)
        {
            foreach (var line in lines)
            {
                if (!ShowMessageInOutputWindow(line))
                    return false;
            }
            Guid guid = outputWindowGuid;
            if (activate && _outputWindowService != null && _outputWindowService.GetPane(ref guid, out IVsOutputWindowPane pane) == VSConstants.S_OK)
                pane.Activate();
            return true;
        }
    }
}
