/*
 * Keeps one HdbsqlStatements per text view in a static dictionary shared by all callers. An entry
 * is built on first request, or built again when reset is true, and is removed when its view
 * closes.
 */
using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Sap.Data.Hana;

namespace hdbEditorToolbar.HdbsqlAnalyzer
{
    // Lazy loading way to create statement list
    public class HdbsqlStatementsList
    {
        static Dictionary<IWpfTextView, HdbsqlStatements> _dictionary = new Dictionary<IWpfTextView, HdbsqlStatements>();

        /// <summary>
        /// With reset, the old entry is removed first, so a new HdbsqlStatements is built from the
        /// view as it is now.
        /// </summary>
        public static HdbsqlStatements GetCurrentList(IWpfTextView view, bool reset = false)
        {
            if (reset && _dictionary.ContainsKey(view))
            {
                _dictionary.Remove(view);
            }
            if (!_dictionary.ContainsKey(view))
            {
                _dictionary.Add(view, new HdbsqlStatements(view));
                // A closed view's list goes with it; subscribing once per view.
                view.Closed -= OnViewClosed;
                view.Closed += OnViewClosed;
            }

            return _dictionary[view];
        }

        private static void OnViewClosed(object sender, EventArgs e)
        {
            _dictionary.Remove((IWpfTextView)sender);
        }
    }
}
