/*
 * Runs when an HDBSQL document view opens. It stores the view and its data model, hooks
 * buffer-change and close events, and passes the view to the toolbar command provider. It then
 * opens and closes a batch update on the view's format map. When the view closes, the provider's
 * temp file is cleaned and the same three handlers are detached.
 */
using System;
using System.ComponentModel.Composition;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Classification;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Formatting;
using Microsoft.VisualStudio.Utilities;

namespace hdbSqlClassifier
{
    /// <summary>
    /// MEF creates this listener only for document-role views whose content type is HDBSQL.
    /// </summary>
    [Export(typeof(IWpfTextViewCreationListener))]
    [ContentType("HDBSQL")]
    [TextViewRole(PredefinedTextViewRoles.Document)]
    internal class TextViewCreationListener : IWpfTextViewCreationListener
    {
        // Here, get the ITextView and the ITextDataModel.

        [Import]
        internal IEditorFormatMapService FormatMapService = null;

        /// <summary>
        /// Each TextViewCreated call overwrites these, so they refer only to the most recently
        /// opened view.
        /// </summary>
        IWpfTextView _textView;
        ITextDataModel _dataModel;

        public void TextViewCreated(IWpfTextView textView)
        {
            _textView = textView;
            _dataModel = _textView.TextViewModel.DataModel;

            // These subscriptions are removed when the view closes.
            _textView.TextViewModel.DataBuffer.Changed += OnExternalChanged;
            _textView.Closed += OnClosed;
            _textView.TextBuffer.PostChanged += OnBufferChanged;

            // Pass the view to the CommandProvider
            hdbEditorToolbar.HdbToolbarCommandsProvider.GlobalProvider().UpdateCurrentTextView(textView);


            // Get the IFormatMap based on the IWpfTextView
            IEditorFormatMap formatMap =
                FormatMapService.GetEditorFormatMap(textView);

            // Call BeginBatchUpdate
            formatMap.BeginBatchUpdate();

            // Call EndBatchUpdate
            formatMap.EndBatchUpdate();
        }

        private void OnExternalChanged(object sender, Microsoft.VisualStudio.Text.TextContentChangedEventArgs e)
        {
        }

        private void OnBufferChanged(object sender, EventArgs e)
        {
        }


        private void OnClosed(object sender, EventArgs e)
        {
             hdbEditorToolbar.HdbToolbarCommandsProvider.GlobalProvider().CleanTempFile();
             // The handlers are removed from the sender rather than _textView, so the view that
             // actually closed is detached even after another view has replaced _textView.
             IWpfTextView view = (IWpfTextView)sender;
             view.TextViewModel.DataBuffer.Changed -= OnExternalChanged;
             view.Closed -= OnClosed;
             view.TextBuffer.PostChanged -= OnBufferChanged;
        }
    }
}
